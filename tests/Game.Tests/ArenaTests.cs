/*
 * Drives the arena screens through the UI, each test from a newly made role: the arena panel's own
 * rank and rivals, a challenge without a ticket, the rank list, and a won challenge seen from both
 * sides. OpenArena and Login return only once the panel they open shows data, so the assertions
 * after them read filled labels. The won-challenge test needs its steps in order: the foe's role
 * is made first and its rank read, then a second role challenges it, then Login switches back to
 * the foe's account to read its new rank and its record. The "Engine" collection keeps these tests
 * from running in parallel with other classes in that collection.
 */
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class ArenaTests
	{
		/// <summary>
		/// Waits for the first rival card's strength label as well as the panel, because that label
		/// reads empty until the arena's data is in.
		/// </summary>
		static void OpenArena()
		{
			Click("MainPanel(Clone)/ArenaBtn");
			Until(() => Open(ePanelType.ArenaPanel) && Text("ArenaPanel(Clone)/Roles0/Item/m_strength") != "");
		}

		[Fact]
		public void ArenaRanksANewRoleBelowTheRobotsAndRefusesAChallengeWithoutTicket()
		{
			NewRole("arena");
			OpenArena();
			int rank = int.Parse(Text("ArenaPanel(Clone)/MyRank"));
			// For rank 8, the first card shows rival 3 (8 - 5). For ranks below 6, Max keeps it at
			// 1.
			Assert.True(rank > 3);
			// the five rivals ranked next above the role, best first
			Assert.Equal(Language.Lang(1570206, System.Math.Max(1, rank - 5)), Text("ArenaPanel(Clone)/Roles0/Item/m_strength"));
			Assert.Equal("10/10", Text("ArenaPanel(Clone)/ChallengeCount"));

			// The role holds no ticket, so the challenge opens a message box instead of a fight.
			// Cancel closes it before the rank button is clicked.
			Click("ArenaPanel(Clone)/Roles0/Guide_Arena_Btn_Challenge0");
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570202, 1), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnCancel");

			Click("ArenaPanel(Clone)/RankBtn");
			Until(() => Open(ePanelType.ArenaGameRankPanel) && Text("ArenaGameRankPanel(Clone)/MyRank") == Language.Lang(1570320, rank));
			ArenaGameRankPanel ranks = Panel<ArenaGameRankPanel>(ePanelType.ArenaGameRankPanel);
			// The list has one row for each rank down to the role's own. So the row count equals
			// its rank, with the role in the last row.
			Assert.Equal(rank, ranks.Grid.transform.childCount);
			Assert.Equal("LV.3 " + Language.Lang(1600171), Util.getChildren(ranks.Grid.transform.GetChild(0).gameObject, "Info").GetComponent<UILabel>().text);
			Assert.Equal("LV.1 " + Account.instance.mName, Util.getChildren(ranks.Grid.transform.GetChild(rank - 1).gameObject, "Info").GetComponent<UILabel>().text);
		}

		[Fact]
		public void TheArenaRanksAskedForAgainWhileOpenHideTheLoadingLayerOnTheReply()
		{
			NewRole("again");
			OpenArena();
			Click("ArenaPanel(Clone)/RankBtn");
			// Waits for the first reply to hide the loading layer. The layer asserted after the
			// second click must then come from the second request.
			Until(() => Open(ePanelType.ArenaGameRankPanel) && !Open(ePanelType.ShieldingPanel));
			Click("ArenaPanel(Clone)/RankBtn");
			Assert.True(Open(ePanelType.ShieldingPanel));
			Until(() => !Open(ePanelType.ShieldingPanel));
		}

		[Fact]
		public void AChairmansSocietyShowsBesideItsNameInTheArenaRanks()
		{
			NewRole("chair");
			// The process id, cut to four digits, varies the society's name between test
			// processes.
			string society = FoundSociety("榜" + System.Environment.ProcessId % 10000);
			Click("MainPanel(Clone)/ArenaRankBtn");
			// Checks only once MyRank no longer reads the text built from 888.
			Until(() => Open(ePanelType.ArenaGameRankPanel) && Panel<ArenaGameRankPanel>(ePanelType.ArenaGameRankPanel).MyRank.text != Language.Lang(1570320, 888));
			ArenaGameRankPanel ranks = Panel<ArenaGameRankPanel>(ePanelType.ArenaGameRankPanel);
			// The new role ranks last, so its row is the grid's last child.
			UnityEngine.GameObject mine = ranks.Grid.transform.GetChild(ranks.Grid.transform.childCount - 1).gameObject;
			Assert.Equal("LV.10 " + Account.instance.mName, Util.getChildren(mine, "Info").GetComponent<UILabel>().text);
			Assert.Equal(society, Util.getChildren(mine, "Gang").GetComponent<UILabel>().text);
		}

		/// <summary>An account's role made earlier, entered from the role list.</summary>
		static void Login(string user, string name)
		{
			ToLogin();
			ConfigManager.Instance.Username = user;
			Click("LoginInternalPanel(Clone)/m_login_game");
			// Waits until the role list holds the named role, so StartBtn enters that one. The
			// wait below confirms it.
			Until(() => RolesReady() && System.Linq.Enumerable.Any(Account.instance.mAllMainRolesInfo.Values, role => role.name == name));
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel) && Account.instance.mPlayer.getMainRole().mName == name);
		}

		/// <summary>
		/// The rival's own side is seen in its record panel, the first one opened here (the panel keeps its records after).
		/// </summary>
		[Fact]
		public void AWonChallengePlaysToItsResultTakesTheRivalsRankAndTheRivalSeesTheRecord()
		{
			NewRole("foe");
			// Keeps the foe's user and role name before NewRole switches to another account.
			string foeUser = ConfigManager.Instance.Username, foe = Account.instance.mPlayer.getMainRole().mName;
			OpenArena();
			int rank = int.Parse(Text("ArenaPanel(Clone)/MyRank"));
			NewRole("rival");
			string me = Account.instance.mPlayer.getMainRole().mName, society = FoundSociety("竞" + System.Environment.ProcessId % 10000);
			// Gives the one challenge ticket whose absence made the first test's challenge fail.
			Gm("money challenge 1");
			OpenArena();
			ArenaPanel arena = Panel<ArenaPanel>(ePanelType.ArenaPanel);
			// Finds the active card whose name contains the foe's name. Its index also names the
			// card's challenge button.
			int card = System.Array.FindIndex(arena.Roles, role => role.gameObject.activeSelf && Util.getChildren(role.gameObject, "m_name").GetComponent<UILabel>().text.Contains(foe));
			UICamera.Click(arena.Roles[card].transform.Find("Guide_Arena_Btn_Challenge" + card).gameObject);
			// Waits with BossTests.Long, since the whole fight plays out before the end panel
			// opens.
			BossTests.Long(() => Open(ePanelType.BattleEndPanel));
			Click("BattleEndPanel(Clone)");
			Until(() => Open(ePanelType.ArenaResultPanel));
			// The winner takes the foe's old rank.
			Assert.Equal(Language.Lang(1570207, rank), Text("ArenaResultPanel(Clone)/CurRank"));
			Click("ArenaResultPanel(Clone)/OkBtn");
			Until(() => Open(ePanelType.ArenaPanel) && Text("ArenaPanel(Clone)/MyRank") == rank.ToString());
			// the challenger's own record is pushed too (the record panel adds only pushed ones to those it fetched)
			Until(() => Panel<ArenaPanel>(ePanelType.ArenaPanel).New_Record.gameObject.activeSelf);

			Login(foeUser, foe);
			OpenArena();
			// The foe drops one place, to the rank just below its old one.
			Assert.Equal((rank + 1).ToString(), Text("ArenaPanel(Clone)/MyRank"));
			Click("ArenaPanel(Clone)/RecordBtn");
			Until(() => Open(ePanelType.ArenaGameRecordPanel));
			Assert.Equal("LV.10 " + me, Text("ArenaGameRecordPanel(Clone)/ScrollView/Grid/Cell_Example(Clone)/Info"));
			Assert.Equal(society, Text("ArenaGameRecordPanel(Clone)/ScrollView/Grid/Cell_Example(Clone)/Gang"));
			Assert.Equal("1", Text("ArenaGameRecordPanel(Clone)/ScrollView/Grid/Cell_Example(Clone)/RankNumber"));
		}

		[Fact]
		public void IntegrationRankStepsFromTheArenaLadderToTheWorldBossRankAndBack()
		{
			NewRole("ranks");
			Click("MainPanel(Clone)/ArenaRankBtn");
			Until(() => Open(ePanelType.ArenaGameRankPanel) && Panel<ArenaGameRankPanel>(ePanelType.ArenaGameRankPanel).MyRank.text != Language.Lang(1570320, 888));
			ArenaGameRankPanel ranks = Panel<ArenaGameRankPanel>(ePanelType.ArenaGameRankPanel);
			// A new role ranks last, so MyRank carries the grid's row count.
			Assert.Equal(Language.Lang(1570320, ranks.Grid.transform.childCount), ranks.MyRank.text);

			// the society tab (its own request), then the world boss tab
			Click("IntegrationRankPanel(Clone)/btn_Right");
			Until(() => Open(ePanelType.RankPanel) && Panel<RankPanel>(ePanelType.RankPanel).Title.text == Language.Lang(1000000505));
			Click("IntegrationRankPanel(Clone)/btn_Right");
			Until(() => Open(ePanelType.RankPanel) && Panel<RankPanel>(ePanelType.RankPanel).Title.text == Language.Lang(1000000423));
			// Moving to the world boss tab closes the arena rank panel.
			Assert.False(Open(ePanelType.ArenaGameRankPanel));
			Assert.Equal(Language.Lang(1000000423), Panel<RankPanel>(ePanelType.RankPanel).Title.text);

			Click("IntegrationRankPanel(Clone)/BackBtn");
			Until(() => Open(ePanelType.MainPanel) && !Open(ePanelType.RankPanel));
		}
	}
}
