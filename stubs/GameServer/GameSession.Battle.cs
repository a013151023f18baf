// Stand-in for the game's server: the world map's progress, the formation, and the dungeon flow (enter, fight, result, leave, sweep).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CydaVik;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// The main line: the chapter and the dungeon to clear next (level_chapter / level tables); true when the last is cleared.
		/// </summary>
		public int chapterId = 111001, dungeonId = 10101;
		public bool mainEnd;
		/// <summary>
		/// The stars of each cleared dungeon, and the chapters whose pass award is taken.
		/// </summary>
		public Dictionary<int, int> stars = new Dictionary<int, int>();
		public List<int> chapterAwards = new List<int>();
		/// <summary>
		/// The main role's formation position (partners keep theirs in their RoleInfo); the reinforcement partner, -1 for none.
		/// </summary>
		public int mainPosition;
		public int reinforcement = -1;
		/// <summary>
		/// The dungeon being fought, its waves of monster ids (level table), the wave reached, the roles of both sides,
		/// and the step the next C2S_DoDungeonAction takes: 0 fight the wave, 1 the next wave or the result, 2 the rewards.
		/// </summary>
		public int fighting;
		public List<int[]> waves;
		public int wave, step;
		public List<Fighter> team, foes;
		public Fighter reserve;
		public bool won;
		/// <summary>
		/// The fight being played live (RunFight), null between fights.
		/// </summary>
		public Combat combat;
		/// <summary>
		/// The battle's auto fight switch, on as BattlePanel opens; until when the formation change cools down.
		/// </summary>
		public bool autoFight = true;
		public DateTime changeReady;
		/// <summary>
		/// The friend's role chosen to assist in the dungeon to enter (AssistFight), until BattlePanel calls it in.
		/// </summary>
		public Fighter aid;

		public WorldMapInfo World()
		{
			WorldMapInfo info = new WorldMapInfo();
			info.chapter_main = new ChapterInfo();
			info.chapter_main.chapter_id = chapterId;
			info.chapter_main.level_id = dungeonId;
			info.mainChapterEnd = mainEnd;
			// the boss chapters (type digit 2 of the id, LevelManager's scheme), open to every role for the team boss
			foreach (Dictionary<string, string> row in Table.Rows("level/level_chapter").FindAll(row => Table.Int(row, "id") % 10000 / 1000 == (int)EChapterType.ECT_Boss))
				info.chapters.Add(new ChapterInfo { chapter_id = Table.Int(row, "id") });
			return info;
		}
	}

	/// <summary>
	/// One side's role in a fight, with the attack and life of its table row.
	/// </summary>
	public class Fighter
	{
		public rpc.RoleInfo info;
		/// <summary>
		/// The life taken by a hit; the skill it is played with (skill/skills of its job) and that skill's time in ms (Skill.txt).
		/// </summary>
		public int attack, skill, useTime = 500;
	}

	/// <summary>
	/// A fight as it goes: each turn every living fighter, left side first, hits the first living foe for its attack,
	/// until one side has no life left (or 50 turns, a loss). The sides may change between turns (healed, joined, moved).
	/// </summary>
	public class Combat
	{
		public List<Fighter> left, right;
		public bool won;
		/// <summary>
		/// A partner standing by (the formation's reinforcement): after a turn in which a left fighter fell it takes the
		/// fallen one's position and fights from the next turn on, told as joined.
		/// </summary>
		public Fighter reserve, joined;
		int turns;

		public Combat(List<Fighter> left, List<Fighter> right)
		{
			this.left = left;
			this.right = right;
		}

		/// <summary>
		/// True once a side has no life left, or the turns are spent.
		/// </summary>
		public bool Over
		{
			get { return turns == 50 || !left.Exists(f => f.info.CurLife > 0) || !right.Exists(f => f.info.CurLife > 0); }
		}

		/// <summary>
		/// The next turn's hits as the records the client plays (the target's life after each hit as its damage's
		/// TargetValue); none once the fight is over. won tells whether the right side is down.
		/// </summary>
		public List<s2c_fight_record> Turn()
		{
			List<s2c_fight_record> records = new List<s2c_fight_record>();
			if (!Over)
			{
				turns++;
				foreach (Fighter attacker in left.Concat(right).ToList())
				{
					Fighter target = (left.Contains(attacker) ? right : left).Find(f => f.info.CurLife > 0);
					if (attacker.info.CurLife <= 0 || target == null)
						continue;
					int damage = Math.Max(1, attacker.attack);
					target.info.CurLife = Math.Max(0, target.info.CurLife - damage);
					FightTarget hit = new FightTarget();
					hit.RoleIdx = target.info.Index;
					hit.BuffEffect.Add(new FightBuffEffect { Damage = new FightDamage { DamageType = EBuffDamageType.EBDT_Damage, Value = damage, TargetValue = (int)target.info.CurLife } });
					s2c_fight_record record = new s2c_fight_record();
					record.RoleIdx = attacker.info.Index;
					record.SkillID = attacker.skill;
					record.FightState = ERoleFightState.ERFS_Attack;
					record.UseTime = attacker.useTime;
					record.Targets.Add(hit);
					records.Add(record);
				}
				Fighter fallen = left.Find(f => f.info.CurLife <= 0);
				joined = null;
				if (reserve != null && fallen != null && right.Exists(f => f.info.CurLife > 0))
				{
					joined = reserve;
					joined.info.InformationIdx = fallen.info.InformationIdx;
					left.Add(joined);
					reserve = null;
				}
			}
			won = right.TrueForAll(f => f.info.CurLife <= 0);
			return records;
		}
	}

	public partial class GameSession
	{
		/// <summary>
		/// Formation positions 0..8; Account.mCurMaxFormationRoleNum roles at most.
		/// </summary>
		const int Positions = 9, FormationRoles = 4;

		void Battle()
		{
			On<C2S_GetChapterPassAward>(ChapterPassAward);
			On<C2S_GetAssistFightList>(request =>
			{
				S2C_GetAssistFightList reply = new S2C_GetAssistFightList { mMaxFriendNum = (int)GlobalConf("MaxFriend"), mNowTime = Now() };
				reply.mFriendList.AddRange(FriendInfos(account.friends));
				reply.mFriendNum = reply.mFriendList.Count;
				reply.data.AddRange(SocietyPartnerList().data.FindAll(partner => !partner.bSelf));
				Send(reply);
			});
			On<C2S_AddFriendToFormation>(AddFriendToFormation);
			On<C2S_AddRoleFormation>(AddRoleFormation);
			On<C2S_RoleFormationPos>(RoleFormationPos);
			On<C2S_RoleLeaveFormation>(request => Send(LeaveFormation(request.roleIdx)));
			On<C2S_PetReinforcementInFormation>(ReinforcementIn);
			On<C2S_PetReinforcementOutFormation>(ReinforcementOut);
			OnRaw(C2SProtocol.C2S_AddPetToFormation, AddPetToFormation);
			OnRaw(C2SProtocol.C2S_RemovePetFromFormation, RemovePetFromFormation);
			On<C2S_EnterDungeon>(EnterDungeonOrTeamBoss);
			On<C2S_DoDungeonAction>(request => DoDungeonAction());
			On<C2S_LeaveDungeon>(request => LeaveDungeon());
			On<C2S_CancelDungeon>(request => { lock (Player) { Player.fighting = 0; Player.combat = null; } Send(new S2C_CancelDungeon { result = ECancelDungeon.ECD_Ok }); });
			On<C2S_SweepDungeon>(SweepDungeon);
			On<c2s_player_auto_fight>(AutoFight);
			On<C2S_UseMedicine_Battle>(UseMedicine);
			On<C2S_DungeonChangeFormation>(request => ChangeFormation());
		}

		// ---- the fight, decided plainly from the two sides' table stats; any area's fight goes through Fight or RunFight

		/// <summary>
		/// The whole fight at once (for a replay): the records of each Combat.Turn until the end, and whether the left side
		/// won; the fighters' CurLife is left as it ends.
		/// </summary>
		public static List<s2c_fight_record> Fight(List<Fighter> left, List<Fighter> right, out bool won)
		{
			Combat combat = new Combat(left, right);
			List<s2c_fight_record> records = new List<s2c_fight_record>();
			while (!combat.Over)
				records.AddRange(combat.Turn());
			won = combat.won;
			return records;
		}

		/// <summary>
		/// Plays a fight live: each turn's records are sent together (each fighter plays its own hit) when the turn before
		/// has played (its longest UseTime), s2c_fight_over as soon as the fight is over (while the last turn plays, so the
		/// client goes on when it ends), then done is called with whether the left side won. Requests that come meanwhile
		/// (medicine, the formation change, the helper's entry) change the role's combat under its lock; the fight stops
		/// unsent when the role's combat is another (left, cancelled, the connection closed).
		/// </summary>
		public void RunFight(List<Fighter> left, List<Fighter> right, Action<bool> done, Fighter reserve = null)
		{
			ServerRole role = Player;
			Combat combat = new Combat(left, right);
			combat.reserve = reserve;
			lock (role) role.combat = combat;
			new System.Threading.Thread(() =>
			{
				while (true)
				{
					List<s2c_fight_record> records;
					lock (role)
					{
						if (role.combat != combat)
							return;
						records = combat.Turn();
						if (combat.Over)
							role.combat = null;
					}
					records.ForEach(Send);
					if (combat.joined != null)
						Send(new S2C_RoleInFormation { role = Joined(combat.joined.info) });
					if (combat.Over)
						break;
					System.Threading.Thread.Sleep(records.Max(r => r.UseTime));
				}
				Send(new s2c_fight_over());
				done(combat.won);
			}) { IsBackground = true }.Start();
		}

		/// <summary>
		/// A role joining a fight as DungeonManager.OnProtocol_S2C_RoleInFormation reads it (it walks in to its position).
		/// </summary>
		static fighter_info Joined(rpc.RoleInfo info)
		{
			fighter_info role = new fighter_info();
			role.RoleIndex = info.Index;
			role.ID = info.RoleId;
			role.Name = info.Name;
			role.Job = info.RoleJob;
			role.RoleType = info.RoleType;
			role.Level = info.Level;
			role.CurLife = info.CurLife;
			role.MaxLife = info.MaxLife;
			role.FormationIndex = info.InformationIdx;
			return role;
		}

		/// <summary>
		/// A fighter from a table row: the attack the mean of minAttack and maxAttack, full life from maxLife
		/// (the names the role, pet and monster tables give them, pet columns with their 'm' prefix).
		/// </summary>
		static Fighter Fighter(rpc.RoleInfo info, Dictionary<string, string> row, string prefix = "")
		{
			Fighter fighter = new Fighter();
			fighter.info = info;
			fighter.attack = (Table.Int(row, prefix + "MinAttack") + Table.Int(row, prefix + "MaxAttack") + Table.Int(row, "minAttack") + Table.Int(row, "maxAttack")) / 2;
			info.MaxLife = info.CurLife = Math.Max(1, Table.Int(row, prefix + "MaxLife") + Table.Int(row, "maxLife"));
			int job = info.RoleId == 0 ? (int)info.RoleJob : Table.Int(Table.Find("Role", "id", info.RoleId), "job");
			fighter.skill = Table.Int(Table.Find("skill/skills", "job", job), "id");
			Dictionary<string, string> skill = Table.Find("Skill", "id", fighter.skill);
			if (skill != null)
				fighter.useTime = (int)((float.Parse(skill["releaseTime"], CultureInfo.InvariantCulture) + float.Parse(skill["endTime"], CultureInfo.InvariantCulture)) * 1000);
			return fighter;
		}

		List<Fighter> Team()
		{
			return Team(Player);
		}

		/// <summary>
		/// A role's formation as fighters (or, given guids, the main role and those partners): the main role from its job's
		/// table at its level, the partners from pet/pet.
		/// </summary>
		public static List<Fighter> Team(ServerRole Player, List<long> guids = null)
		{
			List<Fighter> team = new List<Fighter>();
			lock (Player)
			{
				rpc.RoleInfo main = Player.Info();
				team.Add(Fighter(main, StatRow(main)));
				foreach (rpc.RoleInfo pet in Player.partners.FindAll(p => guids == null ? p.Information : guids.Contains(p.GUID)))
				{
					team.Add(Fighter(ProtoBuf.Serializer.DeepClone(pet), StatRow(pet), "m"));
				}
			}
			return team;
		}

		/// <summary>
		/// A wave of monsters (monster/monster ids), shown with their roleId's art, on the positions in their order, their
		/// indexes from first on (each wave its own, as the client keeps an actor per index).
		/// </summary>
		static List<Fighter> Monsters(int[] ids, int first = 1000)
		{
			List<Fighter> foes = new List<Fighter>();
			for (int i = 0; i < ids.Length; i++)
			{
				Dictionary<string, string> row = Table.Find("monster/monster", "id", ids[i]);
				rpc.RoleInfo info = new rpc.RoleInfo();
				info.Index = first + i;
				info.RoleId = Table.Int(row, "roleId");
				info.Name = Language(Table.Int(row, "nameId"));
				info.Level = Table.Int(row, "level");
				info.RoleType = ERoleType.ERT_Monster;
				info.InformationIdx = i;
				info.c_info = new ClothingInfo();
				foes.Add(Fighter(info, row));
			}
			return foes;
		}

		static string Language(int id)
		{
			Dictionary<string, string> row = Table.Find("Language", "ID", id);
			return row != null ? row["zh_CN"] : id.ToString();
		}

		// ---- the dungeon: enter, each wave's fight, the result and its rewards, leave, sweep

		/// <summary>
		/// Checks the level and the cost (level table), takes the cost, and sends what OnEnterDungeon, CreatePlayers and
		/// CreateRival read: the monsters to preload, the raw enter reply (dungeon id, result byte), the team (the one given, else
		/// the role's own), the first wave.
		/// </summary>
		void EnterDungeon(C2S_EnterDungeon request, List<Fighter> team = null)
		{
			if (Tower(request.dungeonID) != null)
			{
				EnterTower(request);
				return;
			}
			if (Table.Find("level/level_society", "id", request.dungeonID) != null)
			{
				BeginAdventure(request.dungeonID);
				return;
			}
			Dictionary<string, string> row = Table.Find("level/level", "id", request.dungeonID);
			EEnterDungeonResult result = EEnterDungeonResult.EEDR_Ok;
			if (row == null || Player.level < Table.Int(row, "limitLevel") || (request.dungeonID > Player.dungeonId && !Player.stars.ContainsKey(request.dungeonID)))
				result = EEnterDungeonResult.EEDR_Pre_Dungeon_Not_Pass;
			else if (!AddMoney((CurrencyType)Table.Int(row, "currencyType"), -Table.Int(row, "needCurrency")))
				result = EEnterDungeonResult.EEDR_Currency_Not_Enough;
			StartDungeon(request.dungeonID, result, result == EEnterDungeonResult.EEDR_Ok ? Waves(row) : new List<int[]>(), 0, team);
		}

		/// <summary>
		/// The waves of a dungeon row's wave columns.
		/// </summary>
		static List<int[]> Waves(Dictionary<string, string> row)
		{
			List<int[]> waves = new List<int[]>();
			foreach (string column in new[] { "wave1", "wave2", "wave3" })
			{
				if (row.ContainsKey(column) && row[column] != "0" && row[column].Length > 0)
					waves.Add(Array.ConvertAll(row[column].Split(','), int.Parse));
			}
			return waves;
		}

		/// <summary>
		/// An entered dungeon's start, from the wave given on: the monsters to preload, the raw enter reply (dungeon id, result
		/// byte), then for a dungeon entered the team (the role's own, or the one given, with no reinforcement) and the first wave.
		/// </summary>
		public void StartDungeon(int dungeonId, EEnterDungeonResult result, List<int[]> waves, int first, List<Fighter> team = null)
		{
			if (result == EEnterDungeonResult.EEDR_Ok)
			{
				S2C_DungeonMonsters monsters = new S2C_DungeonMonsters();
				monsters.dungeonID = dungeonId;
				foreach (int[] wave in waves.GetRange(first, waves.Count - first))
					monsters.monsterIDs.AddRange(Monsters(wave).ConvertAll(f => f.info.RoleId));
				Send(monsters);
			}
			ByteArray body = new ByteArray();
			body.WriteInt(dungeonId);
			body.WriteByte((byte)result);
			SendRaw(S2CProtocol.S2C_EnterDungeon, body);
			if (result != EEnterDungeonResult.EEDR_Ok)
				return;
			lock (Player)
			{
				Player.fighting = dungeonId;
				Player.waves = waves;
				Player.wave = first;
				Player.team = team ?? Team();
				Player.reserve = team == null ? Reserve() : null;
			}
			S2C_DungeonRoles roles = new S2C_DungeonRoles();
			roles.roleinfos.AddRange(Player.team.ConvertAll(f => f.info));
			Send(roles);
			SendWave();
		}

		void SendWave()
		{
			lock (Player)
			{
				Player.foes = Monsters(Player.waves[Player.wave], 1000 + 10 * Player.wave);
				Player.step = 0;
			}
			S2C_DungeonAction action = new S2C_DungeonAction();
			action.actionType = (int)DungeonActionType.DAT_Enemy;
			action.param2 = Player.wave + 1;
			action.param3 = Player.waves.Count;
			action.roleinfos.AddRange(Player.foes.ConvertAll(f => f.info));
			Send(action);
		}

		/// <summary>
		/// Scene.NextAction asks for the next step: the wave's fight records, then the next wave or the result, then the
		/// rewards (a won dungeon's stars, experience, gold and a drop of its chapter's showItems, kept for the role).
		/// </summary>
		void DoDungeonAction()
		{
			int step;
			lock (Player)
			{
				if (Player.fighting == 0 || Player.step < 0)
					return;
				step = Player.step;
				Player.step = step == 0 ? -1 : step + 1;
			}
			if (step == 0)
			{
				if (DateTime.Now >= Player.changeReady)
					Send(new S2C_DungeonChangeFormationTime { timeType = EDungeonChangeFormationTime.DCFTime_Operate });
				RunFight(Player.team, Player.foes, won =>
				{
					lock (Player)
					{
						Player.won = won;
						Player.step = 1;
						if (Player.team.Contains(Player.reserve))
							Player.reserve = null;
					}
				}, Player.reserve);
			}
			else if (step == 1 && Player.won && Player.wave + 1 < Player.waves.Count)
			{
				Player.wave++;
				SendWave();
			}
			else if (step == 1)
			{
				Send(new S2C_DungeonResult { isWin = Player.won });
			}
			else
			{
				bool tower = Tower(Player.fighting) != null;
				s2c_player_dungeon_rewards_info info = tower ? TowerRewards() : Rewards(Player.fighting, Player.won);
				if (!tower && Player.won)
					MysteryAfter(Player.fighting);
				Player.fighting = 0;
				Send(info);
				RewardCountdown();
				if (tower)
					SendTower();
				HiredFought(Player.team);
			}
			Send(new S2C_DoDungeonAction { EndDungeon = step >= 2 });
		}

		/// <summary>
		/// The level_chapter row whose dungeons hold the dungeon, or null.
		/// </summary>
		static Dictionary<string, string> ChapterOf(int dungeonId)
		{
			return Table.Rows("level/level_chapter").Find(c => Array.Exists(c["dungeons"].Split(','), d => d.Split(':')[0] == dungeonId.ToString()));
		}

		/// <summary>
		/// A won dungeon: 3 stars, the next dungeon of the main line opens, experience and gold by its cost, one item of
		/// its chapter's showItems; each given to the role and listed for the result panel.
		/// </summary>
		s2c_player_dungeon_rewards_info Rewards(int dungeonId, bool won)
		{
			if (Table.Find("level/level_society", "id", dungeonId) != null)
				return AdventureRewards(dungeonId, won);
			s2c_player_dungeon_rewards_info info = new s2c_player_dungeon_rewards_info();
			info.isWin = won;
			if (!won)
				return info;
			Count(AchievementType.AMT_ConfirmDungeons);
			TaskDone(TaskOperationID.TASK_FINISH_DUNGEON, dungeonId);
			Dictionary<string, string> row = Table.Find("level/level", "id", dungeonId);
			Dictionary<string, string> chapter = ChapterOf(dungeonId);
			int cost = Table.Int(row, "needCurrency"), gold = cost * 10, exp = cost * 5;
			AddMoney(CurrencyType.CT_Gold, gold);
			info.player_rewards.Add(new RewardObject { RewardType = ERewardType.ERewardType_Money, Id = (int)CurrencyType.CT_Gold, Num = gold });
			string[] drops = chapter != null ? chapter["showItems"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
			if (drops.Length > 0)
			{
				int item = int.Parse(drops[Player.stars.Count % drops.Length]);
				GiveItem(item, 1);
				info.player_rewards.Add(new RewardObject { RewardType = ERewardType.ERewardType_Item, Id = item, Num = 1 });
			}
			// another member's main role beside the team (the team boss's) is not this role's to reward
			foreach (Fighter f in Player.team.FindAll(each => each.info.RoleType != ERoleType.ERT_MainRole || each.info.GUID == Player.guid))
			{
				info.role_rewards.Add(new RoleRewards { roleIdx = f.info.Index, experience = exp });
				AddExp(f.info.Index, exp);
			}
			lock (Player)
			{
				Player.stars[dungeonId] = 3;
				if (dungeonId == Player.dungeonId && chapter != null)
				{
					List<string> ids = new List<string>(Array.ConvertAll(chapter["dungeons"].Split(','), d => d.Split(':')[0]));
					int next = ids.IndexOf(dungeonId.ToString()) + 1;
					Dictionary<string, string> following = Table.Find("level/level_chapter", "unlockId", Player.chapterId);
					if (next < ids.Count)
						Player.dungeonId = int.Parse(ids[next]);
					else if (following != null)
					{
						Player.chapterId = Table.Int(following, "id");
						Player.dungeonId = int.Parse(following["dungeons"].Split(',')[0].Split(':')[0]);
					}
					else
						Player.mainEnd = true;
				}
			}
			UpdateWorldMapInfo update = new UpdateWorldMapInfo();
			update.chapter = Player.World().chapter_main;
			update.mainChapterEnd = Player.mainEnd;
			Send(update);
			return info;
		}

		/// <summary>
		/// Experience for a role of the team: the main role goes up a level each time it reaches its level's need (SetLevel),
		/// MAT_RoleExperience telling the client its experience after it; a partner as PetExp gives it.
		/// </summary>
		void AddExp(int roleIdx, int exp)
		{
			rpc.RoleInfo pet;
			lock (Player) pet = Player.partners.Find(p => p.Index == roleIdx);
			if (pet != null)
			{
				PetExp(pet, exp);
				return;
			}
			lock (Player)
			{
				Player.exp += exp;
				int need;
				while ((need = Player.Info().MaxExp) > 0 && Player.exp >= need)
				{
					Player.exp -= need;
					SetLevel(Player.level + 1);
				}
			}
			Notify(EModifiedAttributeType.MAT_RoleExperience, 0, Player.exp);
		}

		/// <summary>
		/// OnLeaveDungeon reads 1 for done.
		/// </summary>
		void LeaveDungeon()
		{
			lock (Player)
			{
				Player.fighting = 0;
				Player.combat = null;
				Player.aid = null;
			}
			ByteArray body = new ByteArray();
			body.WriteByte(1);
			SendRaw(S2CProtocol.S2C_LeaveDungeon, body);
		}

		// ---- BattlePanel during a fight: auto fight, medicine, the formation change; the reinforcement standing by

		/// <summary>
		/// The reinforcement partner (PetReinforcementInFormation) as a fighter standing by for the dungeon, or null.
		/// </summary>
		Fighter Reserve()
		{
			lock (Player)
			{
				rpc.RoleInfo pet = Player.partners.Find(p => p.Index == Player.reinforcement && !p.Information);
				return pet == null ? null : Fighter(ProtoBuf.Serializer.DeepClone(pet), StatRow(pet), "m");
			}
		}

		/// <summary>
		/// IsGetState asks for the switch (BattlePanel's opening), else it turns over; the reply carries it.
		/// </summary>
		void AutoFight(c2s_player_auto_fight request)
		{
			s2c_player_auto_fight reply = new s2c_player_auto_fight();
			lock (Player)
			{
				if (!request.IsGetState)
					Player.autoFight = !Player.autoFight;
				reply.IsAutoFight = Player.autoFight;
			}
			Send(reply);
		}

		/// <summary>
		/// A life medicine (item type 3, child 01) from the role's medicine slots heals the main role in a running fight by a
		/// quarter of its life, shown as a cure on it (s2c_apply_buffeffect); one of the stack is used. Refused as
		/// OnProtocol_S2C_UseMedicine_Battle shows: the item gone, not a life medicine, no fight running, the main role down.
		/// </summary>
		void UseMedicine(C2S_UseMedicine_Battle request)
		{
			S2C_UseMedicine_Battle reply = new S2C_UseMedicine_Battle();
			reply.GlobalId = request.GlobalId;
			rpc.ItemData stack;
			FightDamage cure = null;
			lock (Player)
			{
				stack = Player.items.Find(item => item.global_id == request.GlobalId && item.room == (int)request.room);
				Fighter main = Player.combat == null ? null : Player.combat.left.Find(f => f.info.Index == 0);
				if (stack == null)
					reply.ret = ItemUseResult.IUR_ItemNotFound;
				else if (!stack.item_id.ToString().StartsWith("301"))
					reply.ret = ItemUseResult.IUR_CantUseItem;
				else if (Player.combat == null)
					reply.ret = ItemUseResult.IUR_NotFightState;
				else if (main == null || main.info.CurLife <= 0)
					reply.ret = ItemUseResult.IUR_NoTarget;
				else
				{
					reply.ret = ItemUseResult.IUR_Successed;
					float heal = Math.Min(main.info.MaxLife / 4, main.info.MaxLife - main.info.CurLife);
					main.info.CurLife += heal;
					cure = new FightDamage { DamageType = EBuffDamageType.EBDT_Cure, Value = heal, TargetValue = (int)main.info.CurLife };
				}
			}
			if (cure != null)
			{
				TakeItem(stack, 1);
				s2c_apply_buffeffect effect = new s2c_apply_buffeffect();
				effect.RoleIdx = 0;
				effect.BuffEffect.Add(new FightBuffEffect { Damage = cure });
				Send(effect);
			}
			Send(reply);
		}

		/// <summary>
		/// The stand-in's cool-down of the formation change, in ms.
		/// </summary>
		const int ChangeCooldown = 10000;

		/// <summary>
		/// In a running fight the living fighters of the team swap the front and back columns (position p to (2 - p / 3) * 3
		/// + p % 3), listed with their new positions for the client to walk them; then the change cools down
		/// (S2C_DungeonChangeFormationTime), and is open again after it while the dungeon goes on.
		/// </summary>
		void ChangeFormation()
		{
			S2C_DungeonChangeFormation reply = new S2C_DungeonChangeFormation();
			ServerRole role = Player;
			lock (role)
			{
				if (role.combat == null)
					reply.result = EDungeonChangeFormation.DCF_Unknown;
				else if (DateTime.Now < role.changeReady)
					reply.result = EDungeonChangeFormation.DCF_IsCooldown;
				else
				{
					reply.result = EDungeonChangeFormation.DCF_Ok;
					reply.reason = EDungeonChangeFormationReason.DCFR_Transform;
					foreach (Fighter f in role.combat.left.FindAll(f => f.info.CurLife > 0))
					{
						f.info.InformationIdx = (2 - f.info.InformationIdx / 3) * 3 + f.info.InformationIdx % 3;
						reply.roles.Add(new RoleAndPosition { roleIdx = f.info.Index, position = f.info.InformationIdx });
					}
					role.changeReady = DateTime.Now.AddMilliseconds(ChangeCooldown);
				}
			}
			Send(reply);
			if (reply.result != EDungeonChangeFormation.DCF_Ok)
				return;
			Send(new S2C_DungeonChangeFormationTime { timeType = EDungeonChangeFormationTime.DCFTime_Cooldown, timeValue = ChangeCooldown });
			System.Threading.Tasks.Task.Delay(ChangeCooldown).ContinueWith(task =>
			{
				if (role.fighting != 0)
					Send(new S2C_DungeonChangeFormationTime { timeType = EDungeonChangeFormationTime.DCFTime_Operate });
			});
		}

		/// <summary>
		/// BattlePanel's helper avatar calls the friend's role chosen before the dungeon into the running fight: it walks in
		/// to the first free position and fights FriendAssistFightTime seconds, then leaves; once a dungeon, as its
		/// cool-down (FriendAssistFightCoolDownTime) outlasts it. isOk false (dropped by the client) without a fight or a helper.
		/// </summary>
		void AddFriendToFormation(C2S_AddFriendToFormation request)
		{
			S2C_AddFriendToFormation reply = new S2C_AddFriendToFormation { roleIdx = request.roleIdx };
			ServerRole role = Player;
			Fighter aid;
			lock (role)
			{
				aid = role.aid;
				reply.isOk = aid != null && role.combat != null && aid.info.Index == request.roleIdx;
				if (reply.isOk)
				{
					aid.info.InformationIdx = Enumerable.Range(0, Positions).First(p => !role.combat.left.Exists(f => f.info.CurLife > 0 && f.info.InformationIdx == p));
					role.combat.left.Add(aid);
					role.aid = null;
				}
			}
			if (reply.isOk)
			{
				reply.assistTime = (int)GlobalConf("FriendAssistFightTime");
				reply.coolDownTime = (int)GlobalConf("FriendAssistFightCoolDownTime");
				Send(new S2C_RoleInFormation { role = Joined(aid.info) });
				System.Threading.Tasks.Task.Delay(reply.assistTime * 1000).ContinueWith(task =>
				{
					lock (role)
					{
						if (role.combat != null)
							role.combat.left.Remove(aid);
					}
					if (role.fighting != 0)
						Send(new S2C_RoleOutFormation { roleIdx = aid.info.Index });
				});
			}
			Send(reply);
		}

		/// <summary>
		/// GlobalConfig's SweepUseTicket (global_conf.txt).
		/// </summary>
		const int SweepTickets = 1;

		/// <summary>
		/// A cleared dungeon's rewards without its fight, for its cost and the sweep tickets.
		/// </summary>
		void SweepDungeon(C2S_SweepDungeon request)
		{
			S2C_SweepDungeon reply = new S2C_SweepDungeon();
			Dictionary<string, string> row = Table.Find("level/level", "id", request.dungeonID);
			if (row == null || !Player.stars.ContainsKey(request.dungeonID))
				reply.result = ESweepDungeonResult.ESweepDungeon_Unlock;
			else if (Player.Money(CurrencyType.CT_SweepTicket) < SweepTickets)
				reply.result = ESweepDungeonResult.ESweepDungeon_NotEnoughSweepTicket;
			else if (!AddMoney((CurrencyType)Table.Int(row, "currencyType"), -Table.Int(row, "needCurrency")))
				reply.result = ESweepDungeonResult.ESweepDungeon_NotEnoughVitality;
			else
			{
				AddMoney(CurrencyType.CT_SweepTicket, -SweepTickets);
				reply.result = ESweepDungeonResult.ESweepDungeon_Ok;
				lock (Player) Player.team = Team();
				s2c_player_dungeon_rewards_info info = Rewards(request.dungeonID, true);
				reply.playerRewards.AddRange(info.player_rewards);
				reply.roleRewards.AddRange(info.role_rewards);
			}
			Send(reply);
		}

		/// <summary>
		/// A chapter's pass award (its resultItems) once every dungeon of it is cleared, and only once.
		/// </summary>
		void ChapterPassAward(C2S_GetChapterPassAward request)
		{
			S2C_GetChapterPassAward reply = new S2C_GetChapterPassAward();
			reply.chapterID = request.chapterID;
			Dictionary<string, string> row = Table.Find("level/level_chapter", "id", request.chapterID);
			lock (Player)
			{
				if (Player.chapterAwards.Contains(request.chapterID))
					reply.result = GetAwardResult.GAR_Geted;
				else if (row == null || Array.Exists(row["dungeons"].Split(','), d => !Player.stars.ContainsKey(int.Parse(d.Split(':')[0]))))
					reply.result = GetAwardResult.GAR_CantGet;
				else
				{
					reply.result = GetAwardResult.GAR_Ok;
					Player.chapterAwards.Add(request.chapterID);
				}
			}
			if (reply.result == GetAwardResult.GAR_Ok)
			{
				foreach (string award in row["resultItems"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					GiveItem(int.Parse(award.Split(',')[0]), int.Parse(award.Split(',')[1]));
				}
			}
			Send(reply);
		}

		// ---- the formation: the main role (index 0) and the partners in it, each on a position

		/// <summary>
		/// The role of an index (0 the main role), in formation or not, with its position; false for an index the role lacks.
		/// </summary>
		bool InFormation(int roleIdx, out bool isIn, out int position)
		{
			rpc.RoleInfo pet = Player.partners.Find(p => p.Index == roleIdx);
			isIn = roleIdx == 0 || (pet != null && pet.Information);
			position = roleIdx == 0 ? Player.mainPosition : pet != null && pet.Information ? pet.InformationIdx : -1;
			return roleIdx == 0 || pet != null;
		}

		/// <summary>
		/// The indexes of the roles in the formation, the main role first.
		/// </summary>
		List<int> Formation()
		{
			List<int> list = new List<int> { 0 };
			list.AddRange(Player.partners.FindAll(p => p.Information).ConvertAll(p => p.Index));
			return list;
		}

		int OnPosition(int position)
		{
			return Formation().Find(idx => { bool isIn; int at; InFormation(idx, out isIn, out at); return at == position; });
		}

		void AddRoleFormation(C2S_AddRoleFormation request)
		{
			S2C_AddRoleFormation reply = new S2C_AddRoleFormation();
			reply.roleIdx = request.roleIdx;
			reply.formationIdx = request.formationIdx;
			lock (Player)
			{
				bool isIn;
				int at;
				rpc.RoleInfo pet = Player.partners.Find(p => p.Index == request.roleIdx);
				if (!InFormation(request.roleIdx, out isIn, out at) || pet == null)
					reply.result = EAddRoleToFormationResult.EATF_RoleIsInvalid;
				else if (isIn || Formation().Count >= FormationRoles)
					reply.result = EAddRoleToFormationResult.EATF_RoleLimit;
				else if (Player.partners.Exists(p => p.Information && p.RoleId == pet.RoleId))
					reply.result = EAddRoleToFormationResult.EATF_SameRoleID;
				else if (request.formationIdx < 0 || request.formationIdx >= Positions || Formation().Exists(idx => idx == OnPosition(request.formationIdx) && (idx != 0 || Player.mainPosition == request.formationIdx)))
					reply.result = EAddRoleToFormationResult.EATF_PositionError;
				else
				{
					reply.result = EAddRoleToFormationResult.EATF_Ok;
					pet.Information = true;
					pet.InformationIdx = request.formationIdx;
					if (Player.reinforcement == pet.Index)
						Player.reinforcement = -1;
				}
			}
			Send(reply);
			Fight();
		}

		/// <summary>
		/// Moves a role in the formation; a role already on the new position takes the old one. The reply lists both.
		/// </summary>
		void RoleFormationPos(C2S_RoleFormationPos request)
		{
			S2C_RoleFormationPos reply = new S2C_RoleFormationPos();
			lock (Player)
			{
				bool isIn;
				int from;
				if (!InFormation(request.roleIdx, out isIn, out from) || !isIn || request.formationIdx < 0 || request.formationIdx >= Positions)
				{
					reply.result = EAddRoleToFormationResult.EATF_PositionError;
				}
				else
				{
					reply.result = EAddRoleToFormationResult.EATF_Ok;
					bool taken = Formation().Exists(idx => { bool i; int at; InFormation(idx, out i, out at); return at == request.formationIdx; });
					int other = OnPosition(request.formationIdx);
					if (taken && other != request.roleIdx)
					{
						SetPosition(other, from);
						reply.roles.Add(new RoleAndPosition { roleIdx = other, position = from });
					}
					SetPosition(request.roleIdx, request.formationIdx);
					reply.roles.Add(new RoleAndPosition { roleIdx = request.roleIdx, position = request.formationIdx });
				}
			}
			Send(reply);
		}

		void SetPosition(int roleIdx, int position)
		{
			if (roleIdx == 0)
				Player.mainPosition = position;
			else
				Player.partners.Find(p => p.Index == roleIdx).InformationIdx = position;
		}

		S2C_RoleLeaveFormation LeaveFormation(int roleIdx)
		{
			S2C_RoleLeaveFormation reply = new S2C_RoleLeaveFormation();
			reply.roleIdx = roleIdx;
			lock (Player)
			{
				bool isIn;
				int at;
				if (roleIdx == 0)
					reply.result = ERemoveRoleFromFormationResult.ERFF_NotOutMainRole;
				else if (!InFormation(roleIdx, out isIn, out at) || !isIn)
					reply.result = ERemoveRoleFromFormationResult.ERFF_RoleIsInvalid;
				else
				{
					reply.result = ERemoveRoleFromFormationResult.ERFF_Ok;
					rpc.RoleInfo pet = Player.partners.Find(p => p.Index == roleIdx);
					pet.Information = false;
					pet.InformationIdx = -1;
				}
			}
			Fight();
			return reply;
		}

		/// <summary>
		/// The reinforcement: one partner out of the formation that stands by.
		/// </summary>
		void ReinforcementIn(C2S_PetReinforcementInFormation request)
		{
			S2C_PetReinforcementInFormation reply = new S2C_PetReinforcementInFormation();
			reply.roleIdx = request.roleIdx;
			lock (Player)
			{
				rpc.RoleInfo pet = Player.partners.Find(p => p.Index == request.roleIdx);
				reply.result = pet == null ? EAddRoleToFormationResult.EATF_RoleIsInvalid : pet.Information ? EAddRoleToFormationResult.EATF_RoleLimit : EAddRoleToFormationResult.EATF_Ok;
				if (pet != null && !pet.Information)
					Player.reinforcement = pet.Index;
			}
			Send(reply);
		}

		void ReinforcementOut(C2S_PetReinforcementOutFormation request)
		{
			S2C_PetReinforcementOutFormation reply = new S2C_PetReinforcementOutFormation();
			reply.roleIdx = request.roleIdx;
			lock (Player)
			{
				reply.result = Player.reinforcement == request.roleIdx ? ERemoveRoleFromFormationResult.ERFF_Ok : ERemoveRoleFromFormationResult.ERFF_RoleIsInvalid;
				if (reply.result == ERemoveRoleFromFormationResult.ERFF_Ok)
					Player.reinforcement = -1;
			}
			Send(reply);
		}

		/// <summary>
		/// PetCall.AddPetToFormation writes the partner coming in and the one going out (-1 for none); OnAddPetToFormation reads
		/// the add result, the removal result, then both indexes. The partner coming in takes the first free position.
		/// </summary>
		void AddPetToFormation(ByteArray body)
		{
			int inIdx = body.ReadInt(), outIdx = body.ReadInt();
			ERemovePetFromFormationResult removed = ERemovePetFromFormationResult.ERFF_Unknown;
			if (outIdx != -1)
				removed = LeaveFormation(outIdx).result == ERemoveRoleFromFormationResult.ERFF_Ok ? ERemovePetFromFormationResult.ERFF_Ok : ERemovePetFromFormationResult.ERFF_RoleIsInvalid;
			int free = 0;
			lock (Player)
			{
				while (free < Positions && Formation().Exists(idx => { bool i; int at; InFormation(idx, out i, out at); return at == free; }))
					free++;
			}
			EAddPetToFormationResult added = EAddPetToFormationResult.EATF_Ok;
			lock (Player)
			{
				rpc.RoleInfo pet = Player.partners.Find(p => p.Index == inIdx);
				if (pet == null)
					added = EAddPetToFormationResult.EATF_RoleIsInvalid;
				else if (pet.Information || Formation().Count >= FormationRoles || free >= Positions)
					added = EAddPetToFormationResult.EATF_RoleLimit;
				else
				{
					pet.Information = true;
					pet.InformationIdx = free;
				}
			}
			ByteArray reply = new ByteArray();
			reply.WriteByte((byte)added);
			reply.WriteByte((byte)removed);
			reply.WriteInt(inIdx);
			reply.WriteInt(outIdx);
			SendRaw(S2CProtocol.S2C_AddPetToFormation, reply);
			Fight();
		}

		/// <summary>
		/// OnRemovePetFromFormation reads the result, then the partner's index.
		/// </summary>
		void RemovePetFromFormation(ByteArray body)
		{
			int roleIdx = body.ReadInt();
			ByteArray reply = new ByteArray();
			reply.WriteByte((byte)(LeaveFormation(roleIdx).result == ERemoveRoleFromFormationResult.ERFF_Ok ? ERemovePetFromFormationResult.ERFF_Ok : ERemovePetFromFormationResult.ERFF_RoleIsInvalid));
			reply.WriteInt(roleIdx);
			SendRaw(S2CProtocol.S2C_RemovePetFromFormation, reply);
		}
	}
}
