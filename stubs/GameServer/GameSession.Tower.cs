// Stand-in for the game's server: the infinite tower (Config/level/level_wujinmigong, each tower's floors of monsters): the best
// floor of each tower and the skips used, a run's floors fought one by one through the dungeon flow (GameSession.Battle.cs), its rewards;
// the timed mystery tower that won main-line dungeons open.
using System;
using System.Collections.Generic;
using CydaVik;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// The best floor reached in each tower, and the skips used in each.
		/// </summary>
		public Dictionary<int, int> bestFloor = new Dictionary<int, int>(), skips = new Dictionary<int, int>();
		/// <summary>
		/// The floor the tower run being fought started from (the floors skipped).
		/// </summary>
		public int towerStart;
		/// <summary>
		/// The main-line dungeons won, the second the timed mystery tower closes (0: none opened), the runs since it opened.
		/// </summary>
		public int mainWins, mysteryDue, mysteryEnters;
	}

	public partial class GameSession
	{
		/// <summary>
		/// The skips each tower allows (S2C_DungeonSkipWaveTimes.maxTimes).
		/// </summary>
		const int TowerSkips = 2;
		/// <summary>
		/// The server's own rule for the timed mystery tower (a row of level_wujinmigong that no tower list names): every
		/// MysteryEvery-th main-line dungeon won opens it for MysteryTime seconds.
		/// </summary>
		const int MysteryTower = 5003, MysteryEvery = 3, MysteryTime = 1800;

		static Dictionary<string, string> Tower(int dungeonId)
		{
			return Table.Find("level/level_wujinmigong", "id", dungeonId);
		}

		/// <summary>
		/// GlobalConfig's names the special tower's settings with "Special", the others' with "Normal".
		/// </summary>
		static string TowerKind(int dungeonId)
		{
			return (int)GlobalConf("SpecialMysteriousDungeonID") == dungeonId ? "Special" : "Normal";
		}

		/// <summary>
		/// The floors a skip of the tower passes: the best floor down to a whole number of its skip steps (InfinitePanel's count).
		/// </summary>
		int SkipFloors(int dungeonId)
		{
			int step = Math.Max(1, (int)GlobalConf(TowerKind(dungeonId) + "MysteriousMinSkipWave")), best;
			Player.bestFloor.TryGetValue(dungeonId, out best);
			return best / step * step;
		}

		/// <summary>
		/// A tower run: the role's level, then the challenge tickets (the tower's cost, or a skip's); a skip also needs a best
		/// floor of a whole step and a skip left. The run starts on the floor after those skipped; each floor is a wave.
		/// </summary>
		void EnterTower(C2S_EnterDungeon request)
		{
			Dictionary<string, string> row = Tower(request.dungeonID);
			int skip = request.skipWave ? SkipFloors(request.dungeonID) : 0, used;
			Player.skips.TryGetValue(request.dungeonID, out used);
			List<int[]> floors = new List<int[]>(Array.ConvertAll(row["floors"].Split(';'), f => Array.ConvertAll(f.Split(','), int.Parse)));
			EEnterDungeonResult result = EEnterDungeonResult.EEDR_Ok;
			bool mystery = request.dungeonID == MysteryTower;
			if (Player.level < Table.Int(row, "limitLevel"))
				result = EEnterDungeonResult.EEDR_Role_Level_Limit;
			else if (request.skipWave && (mystery || skip == 0 || skip >= floors.Count || used >= TowerSkips))
				result = EEnterDungeonResult.EEDR_Condition_Not_Enough;
			else if (mystery && Player.mysteryDue <= Now())
				result = EEnterDungeonResult.EEDR_DungeonId_Error;
			// the mystery tower costs by the runs since it opened (wjmg_consume, as Account.getMysteriousConsume reads it)
			else if (!AddMoney(CurrencyType.CT_Challenge, -(mystery ? Table.Int(Table.Find("level/wjmg_consume", "times", Player.mysteryEnters), "cost") : request.skipWave ? (int)GlobalConf(TowerKind(request.dungeonID) + "MysteriousSkipWaveConsume") : Table.Int(row, "needCurrency"))))
				result = EEnterDungeonResult.EEDR_Currency_Not_Enough;
			if (result == EEnterDungeonResult.EEDR_Ok && mystery)
				Notify(EModifiedAttributeType.MAT_MysteriousEnterTimes, 1, ++Player.mysteryEnters);
			if (result == EEnterDungeonResult.EEDR_Ok && request.skipWave)
			{
				lock (Player) Player.skips[request.dungeonID] = used + 1;
				SendTower();
			}
			Player.towerStart = skip;
			StartDungeon(request.dungeonID, result, floors, skip);
		}

		/// <summary>
		/// The run's end: the floors passed (with those skipped), a new best floor kept, gold and one of the tower's showItems for
		/// each floor won in this run. The best floor goes out after the rewards (SendTower), which the result panel compares with the old.
		/// </summary>
		s2c_player_dungeon_rewards_info TowerRewards()
		{
			s2c_player_dungeon_rewards_info info = new s2c_player_dungeon_rewards_info();
			Dictionary<string, string> row = Tower(Player.fighting);
			info.isWin = Player.won;
			info.playerWinTimes = Player.won ? Player.waves.Count : Player.wave;
			string[] drops = row["showItems"].Split(';');
			int won = info.playerWinTimes - Player.towerStart;
			if (won > 0)
			{
				AddMoney(CurrencyType.CT_Gold, 20 * won);
				info.player_rewards.Add(new RewardObject { RewardType = ERewardType.ERewardType_Money, Id = (int)CurrencyType.CT_Gold, Num = 20 * won });
			}
			for (int floor = 0; floor < won; floor++)
			{
				int item = int.Parse(drops[floor % drops.Length]);
				GiveItem(item, 1);
				info.player_rewards.Add(new RewardObject { RewardType = ERewardType.ERewardType_Item, Id = item, Num = 1 });
			}
			lock (Player)
			{
				int best;
				Player.bestFloor.TryGetValue(Player.fighting, out best);
				Player.bestFloor[Player.fighting] = Math.Max(best, info.playerWinTimes);
			}
			return info;
		}

		/// <summary>
		/// A dungeon won in the dungeon flow: every MysteryEvery-th of a main-line chapter (type digit 1 of the chapter id,
		/// LevelManager's scheme) opens the mystery tower for MysteryTime seconds, told at once (GameClient.AddMysterious; it is
		/// offered when the client is back at the chapter) and at login (MysteryInfo).
		/// </summary>
		void MysteryAfter(int dungeonId)
		{
			Dictionary<string, string> chapter = ChapterOf(dungeonId);
			if (chapter == null || Table.Int(chapter, "id") % 10000 / 1000 != (int)EChapterType.ECT_Common || ++Player.mainWins % MysteryEvery != 0)
				return;
			Player.mysteryDue = Now() + MysteryTime;
			Player.mysteryEnters = 0;
			Send(new S2C_MysteriousOpen { dungeonID = MysteryTower, enterTimes = 0, leftTime = MysteryTime });
		}

		/// <summary>
		/// The mystery tower in the login's account info: its id and seconds left while open, else -1 (Account: none).
		/// </summary>
		public static void MysteryInfo(AccountInfo info, ServerRole role)
		{
			info.MysteriousDungeonID = role.mysteryDue > Now() ? MysteryTower : -1;
			info.MysteriousLeftTime = Math.Max(0, role.mysteryDue - Now());
			info.MysteriousEnterTimes = role.mysteryEnters;
		}

		/// <summary>
		/// On entering the game: the best floor of each tower and the skips used.
		/// </summary>
		void SendTower()
		{
			S2C_DungeonWinWave best = new S2C_DungeonWinWave();
			S2C_DungeonSkipWaveTimes skipped = new S2C_DungeonSkipWaveTimes();
			skipped.maxTimes = TowerSkips;
			lock (Player)
			{
				foreach (KeyValuePair<int, int> pair in Player.bestFloor)
					best.dungeonWinWave.Add(new DungeonWinWave { dungeonID = pair.Key, winWave = pair.Value });
				foreach (KeyValuePair<int, int> pair in Player.skips)
					skipped.dungeonSkipWave.Add(new DungeonSkipWave { dungeonID = pair.Key, times = pair.Value });
			}
			Send(best);
			Send(skipped);
		}
	}
}
