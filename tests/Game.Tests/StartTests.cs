/*
 * Drives the client through start-up, login, server choice and the role-creation screens with the
 * Play helpers, clicking the same object paths a player would and waiting with Until for the state
 * each server reply brings before asserting. Tests share singletons such as
 * ConfigManager.Instance, Global.curServerItem and UnityNetWork.instance, so a test that changes
 * one puts the old value back, in a finally block or right after the call that needs it. The
 * Engine collection keeps these tests from running in parallel with the other tests that drive the
 * same engine.
 */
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
			// Only start-up runs before these asserts, so every value below comes from the shipped
			// client config and the login that start-up performs.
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
			// The server buttons are built only after the list fetch answers, so the click waits
			// for the first one to exist.
			Until(() => GameObject.Find("SelectServerPanel(Clone)/ServerButtons0(Clone)") != null);
			Click("SelectServerPanel(Clone)/ServerButtons0(Clone)");
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);

			// An empty name is tried first and refused with a message box; closing the box leaves
			// the create screen ready for a real name.
			UICamera.Type(Find("CreateRolePanel(Clone)/m_nameinput"), "");
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1500016), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => !Open(ePanelType.MsgBox));

			UICamera.Type(Find("CreateRolePanel(Clone)/m_nameinput"), "Alice");
			Click("CreateRolePanel(Clone)/StartBtn");
			// With a valid name the first StartBtn click only moves the panel to CRS_StartGame;
			// the second click on the same button enters the game.
			Until(() => Panel<CreateRolePanel>(ePanelType.CreateRolePanel).m_mainCreateState == CreateRoleState.CRS_StartGame);
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel));
			Assert.Contains("1.Alice", Text("MainPanel(Clone)/rpNode/RolesPanel(Clone)/tsfRoleMain/Role(Clone)/name"));

			// Logging out from the settings returns to the login screen with the same Username
			// still set, so the next login lists this account's role.
			Click("MainPanel(Clone)/SettingsBtn");
			Until(() => Open(ePanelType.SettingPanel));
			Click("SettingPanel(Clone)/LogOutBtn");
			Until(LoginReady);
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			Assert.Equal("Alice", Text("CreateRolePanel(Clone)/m_page0/RoleNameText"));
		}

		[Fact]
		public void WhenTheServerListCannotBeFetchedTheListFetchedBeforeIsOffered()
		{
			ToLogin();
			Click("LoginInternalPanel(Clone)/ServerLabel");
			Until(() => GameObject.Find("SelectServerPanel(Clone)/ServerButtons0(Clone)") != null);
			Click("SelectServerPanel(Clone)/ServerButtons0(Clone)");
			Until(() => GameObject.Find("SelectServerPanel(Clone)") == null);
			// The working URL is kept so the finally block restores it even when a wait fails,
			// since later tests fetch through the same singleton.
			string list = CydaVik.UnityNetWork.instance.ServerListUrl;
			try
			{
				// the server's list is not there: the one kept from the last fetch is offered
				CydaVik.UnityNetWork.instance.ServerListUrl = list.Replace("serverlist.txt", "nolist.txt");
				Click("LoginInternalPanel(Clone)/ServerLabel");
				Until(() => GameObject.Find("SelectServerPanel(Clone)/ServerButtons0(Clone)") != null);
				Click("SelectServerPanel(Clone)/ServerButtons0(Clone)");
				// The selection panel closing again shows that the kept list was offered and a
				// server from it was accepted.
				Until(() => GameObject.Find("SelectServerPanel(Clone)") == null);
			}
			finally
			{
				CydaVik.UnityNetWork.instance.ServerListUrl = list;
			}
		}

		[Fact]
		public void AJobButtonOnTheCreateScreenGivesTheNewRoleThatJob()
		{
			// The callback runs while the create screen is shown: the button picks the job and the
			// page's title follows it.
			Enter("job", () =>
			{
				Click("CreateRolePanel(Clone)/4_Role/Button");
				Assert.Equal(Language.Lang(1100002), Text("CreateRolePanel(Clone)/m_page1/jobTitle"));
			});
			// After Enter returns, the account's job is the one the button picked.
			Assert.Equal(rpc.ERoleJob.ERJ_Assault, Account.instance.mJob);
		}

		[Fact]
		public void AnOpenSlotOfTheRoleListMakesASecondRoleAndEachRoleIsChosenThere()
		{
			// first is the name of the role that did the guide, and the account is back on its
			// role list.
			string first = RoleList("slots");
			Click("CreateRolePanel(Clone)/1_Role");
			// Clicking the open slot 1 puts the panel into CRS_Creating before a job and a name
			// are given.
			Until(() => Panel<CreateRolePanel>(ePanelType.CreateRolePanel).m_mainCreateState == CreateRoleState.CRS_Creating);
			Click("CreateRolePanel(Clone)/1_Role/Button");
			// Appending b to the first name keeps the second name unique to this account.
			Type("CreateRolePanel(Clone)/m_nameinput", first + "b");
			Click("CreateRolePanel(Clone)/StartBtn");
			// m_roleList is static and read through the type; two entries mean the server accepted
			// the second role.
			Until(() => CreateRolePanel.m_roleList.Count == 2);

			// The new role takes slot 0 and the first role moves to slot 1, as the two name checks
			// show.
			Click("CreateRolePanel(Clone)/1_Role");
			Assert.Equal(first, Text("CreateRolePanel(Clone)/m_page0/RoleNameText"));
			// Only the part before the full-width colon is compared, so whatever follows it in the
			// label does not matter.
			Assert.Equal(Language.Lang(1100001), Text("CreateRolePanel(Clone)/m_Bglabel").Split('：')[0]);
			Assert.False(Panel<CreateRolePanel>(ePanelType.CreateRolePanel).jobTitle.gameObject.activeInHierarchy);
			Click("CreateRolePanel(Clone)/0_Role");
			Assert.Equal(first + "b", Text("CreateRolePanel(Clone)/m_page0/RoleNameText"));
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel) && Account.instance.mPlayer != null);
			Assert.Equal(first + "b", Account.instance.mName);
			Assert.Equal(Language.Lang(1100008), Text("MainPanel(Clone)/rpNode/RolesPanel(Clone)/tsfRoleMain/Role(Clone)/title"));
		}

		[Fact]
		public void ASlotThatIsNotOpenIsOpenedFromItsClickAndTheListTurnsToItsSecondPage()
		{
			RoleList("unlock");
			Characterinfo slot = Find("CreateRolePanel(Clone)/3_Role").GetComponent<Characterinfo>();
			Assert.Equal(CreateRoleState.CRS_NotCreate, slot.m_CRState);
			Click("CreateRolePanel(Clone)/3_Role");
			// Opening slot 3 raises mCreateRoleNum to 4 while slot 4 stays locked, so one click
			// opens exactly one slot.
			Until(() => slot.m_CRState == CreateRoleState.CRS_ToCreate);
			Assert.Equal(4, Account.instance.mCreateRoleNum);
			Assert.Equal(CreateRoleState.CRS_NotCreate, Find("CreateRolePanel(Clone)/4_Role").GetComponent<Characterinfo>().m_CRState);

			Click("CreateRolePanel(Clone)/4_Role");
			Until(() => Account.instance.mCreateRoleNum == 5);
			// The five slot objects fill the first page, so a sixth slot lives on page 2 and the
			// label reads 2/2.
			Click("CreateRolePanel(Clone)/PageNext");
			Assert.Equal("2/2", Text("CreateRolePanel(Clone)/m_PageLabel"));
			// The 0_Role object now shows page 2's first slot.
			slot = Find("CreateRolePanel(Clone)/0_Role").GetComponent<Characterinfo>();
			Assert.Equal(CreateRoleState.CRS_NotCreate, slot.m_CRState);
			Click("CreateRolePanel(Clone)/0_Role");
			Until(() => slot.m_CRState == CreateRoleState.CRS_ToCreate);
			Assert.Equal(6, Account.instance.mCreateRoleNum);
			Click("CreateRolePanel(Clone)/PagePre");
			Assert.Equal("1/2", Text("CreateRolePanel(Clone)/m_PageLabel"));
			// Back on page 1 the same component shows the first role's slot as CRS_Completed: slot
			// objects are reused across pages and take their state from the page shown.
			Assert.Equal(CreateRoleState.CRS_Completed, slot.m_CRState);
		}

		[Fact]
		public void AServerNameThatDoesNotResolveOffersToConnectAgainAndTheRightNameThenLogsIn()
		{
			ToServer();
			// The real item is kept so it can be put back once the failure is shown.
			ServerItem server = Global.curServerItem;
			// a server list line whose host name does not resolve
			Global.curServerItem = new ServerItem(string.Join("\t", "1", server.Id.ToString(), server.Name, "no-such-server.invalid", server.Port.ToString(), server.WebAPIUrl, "1", "0", "0", "[]"));
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(() => Open(ePanelType.MsgBox));
			// Restored before the box is answered, so the connection that follows reaches the real
			// host and the role list opens.
			Global.curServerItem = server;
			Assert.Equal(Language.Lang(1571091), MsgBoxText());
			Until(RolesReady);
		}

		/// <summary>The role list of a new account whose role has done the guide, logged out and in again; gives the role's name.</summary>
		static string RoleList(string account)
		{
			// NewRole leaves the role on the main screen; ToRoles logs the same account in again
			// so the caller starts on its role list.
			NewRole(account);
			string name = Account.instance.mName;
			ToRoles(ConfigManager.Instance.Username);
			return name;
		}
	}
}
