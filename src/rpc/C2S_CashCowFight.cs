/*
 * An empty protobuf-net message type; any field that arrives on the wire is unknown to it and is
 * kept in extensionObject.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_CashCowFight")]
	public partial class C2S_CashCowFight : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
