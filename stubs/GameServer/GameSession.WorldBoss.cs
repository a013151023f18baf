// Stand-in for the game's server: the world boss. One boss for all roles, its hp worn down by each role's fights (the damage
// decided from the formation's table stats), the damage rank, the attack times and their rewards, the rule.
using System;
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		public long accountGuid;
		/// <summary>
		/// The world boss formation (role guids, the main role first); empty until the role first opens the boss.
		/// </summary>
		public List<long> worldBossGuids = new List<long>();
	}

	public partial class GameSession
	{
		/// <summary>
		/// The server's own world boss settings: the boss (a monster/monster row: its attack and art) and its hp, five attacks a
		/// day and an hour to earn one back, the level it opens at (WorldBossManager.minLevel).
		/// </summary>
		const int WorldBossMonster = 1112, WorldBossMaxHp = 100000, WorldBossAttackTimes = 5, WorldBossAttackCd = 3600, WorldBossLevel = 40;
		const long WorldBossGuid = -2000;
		/// <summary>
		/// The attack-times rewards: attacks needed, title and content (Language ids), gold.
		/// </summary>
		static readonly int[][] worldBossTimesRewards = { new[] { 1, 1701117, 1701217, 100 }, new[] { 3, 1701317, 1701417, 300 } };
		static float worldBossHp = WorldBossMaxHp;
		/// <summary>
		/// Each role's damage to the boss.
		/// </summary>
		static readonly Dictionary<ServerRole, long> worldBossHurt = new Dictionary<ServerRole, long>();

		void WorldBoss()
		{
			On<C2S_WorldBossCheckData>(request => Send(new S2C_WorldBossCheckData()));
			On<C2S_WorldBossOpenInfo>(WorldBossOpenInfo);
			On<C2S_WorldBossBaseInfo>(request => Send(WorldBossBaseInfo()));
			On<C2S_WorldBossActorShowInfo>(request => Send(WorldBossShowInfo()));
			On<C2S_WorldBossFightCapacity>(request => Send(new S2C_WorldBossFightCapacity { fightCapacity = Power(Team(Player, Player.worldBossGuids)) }));
			On<C2S_WorldBossUpdateFormation>(WorldBossUpdateFormation);
			On<C2S_WorldBossFight>(WorldBossFight);
			On<C2S_WorldBossRankInfo>(WorldBossRankInfo);
			On<C2S_WorldBossTimesRewardInfo>(WorldBossTimesRewardInfo);
			On<C2S_WorldBossGetTimesReward>(WorldBossGetTimesReward);
			On<C2S_WorldBossRuleInfo>(WorldBossRuleInfo);
		}

		void WorldBossOpenInfo(C2S_WorldBossOpenInfo request)
		{
			if (Player.level < WorldBossLevel)
			{
				Send(new S2C_WorldBossCantAccess { reason = WorldBossCantAccessReason.WBCTAR_LevelLimited });
				return;
			}
			Player.accountGuid = account.guid;
			if (Player.worldBossGuids.Count == 0)
			{
				Player.worldBossGuids.Add(Player.guid);
			}
			S2C_WorldBossOpenInfo reply = new S2C_WorldBossOpenInfo();
			reply.roleGuid.AddRange(Player.worldBossGuids);
			reply.fightCapacity = Power(Team(Player, Player.worldBossGuids));
			reply.baseInfo = WorldBossBaseInfo();
			reply.showInfo = WorldBossShowInfo();
			reply.map = Table.Find("level/level", "id", 11103001)["mapId"];
			reply.bgm = "BGM_Battle";
			reply.attackTimes = WorldBossAttackTimes;
			reply.attackTimesCd = WorldBossAttackCd;
			Send(reply);
		}

		/// <summary>
		/// The roles that hurt the boss, most damage first.
		/// </summary>
		static List<ServerRole> WorldBossRank()
		{
			lock (worldBossHurt)
			{
				List<ServerRole> rank = new List<ServerRole>(worldBossHurt.Keys);
				rank.Sort((a, b) => worldBossHurt[b].CompareTo(worldBossHurt[a]));
				return rank;
			}
		}

		/// <summary>
		/// The role's damage and rank (0 first, -1 before its first fight), the boss's hp, and the ranked players' account guids.
		/// </summary>
		S2C_WorldBossBaseInfo WorldBossBaseInfo()
		{
			List<ServerRole> rank = WorldBossRank();
			S2C_WorldBossBaseInfo info = new S2C_WorldBossBaseInfo();
			lock (worldBossHurt)
			{
				info.hurt = worldBossHurt.ContainsKey(Player) ? worldBossHurt[Player] : 0;
				info.bossCurrHp = worldBossHp;
			}
			info.rank = rank.IndexOf(Player);
			info.bossMaxHp = WorldBossMaxHp;
			info.nowIsBestPeriod = -1;
			info.bossTemplateIds.Add(Table.Int(Table.Find("monster/monster", "id", WorldBossMonster), "roleId"));
			rank.ForEach(role => info.rankGuids.Add(role.accountGuid));
			return info;
		}

		/// <summary>
		/// The players shown before the boss: this one first (WorldBossShowActor finds its own by account guid), then the best ranked.
		/// </summary>
		S2C_WorldBossActorShowInfo WorldBossShowInfo()
		{
			List<ServerRole> shown = WorldBossRank();
			shown.Remove(Player);
			shown.Insert(0, Player);
			S2C_WorldBossActorShowInfo info = new S2C_WorldBossActorShowInfo();
			foreach (ServerRole role in shown.GetRange(0, Math.Min(4, shown.Count)))
			{
				info.showInfos.Add(new WorldBossActorShowInfo { guid = role == Player ? account.guid : role.accountGuid, name = role.name, level = role.level, job = role.job, cloth = new ClothingInfo() });
			}
			return info;
		}

		void WorldBossUpdateFormation(C2S_WorldBossUpdateFormation request)
		{
			lock (Player)
			{
				Player.worldBossGuids = new List<long>(request.guids);
			}
			Send(new S2C_WorldBossUpdateFormation { fightCapacity = Power(Team(Player, Player.worldBossGuids)) });
		}

		/// <summary>
		/// One attack while times are left (task value 15/100 counts them): the formation fights the boss at its hp left, the
		/// damage added to the role's damage rank; the fight's record, then the result (won when the boss falls). A times reward newly in reach marks 15/102 for the main screen.
		/// </summary>
		void WorldBossFight(C2S_WorldBossFight request)
		{
			int times = GetTaskValue(15, 100);
			if (times >= WorldBossAttackTimes)
			{
				return;
			}
			SetTaskValue(15, 100, times + 1);
			if (Array.Exists(worldBossTimesRewards, reward => reward[0] == times + 1))
			{
				SetTaskValue(15, 102, 1);
			}
			Fighter boss = Monsters(new[] { WorldBossMonster })[0];
			boss.info.GUID = WorldBossGuid;
			boss.info.RoleType = ERoleType.ERT_BossMonster;
			boss.info.MaxLife = WorldBossMaxHp;
			float start;
			lock (worldBossHurt)
			{
				start = boss.info.CurLife = worldBossHp;
			}
			bool won = FightAndRecord(Team(Player, Player.worldBossGuids), new List<Fighter> { boss });
			long hurt = (long)(start - boss.info.CurLife);
			lock (worldBossHurt)
			{
				worldBossHurt[Player] = (worldBossHurt.ContainsKey(Player) ? worldBossHurt[Player] : 0) + hurt;
				worldBossHp = Math.Max(0, worldBossHp - hurt);
			}
			S2C_WorldBossPlayFight reply = new S2C_WorldBossPlayFight();
			reply.bossGuid.Add(WorldBossGuid);
			reply.bossMaxHp.Add(WorldBossMaxHp);
			reply.rewardInfos = new s2c_player_dungeon_rewards_info { isWin = won };
			Send(reply);
		}

		void WorldBossRankInfo(C2S_WorldBossRankInfo request)
		{
			List<ServerRole> rank = WorldBossRank();
			S2C_WorldBossRankInfo reply = new S2C_WorldBossRankInfo();
			reply.myRank = rank.IndexOf(Player);
			for (int i = 0; i < rank.Count; i++)
			{
				lock (worldBossHurt)
				{
					reply.infos.Add(new WorldBossRankInfo { rank = i, name = rank[i].name, level = rank[i].level, score = worldBossHurt[rank[i]], jobId = (int)rank[i].job, quality = 1 });
				}
			}
			Send(reply);
		}

		static RewardObject Gold(int amount)
		{
			return new RewardObject { RewardType = ERewardType.ERewardType_Money, Id = (int)CurrencyType.CT_Gold, Num = amount };
		}

		void WorldBossTimesRewardInfo(C2S_WorldBossTimesRewardInfo request)
		{
			S2C_WorldBossTimesRewardInfo reply = new S2C_WorldBossTimesRewardInfo();
			foreach (int[] reward in worldBossTimesRewards)
			{
				WorldBossTimesRewardCellInfo cell = new WorldBossTimesRewardCellInfo { condition = reward[0], title = reward[1], content = reward[2] };
				cell.rewardObjs.Add(Gold(reward[3]));
				reply.rewards.Add(cell);
			}
			Send(reply);
		}

		/// <summary>
		/// A reward in reach and not yet taken (task value 15/200+index) is paid; 15/102 clears when none is left to take.
		/// </summary>
		void WorldBossGetTimesReward(C2S_WorldBossGetTimesReward request)
		{
			S2C_WorldBossGetTimesReward reply = new S2C_WorldBossGetTimesReward { index = request.index };
			if (request.index >= 0 && request.index < worldBossTimesRewards.Length && GetTaskValue(15, 200 + request.index) == 0
				&& GetTaskValue(15, 100) >= worldBossTimesRewards[request.index][0])
			{
				SetTaskValue(15, 200 + request.index, 1);
				AddMoney(CurrencyType.CT_Gold, worldBossTimesRewards[request.index][3]);
				reply.rewardObjs.Add(Gold(worldBossTimesRewards[request.index][3]));
				int left = 0;
				for (int i = 0; i < worldBossTimesRewards.Length; i++)
				{
					left += GetTaskValue(15, 200 + i) == 0 && GetTaskValue(15, 100) >= worldBossTimesRewards[i][0] ? 1 : 0;
				}
				SetTaskValue(15, 102, left > 0 ? 1 : 0);
			}
			Send(reply);
		}

		/// <summary>
		/// The rule: attack times and their cooldown, the rank rewards (the best rank each reward reaches down to).
		/// </summary>
		void WorldBossRuleInfo(C2S_WorldBossRuleInfo request)
		{
			S2C_WorldBossRuleInfo reply = new S2C_WorldBossRuleInfo { dealRankHour = 22, dealTimesHour = 0, bestPeriodAttackCoefficient = 1, attackTimes = WorldBossAttackTimes, attackTimesCd = WorldBossAttackCd };
			for (int rank = 1; rank <= 3; rank += 2)
			{
				S2C_WorldBossRankRewardInfo reward = new S2C_WorldBossRankRewardInfo { rank = rank };
				reward.rewardObjs.Add(Gold(1000 / rank));
				reply.rankRewards.Add(reward);
			}
			Send(reply);
		}
	}
}
