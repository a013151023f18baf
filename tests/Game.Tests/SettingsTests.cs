/*
 * Drives the settings screens and the login screen's account switch by clicking named UI objects
 * and polling with Until until the game shows the expected state. Each test makes a fresh role
 * with NewRole, and most then reach a sub-screen through the Settings helper. The tests check what
 * the screens show and what ends up in PlayerPrefs, the in-memory singletons (Account,
 * ConfigManager, SettingData) and the server's account records. Popped reads the popup panel's
 * labels so a test can wait for a refusal or confirmation message.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	/// <summary>
	/// xUnit runs the tests of one collection one after another, so these tests never touch the
	/// engine's shared singletons at the same time as other tests in "Engine".
	/// </summary>
	[Collection("Engine")]
	public class SettingsTests
	{
		/// <summary>The texts MsgPopPanel shows now.</summary>
		static string Popped()
		{
			GameObject panel = GameObject.Find("MsgPopPanel(Clone)");
			// A missing panel gives an empty string, and the labels are joined with "|", so
			// callers test with Contains: any single label holding the text is enough.
			return panel == null ? "" : string.Join("|", panel.GetComponentsInChildren<UILabel>().Select(l => l.text));
		}

		/// <summary>
		/// Opens SettingPanel from the main panel only when it is not already open, so a test may
		/// call this again while the settings panel is still up, then clicks the named child
		/// button.
		/// </summary>
		static void Settings(string button)
		{
			if (!Open(ePanelType.SettingPanel))
				Click("MainPanel(Clone)/SettingsBtn");
			Until(() => Open(ePanelType.SettingPanel));
			Click("SettingPanel(Clone)/" + button);
		}

		[Fact]
		public void GameSettingsAreKeptInPlayerPrefsAndShownAgain()
		{
			NewRole("set");
			Settings("GameSetBtn");
			// The toggle has to exist before the clicks below, and the tenth of a second of frames
			// lets the panel finish setting up before the clicks.
			Until(() => GameObject.Find("GameSettingPanel(Clone)/mSkillShowOnToggle") != null);
			Engine.Run(0.1f);
			Click("GameSettingPanel(Clone)/mSkillShowOnToggle");
			Click("GameSettingPanel(Clone)/mMusicOutToggle");
			// Each toggle click writes to PlayerPrefs at once: skill show is stored as 1, music
			// off as 0, and music off also switches off InitGame's background music flag.
			Assert.Equal(1, PlayerPrefs.GetInt("sSkillshow"));
			Assert.Equal(0, PlayerPrefs.GetInt("sMusic"));
			Assert.False(InitGame.instance.OpenBGM);
			Click("GameSettingPanel(Clone)/RoleListBtn");
			// From the game settings panel the role list button only shows a message popup, unlike
			// the settings panel's button in the next test.
			Until(() => Popped().Contains(Language.Lang(1570821)));
			Click("GameSettingPanel(Clone)/CloseBtn");
			Until(() => !Open(ePanelType.GameSettingPanel));

			SettingData.Instance.status.music = 1;	// what the panel shows comes from PlayerPrefs again, not from memory
			Click("SettingPanel(Clone)/GameSetBtn");
			// The music-off toggle can only read true here if the panel takes sMusic (0) from
			// PlayerPrefs, because status.music was just set to 1.
			Until(() => Panel<GameSettingPanel>(ePanelType.GameSettingPanel)?.mMusicOutToggle.value == true);
			GameSettingPanel panel = Panel<GameSettingPanel>(ePanelType.GameSettingPanel);
			Assert.True(panel.mSkillShowOnToggle.value);
			Assert.False(panel.mMusicOnToggle.value);
			// Turning music back on writes sMusic 1 again before the panel is closed.
			Click("GameSettingPanel(Clone)/mMusicOnToggle");
			Assert.Equal(1, PlayerPrefs.GetInt("sMusic"));
			Click("GameSettingPanel(Clone)/CloseBtn");
		}

		[Fact]
		public void SettingsReturnToTheRoleListAndShowTheAccount()
		{
			NewRole("acc");
			string account = Account.instance.mAccountName;
			Settings("AccountInfoBtn");
			Until(() => Open(ePanelType.AccountInfoPanel));
			// The account label is a Language prefix followed by the raw account name, with no
			// separator added by the test.
			Assert.Equal(Language.Lang(1570882) + account, Text("AccountInfoPanel(Clone)/Label_AccountName"));
			Assert.Equal(Language.Lang(1570880), Text("AccountInfoPanel(Clone)/Label_VipInfo"));
			Click("AccountInfoPanel(Clone)/CloseBtn");
			Until(() => !Open(ePanelType.AccountInfoPanel));

			string role = Account.instance.mPlayer.mName;
			// Unlike the game settings panel's button, this one leaves the game for the role list,
			// and its first page shows the role just played.
			Click("SettingPanel(Clone)/RoleListBtn");
			Until(RolesReady);
			Assert.Equal(role, Text("CreateRolePanel(Clone)/m_page0/RoleNameText"));
		}

		[Fact]
		public void FeedbackRefusesAnEmptyOrShortTextThenSendsAndWaits()
		{
			NewRole("fb");
			Settings("CustomerBtn");
			Until(() => Open(ePanelType.FeedbackPanel));
			// Submitting with nothing typed is refused with a popup and the panel stays open.
			Click("FeedbackPanel(Clone)/Bg/Submit");
			Until(() => Popped().Contains(Language.Lang(1000000947)));
			// Three characters is still refused, with a different message from the empty case.
			Type("FeedbackPanel(Clone)/input", "太短了");
			Click("FeedbackPanel(Clone)/Bg/Submit");
			Until(() => Popped().Contains(Language.Lang(1000000948)));
			// Thirty characters is accepted: the forbid object shows at once, the panel closes,
			// and the server account's last feedback entry is exactly this text.
			string text = new string('好', 30);
			Type("FeedbackPanel(Clone)/input", text);
			Click("FeedbackPanel(Clone)/Bg/Submit");
			Assert.True(Panel<FeedbackPanel>(ePanelType.FeedbackPanel).forbid.activeSelf);
			Until(() => !Open(ePanelType.FeedbackPanel));
			Until(() => Popped().Contains(Language.Lang(1000000949)));
			Assert.Equal(text, GameServer.ServerAccount.FindBySession(Account.instance.mSessionId).feedback.Last());

			// a second text within 30 seconds of the answer is refused on the client
			UIManager.Instance.ShowPanel(ePanelType.FeedbackPanel);
			Until(() => Open(ePanelType.FeedbackPanel));
			Type("FeedbackPanel(Clone)/input", text);
			Click("FeedbackPanel(Clone)/Bg/Submit");
			Until(() => Popped().Contains(Language.Lang(1000000952)));
			// The client-side refusal does not raise the forbid object, unlike a real submit.
			Assert.False(Panel<FeedbackPanel>(ePanelType.FeedbackPanel).forbid.activeSelf);
			Click("FeedbackPanel(Clone)/Bg/Close");
		}

		[Fact]
		public void FaqListsTheTopicsOfItsTableAndOpensTheOtherTopicsAnswers()
		{
			NewRole("faq");
			Settings("FAQBtn");
			Until(() => Open(ePanelType.FAQPanel));
			// Opening the FAQ closes the settings panel; closing the FAQ brings it back.
			Assert.False(Open(ePanelType.SettingPanel));
			GameObject faq = Find("FAQPanel(Clone)");
			// Collects the texts of every label of the given object name under the FAQ panel, in
			// hierarchy order.
			Func<string, string[]> texts = name => faq.GetComponentsInChildren<UILabel>().Where(l => l.name == name).Select(l => l.text).ToArray();
			Assert.Equal(new[] { "账号问题", "游戏问题" }, texts("Name"));
			// The first topic starts with two answer labels; after the second topic is chosen only
			// one remains.
			Assert.Equal(2, texts("Text").Length);
			Assert.StartsWith("Q：如何切换账号？\n\nA：", texts("Text")[0]);
			// The last TagCell is the second topic, which is clicked directly since the clones
			// share one name and a path cannot pick it.
			UICamera.Click(faq.GetComponentsInChildren<UIButton>().Last(b => b.name == "TagCell(Clone)").gameObject);
			Engine.Run(0.1f);
			Assert.Equal(new[] { "Q：如何获得金币？\n\nA：通关副本、完成任务都可以获得金币。" }, texts("Text"));
			Click("FAQPanel(Clone)/CloseBtn");
			Until(() => Open(ePanelType.SettingPanel) && !Open(ePanelType.FAQPanel));
		}

		[Fact]
		public void SwitchingAccountOnTheLoginScreenLogsInWithThatAccountsOwnRoles()
		{
			NewRole("sw");
			string first = ConfigManager.Instance.Username, role = Account.instance.mPlayer.mName;
			ToLogin();
			Click("LoginInternalPanel(Clone)/m_normal_switch_account");
			// The switch dialog is prefilled with the current user name.
			Assert.Equal(first, Find("LoginInternalPanel(Clone)/newAccount").GetComponent<UIInput>().value);
			Type("LoginInternalPanel(Clone)/newAccount", first + "_other");
			// Cancel leaves ConfigManager's user name as it was, though another name was typed.
			Click("LoginInternalPanel(Clone)/SwitchAccountPanel/CancelBtn");
			Assert.Equal(first, ConfigManager.Instance.Username);

			Click("LoginInternalPanel(Clone)/m_normal_switch_account");
			Type("LoginInternalPanel(Clone)/newAccount", first + "_other");
			Type("LoginInternalPanel(Clone)/newPassword", "pw1");
			Click("LoginInternalPanel(Clone)/SwitchAccountPanel/OkBtn");
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			// The new user name has no roles on the server yet, so the role list is empty.
			Assert.Empty(Account.instance.mAllMainRolesInfo);
			Assert.Equal("pw1", ConfigManager.Instance.Password);	// the password is kept in memory, not in PlayerPrefs
			Assert.Equal("", PlayerPrefs.GetString("ConfigKey_Password"));

			// an empty name: LoginWithOutSDK makes up a new test account
			InitGame.instance.ReturnLoginPanel();
			Until(LoginReady);
			Click("LoginInternalPanel(Clone)/m_normal_switch_account");
			Type("LoginInternalPanel(Clone)/newAccount", "");
			Click("LoginInternalPanel(Clone)/SwitchAccountPanel/OkBtn");
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			// With an empty name the login makes up a name starting with "test_", again a new
			// account without roles.
			Assert.StartsWith("test_", ConfigManager.Instance.Username);
			Assert.Empty(Account.instance.mAllMainRolesInfo);

			InitGame.instance.ReturnLoginPanel();
			Until(LoginReady);
			Click("LoginInternalPanel(Clone)/m_normal_switch_account");
			Type("LoginInternalPanel(Clone)/newAccount", first);
			Click("LoginInternalPanel(Clone)/SwitchAccountPanel/OkBtn");
			Click("LoginInternalPanel(Clone)/m_login_game");
			// Back on the first user name, its single role from NewRole is listed again on the
			// first page.
			Until(() => RolesReady() && Account.instance.mAllMainRolesInfo.Count == 1);
			Assert.Equal(role, Text("CreateRolePanel(Clone)/m_page0/RoleNameText"));
		}

		[Fact]
		public void RulesAndIconTipsOpenFromTheirScreensAndClose()
		{
			NewRole("rule");
			// the VIP panel's gifts: a currency (its item row by the currency's offset) and an item's cell
			Click("MainPanel(Clone)/VipBtn");
			Until(() => Open(ePanelType.VipPanel));
			// The first gift row holds a VipItem for the currency, the second an Item cell; both
			// open the same tips panel.
			Click("VipPanel(Clone)/Sprite_GiftItems0/VipItem(Clone)");
			Until(() => Open(ePanelType.IconTipsPanel));
			Assert.Equal("金币", Text("IconTipsPanel(Clone)/Name"));
			Assert.Equal("通用货币", Text("IconTipsPanel(Clone)/Describe"));
			Click("IconTipsPanel(Clone)/CloseBtn");
			Until(() => GameObject.Find("IconTipsPanel(Clone)") == null);
			Click("VipPanel(Clone)/Sprite_GiftItems1/Item(Clone)");
			Until(() => Open(ePanelType.IconTipsPanel));
			Assert.Equal("强化石", Text("IconTipsPanel(Clone)/Name"));
			Assert.Equal("用于强化装备", Text("IconTipsPanel(Clone)/Describe"));
			Click("IconTipsPanel(Clone)/CloseBtn");
			Until(() => !Open(ePanelType.IconTipsPanel));
			Click("VipPanel(Clone)/Close");

			// the society war's rule (a society is founded at level 10 for gold): its Language rows between the two ids
			Gm("level 10");
			Gm("money gold 10000");
			Click("MainPanel(Clone)/SocietyBtn");
			Until(() => Open(ePanelType.SocietySelectPanel));
			Click("SocietySelectPanel(Clone)/CreateEntryBtn");
			// The process id modulo 10000 keeps the society name apart between runs, e.g. process
			// 123456 gives a name ending in 3456.
			Type("SocietySelectPanel(Clone)/CreatePanel/NameInput", "规" + Environment.ProcessId % 10000);
			Click("SocietySelectPanel(Clone)/CreatePanel/CreateBtn");
			Until(() => Open(ePanelType.SocietyPanel));
			Click("SocietyPanel(Clone)/SocietyBattleBtn");
			Until(() => Open(ePanelType.SocietyBattlePanel));
			Click("SocietyBattlePanel(Clone)/BtnRewards");
			Until(() => Open(ePanelType.RulePanel));
			Assert.Equal("公会战奖励", Text("RulePanel(Clone)/Title"));
			// The rule area shows exactly two labels, the Language rows 1000000455 and 1000000456,
			// in that order.
			Assert.Equal(new[] { Language.Lang(1000000455), Language.Lang(1000000456) }, Find("RulePanel(Clone)/Area").GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray());
			Click("RulePanel(Clone)/OkBtn");
			Until(() => !Open(ePanelType.RulePanel));
		}
	}
}
