/*
 * Runs the game's start-up jobs under xUnit in the shared Engine collection: resource copy and
 * download, version ordering, the download and file helpers, the notices, the first guide and the
 * first dungeon's plot. The update tests call Updating, which redirects the addresses through Web,
 * clears the version file and Config folder and holds InitGame disabled, then step the update
 * panel by hand. Updated, run in a finally block, restores the version, the package flag, InitGame
 * and the addresses, so a failed assertion does not leave later tests on that state. Other tests
 * save the globals they change and restore them the same way.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	/// <summary>The jobs at the start: the resource copy and update, the notices, the guide and the plot.</summary>
	[Collection("Engine")]
	public class OpeningTests
	{
		/// <summary>
		/// The three addresses as configured, filled only on the first Web call; the ?? keeps a
		/// later call from saving addresses that are already redirected, and Configured reads them
		/// back.
		/// </summary>
		static string[] configured;

		/// <summary>The update and notice addresses of ClientConfig.txt, pointed at the tests' server stand-in until Configured.</summary>
		static string Web()
		{
			configured = configured ?? new[] { CydaVik.UnityNetWork.instance.UpdateUrl, CydaVik.UnityNetWork.instance.ResAddress, CydaVik.UnityNetWork.instance.AnnouncementUrl };
			// Removing the list's file name leaves its folder, with the trailing slash, and the
			// version file, resource folder and notice folder all hang off it.
			string web = CydaVik.UnityNetWork.instance.ServerListUrl.Replace("serverlist.txt", string.Empty);
			CydaVik.UnityNetWork.instance.UpdateUrl = web + "version.txt";
			CydaVik.UnityNetWork.instance.ResAddress = web + "res/";
			CydaVik.UnityNetWork.instance.AnnouncementUrl = web + "announcement/";
			return web;
		}

		/// <summary>
		/// Puts back the addresses Web saved; if Web has never run, configured is null and this
		/// throws.
		/// </summary>
		static void Configured()
		{
			CydaVik.UnityNetWork.instance.UpdateUrl = configured[0];
			CydaVik.UnityNetWork.instance.ResAddress = configured[1];
			CydaVik.UnityNetWork.instance.AnnouncementUrl = configured[2];
		}

		static void CleanResources()
		{
			// File.Delete does nothing on a missing file, while Directory.Delete would throw,
			// hence the Exists check; with both gone the copy step starts from nothing.
			File.Delete(Global.mPath_Asset + Global.mPath_Version);
			if (Directory.Exists(Global.mPath_Asset + "Config"))
				Directory.Delete(Global.mPath_Asset + "Config", true);
		}

		/// <summary>
		/// The update panel's steps with isAllPackage off, InitGame held still in between so the start goes no further
		/// than the state each step hands on.
		/// </summary>
		static UpdatePanel Updating()
		{
			ToLogin();
			Web();
			CleanResources();
			// With InitGame disabled its per-frame step cannot move initState on; a test enables
			// it for one frame when it wants exactly one step.
			InitGame.instance.enabled = false;
			InitGame.instance.isAllPackage = false;
			// Starting from None makes each Until below wait for a state that the panel itself
			// sets.
			Global.initState = InitState.None;
			return UIManager.Instance.ShowPanel(ePanelType.UpdatePanel) as UpdatePanel;
		}

		static void Updated(string version)
		{
			Global.initState = InitState.None;
			Global.version = version;
			InitGame.instance.isAllPackage = true;
			InitGame.instance.enabled = true;
			UIManager.Instance.ClosePanel(ePanelType.UpdatePanel, 0);
			// Deleting the files the update wrote means the next start reads the packed resources
			// again.
			CleanResources();
			Configured();
		}

		[Fact]
		public void WithoutTheWholePackageTheStartCopiesThePackedResourcesThenDownloadsTheServersUpdateOnce()
		{
			UpdatePanel panel = Updating();
			string version = Global.version;
			try
			{
				// The copy step writes the packed version 1.0.0 and its Config files, then hands
				// on Init_UpdateResource.
				panel.Initial(UpdateType.Copy_Resource);
				Until(() => Global.initState == InitState.Init_UpdateResource);
				Assert.Equal("1.0.0", File.ReadAllText(Global.mPath_Asset + Global.mPath_Version));
				Assert.True(File.Exists(Global.mPath_Asset + "Config/LoginConfig.txt"));

				// InitGame's step: isAllPackage off and bUpdateRes on start the download
				InitGame.instance.enabled = true;
				// One frame at 30 fps runs InitGame's step once; disabling it straight after keeps
				// it from acting on the states that follow.
				Engine.Run(1f / 30);
				InitGame.instance.enabled = false;
				Until(() => Global.initState == InitState.Init_LoadUI);
				Assert.True(DownloadConfig.instance.totalSize > 0);
				Assert.Equal("1.0.1", Global.version);
				Assert.Equal("1.0.1", File.ReadAllText(Global.mPath_Asset + Global.mPath_Version));
				// The downloaded language table holds an entry the packed one lacks, which shows
				// the update was unpacked over Config; the archive itself must be deleted
				// afterwards.
				Assert.Contains("1570280\tMsgPop\t资源版本\n", File.ReadAllText(Global.mPath_Asset + "Config/Language.txt"));
				Assert.False(File.Exists(Global.mPath_Asset + "res_1.0.1.zip"));

				// A second download at the same version finds nothing to fetch: totalSize stays 0
				// and the panel shows its up-to-date text.
				Global.initState = InitState.None;
				panel.Initial(UpdateType.Download_Resource);
				Until(() => Global.initState == InitState.Init_LoadUI);
				Assert.Equal(0, DownloadConfig.instance.totalSize);
				Assert.Equal(Language.Lang(1570413), panel.Description.text);
			}
			finally
			{
				Updated(version);
			}
		}

		[Fact]
		public void AVersionTheServerDoesNotHoldShowsTheDownloadErrorAndOkTriesAgain()
		{
			UpdatePanel panel = Updating();
			string version = Global.version, package = Global.pkgVersion;
			try
			{
				// The server holds no update for this package version, so the download fails into
				// the error box, and OK sends the start back to Init_UpdateResource to try again.
				Global.pkgVersion = "1.0.9";
				panel.Initial(UpdateType.Download_Resource);
				Until(() => Open(ePanelType.MsgBox));
				Assert.Equal(Language.Lang(1570451), Text("MsgBoxPanel(Clone)/txtSingle"));
				Click("MsgBoxPanel(Clone)/tsfBtnOk");
				Until(() => Global.initState == InitState.Init_UpdateResource);
			}
			finally
			{
				Global.pkgVersion = package;
				Updated(version);
			}
		}

		[Fact]
		public void AVersionsNumberRanksItAboveTheVersionsBeforeIt()
		{
			string version = Global.version;
			try
			{
				// The assertions require iVersion to order each field by number; a text comparison
				// would place 1.10.0 below 1.9.9.
				Global.version = "1.10.0";
				int ten = Global.iVersion;
				Global.version = "1.9.9";
				Assert.True(Global.iVersion < ten);
				Global.version = "2.0.0";
				Assert.True(Global.iVersion > ten);
			}
			finally
			{
				Global.version = version;
			}
		}

		[Fact]
		public void ADownloadWhoseChecksumDoesNotMatchFailsAfterItsTries()
		{
			Scene();
			string path = Global.mPath_Asset + "nomatch.txt";
			try
			{
				// The server list is fetched against the checksum "0", which it does not match;
				// after its tries the download reports Error_Net and leaves no file at the target,
				// and the finally block deletes its working files.
				MyDownload download = MyDownload.Start(CydaVik.UnityNetWork.instance.ServerListUrl, path, "0");
				Until(() => download.state == MyDownload.State.Failed);
				Assert.Equal(MyDownload.ErrorCode.Error_Net, download.errorCode);
				Assert.False(File.Exists(path));
			}
			finally
			{
				File.Delete(path + ".temp");
				File.Delete(path + ".list");
			}
		}

		[Fact]
		public void TheResourceFileHelpersReportWhatTheyCannotDoLeaveNoOldBytesAndLoseNoFile()
		{
			Scene();
			string root = Global.mPath_Asset + "helpers/";
			try
			{
				Directory.CreateDirectory(root);
				File.WriteAllText(root + "file", "");
				// The file named "file" blocks the folder the unzip needs, so its state must reach
				// Failed rather than wait forever.
				MyCompress unzip = MyCompress.UpZip(root + "res.zip", root + "file/res/");	// its folder cannot be made under a file
				Until(() => unzip.state == MyCompress.State.Failed);

				Util.ExportFile(root + "file", new byte[] { 1, 2, 3 });
				// Three bytes then one must leave just the one byte, so ExportFile replaces the
				// file instead of writing over its start.
				Util.ExportFile(root + "file", new byte[] { 4 });
				Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(root + "file"));

				Util.ExportFile(root + "from/file", new byte[] { 5 });
				Directory.CreateDirectory(root + "to/file");	// a folder where the file would go
				// A folder standing where the file would go makes MoveDir return false, and the
				// source file must still be there.
				Assert.False(Util.MoveDir(root + "from", root + "to"));
				Assert.Equal(new byte[] { 5 }, File.ReadAllBytes(root + "from/file"));
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}

		[Fact]
		public void TheSettingsListTheServersNoticesForThisServerAndTheRunningActivitiesByPriority()
		{
			NewRole("notice");
			Web();
			try
			{
				// An outdated local copy, which the MD5 check must replace with the fetched
				// notice.
				File.WriteAllText(Global.mPath_Asset + "Notice2.txt", "an older copy");
				// the minute's check of AnnouncementUpdate: the MD5 list, the changed notices fetched, the activity times asked
				InitGame.instance.GetComponent<AnnouncementUpdate>().UpdateAnnouncementMd5List();
				Until(() => AnnouncementPanel.isInitialized && AnnouncementActManager.instance.contentDict.Count == 2);
				Assert.StartsWith("30###", File.ReadAllText(Global.mPath_Asset + "Notice2.txt"));

				Click("MainPanel(Clone)/SettingsBtn");
				Until(() => Open(ePanelType.SettingPanel));
				Click("SettingPanel(Clone)/AnnouncementBtn");
				Until(() => GameObject.Find("AnnouncementPanel(Clone)/Area/TextCell(Clone)") != null);
				Transform area = Find("AnnouncementPanel(Clone)/Area").transform;
				string[] texts = new string[area.childCount];
				for (int i = 0; i < texts.Length; i++)
					texts[i] = area.GetChild(i).GetComponent<UILabel>().text;
				// The server's notice comes first, then three activity texts in priority order,
				// checked by their opening words.
				Assert.Equal(4, texts.Length);
				Assert.Equal("Welcome to the local test server.", texts[0]);
				Assert.StartsWith("开服活动", texts[1]);
				Assert.StartsWith("活动公告：限时商店", texts[2]);
				Assert.StartsWith("活动公告：双倍经验", texts[3]);

				Click("AnnouncementPanel(Clone)/PopWindow/BtnOk");
				Until(() => !Open(ePanelType.AnnouncementPanel));
			}
			finally
			{
				Configured();
			}
		}

		/// <summary>The task notify that the server sends on entering (the task chain's first task), which starts guide 1.</summary>
		static void FirstTask()
		{
			// The task table gets a row for task 1 only when it has none, so the notify has data
			// to start guide 1 from.
			if (TaskCache.instance.GetTaskData(1) == null)
				TaskCache.instance.Parse("taskId\n1\t0\t0\t0\t10\t0\t0\t1\t0\t0\t0\t0\t0\t0\t-1\t0\t0");
			TaskCall.Instance.OnTaskNotify(new rpc.S2C_TaskNotify { mTaskID = 1, message = string.Empty });
		}

		[Fact]
		public void ANewAccountsGuideTalksThenLeadsToTheFightButtonAndDoesNotRunAgainOnceDone()
		{
			Enter("guide");
			Assert.False(Account.instance.mGuideOver);
			Until(() => InitGame.instance.OpenGuide && Open(ePanelType.SignupPanel));
			// the day's sign-in opens on entering; the guide waits until it is closed
			Click("SignupPanel(Clone)/Close");
			Until(() => GameObject.Find("TextBox(Clone)/Text") != null);
			Assert.Equal(Language.Lang(1572001), Text("TextBox(Clone)/Text"));
			Click("TextBox(Clone)");
			Assert.Equal(Language.Lang(1572002), Text("TextBox(Clone)/Text"));
			Click("TextBox(Clone)");
			Until(() => GameObject.Find("MainPanel(Clone)/Guide_Home_Btn_Fight/Finger(Clone)") != null);
			Assert.Equal(2, GuidManager.Instance.Step);
			// the forced step turns the screen's other buttons off
			Click("MainPanel(Clone)/MailBtn");
			Assert.False(Open(ePanelType.MailPanel));
			Click("MainPanel(Clone)/Guide_Home_Btn_Fight");
			Until(() => Open(ePanelType.WorldMapPanel));
			Assert.False(GuidManager.Instance.IsGuid);
			Assert.True(GuidManager.Instance.IsFinished(1));

			// The account logs in again: mGuideOver is now set, so the first task's notify must
			// leave the guide off.
			Player before = Account.instance.mPlayer;
			ToLogin();
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			Assert.True(Account.instance.mGuideOver);
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel) && Account.instance.mPlayer != before && Account.instance.mPlayer != null);
			Until(() => GuidManager.Instance.IsFinished(1));
			FirstTask();
			Engine.Run(0.2f);
			Assert.False(GuidManager.Instance.IsGuid);
		}

		/// <summary>A click on the plot's touch layer, once the plot has stopped for it.</summary>
		static void Touch()
		{
			// The touch layer exists only while the plot waits for input, so the click waits for
			// it.
			Until(() => GameObject.Find("ShieldingPanel(Clone)/TouchLayer") != null);
			Click("ShieldingPanel(Clone)/TouchLayer");
		}

		[Fact]
		public void TheFirstDungeonsPlotPlaysItsDialogueOverTheBattleAndTypedClicksStepItToItsEnd()
		{
			NewRole("plot");
			Gm("money vitality 30");
			Click("MainPanel(Clone)/StartBtn");
			Until(() => GameObject.Find("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Chapter1") != null);
			Click("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Chapter1");
			Until(() => Open(ePanelType.ChapterPanel));
			// level.txt: dungeon 10101's plotInfo 0a:1020 plays plot 1020 once the first wave is loaded
			Click("ChapterPanel(Clone)/DungeonArea/Guide_Chapter_Dungeon_10101");
			const string Bubble = "ShieldingPanel(Clone)/TextBubble/Text";
			Until(() => GameObject.Find(Bubble) != null);
			// The plot plays before the battle panel opens; that panel appears only after the last
			// touch closes the ShieldingPanel.
			Assert.False(Open(ePanelType.BattlePanel));
			Assert.Equal(Language.Lang(1572010), Text(Bubble));
			Touch();
			Until(() => Text(Bubble) == Language.Lang(1572011));
			Touch();
			Until(() => GameObject.Find("ShieldingPanel(Clone)/BackgroundText") != null);
			Assert.Equal(Language.Lang(1572012), Text("ShieldingPanel(Clone)/TextTitle"));
			Touch();
			Until(() => Open(ePanelType.BattlePanel) && !Open(ePanelType.ShieldingPanel));
			Assert.False(PlotManager.Instance.IsPlaying);
		}
	}
}
