// Stand-in for the game's server: the chat's society and team channels, and its system notices (S2C_SendChat with sys set,
// which the client's UIItemMsg lays out and UIItemMsgBtn's links act on), sent where an area's handler sees the event.
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class ServerSociety
	{
		public int warNoticeDay;
	}

	public partial class GameSession
	{
		/// <summary>
		/// Whether the other player shares this one's channel of that id: the society's members on the society channel, the
		/// team's on the team channel.
		/// </summary>
		bool InChannel(GameSession other, ChannelType channel, long id)
		{
			if (channel == ChannelType.CH_Tong)
				return id != 0 && account.societyGuid == id && other.account.societyGuid == id;
			return channel == ChannelType.CH_Team && team != null && team.id == id && other.team == team;
		}

		/// <summary>
		/// A system notice of this player's (ex_type 1 an item, 2 a partner, 3 a team's recruit, 4 a society adventure room,
		/// 5 its society's war) with what the link acts on, to every player in the game, or on the society channel to the
		/// members of the society given.
		/// </summary>
		void Notice(int type, int id, int level, int quality, MsgFromType from, long society = 0)
		{
			ServerSociety mine = SocietyOf(account);
			S2C_SendChat chat = new S2C_SendChat { ct = society != 0 ? ChannelType.CH_Tong : ChannelType.CH_World, idx = -1, sys = true, name = Player.name,
				guid = account.guid, ex_type = type, ex_id = id, ex_level = level, ex_quality = quality, from = from, societyName = mine != null ? mine.info.Name : string.Empty };
			List<GameSession> to;
			lock (live)
			{
				to = live.FindAll(each => each.Player != null && (society == 0 || each.account.societyGuid == society));
			}
			to.ForEach(each => each.Send(chat));
		}

		/// <summary>
		/// A partner or item got (from the shop or the lottery, a combine, a strengthen to its limit) is told when its quality
		/// is one that the notices name (4 to 6).
		/// </summary>
		void GotNotice(ERewardType type, int id, int level, MsgFromType from)
		{
			bool pet = type == ERewardType.ERewardType_Pet;
			int quality = Table.Int(pet ? Table.Find("pet/pet", "typeID", id) : Table.Find("item/Itembase", "id", id), "quality");
			if ((pet || type == ERewardType.ERewardType_Item) && quality >= 4 && quality <= 6)
				Notice(pet ? 2 : 1, id, level, quality, from);
		}

		/// <summary>
		/// A society's war begun: the first of its members to enter the war today tells every player in the game.
		/// </summary>
		void WarNotice(ServerSociety society)
		{
			if (society.warNoticeDay == Today())
				return;
			society.warNoticeDay = Today();
			Notice(5, 0, 0, 0, MsgFromType.MSG_Null);
		}
	}
}
