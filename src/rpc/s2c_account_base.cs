/*
 * Protobuf-net contract with one int, GoldMoney, under field 1; a zero value is omitted on the
 * wire and reads back as 0.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"s2c_account_base")]
	public partial class s2c_account_base : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"GoldMoney")]
		public int GoldMoney { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
