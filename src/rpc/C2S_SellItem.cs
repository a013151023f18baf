/*
 * Protobuf-net message naming an item by room, pos and GlobalId, tagged 1 to 3. Int fields equal
 * to 0 are not written, and unknown tags go to the extension object.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SellItem")]
	public partial class C2S_SellItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"room")]
		public RoomType room { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"pos")]
		public int pos { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"GlobalId")]
		public int GlobalId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
