/*
 * Protobuf-net message pairing item_id (field 1) with item_num (field 2). Either int is skipped on
 * write when it equals 0.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"FeedItem")]
	public partial class FeedItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"item_id")]
		public int item_id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"item_num")]
		public int item_num { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
