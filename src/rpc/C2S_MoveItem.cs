/*
 * A protobuf-net message that describes a move from a source to a target. Each side has a
 * RoomType, an integer owner id and an integer position at fields 1 to 6, and an integer global_id
 * follows at field 7.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_MoveItem")]
	public partial class C2S_MoveItem : IExtensible
	{
		/// <summary>
		/// Source and target values come in pairs; an unset side decodes as 0 or as the enum's zero
		/// value.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"room_src")]
		public RoomType room_src { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"room_tar")]
		public RoomType room_tar { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"owner_id_src")]
		public int owner_id_src { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"owner_id_tar")]
		public int owner_id_tar { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"pos_src")]
		public int pos_src { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"pos_tar")]
		public int pos_tar { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"global_id")]
		public int global_id { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
