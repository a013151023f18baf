/*
 * Protobuf-net contract in the rpc_script namespace with no fields, so it encodes to an empty
 * message.
 */
using ProtoBuf;

namespace rpc_script
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_DayWelfareInfo")]
	public partial class C2S_DayWelfareInfo : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
