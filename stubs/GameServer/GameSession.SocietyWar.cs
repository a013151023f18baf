// Stand-in for the game's server: the society war. Its day follows Config/society/society_war (registering, then the
// war, then its end); a registered society's member fights the master society's members one round each (or, with no
// master, the guardian monsters), each won round paid in war score and medals with the war's shop after it; the
// society that beats every round becomes the master.
using System.Collections.Generic;
using System.Linq;
using rpc;

namespace GameServer
{
	public partial class ServerAccount
	{
		public int warTimes, warDay;
	}

	public class ServerSocietyWar
	{
		/// <summary>
		/// A member's war: the rounds to fight (a side each), the round reached, whether it lost, the score and medals won.
		/// </summary>
		public List<List<Fighter>> rounds;
		public int round, score, medals;
		public bool lost, shopped, ended;
	}

	public partial class ServerSociety
	{
		public int warScore, registeredDay;
	}

	public partial class GameSession
	{
		/// <summary>
		/// The second of the day that the war's schedule reads: the clock's, unless a test sets its own (-1: the clock's).
		/// </summary>
		public static int warSecond = -1;
		static ServerSociety master;
		static int masterSince, masterRounds;
		ServerSocietyWar war;

		void SocietyWar()
		{
			On<C2S_SocietyWarInfo>(request => Send(SocietyWarInfo()));
			On<C2S_RegisterSocietyWar>(request => Send(new S2C_RegisterSocietyWar { result = RegisterSocietyWar() }));
			On<C2S_EnterSocietyWar>(EnterSocietyWar);
			On<C2S_SocietyWarDoAction>(request => SocietyWarDoAction());
			On<C2S_CancelSocietyWar>(request => { if (war != null) war.lost = true; });
			On<C2S_LeaveSocietyWar>(request => war = null);
			On<C2S_CallSocietyMember>(request => Send(new S2C_CallSocietyMember()));
			On<C2S_SocietyWarAchievement>(request => Send(new S2C_SocietyWarAchievement()));
			On<C2S_SocietyScoreRank>(request => Send(SocietyScoreRank()));
		}

		static float War(string key)
		{
			return GlobalConf(key, "society/society_war");
		}

		static int WarSecond(string at)
		{
			return (int)War(at + "Hour") * 3600 + (int)War(at + "Minutes") * 60;
		}

		/// <summary>
		/// The war's state at this second of the day.
		/// </summary>
		static ESocietyWarStatus WarStatus()
		{
			int second = warSecond >= 0 ? warSecond : (int)System.DateTime.Now.TimeOfDay.TotalSeconds;
			if (second < WarSecond("RegisterStart"))
				return ESocietyWarStatus.War_NotStart;
			if (second < WarSecond("RegisterEnd"))
				return ESocietyWarStatus.War_IsRegister;
			if (second < WarSecond("WarStart"))
				return ESocietyWarStatus.War_Ready;
			if (second < WarSecond("WarEnd"))
				return ESocietyWarStatus.War_Running;
			return second < WarSecond("WarFinish") ? ESocietyWarStatus.War_End : ESocietyWarStatus.War_Over;
		}

		/// <summary>
		/// Today's number, for what lasts a day (a registration, the war times used).
		/// </summary>
		static int Today()
		{
			return (int)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalDays;
		}

		int WarTimesLeft()
		{
			if (account.warDay != Today())
			{
				account.warDay = Today();
				account.warTimes = 0;
			}
			return (int)War("MaxWarTimes") - account.warTimes;
		}

		S2C_SocietyWarInfo SocietyWarInfo()
		{
			S2C_SocietyWarInfo reply = new S2C_SocietyWarInfo();
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				reply.result = society != null ? ESocietyWarInfoResult.SWIR_Ok : ESocietyWarInfoResult.SWIR_NotSocietyMember;
				if (society == null)
					return reply;
				SocietyWarInfo info = reply.info = new SocietyWarInfo();
				info.Score = society.warScore;
				info.MaxTimes = (int)War("MaxWarTimes");
				info.UsedTimes = info.MaxTimes - WarTimesLeft();
				info.status = WarStatus();
				info.registered = society.registeredDay == Today();
				info.StartFightTime = Now() - (warSecond >= 0 ? warSecond : (int)System.DateTime.Now.TimeOfDay.TotalSeconds) + WarSecond("WarStart");
				info.MasterSocietyGUID = master != null ? master.info.Guid : 0;
				info.MasterSocietyName = master != null ? master.info.Name : string.Empty;
				info.MasterSocietyTime = masterSince;
				info.MasterSocietyRound = masterRounds;
				info.DamageAdditionFactor = info.LifeAdditionFactor = 1 + 0.1 * masterRounds;
			}
			return reply;
		}

		/// <summary>
		/// The chairman or an elder registers the society in the registering time; the master needs none.
		/// </summary>
		ERegisterSocietyWarResult RegisterSocietyWar()
		{
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				if (society == null)
					return ERegisterSocietyWarResult.RSF_NotSocietyMember;
				if (WarStatus() != ESocietyWarStatus.War_IsRegister)
					return ERegisterSocietyWarResult.RSF_NotRegisterTime;
				if (Profession(society, account) <= 0)
					return ERegisterSocietyWarResult.RSF_NotEnoughOffice;
				if (society == master)
					return ERegisterSocietyWarResult.RSF_NotNeedRegister;
				if (society.registeredDay == Today())
					return ERegisterSocietyWarResult.RSF_AlreadyRegister;
				society.registeredDay = Today();
				return ERegisterSocietyWarResult.RSF_Ok;
			}
		}

		/// <summary>
		/// A member of a registered society (or of the master) enters while the war runs and times are left: the rounds are
		/// the master's members' teams, or the guardians (the first wave of the first dungeon, 10101) with no master.
		/// </summary>
		void EnterSocietyWar(C2S_EnterSocietyWar request)
		{
			EnterSocietyWarResult result = EnterSocietyWarResult.RSW_Ok;
			ESocietyWarStatus status = WarStatus();
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				if (society == null)
					result = EnterSocietyWarResult.RSW_NotSocietyMember;
				else if (status == ESocietyWarStatus.War_NotStart)
					result = EnterSocietyWarResult.RSW_IsIdleState;
				else if (status == ESocietyWarStatus.War_IsRegister || status == ESocietyWarStatus.War_Ready)
					result = EnterSocietyWarResult.RSW_NotStartWar;
				else if (status == ESocietyWarStatus.War_End)
					result = EnterSocietyWarResult.RSW_IsClose;
				else if (status == ESocietyWarStatus.War_Over)
					result = EnterSocietyWarResult.RSW_IsOver;
				else if (society != master && society.registeredDay != Today())
					result = EnterSocietyWarResult.RSW_NotRegister;
				else if (society == master)
					result = EnterSocietyWarResult.RSW_AlreadyEnter;
				else if (WarTimesLeft() <= 0)
					result = EnterSocietyWarResult.RSW_NotEnoughTimes;
				else
				{
					account.warTimes++;
					WarNotice(society);
					war = new ServerSocietyWar { rounds = new List<List<Fighter>>() };
					if (master != null)
						master.members.ForEach(member => war.rounds.Add(Team(member.Role)));
					else
						war.rounds.Add(Monsters(System.Array.ConvertAll(Table.Find("level/level", "id", 10101)["wave1"].Split(','), int.Parse)));
					SetTaskValue((int)AccountTaskGroupID.ATG_SocietyWarTimes, 1, WarTimesLeft());
					SetTaskValue((int)AccountTaskGroupID.ATG_SocietyProfession, 1, Profession(society, account));
					S2C_SocietyWarPrepare prepare = new S2C_SocietyWarPrepare();
					war.rounds.ForEach(round => round.ForEach(fighter => prepare.RoleIDs.Add(fighter.info.RoleId)));
					Team().ForEach(fighter => prepare.RoleIDs.Add(fighter.info.RoleId));
					Send(prepare);
				}
			}
			Send(new S2C_EnterSocietyWar { result = result });
		}

		/// <summary>
		/// The war's next step: a round's fight (its record, then SWAT_Fight); after a won round the shop (what the round
		/// gave, then SWAT_BuyInfo); after the last round or a loss the result; with no war, SWAT_Fail.
		/// </summary>
		void SocietyWarDoAction()
		{
			S2C_SocietyWarDoAction step = new S2C_SocietyWarDoAction();
			if (war == null || war.ended)
			{
				step.type = SocietyWarActionType.SWAT_Fail;
				Send(step);
				return;
			}
			if (war.round > 0 && !war.lost && !war.shopped)
			{
				war.shopped = true;
				S2C_SocietyWarBuyInfo shop = SocietyWarShop();
				shop.gotScore = war.score;
				shop.gotMedal = war.medals;
				Send(shop);
				step.type = SocietyWarActionType.SWAT_BuyInfo;
				Send(step);
				return;
			}
			if (war.lost || war.round == war.rounds.Count)
			{
				SocietyWarResult();
				return;
			}
			List<Fighter> rivals = war.rounds[war.round++];
			war.shopped = false;
			bool won = FightAndRecord(Team(), rivals, new s2c_fight_over());
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				if (won && society != null)
				{
					// ten points a round, times the office's gain (BattleShopPanel shows it)
					int score = (int)(10 * War(new[] { "MemberGain", "ChairmanGain", "ElderGain" }[Profession(society, account)]));
					war.score += score;
					war.medals += 5;
					society.warScore += score;
					AddMoney(CurrencyType.CT_SocietyScore, score);
					AddMoney(CurrencyType.CT_SocietyMedal, 5);
				}
				war.lost = !won;
				step.societyName = master != null ? master.info.Name : string.Empty;
			}
			step.type = SocietyWarActionType.SWAT_Fight;
			step.currRound = war.round;
			step.maxRound = war.rounds.Count;
			Send(step);
		}

		/// <summary>
		/// The war's end for this member: won (every round beaten: its society is the master now) or lost.
		/// </summary>
		void SocietyWarResult()
		{
			war.ended = true;
			S2C_SocietyWarActionResult result = new S2C_SocietyWarActionResult { isWin = !war.lost, score = war.score, medal = war.medals };
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				if (!war.lost && society != null && society != master)
				{
					masterRounds = master != null ? masterRounds + 1 : 1;
					master = society;
					masterSince = Now();
				}
				result.SocietyScore = society != null ? society.warScore : 0;
				result.myScore = Player.Money(CurrencyType.CT_SocietyScore);
			}
			Send(result);
		}

		/// <summary>
		/// The societies by war score, this account's own among them.
		/// </summary>
		S2C_SocietyScoreRank SocietyScoreRank()
		{
			S2C_SocietyScoreRank reply = new S2C_SocietyScoreRank();
			lock (societies)
			{
				List<ServerSociety> ranked = societies.OrderByDescending(each => each.warScore).ToList();
				for (int i = 0; i < ranked.Count; i++)
				{
					ServerAccount chairman = ranked[i].members.Find(each => each.guid == ranked[i].info.ChairManGuid);
					SocietyScoreRank rank = new SocietyScoreRank { rank = i + 1, societyName = ranked[i].info.Name, score = ranked[i].warScore, chairmanName = chairman.Role.name, chairmanLevel = chairman.Role.level };
					if (i < 10)
						reply.ranks.Add(rank);
					if (ranked[i] == SocietyOf(account))
						reply.mySociety = rank;
				}
			}
			reply.mySociety = reply.mySociety ?? new SocietyScoreRank();
			return reply;
		}
	}
}
