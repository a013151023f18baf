/*
 * Declares a protobuf-net message with two optional long fields, feed_exp on tag 1 and
 * feed_freeexp on tag 2. Each is encoded as a 64-bit varint on the wire.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_FeedInfo")]
	public partial class S2C_FeedInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"feed_exp")]
		public long feed_exp { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"feed_freeexp")]
		public long feed_freeexp { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
