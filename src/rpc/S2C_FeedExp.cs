/*
 * Declares a protobuf-net message with a single optional bool ok on tag 1, plus storage for
 * unknown fields.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_FeedExp")]
	public partial class S2C_FeedExp : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"ok")]
		public bool ok { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
