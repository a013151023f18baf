/*
 * Declares a protobuf-net message that wraps a single optional ArenaRecord on tag 1. Unknown
 * incoming fields are preserved through extensionObject.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ArenaRecordNew")]
	public partial class S2C_ArenaRecordNew : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"record")]
		public ArenaRecord record { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
