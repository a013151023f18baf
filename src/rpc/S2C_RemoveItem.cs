/*
 * Declares a protobuf-net message with a RoomType enum on tag 1 and two ints, GlobalId and
 * owner_id, on tags 2 and 3.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_RemoveItem")]
	public partial class S2C_RemoveItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"room")]
		public RoomType room { get; set; }
		/// <summary>
		/// Both ints are 32-bit varints, so a negative value would take ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"GlobalId")]
		public int GlobalId { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"owner_id")]
		public int owner_id { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
