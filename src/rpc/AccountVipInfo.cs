/*
 * A protobuf-net message carrying two integer VIP values and a repeated integer list; an absent
 * integer decodes as 0.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"AccountVipInfo")]
	public partial class AccountVipInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"VipLevel")]
		public int VipLevel { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"VipExp")]
		public int VipExp { get; set; }
		/// <summary>
		/// This list is getter-only and created with the object, so decoding appends into it and it
		/// is never null.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"VipGiftGetLevel")]
		public List<int> VipGiftGetLevel { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
