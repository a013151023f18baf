/*
 * Drives the society screens from start to finish: founding, searching and joining, the board and
 * messages, elders, handing over and expelling, published partners, hiring, assists, the society
 * war and adventure rooms. TwoMembers builds a two-member society through the client's requests
 * and leaves the chairman on the society screen. Most tests start there and switch between the two
 * accounts with LoginAs. Society names come from a static counter plus the process id, so each is
 * new in the run. War time is set on GameServer.GameSession and reset in finally.
 */
using System;
using System.Collections.Generic;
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
		/// <summary>
		/// Shared by every test in the run. It is incremented by NewName only.
		/// </summary>
		static int societies;

		/// <summary>A society name of at most SocietyNameLengthLimit (8) characters, new in this test run.</summary>
		static string NewName() { return "会" + Environment.ProcessId % 10000 + "_" + ++societies; }

		/// <summary>
		/// True once any label of the popup reads the localized message with the given arguments.
		/// </summary>
		static bool Popped(int id, params object[] args)
		{
			MsgPopPanel pop = Panel<MsgPopPanel>(ePanelType.MsgPopPanel);
			return pop != null && Array.Exists(pop.GetComponentsInChildren<UILabel>(), label => label.text == Language.Lang(id, args));
		}

		/// <summary>The society screen from the main screen, once its info has come.</summary>
		static SocietyPanel OpenSociety()
		{
			Click("MainPanel(Clone)/SocietyBtn");
			// The panel opens before the society's data arrives, so the wait is on SocietyInfo as
			// well.
			Until(() => Open(ePanelType.SocietyPanel) && Panel<SocietyPanel>(ePanelType.SocietyPanel).SocietyInfo != null);
			return Panel<SocietyPanel>(ePanelType.SocietyPanel);
		}

		/// <summary>Types into the open message box's input and confirms it.</summary>
		static void Answer(string text)
		{
			Until(() => Open(ePanelType.MsgBox));
			Type("MsgBoxPanel(Clone)/txtInputValue", text);
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			// Waiting for the box to close keeps the next step from clicking into the same box.
			Until(() => !Open(ePanelType.MsgBox));
		}

		/// <summary>
		/// A society of two, made through the program's own requests: a new chairman founds it, a new member applies and
		/// the chairman (logged in again, on the society screen at the end) takes the member in. Gives both accounts' names.
		/// </summary>
		static string[] TwoMembers(out long chairmanGuid, out long memberGuid)
		{
			// The chairman's user name is read before the second NewRole replaces the session. The
			// member applies by the society's guid, and the chairman, logged in again, accepts by
			// the member's guid. The chairman is left logged in on the society screen.
			NewRole("soc");
			string chairman = ConfigManager.Instance.Username;
			chairmanGuid = Account.instance.mAccountGUID;
			FoundSociety(NewName());
			long society = Account.instance.mSocietyGuid;
			NewRole("mem");
			string member = ConfigManager.Instance.Username;
			long guid = memberGuid = Account.instance.mAccountGUID;
			GameClient.instance.OnProtocol_C2S_SocietyRequest(new List<long> { society });
			LoginAs(chairman);
			GameClient.instance.OnProtocol_C2S_SocietyAddMember(new List<long> { guid });
			Assert.Equal(2, OpenSociety().MemberList.Count);
			return new[] { chairman, member };
		}

		/// <summary>The details of a member, opened from its cell on the society screen's first page.</summary>
		static FriendDetailsPanel Details(long guid)
		{
			// Member cells on page 0 of the grid are named by their guid.
			string cell = "SocietyPanel(Clone)/BasicPanel/Members/MemberView/0/Grid/" + guid + "/Box";
			Until(() => GameObject.Find(cell) != null);
			Click(cell);
			Until(() => Open(ePanelType.FriendDetailsPanel));
			return Panel<FriendDetailsPanel>(ePanelType.FriendDetailsPanel);
		}

		/// <summary>
		/// Unlike Answer, does not wait for the box to close.
		/// </summary>
		static void Confirm()
		{
			Until(() => Open(ePanelType.MsgBox));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
		}

		[Fact]
		public void ASocietyIsCreatedForItsGoldFoundByNameAndJoinedOnceItsChairmanAgrees()
		{
			// The name is made before either role so both roles try the same one.
			string name = NewName();
			NewRole("sia");
			string sia = ConfigManager.Instance.Username;
			Gm("level 10");
			Gm("money gold 10000");
			Click("MainPanel(Clone)/SocietyBtn");
			Until(() => Open(ePanelType.SocietySelectPanel));
			Click("SocietySelectPanel(Clone)/CreateEntryBtn");
			// The create panel shows the 10000 gold condition in its colour markup. Creating with
			// an empty name pops 1570739.
			Assert.Equal("[332210]" + Language.Lang(1570483, 10000) + "[-]", Text("SocietySelectPanel(Clone)/CreatePanel/MoneyCondition"));
			Click("SocietySelectPanel(Clone)/CreatePanel/CreateBtn");
			Until(() => Popped(1570739));
			Type("SocietySelectPanel(Clone)/CreatePanel/NameInput", name);
			Click("SocietySelectPanel(Clone)/CreatePanel/CreateBtn");
			Until(() => Open(ePanelType.SocietyPanel));
			Assert.Equal(name, Text("SocietyPanel(Clone)/Title"));
			// Founding took all 10000 gold.
			Assert.Equal(0, Account.instance.mMoney);

			NewRole("sib");
			Gm("level 10");
			Gm("money gold 10000");
			Click("MainPanel(Clone)/SocietyBtn");
			Until(() => Open(ePanelType.SocietySelectPanel));
			Click("SocietySelectPanel(Clone)/CreateEntryBtn");
			Type("SocietySelectPanel(Clone)/CreatePanel/NameInput", name);
			Click("SocietySelectPanel(Clone)/CreatePanel/CreateBtn");
			// A second society with the same name is refused with 1570740.
			Until(() => Popped(1570740));
			Click("SocietySelectPanel(Clone)/RecommendBtn");
			Click("SocietySelectPanel(Clone)/RecommendPanel/SearchBtn");
			// The search asks for the name in a message box.
			Answer(name);
			string cell = "SocietySelectPanel(Clone)/RecommendPanel/ScrollView/Grid/RecommendCell(Clone)/";
			Until(() => GameObject.Find(cell + "SocietyName") != null && Text(cell + "SocietyName") == name);
			Assert.Equal(Language.Lang(1570742) + "：1/20", Text(cell + "Number"));
			Click(cell + "Apply/ApplyBtn");
			// Applying turns the button's text to Lang(1570500). The society then shows 1 of 20
			// members until the chairman agrees.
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

		[Fact]
		public void TheChairmansBoardAndAMembersMessageReachTheOtherThenTheMemberLeavesAndTheChairmanDissolves()
		{
			long chairmanGuid, memberGuid;
			string[] users = TwoMembers(out chairmanGuid, out memberGuid);
			// With no application pending, the request button only pops 1570986.
			Click("SocietyPanel(Clone)/RequestBtn");
			Until(() => Popped(1570986));
			// Clicking the board text opens an input box. The new board is checked on the server's
			// answer in SocietyInfo.
			Click("SocietyPanel(Clone)/BasicPanel/AnnouncementBox/AnnouncementDescribe");
			Answer("今晚九点集合");
			Until(() => Panel<SocietyPanel>(ePanelType.SocietyPanel).SocietyInfo.Board == "今晚九点集合");

			LoginAs(users[1]);
			SocietyPanel society = OpenSociety();
			Assert.Equal("今晚九点集合", society.SocietyInfo.Board);
			// A plain member sees the board but not the request button.
			Assert.False(society.RequestBtn.activeSelf);
			Click("SocietyPanel(Clone)/BasicPanel/MessageBtn");
			Answer("大家好");
			// The member's message is counted under its own member entry.
			Until(() => society.MemberList.Find(each => each.MemGuid == memberGuid).msg.Count == 1);
			Click("SocietyPanel(Clone)/LeaveBtn");
			Confirm();
			// Leaving returns the member to the main screen with no society guid. The chairman
			// then sees 1 of 20.
			Until(() => Account.instance.mSocietyGuid == 0 && Open(ePanelType.MainPanel));

			LoginAs(users[0]);
			society = OpenSociety();
			Assert.Equal(Language.Lang(1570486) + "：1/20", Text("SocietyPanel(Clone)/Number"));
			Click("SocietyPanel(Clone)/DismissBtn");
			Confirm();
			Until(() => Account.instance.mSocietyGuid == 0 && Open(ePanelType.MainPanel));
			// Without a society, the society button opens the select screen instead.
			Click("MainPanel(Clone)/SocietyBtn");
			Until(() => Open(ePanelType.SocietySelectPanel));
		}

		[Fact]
		public void TheChairmanMakesAnElderWhoMayNotTouchTheChairmanThenHandsTheChairOverAndTheNewChairmanExpels()
		{
			long chairmanGuid, memberGuid;
			string[] users = TwoMembers(out chairmanGuid, out memberGuid);
			FriendDetailsPanel details = Details(memberGuid);
			// For a plain member, the chairman sees kick and transfer, and can add but not remove
			// an elder.
			Assert.True(details.goKickout.activeSelf && details.goTransfer.activeSelf && !details.goDelElder.activeSelf);
			UICamera.Click(details.goAddElder);
			Confirm();
			Until(() => details.goDelElder.activeSelf);
			// An elder's name in the member grid starts with Lang(1571250) in brackets.
			Until(() => Text("SocietyPanel(Clone)/BasicPanel/Members/MemberView/0/Grid/" + memberGuid + "/Box/Name").StartsWith("(" + Language.Lang(1571250) + ")"));

			LoginAs(users[1]);
			OpenSociety();
			details = Details(chairmanGuid);
			// An elder sees none of the chairman's buttons on the chairman's details.
			Assert.False(details.goKickout.activeSelf || details.goTransfer.activeSelf || details.goAddElder.activeSelf);

			LoginAs(users[0]);
			OpenSociety();
			details = Details(memberGuid);
			UICamera.Click(details.goTransfer);
			Confirm();
			// Handing over closes the details. The old chairman now has LeaveBtn like any member.
			Until(() => !Open(ePanelType.FriendDetailsPanel) && Panel<SocietyPanel>(ePanelType.SocietyPanel).SocietyInfo.ChairManGuid == memberGuid);
			Assert.True(Panel<SocietyPanel>(ePanelType.SocietyPanel).LeaveBtn.activeSelf);

			LoginAs(users[1]);
			SocietyPanel society = OpenSociety();
			details = Details(chairmanGuid);
			// The new chairman can expel the old one, leaving one member.
			UICamera.Click(details.goKickout);
			Confirm();
			Until(() => society.MemberList.Count == 1);
		}

		[Fact]
		public void PartnersArePublishedForTheSocietyTakenBackAndTheCoolingRoomsResetIsPaidInGems()
		{
			NewRole("sip");
			Gm("level 10");
			Gm("money gold 10000");
			Gm("addpet 1001");
			Gm("addpet 1002");
			// The society is made through the client's request rather than the select screen.
			GameClient.instance.OnProtocol_C2S_SocietyCreate(NewName());
			Until(() => Account.instance.mSocietyGuid != 0);
			OpenSociety();
			Click("SocietyPanel(Clone)/ExerciseBtn");
			Until(() => Open(ePanelType.SocietyPartnerPanel));
			string pets = "SocietyPartnerPanel(Clone)/roleinfo/tableView/RoleCell(Clone)/";
			// Each partner's cell asks for confirmation before it is published. The box must close
			// before the next cell is clicked.
			foreach (string pet in new[] { "Role_1001", "Role_1002" })
			{
				Until(() => GameObject.Find(pets + pet + "/box") != null);
				Click(pets + pet + "/box");
				Confirm();
				Until(() => !Open(ePanelType.MsgBox));
			}
			Until(() => SocietyPartnerData.Instance.number == 2);
			Assert.Equal(Language.Lang(1571002, 2), Text("SocietyPartnerPanel(Clone)/partner_list"));
			// Published partners are the account's roles bound to the society guid.
			Assert.Equal(2, Account.instance.mPlayer.getAllRoles().FindAll(pet => pet.mSocietyGuid == Account.instance.mSocietyGuid).Count);
			// Clicking a published partner again takes it back, leaving the other, which is the
			// player's own (bSelf).
			Click(pets + "Role_1002/box");
			Until(() => SocietyPartnerData.Instance.number == 1);
			Assert.True(SocietyPartnerData.Instance.society_partner[0].bSelf);

			Click("SocietyPartnerPanel(Clone)/Leveling");
			// Lang(1570704, 0, 2) is the leveling tab's label for this new society's rooms.
			Until(() => Open(ePanelType.PartnerLevelingPanel) && Text("PartnerLevelingPanel(Clone)/partner_list") == Language.Lang(1570704, 0, 2));
			PartnerView rooms = Panel<PartnerLevelingPanel>(ePanelType.PartnerLevelingPanel).partnerleveling;
			PartnerItem cooling = null;
			// Finds a room whose title starts with "冷却中". Clicking it asks for a payment of 20,
			// and confirming brings a second box with 20.
			Until(() => (cooling = Array.Find(rooms.GetComponentsInChildren<PartnerItem>(), room => room.mTitle1.text.StartsWith("冷却中"))) != null);
			UICamera.Click(cooling.gameObject);
			Until(() => Open(ePanelType.MsgBox) && Text("MsgBoxPanel(Clone)/txtSingle") == Language.Lang(1570605, 20));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => Open(ePanelType.MsgBox) && Text("MsgBoxPanel(Clone)/txtSingle") == Language.Lang(1570104, 20));
		}

		/// <summary>A new partner (1001 unless named) published from the society screen's partners (ExerciseBtn); the role it is.</summary>
		static Role Publish(int id = 1001)
		{
			// Adds the partner, publishes it from its cell and confirms. The role returned is the
			// first of the account's roles bound to the society.
			Gm("addpet " + id);
			Click("SocietyPanel(Clone)/ExerciseBtn");
			string pet = "SocietyPartnerPanel(Clone)/roleinfo/tableView/RoleCell(Clone)/Role_" + id + "/box";
			Until(() => GameObject.Find(pet) != null);
			Click(pet);
			Confirm();
			Role published = null;
			Until(() => (published = Account.instance.mPlayer.getAllRoles().Find(each => each.mSocietyGuid == Account.instance.mSocietyGuid)) != null);
			return published;
		}

		[Fact]
		public void AnotherMembersPublishedPartnerIsChosenBeforeADungeonAndCalledIntoTheFight()
		{
			long chairmanGuid, memberGuid;
			string[] users = TwoMembers(out chairmanGuid, out memberGuid);
			string name = Publish().mName;

			LoginAs(users[1]);
			Gm("money vitality 30");
			BattleTests.Enter("10101");
			ItemPartner cell = null;
			// The other member's published partner is the ItemPartner whose societyPartner has a
			// guid above 0.
			Until(() => GameObject.Find("goBattlePanel(Clone)") != null && (cell = Array.Find(Find("goBattlePanel(Clone)").GetComponentsInChildren<ItemPartner>(), each => each.societyPartner?.PartnerGuid > 0)) != null);
			// the partner's row names its member
			Assert.Equal(Language.Lang(1571006, GameServer.ServerAccount.Find(each => each.guid == chairmanGuid).current.name), cell.txtName.text);
			UICamera.Click(cell.btnInvite);
			Click("goBattlePanel(Clone)/AidBattle");
			// Inviting the partner and starting makes it the dungeon's AidRole.
			BattleTests.Wait(() => DungeonManager.instance.AidRole?.mName == name, 5);

			GameServer.ServerRole role = GameServer.ServerAccount.Find(each => each.guid == memberGuid).current;
			BattleTests.Wait(() => role.combat != null && Open(ePanelType.BattlePanel), 20);
			Click("BattlePanel(Clone)/leftNode/RolesPanel(Clone)/tsfRoleAdd/SuccorRole/box");
			// Calling it in puts actor 999999 in the scene before the fight ends in victory.
			BattleTests.Wait(() => Game2D.SceneController.instance.GetActor(999999) != null, 5);
			Assert.Equal("战斗胜利", BattleTests.FightEnd());
			Until(() => GameObject.Find("BattleResultPanel(Clone)/BtnConfirm") != null);
			Click("BattleResultPanel(Clone)/BtnConfirm");
			Until(() => Open(ePanelType.ChapterPanel));
			// its one assist used: the next dungeon's row counts down the hour
			Click("ChapterPanel(Clone)/DungeonArea/Guide_Chapter_Dungeon_10101");
			// On the next entry, row 0's status is the hour countdown.
			Until(() => GameObject.Find("goBattlePanel(Clone)/0/txtStatus") != null && Text("goBattlePanel(Clone)/0/txtStatus").StartsWith("00:59:"));
		}

		/// <summary>
		/// The society screen's partners, the leveling tabs, and the partner another member published hired there (UndertakeBtn,
		/// its cell once listed, LeUndertake), up to the box that asks to go to the formation.
		/// </summary>
		static void Hire(long publisherGuid)
		{
			// The publisher's name comes from the server's account, since the hirer's client never
			// saw it.
			string publisher = GameServer.ServerAccount.Find(each => each.guid == publisherGuid).current.name;
			OpenSociety();
			Click("SocietyPanel(Clone)/ExerciseBtn");
			Until(() => Open(ePanelType.SocietyPartnerPanel));
			Click("SocietyPartnerPanel(Clone)/Leveling");
			// started: the leveling tab shown
			Until(() => Open(ePanelType.PartnerLevelingPanel) && !Panel<PartnerLevelingPanel>(ePanelType.PartnerLevelingPanel).Undertake.activeSelf);
			Click("PartnerLevelingPanel(Clone)/UndertakeBtn");
			string partner = "PartnerLevelingPanel(Clone)/Undertake/societypartner/PartnerLevelingView/PartnerLevelingCell(Clone)";
			// The cell names the publisher with Lang(1570696). Hiring needs a free receive place,
			// hence the wait on ReceiveEmptyPos.
			Until(() => GameObject.Find(partner + "/mLabel_Center")?.GetComponent<UILabel>().text == Language.Lang(1570696, publisher) && PartnerLevelingData.Instance.ReceiveEmptyPos > 0);
			Click(partner);
			Click("PartnerLevelingPanel(Clone)/LeUndertake");
			Until(() => Open(ePanelType.MsgBox));
		}

		[Fact]
		public void AnotherMembersPartnerIsHiredAndOneIsPublishedFromTheLevelingTabs()
		{
			long chairmanGuid, memberGuid;
			string[] users = TwoMembers(out chairmanGuid, out memberGuid);
			Publish();

			LoginAs(users[1]);
			Gm("addpet 1002");
			Hire(chairmanGuid);
			// Cancelling the box stays on the leveling screen. LevelingBtn then lists the member's
			// own roles to publish.
			Click("MsgBoxPanel(Clone)/tsfBtnCancel");
			Click("PartnerLevelingPanel(Clone)/LevelingBtn");
			Click("PartnerLevelingPanel(Clone)/roleinfo/grid/RoleRoot1/Role(Clone)/box");
			Click("PartnerLevelingPanel(Clone)/LeUndertake");
			// The wait is for a role of this member bound to the society.
			Until(() => Account.instance.mPlayer.getAllRoles().Exists(each => each.mSocietyGuid == Account.instance.mSocietyGuid));
		}

		[Fact]
		public void AHiredPartnerIsAmongTheHirersRolesFightsFromItsFormationCountedAndIsGoneOnceRecalled()
		{
			// The member guid is not needed.
			string[] users = TwoMembers(out long chairmanGuid, out _);
			long guid = Publish().mGUID;

			LoginAs(users[1]);
			Hire(chairmanGuid);
			// the box's button to the formation: the partner waits there with the leveling mark of another account's role, the
			// main role's card (place 0) without it
			Click("MsgBoxPanel(Clone)/tsfBtnCancel");
			const string Waiting = "BattleFormationPanel(Clone)/tableView/ViewCell(Clone)/Guide_BattleFormation_Wait_Role_1001";
			Until(() => Open(ePanelType.BattleFormationPanel) && GameObject.Find(Waiting) != null);
			Assert.True(Find(Waiting + "/Leveling").activeSelf);
			Assert.False(Find("BattleFormationPanel(Clone)/posSpriteList0/Role(Clone)").GetComponent<UIRole>().Leveling.gameObject.activeSelf);
			// The hired role is among the hirer's roles, owned by the chairman's account.
			Role hired = Account.instance.mPlayer.getAllRoles().Find(each => each.mOwnerGuid == chairmanGuid);
			// Dragging the waiting card by this offset drops it into a formation place, which the
			// wait on mInFormation checks.
			BattleTests.Drag(Waiting, -600, -170);
			Until(() => hired.mInFormation);
			Click("BattleFormationPanel(Clone)/backBtn");
			Click("PartnerLevelingPanel(Clone)/CloseBtn");
			Click("SocietyPartnerPanel(Clone)/CloseBtn");
			Click("SocietyPanel(Clone)/BackBtn");
			Until(() => Open(ePanelType.MainPanel));
			Gm("money vitality 30");
			BattleTests.Enter("10101");
			// the hire is not an assist: the row still offers its one
			Until(() => GameObject.Find("goBattlePanel(Clone)/0/txtStatus") != null && Text("goBattlePanel(Clone)/0/txtStatus") == "可助战次数：1/1");
			Click("goBattlePanel(Clone)/AidBattle");
			// Starting with no assist asks for confirmation.
			Confirm();
			string pet = "BattlePanel(Clone)/leftNode/RolesPanel(Clone)/tsfPet/Role(Clone)/name";
			BattleTests.Wait(() => Open(ePanelType.BattlePanel) && GameObject.Find(pet) != null, 20);
			Assert.Equal("[EBEBEB]1.小狼[-]", Text(pet));
			BattleTests.FightEnd();
			// its room counts the fight
			PartnerLevelingControl.Instance.SocietyGetPartnerSysinfo(2);
			Until(() => PartnerLevelingData.Instance.receivePartnerInfo.Exists(room => room.PartnerGuid == guid && room.BattleCur == 1));

			LoginAs(users[0]);
			// The chairman recalls the partner. Its society guid returns to 0 and it leaves the
			// hirer's roles.
			PartnerLevelingControl.Instance.SocietyPowerBackPartner(guid);
			Until(() => Account.instance.mPlayer.getAllRoles().Find(each => each.mGUID == guid).mSocietyGuid == 0);
			LoginAs(users[1]);
			Assert.DoesNotContain(Account.instance.mPlayer.getAllRoles(), each => each.mOwnerGuid == chairmanGuid);
		}

		[Fact]
		public void TheSecondMembersPublishedPartnerIsTheOneHiredThoughTheFirstPublishesToo()
		{
			// The chairman guid is not needed.
			string[] users = TwoMembers(out _, out long memberGuid);
			Publish();
			LoginAs(users[1]);
			OpenSociety();
			// The member's society screen must be open, since Publish starts from its ExerciseBtn.
			long guid = Publish(1014).mGUID;

			LoginAs(users[0]);
			// The chairman hires by the member partner's guid, so the role received must be id
			// 1014, not the chairman's own 1001.
			PartnerLevelingControl.Instance.SocietyReceivePartner(guid);
			Role hired = null;
			Until(() => (hired = Account.instance.mPlayer.getAllRoles().Find(each => each.mOwnerGuid == memberGuid)) != null);
			Assert.Equal(1014, hired.mRoleID);
		}

		/// <summary>A second of the war's day (Config/society/society_war), for the server stand-in's war schedule.</summary>
		static int At(int hour, int minute) { return hour * 3600 + minute * 60; }

		[Fact]
		public void TheWarIsRegisteredOnlyInItsTimeThenFoughtRoundByRoundWithTheShopBetweenToTheResult()
		{
			NewRole("siw");
			Gm("level 10");
			Gm("money gold 10000");
			string name = NewName();
			GameClient.instance.OnProtocol_C2S_SocietyCreate(name);
			Until(() => Account.instance.mSocietyGuid != 0);
			// a fighter of level 3 has the stats to beat the guardian
			Gm("level 3");
			try
			{
				// The server's war clock is set to 20:10 so the apply button shows.
				GameServer.GameSession.warSecond = At(20, 10);
				OpenSociety();
				Click("SocietyPanel(Clone)/SocietyBattleBtn");
				Until(() => Open(ePanelType.SocietyBattlePanel) && Panel<SocietyBattlePanel>(ePanelType.SocietyBattlePanel).BtnApply.activeSelf);
				// At 19:00 the application is refused with the 20:00–20:30 window. At 20:10 it is
				// accepted, and the description names 21:00.
				GameServer.GameSession.warSecond = At(19, 0);
				Click("SocietyBattlePanel(Clone)/BtnApply");
				Confirm();
				Until(() => Popped(1000000352, "20:00——20:30"));
				GameServer.GameSession.warSecond = At(20, 10);
				Click("SocietyBattlePanel(Clone)/BtnApply");
				Confirm();
				Until(() => SocietyBattleManager.Instance.bRegistered);
				Assert.Equal(Language.Lang(1000000355, "21:00"), Text("SocietyBattlePanel(Clone)/Description1"));

				// At 21:05 the battle button starts the round.
				GameServer.GameSession.warSecond = At(21, 5);
				SocietyBattleManager.Instance.ShopSecond = 1;
				Click("SocietyBattlePanel(Clone)/BtnBattle");
				Until(() => Open(ePanelType.BattlePanel));
				// the round's record plays in the battle scene against the guardian; its end asks for the next step
				BattleTests.Wait(() => Game2D.SceneController.instance.GetActor(1000) != null, 15);
				BattleTests.Wait(() => Open(ePanelType.BattleShopPanel), 30);
				Assert.Equal("15", Text("BattleShopPanel(Clone)/Score"));
				Until(() => Open(ePanelType.BattleEndPanel));
				Click("BattleEndPanel(Clone)");
				Until(() => Open(ePanelType.SocietyBattleResultPanel));
				Click("SocietyBattleResultPanel(Clone)/OkBtn");
				// The result screen returns to the war panel, whose score, society name and
				// scoreboard all show the 15 points.
				Until(() => Open(ePanelType.SocietyBattlePanel) && Text("SocietyBattlePanel(Clone)/Score") == Language.Lang(1000000339) + "：15");
				Assert.Equal(Language.Lang(1570473) + " [ " + name + " ] ", Text("SocietyBattlePanel(Clone)/SocietyName"));
				Click("SocietyBattlePanel(Clone)/BtnScoreboard");
				Until(() => Open(ePanelType.RankPanel));
				Assert.Equal(Language.Lang(1000000506) + "：15", Text("RankPanel(Clone)/MiddleText"));
			}
			finally
			{
				// -1 is put back in finally so later tests do not run with a fixed war time.
				GameServer.GameSession.warSecond = -1;
			}
		}

		/// <summary>The adventure hall, from the society screen.</summary>
		static SocietyRoomPanel OpenAdventure()
		{
			// Opens the society screen only when it is not already open.
			if (!Open(ePanelType.SocietyPanel))
				OpenSociety();
			Click("SocietyPanel(Clone)/AdventureBtn");
			Until(() => Open(ePanelType.SocietyRoomPanel));
			return Panel<SocietyRoomPanel>(ePanelType.SocietyRoomPanel);
		}

		[Fact]
		public void AnAdventureRoomIsOpenedItsRolesPickedTwoAtMostEnteredByAMemberWhomTheLeaderExpels()
		{
			long chairmanGuid, memberGuid;
			string[] users = TwoMembers(out chairmanGuid, out memberGuid);
			Gm("addpet 1001");
			Gm("addpet 1001");
			Gm("addpet 1002");
			OpenAdventure();
			// Three partners were added, so the count reads 3/3.
			Assert.Equal(Language.Lang(1570662) + " 3/3", Text("SocietyRoomPanel(Clone)/Count"));
			Click("SocietyRoomPanel(Clone)/CreateRoomBtn");
			Click("SocietyRoomPanel(Clone)/CreatePanel/NewRoolScrollView/NewRoomGrid/NewRoomCell(Clone)/CreateBtn");
			Until(() => Open(ePanelType.SocietyAdventurePanel));
			Assert.Equal(Language.Lang(1579016), Text("SocietyAdventurePanel(Clone)/Title"));
			// The partner cards are found by name among every Transform under Partners.
			Transform[] partners = Array.FindAll(Find("SocietyAdventurePanel(Clone)/Partners").GetComponentsInChildren<Transform>(), t => t.name == "PartnerCell(Clone)");
			UICamera.Click(partners[0].gameObject);
			Until(() => SocietyAdventurePanel.RoomInfo.members.Count == 1 && SocietyAdventurePanel.RoomInfo.members[0].roleInfo != null);
			UICamera.Click(partners[1].gameObject);
			Until(() => SocietyAdventurePanel.RoomInfo.members.Count == 2);
			UICamera.Click(partners[2].gameObject);
			// A third pick is refused with 1571258, leaving two roles in the room.
			Until(() => Popped(1571258));

			LoginAs(users[1]);
			Gm("addpet 1002");
			OpenAdventure();
			string room = "SocietyRoomPanel(Clone)/RecommendPanel/RoomScroll/RoomCell(Clone)/";
			Until(() => GameObject.Find(room + "Number") != null);
			// The member sees the room as 2 of 4 places. Entering adds its place to make 3, and
			// the member is not the room's leader.
			Assert.Equal(Language.Lang(1570633, "2/4"), Text(room + "Number"));
			Click(room + "RoomButton");
			Until(() => Open(ePanelType.SocietyAdventurePanel) && SocietyAdventurePanel.RoomInfo.members.Count == 3);
			Assert.NotEqual(Account.instance.mPlayer.mName, SocietyAdventurePanel.RoomInfo.headerPlayerName);

			LoginAs(users[0]);
			OpenAdventure();
			Until(() => GameObject.Find(room + "RoomButton") != null);
			Click(room + "RoomButton");
			Until(() => Open(ePanelType.SocietyAdventurePanel));
			SocietyAdventurePanel adventure = Panel<SocietyAdventurePanel>(ePanelType.SocietyAdventurePanel);
			// The leader picks the first card whose job label is neither empty nor the leader's
			// player name. Clicking it and confirming expels that member, leaving 2.
			UICamera.Click(adventure.Roles[Array.FindIndex(adventure.Roles, role => role.job.text != Account.instance.mPlayer.mName && role.job.text.Length > 0)].listener.gameObject);
			Confirm();
			Until(() => SocietyAdventurePanel.RoomInfo.members.Count == 2);
		}

		/// <summary>Frames of a tenth of a second each thirtieth of a real one (a fight's records come in real time).</summary>
		static void Wait(Func<bool> done, float seconds)
		{
			// t advances by a thirtieth per frame, matching the 33 ms sleep, so seconds counts
			// real time. Each frame also moves the game 0.1 s. Example: 15 s is at most 450
			// frames, or 45 s of game time.
			for (float t = 0f; t < seconds && !done(); t += 1f / 30)
			{
				Engine.Frame(0.1f);
				System.Threading.Thread.Sleep(33);
			}
			// Fails the test if done is still false when the time runs out.
			Assert.True(done());
		}

		/// <summary>The first role card of the adventure room's partner list picked into the room.</summary>
		static void PickFirstRole(int places)
		{
			Transform cell = null;
			Until(() => (cell = Array.Find(Find("SocietyAdventurePanel(Clone)/Partners").GetComponentsInChildren<Transform>(), t => t.name == "PartnerCell(Clone)")) != null);
			UICamera.Click(cell.gameObject);
			// places is the member count expected after the pick. Every place must then hold a
			// role.
			Until(() => SocietyAdventurePanel.RoomInfo.members.Count == places && SocietyAdventurePanel.RoomInfo.members.TrueForAll(place => place.roleInfo != null));
		}

		[Fact]
		public void TheLeaderBeginsOnceEachPlaceHoldsARoleAndEveryMembersRoleFightsTheWavesToTheResultCountingTheTimes()
		{
			long chairmanGuid, memberGuid;
			string[] users = TwoMembers(out chairmanGuid, out memberGuid);
			Gm("addpet 1001");
			OpenAdventure();
			Click("SocietyRoomPanel(Clone)/CreateRoomBtn");
			Click("SocietyRoomPanel(Clone)/CreatePanel/NewRoolScrollView/NewRoomGrid/NewRoomCell(Clone)/CreateBtn");
			Until(() => Open(ePanelType.SocietyAdventurePanel));
			Click("SocietyAdventurePanel(Clone)/BtnBegin");
			// Beginning with a place that holds no role pops 1570651.
			Until(() => Popped(1570651));
			PickFirstRole(1);

			LoginAs(users[1]);
			Gm("addpet 1002");
			OpenAdventure();
			string room = "SocietyRoomPanel(Clone)/RecommendPanel/RoomScroll/RoomCell(Clone)/RoomButton";
			Until(() => GameObject.Find(room) != null);
			Click(room);
			Until(() => Open(ePanelType.SocietyAdventurePanel) && SocietyAdventurePanel.RoomInfo.members.Count == 2);
			PickFirstRole(2);

			LoginAs(users[0]);
			OpenAdventure();
			Until(() => GameObject.Find(room) != null);
			Click(room);
			Until(() => Open(ePanelType.SocietyAdventurePanel) && SocietyAdventurePanel.RoomInfo.members.Count == 2);
			Click("SocietyAdventurePanel(Clone)/BtnBegin");
			// the other member's role fights beside the leader's, named after its member
			Wait(() => Open(ePanelType.BattlePanel) && SocietyManager.Instance.getRoleByIdx(502) != null, 15);
			Assert.Equal(2, Game2D.SceneController.instance.myActors.Count);
			Wait(() => Open(ePanelType.BattleEndPanel), 40);
			Click("BattleEndPanel(Clone)");
			Until(() => Open(ePanelType.SocietyAdventureResultPanel));
			// The result shows 2 of 2 passes and one cell for each role.
			Assert.Equal(Language.Lang(1570656) + " 2/2", Text("SocietyAdventureResultPanel(Clone)/Passes"));
			Assert.Equal(2, Array.FindAll(Find("SocietyAdventureResultPanel(Clone)").GetComponentsInChildren<Transform>(), t => t.name == "RoleCell(Clone)").Length);
			Click("SocietyAdventureResultPanel(Clone)/OkBtn");
			// The adventure count in the hall drops from 3 to 2.
			Until(() => Open(ePanelType.SocietyRoomPanel) && Text("SocietyRoomPanel(Clone)/Count") == Language.Lang(1570662) + " 2/3");
		}
	}
}
