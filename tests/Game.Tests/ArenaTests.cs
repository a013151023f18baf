using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class ArenaTests
	{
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
			Assert.True(rank > 3);
			// the rivals ranked next above the role, best first
			Assert.Equal(Language.Lang(1570206, rank - 3), Text("ArenaPanel(Clone)/Roles0/Item/m_strength"));
			Assert.Equal("10/10", Text("ArenaPanel(Clone)/ChallengeCount"));

			Click("ArenaPanel(Clone)/Roles0/Guide_Arena_Btn_Challenge0");
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570202, 1), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnCancel");

			Click("ArenaPanel(Clone)/RankBtn");
			Until(() => Open(ePanelType.ArenaGameRankPanel) && Text("ArenaGameRankPanel(Clone)/MyRank") == Language.Lang(1570320, rank));
			ArenaGameRankPanel ranks = Panel<ArenaGameRankPanel>(ePanelType.ArenaGameRankPanel);
			Assert.Equal(rank, ranks.Grid.transform.childCount);
			Assert.Equal("LV.3 " + Language.Lang(1600171), Util.getChildren(ranks.Grid.transform.GetChild(0).gameObject, "Info").GetComponent<UILabel>().text);
			Assert.Equal("LV.1 " + Account.instance.mName, Util.getChildren(ranks.Grid.transform.GetChild(rank - 1).gameObject, "Info").GetComponent<UILabel>().text);
		}

		[Fact]
		public void IntegrationRankStepsFromTheArenaLadderToTheWorldBossRankAndBack()
		{
			NewRole("ranks");
			Click("MainPanel(Clone)/ArenaRankBtn");
			Until(() => Open(ePanelType.ArenaGameRankPanel) && Panel<ArenaGameRankPanel>(ePanelType.ArenaGameRankPanel).MyRank.text != Language.Lang(1570320, 888));
			ArenaGameRankPanel ranks = Panel<ArenaGameRankPanel>(ePanelType.ArenaGameRankPanel);
			Assert.Equal(Language.Lang(1570320, ranks.Grid.transform.childCount), ranks.MyRank.text);

			// the society tab (its own issue's request), then the world boss tab
			Click("IntegrationRankPanel(Clone)/btn_Right");
			Until(() => Open(ePanelType.RankPanel) && Panel<RankPanel>(ePanelType.RankPanel).Title.text == Language.Lang(1000000505));
			Click("IntegrationRankPanel(Clone)/btn_Right");
			Until(() => Open(ePanelType.RankPanel) && Panel<RankPanel>(ePanelType.RankPanel).Title.text == Language.Lang(1000000423));
			Assert.False(Open(ePanelType.ArenaGameRankPanel));
			Assert.Equal(Language.Lang(1000000423), Panel<RankPanel>(ePanelType.RankPanel).Title.text);

			Click("IntegrationRankPanel(Clone)/BackBtn");
			Until(() => Open(ePanelType.MainPanel) && !Open(ePanelType.RankPanel));
		}
	}
}
