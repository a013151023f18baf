/*
 * Protobuf-net contract with one field, result, of type SocietyWarBuyResult, numbered 1; unknown
 * fields go to the extension object.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyWarBuy")]
	public partial class S2C_SocietyWarBuy : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"result")]
		public SocietyWarBuyResult result { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
