/*
 * Protobuf-net message holding one int, MonthCardGiftGet, in field 1. A value of 0 is omitted from
 * the encoding.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_AccountMonthCardGiftGet")]
	public partial class S2C_AccountMonthCardGiftGet : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"MonthCardGiftGet")]
		public int MonthCardGiftGet { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
