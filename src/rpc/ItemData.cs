/*
 * Protobuf-net message describing one item in ten tagged fields. Int fields equal to 0 are not
 * written. Here room is a plain int, while request messages use RoomType; both encode as varints,
 * so the numbers carry over unchanged.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"ItemData")]
	public partial class ItemData : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"item_id")]
		public int item_id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"room")]
		public int room { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"global_id")]
		public int global_id { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"owner_id")]
		public int owner_id { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"num")]
		public int num { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"DueTime")]
		public int DueTime { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"pos")]
		public int pos { get; set; }
		[ProtoMember(8, IsRequired = false, Name=@"level")]
		public int level { get; set; }
		[ProtoMember(9, IsRequired = false, Name=@"exp")]
		public int exp { get; set; }
		/// <summary>
		/// Nested Attributes message. When it is null, field 10 is not written, and after decoding
		/// it stays null unless the field was present.
		/// </summary>
		[ProtoMember(10, IsRequired = false, Name=@"attrs")]
		public Attributes attrs { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
