/*
 * A protobuf-net message with a single optional string, content, at field 1; it decodes as null
 * when absent.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_Feedback")]
	public partial class C2S_Feedback : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"content")]
		public string content { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
