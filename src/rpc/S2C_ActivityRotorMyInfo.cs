/*
 * Protobuf-net message of twelve fields: three ints, five getter-only lists of strings, bools and
 * ints, two floats, and two more ints. Each list is written unpacked, one tag per element, and
 * decoding appends to the existing list rather than replacing it.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ActivityRotorMyInfo")]
	public partial class S2C_ActivityRotorMyInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"myLevel")]
		public int myLevel { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"myRank")]
		public int myRank { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"myScore")]
		public int myScore { get; set; }
		/// <summary>
		/// reward, showEffect, showBarrage, endRewardRank and endReward are independent repeated
		/// fields; equal lengths or index pairing between them are not enforced by this class.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"reward")]
		public List<string> reward { get; } = new List<string>();
		[ProtoMember(5, IsRequired = false, Name=@"showEffect")]
		public List<bool> showEffect { get; } = new List<bool>();
		[ProtoMember(6, IsRequired = false, Name=@"showBarrage")]
		public List<bool> showBarrage { get; } = new List<bool>();
		[ProtoMember(7, IsRequired = false, Name=@"endRewardRank")]
		public List<int> endRewardRank { get; } = new List<int>();
		[ProtoMember(8, IsRequired = false, Name=@"endReward")]
		public List<string> endReward { get; } = new List<string>();
		/// <summary>
		/// Both ratios are floats encoded as fixed 32-bit values; a ratio of exactly 0 is the
		/// default and is omitted.
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name=@"king1Ratio")]
		public float king1Ratio { get; set; }
		[ProtoMember(10, IsRequired = false, Name=@"king2Ratio")]
		public float king2Ratio { get; set; }
		[ProtoMember(11, IsRequired = false, Name=@"raffleOneGem")]
		public int raffleOneGem { get; set; }
		[ProtoMember(12, IsRequired = false, Name=@"raffleTenGem")]
		public int raffleTenGem { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
