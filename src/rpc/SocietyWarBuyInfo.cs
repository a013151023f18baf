/*
 * Protobuf-net contract for one entry in S2C_SocietyWarBuyInfo's list, holding the ints itemID,
 * currencyType and price as fields 1 to 3.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"SocietyWarBuyInfo")]
	public partial class SocietyWarBuyInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"itemID")]
		public int itemID { get; set; }
		/// <summary>
		/// A plain int; the set of valid values is not defined in this contract.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"currencyType")]
		public int currencyType { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"price")]
		public int price { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
