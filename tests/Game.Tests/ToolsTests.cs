using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class ToolsTests
	{
		static readonly EasyTouch.SwipeDirection[] pattern =
		{
			EasyTouch.SwipeDirection.Up, EasyTouch.SwipeDirection.Left, EasyTouch.SwipeDirection.Down, EasyTouch.SwipeDirection.Right,
			EasyTouch.SwipeDirection.Up, EasyTouch.SwipeDirection.Left, EasyTouch.SwipeDirection.Down, EasyTouch.SwipeDirection.Right,
		};

		static string[] Rows()
		{
			return Find("DebugPanel(Clone)/TableView").GetComponentsInChildren<UILabel>().Where(l => l.name == "ViewCell(Clone)" && l.text != "").Select(l => l.text).ToArray();
		}

		[Fact]
		public void TheSwipePatternOpensTheDebugPanelThatShowsErrorsAndRunsADebugLine()
		{
			NewRole("dbg");
			foreach (EasyTouch.SwipeDirection swipe in pattern.Take(7))
				EasyTouch.Swipe(swipe);
			Assert.False(Open(ePanelType.DebugPanel));
			EasyTouch.Swipe(pattern[7]);
			Until(() => Open(ePanelType.DebugPanel));

			Debug.Log("a plain log line");
			Debug.LogError("an error line");
			Engine.Run(0.1f);
			Assert.Contains(Rows(), r => r.Contains("Error：an error line"));
			Assert.DoesNotContain(Rows(), r => r.Contains("a plain log line"));

			Click("DebugPanel(Clone)/DebugBtn");
			Type("DebugPanel(Clone)/Input", "");
			Click("DebugPanel(Clone)/Bottom/DoBtn");
			Engine.Run(0.1f);
			Assert.Empty(Rows());
			Type("DebugPanel(Clone)/Input", "print Account.instance.mPlayer.mName");
			Click("DebugPanel(Clone)/Bottom/DoBtn");
			Type("DebugPanel(Clone)/Input", "print Account.instance.mLevel");
			Click("DebugPanel(Clone)/Bottom/DoBtn");
			Engine.Run(0.1f);
			Assert.Equal(new[] { "print Account.instance.mPlayer.mName ：(System.String) " + Account.instance.mPlayer.mName, "print Account.instance.mLevel ：(System.Int32) 1" }, Rows());
			Click("DebugPanel(Clone)/ClearBtn");
			Engine.Run(0.1f);
			Assert.Empty(Rows());
			UIManager.Instance.ClosePanel(ePanelType.DebugPanel);
		}

		[Fact]
		public void TheCgTestLeavesTheMainScreenAndComesBackToTheTown()
		{
			NewRole("cg");
			Click("MainPanel(Clone)/ActivitiesBtn");
			Until(() => Open(ePanelType.CGTestPanel));
			Assert.False(UIManager.Instance.hasPanel(ePanelType.MainPanel));
			Game2D.SceneController.instance.scene.map.gameObject.SetActive(false);
			Click("CGTestPanel(Clone)/BackBtn");
			Until(() => Open(ePanelType.MainPanel) && !UIManager.Instance.hasPanel(ePanelType.CGTestPanel));
			Assert.True(Game2D.SceneController.instance.scene.map.gameObject.activeSelf);
		}
	}
}
