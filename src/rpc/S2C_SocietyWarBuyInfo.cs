/*
 * Protobuf-net contract giving two ints, gotScore and gotMedal, and a repeated list of
 * SocietyWarBuyInfo entries, each holding an itemID, currencyType and price.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyWarBuyInfo")]
	public partial class S2C_SocietyWarBuyInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"gotScore")]
		public int gotScore { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"gotMedal")]
		public int gotMedal { get; set; }
		/// <summary>
		/// Never null; the deserializer fills it in place.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"items")]
		public List<SocietyWarBuyInfo> items { get; } = new List<SocietyWarBuyInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
