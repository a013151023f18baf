/*
 * Protobuf-net contract holding an EVipGiftGet nResult (field 1) and an int nVipLevel (field 2);
 * unknown fields are kept in the extension object.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_VipGetGiftRequest")]
	public partial class S2C_VipGetGiftRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"nResult")]
		public EVipGiftGet nResult { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"nVipLevel")]
		public int nVipLevel { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
