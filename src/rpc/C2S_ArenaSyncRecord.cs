/*
 * Has no declared fields, so protobuf-net writes nothing for it beyond what extensionObject holds.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_ArenaSyncRecord")]
	public partial class C2S_ArenaSyncRecord : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
