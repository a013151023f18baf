/*
 * A protobuf-net message that pairs an integer pet_globalid with a repeated FeedItem list at field
 * 2; the list starts empty and is appended to, never replaced.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_FeedExp")]
	public partial class C2S_FeedExp : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"pet_globalid")]
		public int pet_globalid { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"items")]
		public List<FeedItem> items { get; } = new List<FeedItem>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
