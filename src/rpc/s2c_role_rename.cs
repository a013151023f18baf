/*
 * Protobuf-net contract pairing an ERoleRenameResult result with a NewRoleName string as fields 1
 * and 2; c2s_role_rename also uses field 2 for its name.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"s2c_role_rename")]
	public partial class s2c_role_rename : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"result")]
		public ERoleRenameResult result { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"NewRoleName")]
		public string NewRoleName { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
