/*
 * Declares a protobuf-net message with an int actionType, three int parameters on tags 2 to 4, and
 * a repeated RoleInfo list on tag 5.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_DungeonAction")]
	public partial class S2C_DungeonAction : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"actionType")]
		public int actionType { get; set; }
		/// <summary>
		/// param1 to param3 are plain optional ints, and this class applies no rule linking them to
		/// actionType.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"param1")]
		public int param1 { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"param2")]
		public int param2 { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"param3")]
		public int param3 { get; set; }
		/// <summary>
		/// S2C_DungeonRoles uses the same element type for its roleinfos, but on tag 1 instead.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"roleinfos")]
		public List<RoleInfo> roleinfos { get; } = new List<RoleInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
