/*
 * Declares a protobuf-net message holding one optional int fightCapacity on tag 1. It uses plain
 * varint encoding, so a negative value takes ten bytes on the wire.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_CashCowFightCapacity")]
	public partial class S2C_CashCowFightCapacity : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"fightCapacity")]
		public int fightCapacity { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
