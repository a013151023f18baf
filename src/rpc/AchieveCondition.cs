/*
 * A protobuf-net message with one optional integer at field 1, which decodes as 0 when absent;
 * unknown fields are kept in extensionObject.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"AchieveCondition")]
	public partial class AchieveCondition : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"AchieveValue")]
		public int AchieveValue { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
