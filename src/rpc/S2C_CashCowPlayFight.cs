/*
 * Declares a protobuf-net message with an int fightOutTime, a long hurt and a nested
 * s2c_player_dungeon_rewards_info, on tags 1 to 3.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_CashCowPlayFight")]
	public partial class S2C_CashCowPlayFight : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"fightOutTime")]
		public int fightOutTime { get; set; }
		/// <summary>
		/// Because hurt is declared long, values beyond the int range encode on tag 2 without
		/// truncation.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"hurt")]
		public long hurt { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"rewardInfos")]
		public s2c_player_dungeon_rewards_info rewardInfos { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
