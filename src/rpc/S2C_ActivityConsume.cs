/*
 * Protobuf-net message with an int m_consumeNum and two never-null lists: ints in field 2 and
 * ActivityAward messages in field 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ActivityConsume")]
	public partial class S2C_ActivityConsume : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"m_consumeNum")]
		public int m_consumeNum { get; set; }
		/// <summary>
		/// The two lists are serialized independently; nothing here keeps their lengths equal or
		/// pairs their entries by index.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"m_awardConsume")]
		public List<int> m_awardConsume { get; } = new List<int>();
		[ProtoMember(3, IsRequired = false, Name=@"m_award")]
		public List<ActivityAward> m_award { get; } = new List<ActivityAward>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
