using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class TowerTests
	{
		const string Select = "InfiniteSelectPanel(Clone)/Guide_InfiniteSelect_Btn_";

		/// <summary>The message box's text, closed with the button given.</summary>
		static string MsgBoxText(string button = "tsfBtnOk")
		{
			Until(() => Open(ePanelType.MsgBox));
			string text = Text("MsgBoxPanel(Clone)/txtSingle");
			Click("MsgBoxPanel(Clone)/" + button);
			Until(() => !Open(ePanelType.MsgBox));
			return text;
		}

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
		public void TheTowersShowTheirFloorsAndBestFloorAndRefuseWhatTheRoleHasNotReached()
		{
			NewRole("tower");
			OpenTower(5001);
			Assert.Equal("试炼之塔", Text("InfinitePanel(Clone)/TitleMain"));
			// no best floor yet: a skip needs two floors passed
			Assert.Equal(Language.Lang(1570732, 2), Text("InfinitePanel(Clone)/JumpArea/JumpDescribe"));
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
			Click("InfiniteSelectPanel(Clone)/BackBtn");
			Until(WorldMapReady);
			Click("WorldMapPanel(Clone)/backBtn");
			Until(() => Open(ePanelType.MainPanel));
		}
	}
}
