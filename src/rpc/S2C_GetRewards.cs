/*
 * Declares a protobuf-net message with an EGetRewardResult enum, an int AchieveID and an int
 * currencyType, on tags 1 to 3.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_GetRewards")]
	public partial class S2C_GetRewards : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"result")]
		public EGetRewardResult result { get; set; }
		/// <summary>
		/// AchieveID takes tag 2, which pushes currencyType to tag 3.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"AchieveID")]
		public int AchieveID { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"currencyType")]
		public int currencyType { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
