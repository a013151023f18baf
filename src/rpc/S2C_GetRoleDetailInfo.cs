/*
 * Declares a protobuf-net message pairing a bool Ok on tag 1 with one nested RoleInfo on tag 2,
 * which is null when absent.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_GetRoleDetailInfo")]
	public partial class S2C_GetRoleDetailInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"Ok")]
		public bool Ok { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"roleinfo")]
		public RoleInfo roleinfo { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
