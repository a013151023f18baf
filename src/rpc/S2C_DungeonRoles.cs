/*
 * Declares a protobuf-net message holding only a repeated RoleInfo list on tag 1.
 * S2C_CurDungeonInfo nests this message as its tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_DungeonRoles")]
	public partial class S2C_DungeonRoles : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"roleinfos")]
		public List<RoleInfo> roleinfos { get; } = new List<RoleInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
