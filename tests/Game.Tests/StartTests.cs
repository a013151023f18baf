using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class StartTests
	{
		[Fact]
		public void StartUpReadsTheShippedClientConfigIntoTheNetworkSettings()
		{
			Scene();

			Assert.Equal("http://127.0.0.1:8080/serverlist.txt", Play.configuredServerList);
			Assert.Equal("http://127.0.0.1:8080/announcement/", CydaVik.UnityNetWork.instance.AnnouncementUrl);
			Assert.Equal(payrpc.EAccountType.EAT_Internal, InitGame.instance.accountType);
			Assert.False(InitGame.instance.UseSDK);
			Assert.True(GameClient.instance.ntModule.isLogined);
		}

		[Fact]
		public void TypedInputCreatesARoleThatTheSameAccountFindsAfterSwitchingAccount()
		{
			ToLogin();
			ConfigManager.Instance.Username = "start_" + System.Environment.ProcessId;	// a new account, whichever test ran before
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

		[Fact]
		public void AJobButtonOnTheCreateScreenGivesTheNewRoleThatJob()
		{
			Enter("job", () =>
			{
				Click("CreateRolePanel(Clone)/m_character4Btn/Button");
				Assert.Equal(Language.Lang(1100002), Text("CreateRolePanel(Clone)/jobTitle"));
			});
			Assert.Equal(rpc.ERoleJob.ERJ_Assault, Account.instance.mJob);
		}
	}
}
