using System;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	/// <summary>
	/// Societies between players: NewRole gives a new account each call, so a second member logs in after the first logs
	/// out, and the server stand-in keeps the society for both.
	/// </summary>
	[Collection("Engine")]
	public class SocietyTests
	{
		static int societies;

		/// <summary>A society name of at most SocietyNameLengthLimit (8) characters, new in this test run.</summary>
		static string NewName() { return "会" + Environment.ProcessId % 10000 + "_" + ++societies; }

		static bool Popped(int id, params object[] args)
		{
			MsgPopPanel pop = Panel<MsgPopPanel>(ePanelType.MsgPopPanel);
			return pop != null && Array.Exists(pop.GetComponentsInChildren<UILabel>(), label => label.text == Language.Lang(id, args));
		}

		static void LoginAs(string user)
		{
			ToLogin();
			ConfigManager.Instance.Username = user;
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel) && Account.instance.mPlayer != null);
		}

		/// <summary>The society screen from the main screen, once its info has come.</summary>
		static SocietyPanel OpenSociety()
		{
			Click("MainPanel(Clone)/SocietyBtn");
			Until(() => Open(ePanelType.SocietyPanel) && Panel<SocietyPanel>(ePanelType.SocietyPanel).SocietyInfo != null);
			return Panel<SocietyPanel>(ePanelType.SocietyPanel);
		}

		/// <summary>Types into the open message box's input and confirms it.</summary>
		static void Answer(string text)
		{
			Until(() => Open(ePanelType.MsgBox));
			Type("MsgBoxPanel(Clone)/txtInputValue", text);
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
		}

		[Fact]
		public void ASocietyIsCreatedForItsGoldFoundByNameAndJoinedOnceItsChairmanAgrees()
		{
			string name = NewName();
			NewRole("sia");
			string sia = ConfigManager.Instance.Username;
			Gm("level 10");
			Gm("money gold 10000");
			Click("MainPanel(Clone)/SocietyBtn");
			Until(() => Open(ePanelType.SocietySelectPanel));
			Click("SocietySelectPanel(Clone)/CreateEntryBtn");
			Assert.Equal("[332210]" + Language.Lang(1570483, 10000) + "[-]", Text("SocietySelectPanel(Clone)/CreatePanel/MoneyCondition"));
			Click("SocietySelectPanel(Clone)/CreatePanel/CreateBtn");
			Until(() => Popped(1570739));
			Type("SocietySelectPanel(Clone)/CreatePanel/NameInput", name);
			Click("SocietySelectPanel(Clone)/CreatePanel/CreateBtn");
			Until(() => Open(ePanelType.SocietyPanel));
			Assert.Equal(name, Text("SocietyPanel(Clone)/Title"));
			Assert.Equal(0, Account.instance.mMoney);

			NewRole("sib");
			Gm("level 10");
			Gm("money gold 10000");
			Click("MainPanel(Clone)/SocietyBtn");
			Until(() => Open(ePanelType.SocietySelectPanel));
			Click("SocietySelectPanel(Clone)/CreateEntryBtn");
			Type("SocietySelectPanel(Clone)/CreatePanel/NameInput", name);
			Click("SocietySelectPanel(Clone)/CreatePanel/CreateBtn");
			Until(() => Popped(1570740));
			Click("SocietySelectPanel(Clone)/RecommendBtn");
			Click("SocietySelectPanel(Clone)/RecommendPanel/SearchBtn");
			Answer(name);
			string cell = "SocietySelectPanel(Clone)/RecommendPanel/ScrollView/Grid/RecommendCell(Clone)/";
			Until(() => GameObject.Find(cell + "SocietyName") != null);
			Assert.Equal(name, Text(cell + "SocietyName"));
			Assert.Equal(Language.Lang(1570742) + "：1/20", Text(cell + "Number"));
			Click(cell + "Apply/ApplyBtn");
			Assert.Equal(Language.Lang(1570500), Text(cell + "Apply/ApplyBtn/ApplyText"));
			string sib = Account.instance.mPlayer.getMainRole().mName;

			LoginAs(sia);
			SocietyPanel society = OpenSociety();
			Click("SocietyPanel(Clone)/RequestBtn");
			Until(() => GameObject.Find("SocietyPanel(Clone)/ManagePanel/RequestView/ApplyMemberCell(Clone)/Name") != null);
			Assert.Equal(sib, Text("SocietyPanel(Clone)/ManagePanel/RequestView/ApplyMemberCell(Clone)/Name"));
			Click("SocietyPanel(Clone)/ManagePanel/RequestView/ApplyMemberCell(Clone)/AgreeBtn");
			Until(() => society.MemberList.Count == 2);
			Assert.Equal(Language.Lang(1570486) + "：2/20", Text("SocietyPanel(Clone)/Number"));
		}
	}
}
