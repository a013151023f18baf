/*
 * A protobuf-net message for a payment request, made of optional strings and flags at field
 * numbers 1 to 9. A receiver gets null for an absent string and false for an absent flag.
 */
using ProtoBuf;

namespace payrpc
{
	[global::System.Serializable, ProtoContract(Name=@"PayForTencent")]
	public partial class PayForTencent : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"openid")]
		public string openid { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"openkey")]
		public string openkey { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"pay_token")]
		public string pay_token { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"appid")]
		public string appid { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"pf")]
		public string pf { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"pfkey")]
		public string pfkey { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"test")]
		public bool test { get; set; }
		[ProtoMember(8, IsRequired = false, Name=@"isqq")]
		public bool isqq { get; set; }
		[ProtoMember(9, IsRequired = false, Name=@"order_serial")]
		public string order_serial { get; set; }
		/// <summary>
		/// Holds wire fields this class does not declare, so they survive a decode and re-encode;
		/// GetExtensionObject allocates it only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
