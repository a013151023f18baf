/*
 * Declares a protobuf-net message with a single optional string gmMsg on tag 1, written as
 * length-prefixed UTF-8 and omitted when null.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SendGmMsg")]
	public partial class S2C_SendGmMsg : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"gmMsg")]
		public string gmMsg { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
