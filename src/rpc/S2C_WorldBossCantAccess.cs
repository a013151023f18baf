/*
 * Protobuf-net contract with one field, reason, of type WorldBossCantAccessReason, numbered 1; the
 * extension object keeps unknown fields.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_WorldBossCantAccess")]
	public partial class S2C_WorldBossCantAccess : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"reason")]
		public WorldBossCantAccessReason reason { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
