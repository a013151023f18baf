/*
 * A protobuf-net message with one optional RoomType enum at field 1; a missing field decodes as
 * the enum's zero value.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_GetItemDatas")]
	public partial class C2S_GetItemDatas : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"room")]
		public RoomType room { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
