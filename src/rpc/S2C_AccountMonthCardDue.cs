/*
 * Protobuf-net message with a single int, MonthCardDue, tagged 1. It is omitted when 0, so zero
 * and missing decode alike.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_AccountMonthCardDue")]
	public partial class S2C_AccountMonthCardDue : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"MonthCardDue")]
		public int MonthCardDue { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
