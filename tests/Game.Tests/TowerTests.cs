using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class TowerTests
	{
		const string Select = "InfiniteSelectPanel(Clone)/Guide_InfiniteSelect_Btn_";

		/// <summary>Open, and started: its Start has shown the account bar (and hidden the town's map).</summary>
		static bool WorldMapReady()
		{
			return Panel<WorldMapPanel>(ePanelType.WorldMapPanel)?.accountRoot.childCount > 0;
		}

		static void OpenTower(int id)
		{
			// the town's map is loaded before the world map hides it
			Until(() => Game2D.SceneController.instance.scene.map != null);
			Click("MainPanel(Clone)/StartBtn");
			Until(WorldMapReady);
			Click("WorldMapPanel(Clone)/InfiniteBtn");
			Until(() => GameObject.Find(Select + id) != null);
			Click(Select + id);
			Until(() => Open(ePanelType.InfinitePanel));
		}

		[Fact]
		public void ATowerRunFightsFloorByFloorUntilLostAndKeepsItsRewardsAndBestFloorAndRefusesWhatIsNotReached()
		{
			NewRole("tower");
			OpenTower(5001);
			Assert.Equal("试炼之塔", Text("InfinitePanel(Clone)/TitleMain"));
			// no best floor yet: a skip needs a floor passed
			Assert.Equal(Language.Lang(1570732, 1), Text("InfinitePanel(Clone)/JumpArea/JumpDescribe"));
			Assert.False(Panel<InfinitePanel>(ePanelType.InfinitePanel).BtnJump.isEnabled);
			Click("InfinitePanel(Clone)/BtnBattle");
			Assert.Equal(Language.Lang(1570089, 1), MsgBoxText("tsfBtnCancel"));
			Click("InfinitePanel(Clone)/ReturnBtn");
			Until(() => Open(ePanelType.InfiniteSelectPanel));
			Assert.Equal(Language.Lang(1570725, "0"), Text(Select + "5002/ScoreDescribe"));
			// the special tower opens at level 30
			Assert.Equal(Language.Lang(1000000300), Text(Select + "5018/Shade/Label"));
			Click(Select + "5018");
			Assert.Equal(Language.Lang(1000000300), MsgBoxText());

			// a run for a ticket: floor 1's monster falls, floor 2's three win
			Click(Select + "5001");
			Until(() => Open(ePanelType.InfinitePanel));
			Gm("money challenge 1");
			int gold = Account.instance.mMoney;
			Click("InfinitePanel(Clone)/BtnBattle");
			Until(() => Open(ePanelType.BattlePanel));
			Until(() => BattlePanel.CurWave == 2);
			Until(() => Open(ePanelType.BattleEndPanel));
			Assert.Equal(0, Account.instance.mChallengeTicket);
			Click("BattleEndPanel(Clone)");
			Until(() => Open(ePanelType.ResultPanel) && Text("ResultPanel(Clone)/Pasees") == "1");
			Until(() => Account.instance.mMoney == gold + 20);
			Click("ResultPanel(Clone)/Button");
			Until(() => Open(ePanelType.InfinitePanel));
			Assert.Equal(1, InfiniteSelectPanel.GetWinWave(5001));
			Assert.Equal(Language.Lang(1570729, 2, 1, 2), Text("InfinitePanel(Clone)/JumpArea/JumpDescribe"));
		}

		[Fact]
		public void TheThirdMainLineDungeonWonOffersTheTimedMysteryTowerRunAtItsOwnCostAndKeptAtLogin()
		{
			NewRole("mystery");
			// two main-line dungeons won before, as the server counts them
			GameServer.ServerAccount.FindBySession(Account.instance.mSessionId).current.mainWins = 2;
			Gm("money vitality 6");
			Gm("money challenge 1");
			BattleTests.Enter("10101");
			Assert.Equal("战斗胜利", BattleTests.FightEnd());
			Until(() => GameObject.Find("BattleResultPanel(Clone)/BtnConfirm") != null);
			Click("BattleResultPanel(Clone)/BtnConfirm");
			Assert.Equal(Language.Lang(1570111, "[FFFFFF]C", "生命药水[-]"), MsgBoxText());
			Until(() => Open(ePanelType.InfinitePanel));
			Assert.Equal("X1", Text("InfinitePanel(Clone)/BtnBattle/Consume"));
			Click("InfinitePanel(Clone)/BtnBattle");
			BattleTests.FightEnd();
			Until(() => Open(ePanelType.ResultPanel) && Text("ResultPanel(Clone)/Pasees") == "1");
			Assert.Equal(0, Account.instance.mChallengeTicket);
			Click("ResultPanel(Clone)/Button");
			// the next run costs the next row of wjmg_consume
			Until(() => Open(ePanelType.InfinitePanel) && Text("InfinitePanel(Clone)/BtnBattle/Consume") == "X2");

			LoginAs(ConfigManager.Instance.Username);
			Assert.Equal(5003, Account.instance.getMysteriousDungeon());
			Assert.InRange(Account.instance.getMysteriousLeftTime(), 1700, 1800);
		}
	}
}
