/*
 * Declares a protobuf-net message of ten optional fields describing one account. These are a bool
 * bRst, two strings and a long AccountGuid, ints for Job, mLevel, quality and VipLevel, an
 * IsOnline flag, and a nested ClothingInfo.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_GetPlayerInfo")]
	public partial class S2C_GetPlayerInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"bRst")]
		public bool bRst { get; set; }
		/// <summary>
		/// Strings are written as length-prefixed UTF-8; a null string is not written and decodes
		/// back as null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"Account")]
		public string Account { get; set; }
		/// <summary>
		/// AccountGuid is 64-bit, unlike the int fields on tags 5, 6, 9 and 10.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"AccountGuid")]
		public long AccountGuid { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"AccountName")]
		public string AccountName { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"Job")]
		public int Job { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"mLevel")]
		public int mLevel { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"IsOnline")]
		public bool IsOnline { get; set; }
		/// <summary>
		/// This is a nested message and stays null when tag 8 is absent.
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name=@"c_Info")]
		public ClothingInfo c_Info { get; set; }
		[ProtoMember(9, IsRequired = false, Name=@"quality")]
		public int quality { get; set; }
		[ProtoMember(10, IsRequired = false, Name=@"VipLevel")]
		public int VipLevel { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
