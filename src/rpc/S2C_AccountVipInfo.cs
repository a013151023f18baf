/*
 * Protobuf-net message with a nested AccountVipInfo in field 1 and an int MaxPetNum in field 2. A
 * null VipInfo is not written and stays null on decode.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_AccountVipInfo")]
	public partial class S2C_AccountVipInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"VipInfo")]
		public AccountVipInfo VipInfo { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"MaxPetNum")]
		public int MaxPetNum { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
