/*
 * Protobuf-net message wrapping one ItemData in field 1. When itemdata is null, nothing is
 * written, and after decoding it stays null.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_AddItem")]
	public partial class S2C_AddItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"itemdata")]
		public ItemData itemdata { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
