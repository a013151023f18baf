/*
 * Declares a protobuf-net message whose one optional field is an ERechargeGiftResult enum on tag
 * 1, sent as its integer value.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_GetRechargeGiftResult")]
	public partial class S2C_GetRechargeGiftResult : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"result")]
		public ERechargeGiftResult result { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
