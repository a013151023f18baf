/*
 * Protobuf-net message carrying one int, nVipLevel, as field 1. A level of 0 is the default and is
 * omitted from the encoding.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_VipGetGiftRequest")]
	public partial class C2S_VipGetGiftRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"nVipLevel")]
		public int nVipLevel { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
