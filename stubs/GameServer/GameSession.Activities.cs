// Stand-in for the game's server: the activity list (Config/activity/activityConfig, open this week from the server's
// start; the rows without a page of their own, such as the double reward's modes 5 to 7, are not listed) and each
// activity's own requests, their award tiers kept in Config/activity/activityAward (activityId, awardId, need, code,
// items; the code is the activation code of activity 9, the grow plan's award kind of activity 8: 0 the role's level once
// the plan is bought, 1 the plans bought on the server; activity 12's need is the chapter to clear, its code the first
// places and all places "ahead,limit"), and the Lua activities' remote calls.
using System;
using System.Collections.Generic;
using CydaVik;
using rpc;
using rpc_script;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// The awards taken ("activityId:awardId"), the daily welfare's awards by the day taken, the activation codes used.
		/// </summary>
		public HashSet<string> activityAwards = new HashSet<string>();
		public Dictionary<EDayWelfareType, DateTime> welfareTaken = new Dictionary<EDayWelfareType, DateTime>();
		public HashSet<string> cardsUsed = new HashSet<string>();
		/// <summary>
		/// Gems spent (the consume activity) and gems bought today (the daily welfare's pay award).
		/// </summary>
		public int gemsSpent;
		public int gemsBoughtToday;
		public DateTime boughtDay;
		/// <summary>
		/// The rotor's score (one a spin).
		/// </summary>
		public int rotorScore;
	}

	public partial class GameSession
	{
		/// <summary>
		/// The activities run from the server's start for a week.
		/// </summary>
		static readonly DateTime activitiesStart = DateTime.UtcNow.Date;
		/// <summary>
		/// The rotor's shared award pool (spins' gems go into it) and its players, for the rank.
		/// </summary>
		static int rotorPool = 2000;
		static readonly List<ServerRole> rotorPlayers = new List<ServerRole>();
		static readonly Random random = new Random();
		/// <summary>
		/// The grow plans bought on the server, and the places taken of each dungeon challenge award.
		/// </summary>
		static int growBuys;
		static readonly Dictionary<int, int> placesTaken = new Dictionary<int, int>();
		/// <summary>
		/// The grow plan's goods (ActivityGrowReward's), and the account task values the client reads: group 5 id 31 the
		/// plan bought, group 5 the grow awards taken (1), group 8 the dungeon challenge awards' states (eDunChallengeState).
		/// </summary>
		const int GrowGoods = 640008;
		const int GrowGroup = 5, GrowBought = 31, ChallengeGroup = 8;

		void Activities()
		{
			On<C2S_ActivityList>(request =>
			{
				S2C_ActivityList reply = new S2C_ActivityList();
				foreach (Dictionary<string, string> row in Table.Rows("activity/activityConfig").FindAll(r => r["contentName"].Length > 0))
				{
					ActivityItem item = new ActivityItem();
					item.Id = Table.Int(row, "id");
					// the version of the activities' versioned config rows (activity_Lottery)
					item.configVersion = 1;
					item.showStartTime = Seconds(activitiesStart);
					item.showEndTime = item.endTime = Seconds(activitiesStart.AddDays(7));
					reply.mActivityItem.Add(item);
				}
				Send(reply);
			});
			On<C2S_DayWelfareInfo>(request => Send(DayWelfare()));
			On<C2S_GetDayWelfare>(request =>
			{
				DayWelfareAward award = request.WelfareType == EDayWelfareType.EDWT_LoginAward ? DayWelfare().loginAward : DayWelfare().payAward;
				if (award.status == EGetStatus.EGS_CanGet && GiveRewards(Award(11, (int)request.WelfareType)["items"]) == EGetRewardResult.EGR_Ok)
				{
					lock (Player) Player.welfareTaken[request.WelfareType] = DateTime.Today;
				}
				Send(DayWelfare());
			});
			On<C2S_UseActivateCard>(request =>
			{
				S2C_UseActivateCard reply = new S2C_UseActivateCard();
				Dictionary<string, string> card = Table.Rows("activity/activityAward").Find(row => Table.Int(row, "activityId") == 9 && row["code"] == request.CardId);
				reply.rst = card == null ? -3 : Player.cardsUsed.Contains(request.CardId) ? -4 : GiveRewards(card["items"]) != EGetRewardResult.EGR_Ok ? -1 : Table.Int(card, "awardId");
				if (reply.rst > 0)
				{
					lock (Player) Player.cardsUsed.Add(request.CardId);
				}
				Send(reply);
			});
			On<C2S_ActivityTotalRecharge>(request =>
			{
				S2C_ActivityTotalRecharge reply = new S2C_ActivityTotalRecharge();
				reply.m_consumeNum = Player.vipExp;
				reply.m_award.AddRange(Awards(15, reply.m_awardConsume));
				Send(reply);
			});
			On<C2S_ActivityConsume>(request =>
			{
				S2C_ActivityConsume reply = new S2C_ActivityConsume();
				reply.m_consumeNum = Player.gemsSpent;
				reply.m_award.AddRange(Awards(2, reply.m_awardConsume));
				Send(reply);
			});
			On<C2S_ActivityHarvestAward>(request =>
			{
				S2C_ActivityHarvestAward reply = new S2C_ActivityHarvestAward();
				reply.m_Id = request.m_Id;
				reply.m_awardId = request.m_awardId;
				ActivityAward award = Awards(request.m_Id, new List<int>()).Find(a => a.m_awardId == request.m_awardId);
				reply.m_Rst = award == null ? ActivityRst.EAct_Unknow : award.m_status == 2 ? ActivityRst.EAct_HarvestAward : award.m_status == 0 ? ActivityRst.EAct_UnAct : ActivityRst.EAct_Success;
				if (reply.m_Rst == ActivityRst.EAct_Success)
				{
					if (GiveRewards(Award(request.m_Id, request.m_awardId)["items"]) == EGetRewardResult.EGR_Ok)
					{
						lock (Player) Player.activityAwards.Add(request.m_Id + ":" + request.m_awardId);
						if (request.m_Id == 8)
						{
							SetTaskValue(GrowGroup, request.m_awardId, 1);
						}
						else if (request.m_Id == 12)
						{
							lock (placesTaken) placesTaken[request.m_awardId] = Places(request.m_awardId) + 1;
							SetTaskValue(ChallengeGroup, request.m_awardId, 3);
						}
					}
					else
					{
						reply.m_Rst = ActivityRst.EAct_Unknow;
					}
				}
				Send(reply);
			});
			On<C2S_ActivityGrow>(request =>
			{
				S2C_ActivityGrow reply = new S2C_ActivityGrow();
				reply.m_BuyCount = growBuys;
				List<int> needs = new List<int>();
				foreach (ActivityAward award in Awards(8, needs))
				{
					ActivityGrowAward grow = new ActivityGrowAward();
					grow.m_awardId = award.m_awardId;
					grow.m_type = int.Parse(Award(8, award.m_awardId)["code"]);
					grow.m_reqValue = needs[reply.m_award.Count];
					grow.m_status = award.m_status;
					grow.m_Item.AddRange(award.m_Item);
					reply.m_award.Add(grow);
				}
				Send(reply);
			});
			On<C2S_ActivityDunChallenge>(request =>
			{
				// each award's state as the page reads it: taken (3), to take (2, eDunChallengeState.CanGet), else none
				S2C_ActivityDunChallenge reply = new S2C_ActivityDunChallenge();
				foreach (ActivityAward award in Awards(12, new List<int>()))
				{
					Dictionary<string, string> row = Award(12, award.m_awardId);
					string[] places = row["code"].Split(',');
					ActivityDunChallengeAward challenge = new ActivityDunChallengeAward();
					challenge.m_awardId = award.m_awardId;
					challenge.m_chapterid = Table.Int(row, "need");
					challenge.m_curNum = Places(award.m_awardId);
					challenge.m_numAhead = int.Parse(places[0]);
					challenge.m_numlimit = int.Parse(places[1]);
					challenge.m_status = award.m_status == 2 ? 3 : award.m_status == 1 ? 2 : 0;
					challenge.m_Item.AddRange(award.m_Item);
					if (GetTaskValue(ChallengeGroup, award.m_awardId) != challenge.m_status)
					{
						SetTaskValue(ChallengeGroup, award.m_awardId, challenge.m_status);
					}
					reply.m_award.Add(challenge);
				}
				Send(reply);
			});
			On<C2S_RemoteScriptCall>(RemoteScriptCall);
			On<C2S_ActivityRotorAwardPool>(request => { lock (rotorPlayers) Send(new S2C_ActivityRotorAwardPool { awardPool = rotorPool }); });
			On<C2S_ActivityRotorMyInfo>(request =>
			{
				S2C_ActivityRotorMyInfo reply = new S2C_ActivityRotorMyInfo();
				reply.myLevel = Table.Int(Table.Rows("activity/activityRotorConfig")[0], "key");
				reply.myScore = Player.rotorScore;
				lock (rotorPlayers) reply.myRank = RotorRanks().IndexOf(Player);
				Send(reply);
			});
			On<C2S_ActivityRotorRank>(request =>
			{
				S2C_ActivityRotorRank reply = new S2C_ActivityRotorRank();
				lock (rotorPlayers)
				{
					List<ServerRole> ranks = RotorRanks();
					for (int i = 0; i < ranks.Count; i++)
					{
						reply.infos.Add(new ActivityRotorRankInfo { rank = i, name = ranks[i].name, score = ranks[i].rotorScore, jobId = (int)ranks[i].job });
					}
				}
				Send(reply);
			});
			On<C2S_ActivityRotorRaffleOne>(request =>
			{
				S2C_ActivityRotorRaffleOne reply = new S2C_ActivityRotorRaffleOne();
				List<int> slots = Raffle(1, Spins() == 0 ? 0 : Table.Int(Table.Rows("activity/activityRotorConfig")[0], "raffleOneGem"));
				reply.tips = slots == null ? EmActivityRotorTips.ERT_NoMoney : EmActivityRotorTips.ERT_OK;
				reply.award = slots == null ? 0 : slots[0];
				Send(reply);
			});
			On<C2S_ActivityRotorRaffleTen>(request =>
			{
				S2C_ActivityRotorRaffleTen reply = new S2C_ActivityRotorRaffleTen();
				List<int> slots = Raffle(10, Table.Int(Table.Rows("activity/activityRotorConfig")[0], "raffleTenGem") * 10);
				reply.tips = slots == null ? EmActivityRotorTips.ERT_NoMoney : EmActivityRotorTips.ERT_OK;
				foreach (int slot in slots ?? new List<int>())
				{
					reply.awards.Add(new S2C_ActivityRotorRaffleOne { tips = EmActivityRotorTips.ERT_OK, award = slot });
				}
				Send(reply);
			});
		}

		/// <summary>
		/// A goods bought in the shop (C2S_BuyItem): the grow plan is marked bought for the account, counted for the server,
		/// and the open grow page hears the count.
		/// </summary>
		void Bought(int goodsId)
		{
			if (goodsId == GrowGoods)
			{
				SetTaskValue(GrowGroup, GrowBought, 1);
				Send(new S2C_ActivityGrow { m_BuyCount = System.Threading.Interlocked.Increment(ref growBuys) });
			}
		}

		int Places(int awardId)
		{
			int taken;
			lock (placesTaken) placesTaken.TryGetValue(awardId, out taken);
			return taken;
		}

		/// <summary>
		/// What the role reached toward an award's need: the gems recharged (15) or spent (2); the grow plan's level awards
		/// the role's level once the plan is bought, its others the plans bought on the server; a dungeon challenge award
		/// its chapter, once all the chapter's dungeons are cleared, while places are left.
		/// </summary>
		int Reached(int activityId, Dictionary<string, string> row)
		{
			switch (activityId)
			{
				case 15:
					return Player.vipExp;
				case 2:
					return Player.gemsSpent;
				case 8:
					return row["code"] == "1" ? growBuys : GetTaskValue(GrowGroup, GrowBought) > 0 ? Player.level : 0;
				case 12:
					Dictionary<string, string> chapter = Table.Find("level/level_chapter", "id", row["need"]);
					bool cleared;
					lock (Player) cleared = chapter != null && Array.TrueForAll(chapter["dungeons"].Split(','), d => Player.stars.ContainsKey(int.Parse(d.Split(':')[0])));
					return cleared && Places(Table.Int(row, "awardId")) < int.Parse(row["code"].Split(',')[1]) ? Table.Int(row, "need") : 0;
			}
			return 0;
		}

		/// <summary>
		/// The spins the role made: account task value (7, 0), which the client reads (the first spin is free).
		/// </summary>
		int Spins()
		{
			int spins;
			lock (account.taskValues) account.taskValues.TryGetValue(7 << 16, out spins);
			return spins;
		}

		/// <summary>
		/// Spins the rotor times for the gems (into the pool): each lands on one of Config/activity/activityRotorAward1's
		/// slots of the level, whose reward is given; null, and nothing taken, with too few gems.
		/// </summary>
		List<int> Raffle(int times, int gems)
		{
			if (!AddMoney(CurrencyType.CT_Gem, -gems))
			{
				return null;
			}
			string level = Table.Rows("activity/activityRotorConfig")[0]["key"];
			List<Dictionary<string, string>> rewards = Table.Rows("activity/activityRotorAward1").FindAll(row => row["key"] == level);
			List<int> slots = new List<int>();
			lock (rotorPlayers)
			{
				rotorPool += gems;
				for (int i = 0; i < times; i++)
				{
					slots.Add(random.Next(rewards.Count));
				}
				Player.rotorScore += times;
				if (!rotorPlayers.Contains(Player))
				{
					rotorPlayers.Add(Player);
				}
			}
			foreach (int slot in slots)
			{
				GiveRewards(rewards[slot]["reward"]);
			}
			rpc.TaskValue spins = new rpc.TaskValue { task_id = 7 << 16, task_value = Spins() + times };
			lock (account.taskValues) account.taskValues[spins.task_id] = spins.task_value;
			Send(new S2C_AccountTaskValue { task = spins });
			return slots;
		}

		/// <summary>
		/// The rotor's players by score, highest first.
		/// </summary>
		static List<ServerRole> RotorRanks()
		{
			List<ServerRole> ranks = new List<ServerRole>(rotorPlayers);
			ranks.Sort((a, b) => b.rotorScore - a.rotorScore);
			return ranks;
		}

		static int Seconds(DateTime utc)
		{
			return (int)(utc - new DateTime(1970, 1, 1)).TotalSeconds;
		}

		static Dictionary<string, string> Award(int activityId, int awardId)
		{
			return Table.Rows("activity/activityAward").Find(row => Table.Int(row, "activityId") == activityId && Table.Int(row, "awardId") == awardId);
		}

		/// <summary>
		/// "type,id,count;..." as the messages' attachments.
		/// </summary>
		static List<Attachment> Attachments(string items)
		{
			List<Attachment> list = new List<Attachment>();
			foreach (string entry in items.Split(';'))
			{
				string[] parts = entry.Split(',');
				if (parts.Length == 3)
				{
					Attachment attachment = new Attachment();
					attachment.m_type = int.Parse(parts[0]);
					attachment.m_Id = int.Parse(parts[1]);
					attachment.m_num = int.Parse(parts[2]);
					list.Add(attachment);
				}
			}
			return list;
		}

		/// <summary>
		/// An activity's award tiers with their status (0 not reached, 1 can take, 2 taken) for what the role reached.
		/// </summary>
		List<ActivityAward> Awards(int activityId, List<int> needs)
		{
			List<ActivityAward> list = new List<ActivityAward>();
			foreach (Dictionary<string, string> row in Table.Rows("activity/activityAward").FindAll(r => Table.Int(r, "activityId") == activityId))
			{
				ActivityAward award = new ActivityAward();
				award.m_awardId = Table.Int(row, "awardId");
				int reached = Reached(activityId, row);
				lock (Player)
				{
					award.m_status = Player.activityAwards.Contains(activityId + ":" + award.m_awardId) ? 2 : reached >= Table.Int(row, "need") ? 1 : 0;
				}
				award.m_Item.AddRange(Attachments(row["items"]));
				needs.Add(Table.Int(row, "need"));
				list.Add(award);
			}
			return list;
		}

		/// <summary>
		/// The daily welfare (activity 11): the login award once a day, the pay award once a day when today's gems bought
		/// reach its need.
		/// </summary>
		S2C_DayWelfareInfo DayWelfare()
		{
			S2C_DayWelfareInfo info = new S2C_DayWelfareInfo();
			info.loginAward = new DayWelfareAward();
			info.payAward = new DayWelfareAward();
			info.loginAward.awards.AddRange(Attachments(Award(11, 1)["items"]));
			info.payAward.awards.AddRange(Attachments(Award(11, 2)["items"]));
			info.payAward.payConditionGem = Table.Int(Award(11, 2), "need");
			lock (Player)
			{
				DateTime day;
				info.loginAward.status = Player.welfareTaken.TryGetValue(EDayWelfareType.EDWT_LoginAward, out day) && day == DateTime.Today ? EGetStatus.EGS_Got : EGetStatus.EGS_CanGet;
				info.payAward.status = Player.welfareTaken.TryGetValue(EDayWelfareType.EDWT_PayAward, out day) && day == DateTime.Today ? EGetStatus.EGS_Got
					: Player.boughtDay == DateTime.Today && Player.gemsBoughtToday >= info.payAward.payConditionGem ? EGetStatus.EGS_CanGet : EGetStatus.EGS_NotCondition;
			}
			return info;
		}

		/// <summary>
		/// A Lua activity's call (RemoteCall.CallServerFunction): "TakeLuaAward"(the activity id, as text) takes that activity's award
		/// 1 once. The answer calls the client's RemoteCall.TestFunc(the result, 0 done, 1 taken before, 2 refused, and
		/// the activity's award text).
		/// </summary>
		void RemoteScriptCall(C2S_RemoteScriptCall request)
		{
			int activityId;
			if (request.func != "TakeLuaAward" || request.param.Count != 1 || !int.TryParse(request.param[0].str_value, out activityId) || Award(activityId, 1) == null)
			{
				Console.WriteLine("no server function " + request.func);
				return;
			}
			string key = activityId + ":1";
			int result = Player.activityAwards.Contains(key) ? 1 : GiveRewards(Award(activityId, 1)["items"]) == EGetRewardResult.EGR_Ok ? 0 : 2;
			if (result == 0)
			{
				lock (Player) Player.activityAwards.Add(key);
			}
			rpc_script.S2C_RemoteScriptCall call = new rpc_script.S2C_RemoteScriptCall();
			call.class_name = "RemoteCall";
			call.func_name = "TestFunc";
			RemoteCallParam first = new RemoteCallParam();
			first.type_name = "d";
			first.int_value = result;
			RemoteCallParam second = new RemoteCallParam();
			second.type_name = "s";
			second.str_value = Award(activityId, 1)["items"];
			call.param.Add(first);
			call.param.Add(second);
			// RemoteCall.OnCallClientFunction skips the protocol id and two more bytes before the message: its length here
			System.IO.MemoryStream body = new System.IO.MemoryStream();
			ProtoBuf.Serializer.Serialize(body, call);
			ByteArray data = new ByteArray();
			data.WriteShort((short)body.Length);
			data.WriteBytes(body.ToArray());
			SendRaw(S2CProtocol.S2C_RemoteScriptCallData, data);
		}
	}
}
