using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	/// <summary>
	/// Mail, friends and chat between two players: NewRole gives a new account each call, so the second player logs in
	/// after the first logs out, and the server stand-in keeps what one sends the other.
	/// </summary>
	[Collection("Engine")]
	public class SocialTests
	{
		static int Item(int row) { return int.Parse(GameServer.Table.Rows("item/Itembase")[row]["id"]); }

		[Fact]
		public void TheTestMailIsReadItsAttachmentsTakenOneAndAllIntoBagAndMoneyThenItIsDeleted()
		{
			NewRole("mail");
			MaillCall.Instance.SendMail();
			MaillCall.Instance.SendMail();
			Until(() => MaillCall.Instance.UnReadNun == 2);
			Assert.Equal("2", Text("MainPanel(Clone)/mailNum"));

			Click("MainPanel(Clone)/MailBtn");
			MailPanel mail = null;
			Until(() => (mail = Panel<MailPanel>(ePanelType.MailPanel)) != null && mail.mMyMailList.Count == 2);
			Assert.Equal("2/50", Text("MailPanel(Clone)/mailnum"));
			Click("MailPanel(Clone)/mailCell(Clone)/BG");
			Until(() => MaillCall.Instance.UnReadNun == 1);
			Assert.Equal("附件：金币和道具", Text("MailPanel(Clone)/mailcontentobj/mMailContent"));

			Click("MailPanel(Clone)/mailcontentobj/2");
			Until(() => BagManager.Instance.GetItemCountByTemplateId(Item(0)) == 2);
			Assert.Equal(0, Account.instance.mMoney);
			Click("MailPanel(Clone)/GetAllBtn");
			Until(() => Account.instance.mMoney == 200 && BagManager.Instance.GetItemCountByTemplateId(Item(1)) == 2);
			Assert.Equal(4, BagManager.Instance.GetItemCountByTemplateId(Item(0)));

			Click("MailPanel(Clone)/mailcontentobj/DeleteBtn");
			Until(() => mail.mMyMailList.Count == 1);
			Assert.Equal("1/50", Text("MailPanel(Clone)/mailnum"));
		}

		/// <summary>Logs out and back in as an account NewRole made (its name as ConfigManager kept it), entering its role.</summary>
		static void LoginAs(string user)
		{
			ToLogin();
			ConfigManager.Instance.Username = user;
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			Click("CreateRolePanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.MainPanel) && Account.instance.mPlayer != null);
		}

		static FriendshipPanel OpenFriends(int tab)
		{
			if (!Open(ePanelType.FriendshipPanel))
				Click("MainPanel(Clone)/FriendshipBtn");
			// Start opens the friend list tab itself (Init, 0.1 s later): its count comes first
			Until(() => Open(ePanelType.FriendshipPanel) && Panel<FriendshipPanel>(ePanelType.FriendshipPanel).friendCount.text != string.Empty);
			Click("FriendshipPanel(Clone)/goTabs" + tab);
			return Panel<FriendshipPanel>(ePanelType.FriendshipPanel);
		}

		/// <summary>The row of the player named, once the table shows it.</summary>
		static UIItemFriendship Row(FriendshipPanel friends, string name)
		{
			UIItemFriendship row = null;
			Until(() => (row = new List<UITableViewCell>(friends.tableView.CellsUsed).Find(cell => cell.gameObject.activeInHierarchy
				&& cell.gameObject.GetComponent<UIItemFriendship>().friend.mFriendName == name)?.gameObject.GetComponent<UIItemFriendship>()) != null);
			return row;
		}

		/// <summary>The text among the messages that MsgPopPanel shows.</summary>
		static bool Popped(int id)
		{
			MsgPopPanel pop = Panel<MsgPopPanel>(ePanelType.MsgPopPanel);
			return pop != null && System.Array.Exists(pop.GetComponentsInChildren<UILabel>(), label => label.text == Language.Lang(id));
		}

		[Fact]
		public void FriendsAreFoundAppliedToAcceptedGivenPointsAndRemovedBetweenTwoPlayers()
		{
			NewRole("amy");
			string amy = Account.instance.mPlayer.getMainRole().mName, amyUser = ConfigManager.Instance.Username;
			NewRole("ben");
			string ben = Account.instance.mPlayer.getMainRole().mName, benUser = ConfigManager.Instance.Username;
			FriendshipPanel friends = OpenFriends(1);
			Until(() => friends.listFriend.Count > 0);
			Type("FriendshipPanel(Clone)/addFriendInput", "nobody");
			Click("FriendshipPanel(Clone)/SearchBtn");
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570015), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Type("FriendshipPanel(Clone)/addFriendInput", amy);
			Click("FriendshipPanel(Clone)/SearchBtn");
			UICamera.Click(Row(friends, amy).btnApply);
			Until(() => Popped(1570272));
			Click("FriendshipPanel(Clone)/SearchBtn");
			UICamera.Click(Row(friends, amy).btnApply);
			Until(() => Popped(1570389));

			LoginAs(amyUser);
			Until(() => Panel<MainPanel>(ePanelType.MainPanel).newFriend.gameObject.activeSelf);
			friends = OpenFriends(2);
			UICamera.Click(Row(friends, ben).btnAgree);
			Until(() => Popped(1570019));
			friends = OpenFriends(0);
			UICamera.Click(Row(friends, ben).btnAid);
			Until(() => Account.instance.mFriendShip == 5 && Row(friends, ben).btnForbiden.activeSelf);
			Assert.Equal(Language.Lang(1570014, 1, 50), Text("FriendshipPanel(Clone)/friendCount"));

			LoginAs(benUser);
			friends = OpenFriends(0);
			UICamera.Click(Row(friends, amy).btnReceive);
			Until(() => Account.instance.mFriendShip == 5 && Row(friends, amy).btnAid.activeSelf);
			UICamera.Click(Row(friends, amy).btnDelete);
			Until(() => Open(ePanelType.MsgBox));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => friends.listFriend.Count == 0);
			Assert.Equal(Language.Lang(1570014, 0, 50), Text("FriendshipPanel(Clone)/friendCount"));
		}

		[Fact]
		public void AMailToAFriendIsRefusedEmptyThenFoundInTheFriendsInboxWhoseReplyComesBack()
		{
			NewRole("cat");
			string cat = Account.instance.mPlayer.getMainRole().mName, catUser = ConfigManager.Instance.Username;
			long catGuid = Account.instance.mAccountGUID;
			NewRole("dan");
			string dan = Account.instance.mPlayer.getMainRole().mName, danUser = ConfigManager.Instance.Username;
			long danGuid = Account.instance.mAccountGUID;
			FriendCall.Instance.ApplyFriendByFriendGuid(catGuid);
			LoginAs(catUser);
			FriendCall.Instance.AddFriend(danGuid);

			FriendshipPanel friends = OpenFriends(0);
			UICamera.Click(Row(friends, dan).transform.Find("itemsType0/btnMail").gameObject);
			Assert.Equal(dan, Text("FriendshipPanel(Clone)/goSendMail/txtMailName"));
			Click("FriendshipPanel(Clone)/goSendMail/SendBtn");
			Until(() => Popped(1570551));
			Type("FriendshipPanel(Clone)/goSendMail/txtMailValue", "你好");
			Click("FriendshipPanel(Clone)/goSendMail/SendBtn");
			Until(() => Popped(1570553));

			LoginAs(danUser);
			Until(() => MaillCall.Instance.UnReadNun == 1);
			Click("MainPanel(Clone)/MailBtn");
			Until(() => GameObject.Find("MailPanel(Clone)/mailCell(Clone)/BG") != null);
			Click("MailPanel(Clone)/mailCell(Clone)/BG");
			Assert.Equal("你好", Text("MailPanel(Clone)/mailcontentobj/mMailContent"));
			Assert.Equal(cat, Text("MailPanel(Clone)/mailcontentobj/mMailName"));
			Click("MailPanel(Clone)/mailcontentobj/GetPage1Btn");
			Until(() => Open(ePanelType.SendMailPanel));
			Assert.Equal(cat, Text("SendMailPanel(Clone)/receiver"));
			Type("SendMailPanel(Clone)/inputContent", "收到");
			Click("SendMailPanel(Clone)/send");
			Until(() => Popped(1570553));

			LoginAs(catUser);
			Until(() => MaillCall.Instance.UnReadNun == 1);
		}
	}
}
