/*
 * Declares a protobuf-net message with no declared fields; unknown fields read in are held in
 * extensionObject for re-encoding.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_CashCowCheckData")]
	public partial class S2C_CashCowCheckData : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
