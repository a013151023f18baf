/*
 * Field-less protobuf-net contract. Its serialized form is empty, and extension data is stored
 * only when unknown tags appear.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SnowmanOpenInfo")]
	public partial class C2S_SnowmanOpenInfo : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
