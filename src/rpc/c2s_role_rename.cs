/*
 * Protobuf-net contract carrying a 64-bit playerGUID and a NewRoleName string as fields 1 and 2.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"c2s_role_rename")]
	public partial class c2s_role_rename : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"playerGUID")]
		public long playerGUID { get; set; }
		/// <summary>
		/// No length or content check is made here; an unset name stays null and is not written.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"NewRoleName")]
		public string NewRoleName { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
