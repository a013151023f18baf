/*
 * Protobuf-net message with a bool FirstAdd, an int MonthCardDue and an int AddValue in fields 1
 * to 3. False and 0 values are defaults and are skipped on write. Field 2 matches the tag used by
 * S2C_AccountMonthCardDue.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_AccountMonthCardDueChange")]
	public partial class S2C_AccountMonthCardDueChange : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"FirstAdd")]
		public bool FirstAdd { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"MonthCardDue")]
		public int MonthCardDue { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"AddValue")]
		public int AddValue { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
