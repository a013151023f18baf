/*
 * Protobuf-net message with an int m_BuyCount in field 1 and a never-null list of
 * ActivityGrowAward messages in field 2. An empty list and a zero count both write nothing.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ActivityGrow")]
	public partial class S2C_ActivityGrow : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"m_BuyCount")]
		public int m_BuyCount { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"m_award")]
		public List<ActivityGrowAward> m_award { get; } = new List<ActivityGrowAward>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
