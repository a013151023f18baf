using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class StartTests
	{
		static string configuredServerList;

		/// <summary>
		/// The host's scene, built once, run until InitGame's ClientConfigInit has read Assets/StreamingAssets/ClientConfig.txt;
		/// then the server list is taken from the server stand-in, started here on free loopback ports.
		/// </summary>
		static void Scene()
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
		static void Until(Func<bool> done)
		{
			for (int i = 0; i < 300 && !done(); i++)
				Engine.Run(1f / 30);
			Assert.True(done());
		}

		static GameObject Find(string path)
		{
			GameObject go = GameObject.Find(path);
			Assert.NotNull(go);
			return go;
		}

		static void Click(string path) { UICamera.Click(Find(path)); }
		static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
		static bool Open(ePanelType panel) { return UIManager.Instance.GetPanelActive(panel); }
		static T Panel<T>(ePanelType panel) where T : ViewPanel { return Open(panel) ? (T)UIManager.Instance.GetPanel(panel) : null; }
		/// <summary>Open, and started: its Start has hooked up the buttons.</summary>
		static bool LoginReady() { return Panel<LoginInternalPanel>(ePanelType.LoginInternalPanel)?.m_startEvent.onClick != null; }
		static bool RolesReady() { return Panel<CreateRolePanel>(ePanelType.CreateRolePanel)?.StartBtn.onClick != null; }

		[Fact]
		public void StartUpReadsTheShippedClientConfigIntoTheNetworkSettings()
		{
			Scene();

			Assert.Equal("http://127.0.0.1:8080/serverlist.txt", configuredServerList);
			Assert.Equal("http://127.0.0.1:8080/announcement/", CydaVik.UnityNetWork.instance.AnnouncementUrl);
			Assert.Equal(payrpc.EAccountType.EAT_Internal, InitGame.instance.accountType);
			Assert.False(InitGame.instance.UseSDK);
			Assert.True(GameClient.instance.ntModule.isLogined);
		}

		[Fact]
		public void TypedInputCreatesARoleThatTheSameAccountFindsAfterSwitchingAccount()
		{
			Scene();
			Until(LoginReady);
			Click("LoginInternalPanel(Clone)/ServerLabel");
			Until(() => GameObject.Find("SelectServerPanel(Clone)/ServerButtons0(Clone)") != null);
			Click("SelectServerPanel(Clone)/ServerButtons0(Clone)");
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);

			UICamera.Type(Find("CreateRolePanel(Clone)/m_nameinput"), "");
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1500016), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => !Open(ePanelType.MsgBox));

			UICamera.Type(Find("CreateRolePanel(Clone)/m_nameinput"), "Alice");
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Panel<CreateRolePanel>(ePanelType.CreateRolePanel).m_mainCreateState == CreateRoleState.CRS_StartGame);
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel));
			Assert.Contains("1.Alice", Text("MainPanel(Clone)/rpNode/RolesPanel(Clone)/tsfRoleMain/Role(Clone)/name"));

			Click("MainPanel(Clone)/SettingsBtn");
			Until(() => Open(ePanelType.SettingPanel));
			Click("SettingPanel(Clone)/LogOutBtn");
			Until(LoginReady);
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			Assert.Equal("Alice", Text("CreateRolePanel(Clone)/RoleNameText"));
		}
	}
}
