using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The host's scene with the server stand-in on free loopback ports, shared by the tests of every job (collection "Engine"),
	/// and the typed input that brings a new role to the main screen.
	/// </summary>
	static class Play
	{
		public static string configuredServerList;
		static int roles;

		/// <summary>
		/// The host's scene, built once, run until InitGame's ClientConfigInit has read Assets/StreamingAssets/ClientConfig.txt;
		/// then the server list is taken from the server stand-in, started here on free loopback ports.
		/// </summary>
		public static void Scene()
		{
			if (InitGame.instance != null)
				return;
			var game = new GameServer.GameListener(0);
			game.Start();
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int http = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			var web = new GameServer.WebFiles(http, game.port, Path.Combine(AppContext.BaseDirectory, "www"));
			new Thread(web.Run) { IsBackground = true }.Start();
			Program.BuildScene();
			Until(() => InitGame.instance.ClientInitStated);
			configuredServerList = CydaVik.UnityNetWork.instance.ServerListUrl;
			CydaVik.UnityNetWork.instance.ServerListUrl = "http://127.0.0.1:" + http + "/serverlist.txt";
		}

		/// <summary>Frames at real pace (the network answers in real time) until done, at most 10 s.</summary>
		public static void Until(Func<bool> done)
		{
			for (int i = 0; i < 300 && !done(); i++)
				Engine.Run(1f / 30);
			Assert.True(done());
		}

		public static GameObject Find(string path)
		{
			GameObject go = GameObject.Find(path);
			Assert.NotNull(go);
			return go;
		}

		public static void Click(string path) { UICamera.Click(Find(path)); }
		public static void Type(string path, string text) { UICamera.Type(Find(path), text); }
		public static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
		public static bool Open(ePanelType panel) { return UIManager.Instance.GetPanelActive(panel); }
		public static T Panel<T>(ePanelType panel) where T : ViewPanel { return Open(panel) ? (T)UIManager.Instance.GetPanel(panel) : null; }
		/// <summary>Open, and started: its Start has hooked up the buttons.</summary>
		public static bool LoginReady() { return Panel<LoginInternalPanel>(ePanelType.LoginInternalPanel)?.m_startEvent.onClick != null; }
		public static bool RolesReady() { return Panel<CreateRolePanel>(ePanelType.CreateRolePanel)?.StartBtn.onClick != null; }

		/// <summary>The login screen: at the start, or after the settings' log-out from wherever an earlier test left the game (from the role list, after entering).</summary>
		public static void ToLogin()
		{
			Scene();
			if (RolesReady() && Account.instance.mAllMainRolesInfo.Count > 0)
			{
				// the role list: enter with the selected role, whose settings log out
				Click("CreateRolePanel(Clone)/StartBtn");
				Until(() => Open(ePanelType.MainPanel));
			}
			if (!LoginReady() && Account.instance.mPlayer != null)
			{
				if (!Open(ePanelType.SettingPanel))
					UIManager.Instance.ShowPanel(ePanelType.SettingPanel);
				Until(() => GameObject.Find("SettingPanel(Clone)/LogOutBtn") != null);
				Click("SettingPanel(Clone)/LogOutBtn");
			}
			Until(LoginReady);
		}

		/// <summary>
		/// A new account's new role on the main screen, past what entering shows a new role first: the day's sign-in (its
		/// item taken, then closed) and the new account's guide (its lines, then the fight button it leads to, whose world
		/// map is left again).
		/// </summary>
		public static void NewRole(string account)
		{
			Enter(account);
			Until(() => Open(ePanelType.SignupPanel) && !Account.instance.mCanSignup);
			Click("SignupPanel(Clone)/Close");
			Until(() => GameObject.Find("TextBox(Clone)") != null);
			for (int i = 0; i < 300 && GameObject.Find("MainPanel(Clone)/Guide_Home_Btn_Fight/Finger(Clone)") == null; i++)
			{
				if (GameObject.Find("TextBox(Clone)") != null)
					Click("TextBox(Clone)");
				Engine.Run(1f / 30);
			}
			Click("MainPanel(Clone)/Guide_Home_Btn_Fight");
			Until(() => Open(ePanelType.WorldMapPanel) && !GuidManager.Instance.IsGuid);
			Click("WorldMapPanel(Clone)/backBtn");
			Until(() => Open(ePanelType.MainPanel));
		}

		/// <summary>The message box's text, closed with the button given.</summary>
		public static string MsgBoxText(string button = "tsfBtnOk")
		{
			Until(() => Open(ePanelType.MsgBox));
			string text = Text("MsgBoxPanel(Clone)/txtSingle");
			Click("MsgBoxPanel(Clone)/" + button);
			Until(() => !Open(ePanelType.MsgBox));
			return text;
		}

		/// <summary>Logs out and back in as an account NewRole made (its name as ConfigManager kept it), to its role list.</summary>
		public static void ToRoles(string user)
		{
			ToLogin();
			ConfigManager.Instance.Username = user;
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
		}

		/// <summary>Logs out and back in as an account NewRole made, entering its role.</summary>
		public static void LoginAs(string user)
		{
			ToRoles(user);
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel) && Account.instance.mPlayer != null);
		}

		/// <summary>
		/// A guide step the guide table does not hold, told to the server as the guide would (the client's AddGuideStep); the
		/// next entry hands it back, so the role logs in again to the main screen, where the code's check then holds.
		/// </summary>
		public static void GuideStep(int guide, int step)
		{
			GameClient.instance.AddGuideStep(guide, step);
			GameServer.ServerAccount account = GameServer.ServerAccount.FindBySession(Account.instance.mSessionId);
			Until(() => { lock (account.guides) return account.guides.TryGetValue(guide, out int done) && done >= step; });
			LoginAs(ConfigManager.Instance.Username);
			Until(() => GuidManager.Instance.CheckStep(guide, step));
		}

		/// <summary>The login screen with a server chosen: the list's first where none is chosen yet.</summary>
		public static void ToServer()
		{
			ToLogin();
			if (Global.curServerItem == null)
			{
				Click("LoginInternalPanel(Clone)/ServerLabel");
				Until(() => GameObject.Find("SelectServerPanel(Clone)/ServerButtons0(Clone)") != null);
				Click("SelectServerPanel(Clone)/ServerButtons0(Clone)");
			}
		}

		/// <summary>
		/// Logs out of whatever is open (the settings' log-out) and logs in with the account name as the switch-account
		/// field sets it; a new name is a new account, whose new role (named name and a number) enters the main screen.
		/// creating, when given, acts on the create screen before the role is named.
		/// </summary>
		public static void Enter(string account, Action creating = null)
		{
			ToServer();
			ConfigManager.Instance.Username = account + "_" + Environment.ProcessId + "_" + ++roles;
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			creating?.Invoke();
			Type("CreateRolePanel(Clone)/m_nameinput", account + roles);
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Panel<CreateRolePanel>(ePanelType.CreateRolePanel).m_mainCreateState == CreateRoleState.CRS_StartGame);
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel) && Account.instance.mPlayer != null);
		}

		/// <summary>A GM command typed into the GM panel (opened from the main screen when closed); waits for the server's answer line.</summary>
		public static string Gm(string command)
		{
			if (!Open(ePanelType.Panel_GM))
				UIManager.Instance.ShowPanel(ePanelType.Panel_GM);
			Until(() => Open(ePanelType.Panel_GM));
			PanelGM gm = Panel<PanelGM>(ePanelType.Panel_GM);
			string before = gm.LabelContext.text;
			Type("Panel_GM(Clone)/LabelInput", command);
			Click("Panel_GM(Clone)/Submit");
			Until(() => gm.LabelContext.text != before);
			Click("Panel_GM(Clone)/Close");
			return gm.LabelContext.text.Substring(before.Length).Trim();
		}

		/// <summary>The player, raised to level 10 and given the gold, founds a society of this name; gives the name.</summary>
		public static string FoundSociety(string name)
		{
			Gm("level 10");
			Gm("money gold 10000");
			GameClient.instance.OnProtocol_C2S_SocietyCreate(name);
			Until(() => Account.instance.mSocietyGuid != 0);
			return name;
		}
	}
}
