/*
 * Checks three tool features through the shared Play helpers, which drive the engine, click
 * widgets and wait for panels. The debug panel is opened by a swipe gesture, then tested on its
 * error list and its command line. The skill editor runs as a separate host process that is fed
 * typed lines and judged by what it prints. The CG test panel is checked for leaving the main
 * screen and bringing the town map back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;
using Debug = UnityEngine.Debug;

namespace Game.Tests
{
	/// <summary>
	/// Tests in one xUnit collection run one after another, so these tests never touch the shared
	/// engine at the same time.
	/// </summary>
	[Collection("Engine")]
	public class ToolsTests
	{
		/// <summary>
		/// An eight-swipe gesture; the test shows the panel opens only after the eighth swipe.
		/// </summary>
		static readonly EasyTouch.SwipeDirection[] pattern =
		{
			EasyTouch.SwipeDirection.Up, EasyTouch.SwipeDirection.Left, EasyTouch.SwipeDirection.Down, EasyTouch.SwipeDirection.Right,
			EasyTouch.SwipeDirection.Up, EasyTouch.SwipeDirection.Left, EasyTouch.SwipeDirection.Down, EasyTouch.SwipeDirection.Right,
		};

		static string[] Rows()
		{
			// Only non-empty cells named ViewCell(Clone) count, so an empty array means the table
			// shows no rows.
			return Find("DebugPanel(Clone)/TableView").GetComponentsInChildren<UILabel>().Where(l => l.name == "ViewCell(Clone)" && l.text != "").Select(l => l.text).ToArray();
		}

		[Fact]
		public void TheSwipePatternOpensTheDebugPanelThatShowsErrorsAndRunsADebugLine()
		{
			NewRole("dbg");
			foreach (EasyTouch.SwipeDirection swipe in pattern.Take(7))
				EasyTouch.Swipe(swipe);
			// Seven swipes of the pattern must not open the panel yet.
			Assert.False(Open(ePanelType.DebugPanel));
			EasyTouch.Swipe(pattern[7]);
			Until(() => Open(ePanelType.DebugPanel));

			Debug.Log("a plain log line");
			Debug.LogError("an error line");
			Engine.Run(0.1f);
			// The list shows error lines with a prefix and leaves plain log lines out.
			Assert.Contains(Rows(), r => r.Contains("Error：an error line"));
			Assert.DoesNotContain(Rows(), r => r.Contains("a plain log line"));

			Click("DebugPanel(Clone)/DebugBtn");
			// After DebugBtn, running an empty line must leave the table empty.
			Type("DebugPanel(Clone)/Input", "");
			Click("DebugPanel(Clone)/Bottom/DoBtn");
			Engine.Run(0.1f);
			Assert.Empty(Rows());
			Type("DebugPanel(Clone)/Input", "print Account.instance.mPlayer.mName");
			Click("DebugPanel(Clone)/Bottom/DoBtn");
			Type("DebugPanel(Clone)/Input", "print Account.instance.mLevel");
			Click("DebugPanel(Clone)/Bottom/DoBtn");
			Engine.Run(0.1f);
			// Each result row echoes the command, then the value with its runtime type.
			Assert.Equal(new[] { "print Account.instance.mPlayer.mName ：(System.String) " + Account.instance.mPlayer.mName, "print Account.instance.mLevel ：(System.Int32) 1" }, Rows());
			Click("DebugPanel(Clone)/ClearBtn");
			Engine.Run(0.1f);
			Assert.Empty(Rows());
			UIManager.Instance.ClosePanel(ePanelType.DebugPanel);
		}

		/// <summary>The host started with the skill editor's argument, fed typed lines; what it printed.</summary>
		static string SkillEditorRun(string lines)
		{
			// Runs Example.dll from the test output folder with the SkillEditor argument.
			var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll") + " SkillEditor")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				UseShellExecute = false,
			};
			using (Process host = Process.Start(start))
			{
				host.StandardInput.Write(lines);
				// Input is closed and all output is read before waiting, so a full output pipe
				// cannot stall the wait.
				host.StandardInput.Close();
				string output = host.StandardOutput.ReadToEnd();
				Assert.True(host.WaitForExit(30000));
				return output;
			}
		}

		[Fact]
		public void TheSkillEditorPlaysItsSkillOnlyAfterLoadingTheHeroAndFourRivals()
		{
			string[] shows = SkillEditorRun("wait 0.5\npress 技能吟唱\npress 技能释放\nshow\npress 加载\nwait 2\nshow\npress 技能吟唱\nwait 0.3\nshow\n"
				+ "press 技能释放\nwait 0.4\nshow\nquit\n").Split("[Scene]");
			// Splitting on the marker gives the leading text plus one part per show, so four shows
			// give five parts.
			Assert.Equal(5, shows.Length);
			Assert.DoesNotContain("Hero", shows[1]);
			Assert.Contains("100 Hero (1): Idle", shows[2]);
			// Split parts minus one counts the matches, which here means four idle rivals.
			Assert.Equal(4, shows[2].Split("Enemy (1001): Idle").Length - 1);
			Assert.Contains("100 Hero (1): Skill_01", shows[3]);
			Assert.Contains("100 Hero (1): Skill_02", shows[4]);
			Assert.Contains("0 Enemy (1001): Beaten", shows[4]);
			Assert.Contains("FightFont(Clone): 88", shows[4]);
		}

		[Fact]
		public void TheCgTestLeavesTheMainScreenAndComesBackToTheTown()
		{
			NewRole("cg");
			Click("MainPanel(Clone)/ActivitiesBtn");
			Until(() => Open(ePanelType.CGTestPanel));
			Assert.False(UIManager.Instance.hasPanel(ePanelType.MainPanel));
			// The map is hidden here so the check after going back proves that returning shows it
			// again.
			Game2D.SceneController.instance.scene.map.gameObject.SetActive(false);
			Click("CGTestPanel(Clone)/BackBtn");
			Until(() => Open(ePanelType.MainPanel) && !UIManager.Instance.hasPanel(ePanelType.CGTestPanel));
			Assert.True(Game2D.SceneController.instance.scene.map.gameObject.activeSelf);
		}
	}
}
