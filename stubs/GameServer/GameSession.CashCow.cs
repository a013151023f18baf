// Stand-in for the game's server: the cash cow and the snowman. Each role fights a target of great hp with its own formation
// for the activity, a few times a day (account task values of the activity's group count them); the damage is its best
// (task values 106/107), the cash cow pays a gold coin for each point of it, the snowman must rest between fights.
using System;
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// Each activity's formation (role guids) by its task-value group (17 cash cow, 19 snowman).
		/// </summary>
		public Dictionary<int, List<long>> activityGuids = new Dictionary<int, List<long>>();
		public int snowmanLastFight;
	}

	public partial class GameSession
	{
		/// <summary>
		/// The server's own settings: the task-value groups, the targets (monster/monster rows: attack and art) and their hp,
		/// the attacks a day, the fight's time, the snowman's rest between fights in seconds.
		/// </summary>
		const int CashCowGroup = 17, SnowmanGroup = 19, CashCowTarget = 1012, SnowmanTarget = 1112, ActivityTargetHp = 1000000,
			ActivityAttackTimes = 3, ActivityFightTime = 30000, SnowmanRest = 60;

		void CashCow()
		{
			On<C2S_CashCowCheckData>(request => Send(new S2C_CashCowCheckData()));
			On<C2S_CashCowOpenInfo>(request => Send(new S2C_CashCowOpenInfo { fightCapacity = ActivityPower(CashCowGroup), map = ActivityMap, bgm = "BGM_Battle", attackTimes = ActivityAttackTimes, baseInfo = new S2C_CashCowBaseInfo { nowIsBestPeriod = -1 } }.With(reply => { reply.roleGuid.AddRange(ActivityGuids(CashCowGroup)); reply.treeIds.Add(TargetArt(CashCowTarget)); })));
			On<C2S_CashCowBaseInfo>(request => Send(new S2C_CashCowBaseInfo { nowIsBestPeriod = -1 }));
			On<C2S_CashCowFightCapacity>(request => Send(new S2C_CashCowFightCapacity { fightCapacity = ActivityPower(CashCowGroup) }));
			On<C2S_CashCowUpdateFormation>(request => Send(new S2C_CashCowUpdateFormation { fightCapacity = ActivityFormation(CashCowGroup, request.guids) }));
			On<C2S_CashCowRuleInfo>(request => Send(new S2C_CashCowRuleInfo { dealAttackTimesHour = 0, attackTimes = ActivityAttackTimes }));
			On<C2S_CashCowFight>(CashCowFight);
			On<C2S_SnowmanCheckData>(request => Send(new S2C_SnowmanCheckData()));
			On<C2S_SnowmanOpenInfo>(request => Send(new S2C_SnowmanOpenInfo { fightCapacity = ActivityPower(SnowmanGroup), baseInfo = SnowmanBaseInfo(), showInfo = SnowmanShowInfo(), map = ActivityMap, bgm = "BGM_Battle" }.With(reply => reply.roleGuid.AddRange(ActivityGuids(SnowmanGroup)))));
			On<C2S_SnowmanBaseInfo>(request => Send(SnowmanBaseInfo()));
			On<C2S_SnowmanFightCapacity>(request => Send(new S2C_SnowmanFightCapacity { fightCapacity = ActivityPower(SnowmanGroup) }));
			On<C2S_SnowmanUpdateFormation>(request => Send(new S2C_SnowmanUpdateFormation { fightCapacity = ActivityFormation(SnowmanGroup, request.guids) }));
			On<C2S_SnowmanRuleInfo>(request => Send(new S2C_SnowmanRuleInfo { dealAttackTimesHour = 0, attackTimes = ActivityAttackTimes }));
			On<C2S_SnowmanFight>(SnowmanFight);
		}

		static string ActivityMap { get { return Table.Find("level/level", "id", 11103001)["mapId"]; } }

		static int TargetArt(int monster)
		{
			return Table.Int(Table.Find("monster/monster", "id", monster), "roleId");
		}

		/// <summary>
		/// The activity's formation, the main role alone until the role sets one.
		/// </summary>
		List<long> ActivityGuids(int group)
		{
			lock (Player)
			{
				if (!Player.activityGuids.ContainsKey(group))
				{
					Player.activityGuids[group] = new List<long> { Player.guid };
				}
				return new List<long>(Player.activityGuids[group]);
			}
		}

		int ActivityPower(int group)
		{
			return Power(Team(Player, ActivityGuids(group)));
		}

		int ActivityFormation(int group, List<long> guids)
		{
			lock (Player)
			{
				Player.activityGuids[group] = new List<long>(guids);
			}
			return ActivityPower(group);
		}

		/// <summary>
		/// One fight against the activity's target while attacks are left (task value 103 of the group counts them): the
		/// record, the damage done (the best kept in 106/107, high and low halves), or -1 when no attack is left.
		/// </summary>
		long ActivityFight(int group, int target)
		{
			int times = GetTaskValue(group, 103);
			if (times >= ActivityAttackTimes)
			{
				return -1;
			}
			SetTaskValue(group, 103, times + 1);
			Fighter foe = Monsters(new[] { target })[0];
			foe.info.RoleType = ERoleType.ERT_BossMonster;
			foe.info.MaxLife = foe.info.CurLife = ActivityTargetHp;
			FightAndRecord(Team(Player, ActivityGuids(group)), new List<Fighter> { foe }, new S2C_DungeonResult { isWin = true });
			long hurt = (long)(ActivityTargetHp - foe.info.CurLife);
			if (hurt > (((long)GetTaskValue(group, 106)) << 32 | (uint)GetTaskValue(group, 107)))
			{
				SetTaskValue(group, 106, (int)(hurt >> 32));
				SetTaskValue(group, 107, (int)hurt);
			}
			return hurt;
		}

		/// <summary>
		/// The cash cow's fight: the damage paid in gold, told as the fight's reward.
		/// </summary>
		void CashCowFight(C2S_CashCowFight request)
		{
			long hurt = ActivityFight(CashCowGroup, CashCowTarget);
			if (hurt < 0)
			{
				return;
			}
			AddMoney(CurrencyType.CT_Gold, (int)hurt);
			S2C_CashCowPlayFight reply = new S2C_CashCowPlayFight { fightOutTime = ActivityFightTime, hurt = hurt, rewardInfos = new s2c_player_dungeon_rewards_info { isWin = true } };
			reply.rewardInfos.player_rewards.Add(Gold((int)hurt));
			Send(reply);
		}

		/// <summary>
		/// The snowman's fight, only when it is rested (active 1) and attacks are left, as SnowmanPanel.OnAttack checks.
		/// </summary>
		void SnowmanFight(C2S_SnowmanFight request)
		{
			if (SnowmanBaseInfo().active < 1 || ActivityFight(SnowmanGroup, SnowmanTarget) < 0)
			{
				return;
			}
			Player.snowmanLastFight = Now();
			Send(new S2C_SnowmanPlayFight { fightOutTime = ActivityFightTime, rewardInfos = new s2c_player_dungeon_rewards_info { isWin = true } });
		}

		/// <summary>
		/// The snowman's attacks a day, its target, and how rested it is (0 just after a fight, 1 after SnowmanRest seconds).
		/// </summary>
		S2C_SnowmanBaseInfo SnowmanBaseInfo()
		{
			S2C_SnowmanBaseInfo info = new S2C_SnowmanBaseInfo { nowIsBestPeriod = -1, attackTimes = ActivityAttackTimes };
			info.active = Math.Min(1f, (Now() - Player.snowmanLastFight) / (float)SnowmanRest);
			info.monsterTemplateIds.Add(TargetArt(SnowmanTarget));
			return info;
		}

		/// <summary>
		/// The players shown before the snowman: this one (SnowmanShowActor finds it by account guid).
		/// </summary>
		S2C_SnowmanActorShowInfo SnowmanShowInfo()
		{
			S2C_SnowmanActorShowInfo info = new S2C_SnowmanActorShowInfo();
			info.showInfos.Add(new WorldBossActorShowInfo { guid = account.guid, name = Player.name, level = Player.level, job = Player.job, cloth = new ClothingInfo() });
			return info;
		}
	}

	static class Replies
	{
		/// <summary>
		/// Fills a reply's lists (get-only in the generated classes) and hands it back.
		/// </summary>
		public static T With<T>(this T reply, Action<T> fill)
		{
			fill(reply);
			return reply;
		}
	}
}
