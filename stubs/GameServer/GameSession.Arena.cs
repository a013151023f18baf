// Stand-in for the game's server: the arena. A ladder of the roles that entered it below the robots of Config/arena/arena_robot,
// fights through the battle's Fight (the two sides' table stats), the records both sides see and the rank list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		public int arenaRankMax, arenaConWin, arenaLastTime;
		/// <summary>
		/// Each fight this role fought or was challenged in, newest last; isread once the record list was sent.
		/// </summary>
		public List<ArenaRecord> arenaRecords = new List<ArenaRecord>();
	}

	public partial class GameSession
	{
		/// <summary>
		/// The arena ladder, best first: a robot's id (int) or a role. Rank = index + 1.
		/// </summary>
		static readonly List<object> ladder = new List<object>();
		const int ArenaRankPage = 20, RobotGuid = -1000;

		void Arena()
		{
			On<C2S_ArenaSyncSelfInfo>(request => Send(new S2C_ArenaSyncSelfInfo { info = ArenaInfo(Player) }));
			On<C2S_ArenaRandomMatch>(ArenaRandomMatch);
			On<C2S_ArenaSyncFormations>(ArenaSyncFormations);
			On<C2S_ArenaFight>(ArenaFight);
			On<C2S_ArenaSyncHasNewRecord>(request => Send(new S2C_ArenaSyncHasNewRecord { hasNewRecord = Player.arenaRecords.Exists(r => !r.isread) }));
			On<C2S_ArenaSyncRecord>(ArenaSyncRecord);
			On<C2S_ArenaSyncRanks>(ArenaSyncRanks);
		}

		/// <summary>
		/// The entry's rank, 1 first; a role not yet on the ladder joins it at the bottom.
		/// </summary>
		static int ArenaRank(object entry)
		{
			lock (ladder)
			{
				if (ladder.Count == 0)
				{
					Table.Rows("arena/arena_robot").ForEach(row => ladder.Add(Table.Int(row, "id")));
				}
				if (!ladder.Contains(entry))
				{
					ladder.Add(entry);
				}
				int rank = ladder.IndexOf(entry) + 1;
				ServerRole role = entry as ServerRole;
				if (role != null && (role.arenaRankMax == 0 || rank < role.arenaRankMax))
				{
					role.arenaRankMax = rank;
				}
				return rank;
			}
		}

		/// <summary>
		/// A robot's guid is RobotGuid less its id (-1 is FormationPanel's "no such player"), a role's its own guid.
		/// </summary>
		static object Ladder(long guid)
		{
			lock (ladder)
			{
				return ladder.Find(entry => entry is ServerRole ? ((ServerRole)entry).guid == guid : RobotGuid - (int)entry == guid);
			}
		}

		/// <summary>
		/// An entry's partners and win streak; guid -1 when none holds the guid (FormationPanel.DoResponse: no such player).
		/// </summary>
		void ArenaSyncFormations(C2S_ArenaSyncFormations request)
		{
			object entry = Ladder(request.guid);
			S2C_ArenaSyncFormations reply = new S2C_ArenaSyncFormations { guid = entry == null ? -1 : request.guid, pets = new PetBaseInfos() };
			if (entry != null)
			{
				reply.con_win = entry is ServerRole ? ((ServerRole)entry).arenaConWin : 0;
				reply.pets = Pets(entry);
			}
			Send(reply);
		}

		/// <summary>
		/// A role as the arena shows it; a robot with level -1 and its id as jobid, which ArenaManager.adjustArenaInfo turns into its monster.
		/// </summary>
		static ArenaInfo ArenaInfo(object entry)
		{
			ArenaInfo info = new ArenaInfo();
			info.rank = ArenaRank(entry);
			info.c_info = new ClothingInfo();
			info.fightCapacity = Power(Fighters(entry));
			ServerRole role = entry as ServerRole;
			if (role == null)
			{
				info.guid = RobotGuid - (int)entry;
				info.level = -1;
				info.jobid = (int)entry;
				info.name = string.Empty;
				return info;
			}
			info.guid = role.guid;
			info.rankmax = role.arenaRankMax;
			info.name = role.name;
			info.level = role.level;
			info.jobid = (int)role.job;
			info.quality = 1;
			info.con_win = role.arenaConWin;
			info.last_time = role.arenaLastTime;
			ServerSociety society = SocietyOf(ServerAccount.Find(each => each.roles.Contains(role)));
			info.societyName = society != null ? society.info.Name : string.Empty;
			return info;
		}

		/// <summary>
		/// The five nearest entries above the player (those it can climb past), then below it when too few are above.
		/// </summary>
		void ArenaRandomMatch(C2S_ArenaRandomMatch request)
		{
			int rank = ArenaRank(Player);
			S2C_ArenaRandomMatch reply = new S2C_ArenaRandomMatch();
			List<object> others;
			lock (ladder)
			{
				others = ladder.FindAll(entry => entry != Player);
			}
			others.Sort((a, b) => Math.Abs(ArenaRank(a) - rank + 0.5).CompareTo(Math.Abs(ArenaRank(b) - rank + 0.5)));
			others.GetRange(0, Math.Min(5, others.Count)).ForEach(entry => reply.infos.Add(ArenaInfo(entry)));
			Send(reply);
		}

		/// <summary>
		/// The partners that fight beside the main role: a robot's partner monsters, a role's formation partners.
		/// </summary>
		static PetBaseInfos Pets(object entry)
		{
			PetBaseInfos pets = new PetBaseInfos();
			foreach (Fighter fighter in Fighters(entry).GetRange(1, Fighters(entry).Count - 1))
			{
				pets.pets.Add(new PetBaseInfo { roleID = fighter.info.RoleId, level = fighter.info.Level });
			}
			return pets;
		}

		/// <summary>
		/// One side of a fight: a role's formation, or a robot's own monster (arena_robot roleId) and its partner monsters.
		/// </summary>
		static List<Fighter> Fighters(object entry)
		{
			ServerRole role = entry as ServerRole;
			if (role != null)
			{
				return Team(role);
			}
			Dictionary<string, string> robot = Table.Find("arena/arena_robot", "id", entry);
			List<int> ids = new List<int> { Table.Int(robot, "roleId") };
			Array.ForEach(robot["partnerIds"].Split(','), id => ids.Add(int.Parse(id)));
			return Monsters(ids.ToArray());
		}

		/// <summary>
		/// A side's fighting capacity: a role's own (AT_FightCapacity, what it wears included, as the main screen shows it),
		/// a robot's or monster's its attack and a tenth of its life.
		/// </summary>
		static int Power(List<Fighter> side)
		{
			return side.Sum(fighter => fighter.info.attrs == null ? fighter.attack + (int)fighter.info.MaxLife / 10
				: (int)fighter.info.attrs.attr_base.Concat(fighter.info.attrs.attr_extra).Where(attr => attr.type == AttrType.AT_FightCapacity).Sum(attr => attr.value));
		}

		/// <summary>
		/// Sets an account task value (Config/accounttaskdef: group in the upper 16 bits, id in the lower) and tells the client (AccountTaskValue.HandleS2C).
		/// </summary>
		void SetTaskValue(int group, int id, int value)
		{
			lock (account.taskValues)
			{
				account.taskValues[(group << 16) | id] = value;
			}
			Send(new S2C_AccountTaskValue { task = new rpc.TaskValue { task_id = (group << 16) | id, task_value = value } });
		}

		int GetTaskValue(int group, int id)
		{
			int value;
			lock (account.taskValues)
			{
				return account.taskValues.TryGetValue((group << 16) | id, out value) ? value : 0;
			}
		}

		/// <summary>
		/// Fights the two sides (the right side's roles numbered apart from the left's) and sends the record as
		/// ArenaManager.OnProtocol_s2c_arena_fight_record replays it: the sides (arena_fighter), each blow a tenth of a second
		/// apart, then the end; true when the left side won.
		/// </summary>
		bool FightAndRecord(List<Fighter> left, List<Fighter> right, object end = null)
		{
			arena_fighter sides = new arena_fighter();
			for (int i = 0; i < right.Count; i++)
			{
				right[i].info = ProtoBuf.Serializer.DeepClone(right[i].info);
				right[i].info.Index = 1000 + i;
				if (right[i].info.RoleJob == ERoleJob.ERJ_Unknown)
				{
					// the battle's role cards show a job: a monster takes its art's (Role table)
					right[i].info.RoleJob = (ERoleJob)Table.Int(Table.Find("Role", "id", right[i].info.RoleId), "job");
				}
			}
			left.ForEach(fighter => sides.attacker.Add(ProtoBuf.Serializer.DeepClone(fighter.info)));
			right.ForEach(fighter => sides.defender.Add(ProtoBuf.Serializer.DeepClone(fighter.info)));
			bool won;
			List<object> messages = new List<object> { sides };
			messages.AddRange(Fight(left, right, out won));
			messages.Add(new s2c_fight_over());
			messages.Add(end ?? new S2C_DungeonResult { isWin = won });
			s2c_arena_fight_record reply = new s2c_arena_fight_record();
			foreach (object message in messages)
			{
				MemoryStream inner = new MemoryStream();
				ProtoBuf.Serializer.NonGeneric.Serialize(inner, message);
				payrpc.Request request = new payrpc.Request { method = message.GetType().FullName, serialized_request = inner.ToArray() };
				MemoryStream data = new MemoryStream();
				ProtoBuf.Serializer.Serialize(data, request);
				reply.fightRecords.Add(new fight_record { inteval = (uint)(reply.fightRecords.Count * 100), msgContent = data.ToArray() });
			}
			Send(reply);
			HiredFought(left);
			return won;
		}

		/// <summary>
		/// The challenge, refused as ArenaPanel.DoChalleng reads ArenaError: the rival moved, no challenge ticket, no times left
		/// (task value 1/1 counts them), the cooldown's gems short. Else the ticket is paid, the fight decides, a winner
		/// below its rival takes the rival's place, honor is paid, and both sides get the record (pushed, as ArenaGameRecordPanel
		/// adds to the records it fetched once only what is pushed).
		/// </summary>
		void ArenaFight(C2S_ArenaFight request)
		{
			S2C_ArenaFight reply = new S2C_ArenaFight();
			object rival = Ladder(request.guid);
			int rank = ArenaRank(Player), times = GetTaskValue(1, 1);
			bool cooling = Player.arenaLastTime + Global("ArenaChallengeInterval") >= Now();
			if (rival == null || ArenaRank(rival) != request.rank)
			{
				reply.ret = (int)ArenaError.ArenaError_OpponentRankChanged;
			}
			else if (Player.Money(CurrencyType.CT_Challenge) < Global("ArenaNeedChallengeTicket"))
			{
				reply.ret = (int)ArenaError.ArenaError_NotEnoughChallenge;
			}
			else if (times >= Global("ArenaChallengeCount"))
			{
				reply.ret = (int)ArenaError.ArenaError_NotEnoughTimes;
			}
			else if (cooling && !AddMoney(CurrencyType.CT_Gem, -Global("ArenaResetCDGemCount")))
			{
				reply.ret = (int)ArenaError.ArenaError_NotEnoughGemToResetCD;
			}
			if (reply.ret != 0)
			{
				reply.info = ArenaInfo(Player);
				Send(reply);
				return;
			}
			AddMoney(CurrencyType.CT_Challenge, -Global("ArenaNeedChallengeTicket"));
			SetTaskValue(1, 1, times + 1);
			bool win = FightAndRecord(Team(), Fighters(rival));
			int rivalRank = ArenaRank(rival);
			if (win && rivalRank < rank)
			{
				lock (ladder)
				{
					ladder[rivalRank - 1] = Player;
					ladder[rank - 1] = rival;
				}
			}
			Player.arenaConWin = win ? Player.arenaConWin + 1 : 0;
			Player.arenaLastTime = Now();
			reply.ret = (int)(win ? ArenaError.ArenaError_Successed : ArenaError.ArenaError_Failed);
			reply.honor = Global(win ? "ArenaWinReward" : "ArenaFailReward");
			AddMoney(CurrencyType.CT_HonorPoint, reply.honor);
			reply.info = ArenaInfo(Player);
			ArenaRecord record = ArenaRecord(Player, rival, win, ArenaRank(Player) - rank);
			ServerRole rivalRole = rival as ServerRole;
			if (rivalRole != null)
			{
				rivalRole.arenaConWin = win ? 0 : rivalRole.arenaConWin;
				ArenaRecord rivalRecord = ArenaRecord(rivalRole, Player, !win, ArenaRank(rival) - rivalRank);
				lock (live)
				{
					live.FindAll(session => session.Player == rivalRole).ForEach(session => session.Send(new S2C_ArenaRecordNew { record = rivalRecord }));
				}
			}
			Send(reply);
			Send(new S2C_ArenaRecordNew { record = record });
		}

		/// <summary>
		/// An attempt bought in the shop (C2S_BuyItem of the goods the panels name) gives one of the day's used attempts back:
		/// the arena's challenge (its cooldown cleared, as ArenaPanel.OnPurchased clears it), the world boss's attack, and for
		/// the goods the cash cow and the snowman share, the cash cow's when all are used, else the snowman's.
		/// </summary>
		void AttemptBought(int goodsId)
		{
			int group = goodsId == 650007 ? 1 : goodsId == 650023 ? 15 : goodsId == 650024 ? (GetTaskValue(CashCowGroup, 103) >= ActivityAttackTimes ? CashCowGroup : SnowmanGroup) : 0;
			int id = group == 1 ? 1 : group == 15 ? 100 : 103;
			if (group == 0 || GetTaskValue(group, id) == 0)
			{
				return;
			}
			SetTaskValue(group, id, GetTaskValue(group, id) - 1);
			if (group == 1)
			{
				Player.arenaLastTime = 0;
			}
		}

		/// <summary>
		/// Keeps the fight in the role's records as seen from its side: the other side, won or lost, its own rank's change.
		/// </summary>
		static ArenaRecord ArenaRecord(ServerRole role, object other, bool win, int rankChanged)
		{
			ArenaInfo info = ArenaInfo(other);
			ArenaRecord record = new ArenaRecord();
			record.targuid = info.guid;
			record.name = info.name;
			record.level = info.level;
			record.jobid = info.jobid;
			record.quality = info.quality;
			record.time = Now();
			record.iswin = win;
			record.rankchanged = rankChanged;
			record.con_win = info.con_win;
			record.societyName = info.societyName;
			record.c_info = info.c_info;
			record.pets = Pets(other);
			lock (role)
			{
				role.arenaRecords.Add(record);
			}
			return record;
		}

		void ArenaSyncRecord(C2S_ArenaSyncRecord request)
		{
			S2C_ArenaSyncRecord reply = new S2C_ArenaSyncRecord();
			lock (Player)
			{
				reply.records.AddRange(Player.arenaRecords.ConvertAll(record => ProtoBuf.Serializer.DeepClone(record)));
				Player.arenaRecords.ForEach(record => record.isread = true);
			}
			Send(reply);
		}

		/// <summary>
		/// A page of the ladder from the asked rank on, and the player's own rank.
		/// </summary>
		void ArenaSyncRanks(C2S_ArenaSyncRanks request)
		{
			S2C_ArenaSyncRanks reply = new S2C_ArenaSyncRanks();
			reply.myRank = ArenaRank(Player);
			List<object> page;
			lock (ladder)
			{
				int from = Math.Max(1, request.rank) - 1;
				page = from < ladder.Count ? ladder.GetRange(from, Math.Min(ArenaRankPage, ladder.Count - from)) : new List<object>();
			}
			page.ForEach(entry => reply.infos.Add(ArenaInfo(entry)));
			Send(reply);
		}

		/// <summary>
		/// A value of Config/Global (GlobalSetting), by name.
		/// </summary>
		static int Global(string name)
		{
			return Table.Int(Table.Find("Global", "Name", name), "Value");
		}
	}
}
