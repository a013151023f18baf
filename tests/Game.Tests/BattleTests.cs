using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class BattleTests
	{
		const string Map = "WorldMapPanel(Clone)/tsfMainland/1(Clone)/";
		const string Dungeons = "ChapterPanel(Clone)/DungeonArea/Guide_Chapter_Dungeon_";

		static string MsgBoxText()
		{
			Until(() => Open(ePanelType.MsgBox));
			string text = Text("MsgBoxPanel(Clone)/txtSingle");
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => !Open(ePanelType.MsgBox));
			return text;
		}

		[Fact]
		public void WorldMapShowsTheReachedChaptersAndTheChapterItsDungeonsWithTheirLocks()
		{
			NewRole("map");
			Click("MainPanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.WorldMapPanel) && GameObject.Find(Map + "Chapter1") != null);
			Assert.Equal("第一章 森林", Text(Map + "Chapter1/name"));
			Assert.False(Panel<WorldMapPanel>(ePanelType.WorldMapPanel).wm.itemChapters[1].gameObject.activeSelf);
			// the elite chapters open once the last normal chapter of the map is cleared
			Click("WorldMapPanel(Clone)/Elite");
			Assert.Equal(Language.Lang(1803001, "普通", "第二章 山谷"), MsgBoxText());

			Click(Map + "Chapter1");
			Until(() => Open(ePanelType.ChapterPanel));
			Assert.Equal("x6", Text("ChapterPanel(Clone)/ActionValue"));
			Click(Dungeons + "10112");
			Assert.Equal(Language.Lang(1570300), MsgBoxText());
			Click(Dungeons + "10101");
			Assert.Equal(Language.Lang(1570263), MsgBoxText());
		}

		[Fact]
		public void FormationChangesAreKeptForTheRoleAndComeBackAtTheNextLogin()
		{
			NewRole("formation");
			Gm("addpet 1001");
			Gm("addpet 1001");
			Player player = Account.instance.mPlayer;
			Until(() => player.mRolesByIdx.Count == 3);
			Role main = player.getMainRole();
			Role first = player.getRoleByIdx(1), twin = player.getRoleByIdx(2);

			GameClient.instance.AddRoleFormation(first.mIndex, 3);
			Until(() => first.mInFormation);
			// the same partner twice is refused, and so is the main role's leaving
			GameClient.instance.AddRoleFormation(twin.mIndex, 4);
			GameClient.instance.RoleLeaveFormation(main.mIndex);
			GameClient.instance.RoleFormationPos(first.mIndex, main.mFormationIdx);
			Until(() => first.mFormationIdx == 0);
			Assert.Equal(3, main.mFormationIdx);
			Assert.False(twin.mInFormation);

			ToLogin();
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel) && Account.instance.mPlayer != player && Account.instance.mPlayer != null);
			player = Account.instance.mPlayer;
			Assert.Equal(3, player.getMainRole().mFormationIdx);
			Assert.True(player.getRoleByIdx(first.mIndex).mInFormation);
			Assert.Equal(0, player.getRoleByIdx(first.mIndex).mFormationIdx);
			Assert.False(player.getRoleByIdx(twin.mIndex).mInFormation);
		}

		static GameServer.Fighter Fighter(int index, int attack, int life)
		{
			return new GameServer.Fighter { attack = attack, info = new rpc.RoleInfo { Index = index, CurLife = life, MaxLife = life } };
		}

		[Fact]
		public void TheFightHitsTheFirstLivingFoeTurnByTurnUntilOneSideIsDown()
		{
			var left = new System.Collections.Generic.List<GameServer.Fighter> { Fighter(0, 10, 30) };
			var right = new System.Collections.Generic.List<GameServer.Fighter> { Fighter(1000, 4, 15), Fighter(1001, 4, 5) };
			bool won;
			var records = GameServer.GameSession.Fight(left, right, out won);
			Assert.True(won);
			// turn 1: 0 hits 1000 (15 -> 5), both foes hit 0 (30 -> 22); turn 2: 1000 falls, 1001 hits; turn 3: 1001 falls
			Assert.Equal(new[] { 0, 1000, 1001, 0, 1001, 0 }, records.ConvertAll(r => r.RoleIdx));
			Assert.Equal(0, records[5].Targets[0].BuffEffect[0].Damage.TargetValue);
			Assert.Equal(18, left[0].info.CurLife);

			right = new System.Collections.Generic.List<GameServer.Fighter> { Fighter(1000, 100, 1000) };
			GameServer.GameSession.Fight(left, right, out won);
			Assert.False(won);
		}
	}
}
