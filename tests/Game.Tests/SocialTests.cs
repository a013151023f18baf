/*
 * Tests mail, friends, chat, chat notices with links, barrages, the marquee and calling a friend
 * into battle, each between the host's own role and a second player. The second player is either
 * another NewRole account, with LoginAs switching the host between the two, or a Peer that keeps
 * its own TCP connection and writes the client's wire frames itself. The helpers OpenFriends, Row,
 * Popped, OpenChat and Link poll the UI until the wanted panel, row, message or link appears and
 * hand it back. Server-side effects are checked through the GameServer account and role records
 * read in process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using CydaVik;
using rpc;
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
		/// <summary>
		/// Reads the id column of the given row of the item/Itembase table, so Item(0) and Item(1)
		/// are the first two items listed there.
		/// </summary>
		static int Item(int row) { return int.Parse(GameServer.Table.Rows("item/Itembase")[row]["id"]); }

		[Fact]
		public void TheTestMailIsReadItsAttachmentsTakenOneAndAllIntoBagAndMoneyThenItIsDeleted()
		{
			NewRole("mail");
			// Two test mails are sent; both carry the same attachments, as the money count below
			// shows.
			MaillCall.Instance.SendMail();
			MaillCall.Instance.SendMail();
			Until(() => MaillCall.Instance.UnReadNun == 2);
			Assert.Equal("2", Text("MainPanel(Clone)/mailNum"));

			Click("MainPanel(Clone)/MailBtn");
			MailPanel mail = null;
			Until(() => (mail = Panel<MailPanel>(ePanelType.MailPanel)) != null && mail.mMyMailList.Count == 2);
			// The mail count shows over a maximum of 50.
			Assert.Equal("2/50", Text("MailPanel(Clone)/mailnum"));
			Click("MailPanel(Clone)/mailCell(Clone)/BG");
			// Opening a mail marks it read, so the unread count drops from 2 to 1.
			Until(() => MaillCall.Instance.UnReadNun == 1);
			Assert.Equal("附件：金币和道具", Text("MailPanel(Clone)/mailcontentobj/mMailContent"));

			// The button named "2" takes one attachment on its own: two of the first item reach
			// the bag and the money stays 0.
			Click("MailPanel(Clone)/mailcontentobj/2");
			Until(() => BagManager.Instance.GetItemCountByTemplateId(Item(0)) == 2);
			Assert.Equal(0, Account.instance.mMoney);
			Click("MailPanel(Clone)/GetAllBtn");
			// Get all takes what is left of both mails: 100 gold each makes 200, the second item
			// reaches 2, and the second mail's two of the first item bring it from 2 to 4.
			Until(() => Account.instance.mMoney == 200 && BagManager.Instance.GetItemCountByTemplateId(Item(1)) == 2);
			Assert.Equal(4, BagManager.Instance.GetItemCountByTemplateId(Item(0)));

			// Deleting the open mail leaves one of the two.
			Click("MailPanel(Clone)/mailcontentobj/DeleteBtn");
			Until(() => mail.mMyMailList.Count == 1);
			Assert.Equal("1/50", Text("MailPanel(Clone)/mailnum"));
		}

		static FriendshipPanel OpenFriends(int tab)
		{
			if (!Open(ePanelType.FriendshipPanel))
				Click("MainPanel(Clone)/FriendshipBtn");
			// Start opens the friend list tab itself (Init, 0.1 s later): its count comes first
			Until(() => Open(ePanelType.FriendshipPanel) && Panel<FriendshipPanel>(ePanelType.FriendshipPanel).friendCount.text != string.Empty);
			// The tab number is appended to "goTabs" to name the tab button to click.
			Click("FriendshipPanel(Clone)/goTabs" + tab);
			return Panel<FriendshipPanel>(ePanelType.FriendshipPanel);
		}

		/// <summary>The row of the player named, once the table shows it.</summary>
		static UIItemFriendship Row(FriendshipPanel friends, string name)
		{
			UIItemFriendship row = null;
			// CellsUsed is copied into a List to use Find, and only cells active in the hierarchy
			// count, so a cell holding an old row is not matched.
			Until(() => (row = new List<UITableViewCell>(friends.tableView.CellsUsed).Find(cell => cell.gameObject.activeInHierarchy
				&& cell.gameObject.GetComponent<UIItemFriendship>().friend.mFriendName == name)?.gameObject.GetComponent<UIItemFriendship>()) != null);
			return row;
		}

		/// <summary>The text among the messages that MsgPopPanel shows.</summary>
		static bool Popped(int id, params object[] args)
		{
			MsgPopPanel pop = Panel<MsgPopPanel>(ePanelType.MsgPopPanel);
			// Needs a label equal to the formatted Language text, so a longer text holding it does
			// not match.
			return pop != null && System.Array.Exists(pop.GetComponentsInChildren<UILabel>(), label => label.text == Language.Lang(id, args));
		}

		[Fact]
		public void FriendsAreFoundAppliedToAcceptedGivenPointsAndRemovedBetweenTwoPlayers()
		{
			NewRole("amy");
			// Each NewRole makes a new account, so amy's account is left when ben's is made, and
			// the user names allow LoginAs later.
			string amy = Account.instance.mPlayer.getMainRole().mName, amyUser = ConfigManager.Instance.Username;
			NewRole("ben");
			string ben = Account.instance.mPlayer.getMainRole().mName, benUser = ConfigManager.Instance.Username;
			FriendshipPanel friends = OpenFriends(1);
			Until(() => friends.listFriend.Count > 0);
			// A name with no player opens a message box instead of listing a row.
			Type("FriendshipPanel(Clone)/addFriendInput", "nobody");
			Click("FriendshipPanel(Clone)/SearchBtn");
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570015), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Type("FriendshipPanel(Clone)/addFriendInput", amy);
			Click("FriendshipPanel(Clone)/SearchBtn");
			UICamera.Click(Row(friends, amy).btnApply);
			Until(() => Popped(1570272));
			// A second application to the same player gets a different message from the first.
			Click("FriendshipPanel(Clone)/SearchBtn");
			UICamera.Click(Row(friends, amy).btnApply);
			Until(() => Popped(1570389));

			LoginAs(amyUser);
			// amy sees the new application marker on the main panel before opening the
			// applications tab.
			Until(() => Panel<MainPanel>(ePanelType.MainPanel).newFriend.gameObject.activeSelf);
			friends = OpenFriends(2);
			UICamera.Click(Row(friends, ben).btnAgree);
			Until(() => Popped(1570019));
			// Points are set to 998 so that the 2 gained would go past the maximum of 1000.
			Gm("money friendship 998");
			friends = OpenFriends(0);
			UICamera.Click(Row(friends, ben).btnAid);
			// given at 998, the giver's points are held at MaxFriendShip (1000) as the collect's
			Until(() => GameObject.Find("PopMsgReceivePoint(Clone)")?.GetComponent<UILabel>().text == "+2");
			Until(() => Account.instance.mFriendShip == 1000 && Row(friends, ben).btnForbiden.activeSelf);
			// The friend count reads 1 of 50, formatted through Language 1570014.
			Assert.Equal(Language.Lang(1570014, 1, 50), Text("FriendshipPanel(Clone)/friendCount"));

			LoginAs(benUser);
			Gm("money friendship 998");
			friends = OpenFriends(0);
			UICamera.Click(Row(friends, amy).btnReceive);
			// the points float up from the row, held at MaxFriendShip (1000)
			Until(() => GameObject.Find("PopMsgReceivePoint(Clone)")?.GetComponent<UILabel>().text == "+2");
			Until(() => Account.instance.mFriendShip == 1000 && Row(friends, amy).btnAid.activeSelf);
			UICamera.Click(Row(friends, amy).btnDelete);
			Until(() => Open(ePanelType.MsgBox));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			// Deleting needs the message box's confirmation; afterwards the list is empty and the
			// count reads 0 of 50.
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
			// The application and its acceptance are made through FriendCall directly, skipping
			// the friends screen.
			FriendCall.Instance.ApplyFriendByFriendGuid(catGuid);
			LoginAs(catUser);
			FriendCall.Instance.AddFriend(danGuid);

			FriendshipPanel friends = OpenFriends(0);
			UICamera.Click(Row(friends, dan).transform.Find("itemsType0/btnMail").gameObject);
			Assert.Equal(dan, Text("FriendshipPanel(Clone)/goSendMail/txtMailName"));
			// An empty mail is refused; after text is typed the same button sends it.
			Click("FriendshipPanel(Clone)/goSendMail/SendBtn");
			Until(() => Popped(1570551));
			Type("FriendshipPanel(Clone)/goSendMail/txtMailValue", "你好");
			Click("FriendshipPanel(Clone)/goSendMail/SendBtn");
			Until(() => Popped(1570553));

			LoginAs(danUser);
			// After switching to dan the mail from cat is his only unread mail.
			Until(() => MaillCall.Instance.UnReadNun == 1);
			Click("MainPanel(Clone)/MailBtn");
			Until(() => GameObject.Find("MailPanel(Clone)/mailCell(Clone)/BG") != null);
			Click("MailPanel(Clone)/mailCell(Clone)/BG");
			Assert.Equal("你好", Text("MailPanel(Clone)/mailcontentobj/mMailContent"));
			Assert.Equal(cat, Text("MailPanel(Clone)/mailcontentobj/mMailName"));
			// The reply button opens SendMailPanel addressed to the sender, and the reply reaches
			// cat as one unread mail.
			Click("MailPanel(Clone)/mailcontentobj/GetPage1Btn");
			Until(() => Open(ePanelType.SendMailPanel));
			Assert.Equal(cat, Text("SendMailPanel(Clone)/receiver"));
			Type("SendMailPanel(Clone)/inputContent", "收到");
			Click("SendMailPanel(Clone)/send");
			Until(() => Popped(1570553));

			LoginAs(catUser);
			Until(() => MaillCall.Instance.UnReadNun == 1);
		}

		/// <summary>
		/// A second player in the game beside the host's: its own connection to the server stand-in, saying requests as
		/// the client's SendRPC and NetData write them (what the server sends it is read and dropped).
		/// </summary>
		sealed class Peer
		{
			/// <summary>
			/// One stream carries the peer's writes and the reader thread's reads; each write holds
			/// a lock on it so a whole frame goes out at once.
			/// </summary>
			readonly Stream stream;
			public readonly GameServer.ServerAccount account;

			public Peer(string name)
			{
				stream = new TcpClient("127.0.0.1", Global.curServerItem.Port).GetStream();
				// A background thread reads and drops every frame the server sends until the
				// stream ends or fails, and does not keep the process alive.
				new Thread(() => { try { while (GameServer.Frames.Read(stream) != null) { } } catch (IOException) { } }) { IsBackground = true }.Start();
				// The account name is the given name, an underscore and the process id; the role
				// name is the name and process id without the underscore.
				string user = name + "_" + Environment.ProcessId;
				Say(new C2S_DirectLogin { account = user });
				Say(new C2S_CreatePlayer { playerName = name + Environment.ProcessId, playerJob = ERoleJob.ERJ_Frigate });
				GameServer.ServerAccount found = null;
				// The constructor waits for the server's record of the new account, then selects
				// its first role and waits until that role is current.
				Until(() => (found = GameServer.ServerAccount.Find(each => each.name == user)) != null);
				account = found;
				Say(new C2S_SelectPlayer { playerGUID = account.roles[0].guid });
				Until(() => account.current != null);
			}

			public string Name { get { return account.current.name; } }

			public void Say(object message)
			{
				MemoryStream inner = new MemoryStream(), frame = new MemoryStream();
				ProtoBuf.Serializer.NonGeneric.Serialize(inner, message);
				// A frame is two bytes of the protobuf-message protocol number in BitConverter's
				// byte order, then a Request naming the message's full type name and carrying it
				// serialized.
				frame.Write(BitConverter.GetBytes((short)C2SProtocol.C2S_ProtoBufMsg), 0, 2);
				ProtoBuf.Serializer.Serialize(frame, new payrpc.Request { method = message.GetType().FullName, serialized_request = inner.ToArray() });
				lock (stream) GameServer.Frames.Write(stream, frame.ToArray());
			}

			public void Chat(ChannelType channel, long id, string text)
			{
				ByteArray body = new ByteArray();
				// Chat is not sent as protobuf: the protocol number as a short, the channel, the
				// target id, the UTF text and a trailing int 0.
				body.WriteShort((short)C2SProtocol.C2S_Chat);
				body.WriteInt((int)channel);
				body.WriteLong(id);
				body.WriteUTF(text);
				body.WriteInt(0);
				lock (stream) GameServer.Frames.Write(stream, body.GetAvailableData());
			}
		}

		/// <summary>The host's role and a peer in the game, friends.</summary>
		static Peer FriendInTheGame(string name)
		{
			Peer peer = new Peer(name);
			// The peer applies to the host; once the server lists it among the host's applicants
			// the host accepts, and the method returns only when the peer's server record has the
			// host as a friend.
			peer.Say(new C2S_ApplyFriend { mFriendGuid = Account.instance.mAccountGUID });
			Until(() => GameServer.ServerAccount.Find(each => each.guid == Account.instance.mAccountGUID).applicants.Contains(peer.account.guid));
			FriendCall.Instance.AddFriend(peer.account.guid);
			Until(() => peer.account.friends.Contains(Account.instance.mAccountGUID));
			return peer;
		}

		static ChatPanel OpenChat()
		{
			Click("MainPanel(Clone)/message/btnChat");
			// The first tab's click handler is set only once the panel has wired its tabs, so
			// clicks made before that could be lost.
			Until(() => Open(ePanelType.ChatPanel) && Panel<ChatPanel>(ePanelType.ChatPanel).goTabs[0].GetComponent<UIEventListener>().onClick != null);
			return Panel<ChatPanel>(ePanelType.ChatPanel);
		}

		[Fact]
		public void WorldAndPrivateChatReachThePlayersOfTheChannelAndOurOwnMessageComingBackClearsTheInput()
		{
			NewRole("gus");
			Peer hal = FriendInTheGame("hal");
			ChatPanel chat = OpenChat();
			// Sending an empty world message is refused with a popup.
			Click("ChatPanel(Clone)/goTabBgs0/SendBtn");
			Until(() => Popped(1570825));
			Type("ChatPanel(Clone)/goTabBgs0/worldInput", "大家好");
			Click("ChatPanel(Clone)/goTabBgs0/SendBtn");
			// The input clears only when our own message comes back from the server, and the world
			// line shows it wrapped in ffd727 colour markup.
			Until(() => chat.worldInput.value == string.Empty);
			Assert.Equal("大家好", ChatMsgManager.Instance.GetChatMsg(ChannelType.CH_World)[0].msg);
			Assert.Equal("[ffd727]大家好[-]", Text("ChatPanel(Clone)/tsfGrid/cell(Clone)/ItemMsgTxt(Clone)"));
			// The tab at index 2 is refused with its own message for this player.
			Click("ChatPanel(Clone)/goTabs2");
			Until(() => Popped(1570547));

			hal.Chat(ChannelType.CH_PM, Account.instance.mAccountGUID, "你好");
			// A private message from the peer raises the new-message flag, and opening the private
			// tab clears it.
			Until(() => ChatPanel.SHOW_NEWPM);
			Click("ChatPanel(Clone)/goTabs1");
			Assert.False(ChatPanel.SHOW_NEWPM);
			Until(() => Array.Exists(chat.tsfGrid.GetComponentsInChildren<UILabel>(), label => label.text == "[FF81FF]你好[-]"));
			Click("ChatPanel(Clone)/goTabBgs1/FriendsBtn");
			Until(() => GameObject.Find("ChatPanel(Clone)/mFriendGrid/FriendItem(Clone)") != null);
			Click("ChatPanel(Clone)/mFriendGrid/FriendItem(Clone)");
			Assert.Equal(hal.Name, Text("ChatPanel(Clone)/goTabBgs1/selectFriend"));
			Type("ChatPanel(Clone)/goTabBgs1/pmInput", "你也好");
			Click("ChatPanel(Clone)/goTabBgs1/SendBtn");
			// A second send within the interval is refused with a message showing the interval
			// plus one.
			Until(() => Popped(1570023, GlobalSetting.Instance.ChatMsgSendInterval + 1));
			// canSendMessage is set back to true so the send is not held up by the interval;
			// afterwards the channel holds the received and the sent message.
			ChatMsgManager.Instance.canSendMessage = true;
			Click("ChatPanel(Clone)/goTabBgs1/SendBtn");
			Until(() => chat.pmInput.value == string.Empty);
			Assert.Equal(2, ChatMsgManager.Instance.GetChatMsg(ChannelType.CH_PM).Count);
		}

		/// <summary>The link of a system notice of the type from the player, once the chat's channel shows it.</summary>
		static GameObject Link(ChatPanel chat, int type, long guid)
		{
			UIItemMsgBtn link = null;
			// Matches a link by its notice type and its player's guid, so links from other players
			// or of other types are passed over.
			Until(() => (link = Array.Find(chat.tsfGrid.GetComponentsInChildren<UIItemMsgBtn>(), each => each.ex_type == type && each.PlayerGuid == guid)) != null);
			return link.gameObject;
		}

		[Fact]
		public void ASocietysMessageAndItsAdventureRoomsNoticeReachItsMembersAndTheNoticesLinkEntersTheRoom()
		{
			NewRole("ann");
			OpenChat();
			Click("ChatPanel(Clone)/goTabs3");
			// Without a society the society tab is refused.
			Until(() => Popped(1570546));
			Click("ChatPanel(Clone)/CloseBtn");
			Until(() => !Open(ePanelType.ChatPanel));
			FoundSociety("聊" + Environment.ProcessId % 10000);
			Peer bea = new Peer("bea");
			// The flag is cleared first so the wait below sees bea's request and not an earlier
			// one.
			SocietyPanel.HaveRequestFlag = false;
			bea.Say(new C2S_SocietyRequestByGuid { mGuid = { Account.instance.mSocietyGuid } });
			Until(() => SocietyPanel.HaveRequestFlag);
			GameClient.instance.OnProtocol_C2S_SocietyAddMember(new List<long> { bea.account.guid });
			Until(() => bea.account.societyGuid == Account.instance.mSocietyGuid);

			ChatPanel chat = OpenChat();
			Click("ChatPanel(Clone)/goTabs3");
			// Society chat goes to the channel id the client holds for CH_Tong.
			bea.Chat(ChannelType.CH_Tong, ChatMsgManager.Instance.ChanelInfo[ChannelType.CH_Tong], "集合");
			Until(() => Array.Exists(chat.tsfGrid.GetComponentsInChildren<UILabel>(), label => label.text == "[ffd727]集合[-]"));

			// a room's notice goes to the society; its maker's own link is refused
			int dungeon = GameServer.Table.Int(GameServer.Table.Rows("level/level_society")[0], "id");
			GameClient.instance.CreateSocietyAdRoom(dungeon);
			UICamera.Click(Link(chat, 4, Account.instance.mAccountGUID));
			Until(() => Popped(1570947));
			// The host leaves its own room; clicking the link to bea's room then opens the
			// adventure panel with two members.
			GameClient.instance.SocietyLeaveAdRoom();
			bea.Say(new C2S_SocietyCreateAdRoom { dungeonID = dungeon });
			UICamera.Click(Link(chat, 4, bea.account.guid));
			Until(() => Open(ePanelType.SocietyAdventurePanel) && SocietyAdventurePanel.RoomInfo.members.Count == 2);
		}

		[Fact]
		public void ARecruitsNoticeLinkPutsThePlayerInTheTeamWhoseMessagesReachItUntilItLeaves()
		{
			NewRole("cal");
			// One challenge point is given before the recruit is answered.
			Gm("money challenge 1");
			Peer dee = new Peer("dee");
			ChatPanel chat = OpenChat();
			// the boss chapter's dungeon (level_chapter 112017)
			dee.Say(new C2S_TeamBossRecruit { dungeonID = 10017 });
			UICamera.Click(Link(chat, 3, dee.account.guid));
			// Following the recruit's link opens the boss panel with the peer on an existing-role
			// card.
			Until(() => Open(ePanelType.BossPanel) && Array.Exists(BossPanel.CardInfos, card => card.type == BossPanel.RoleCardType.Existing && card.playName == dee.Name));
			dee.Chat(ChannelType.CH_Team, ChatMsgManager.Instance.ChanelInfo[ChannelType.CH_Team], "开打");
			Until(() => ChatMsgManager.Instance.GetChatMsg(ChannelType.CH_Team).Exists(msg => msg.msg == "开打"));
			Click("BossPanel(Clone)/BackBtn");
			// Leaving the boss panel drops the team channel from ChanelInfo.
			Until(() => !ChatMsgManager.Instance.ChanelInfo.ContainsKey(ChannelType.CH_Team));
		}

		[Fact]
		public void ARarePartnerBoughtIsNoticedToThePlayersWhoseLinkShowsItsDetails()
		{
			NewRole("eve");
			Peer fay = new Peer("fay");
			ChatPanel chat = OpenChat();
			// The peer gets honor points by GM command and buys shop item 6001; the notice's link
			// has type 2 and opens the partner's details.
			fay.Say(new GmCommond { cmd = "money honorpoint 100" });
			fay.Say(new C2S_BuyItem { shopid = 6001 });
			UICamera.Click(Link(chat, 2, fay.account.guid));
			Until(() => Open(ePanelType.DetailsStrengthenPet));
			Assert.Equal(Language.Lang(1600015), Text("DetailsStrengthenPet(Clone)/skillName"));
		}

		[Fact]
		public void AMessageCanBeSentAgainOnceTheSendIntervalHasPassedSinceTheLastSend()
		{
			int interval = GlobalSetting.Instance.ChatMsgSendInterval;
			// With an interval of one second, clearing canSendMessage starts the wait and it reads
			// true again after 1.1 s.
			GlobalSetting.Instance.ChatMsgSendInterval = 1;
			try
			{
				ChatMsgManager.Instance.canSendMessage = false;
				Assert.False(ChatMsgManager.Instance.canSendMessage);
				Thread.Sleep(1100);
				Assert.True(ChatMsgManager.Instance.canSendMessage);
			}
			finally
			{
				// The interval is restored even when an assertion fails, since GlobalSetting is
				// shared with the other tests.
				GlobalSetting.Instance.ChatMsgSendInterval = interval;
			}
		}

		[Fact]
		public void APlayersDetailsOpenFromAFriendRowAndFromAChatSpeakersName()
		{
			NewRole("ivy");
			Peer jon = FriendInTheGame("jon");
			FriendshipPanel friends = OpenFriends(0);
			UICamera.Click(Row(friends, jon.Name).iconAvatar.gameObject);
			Until(() => Open(ePanelType.FriendDetailsPanel));
			Assert.Equal(jon.Name, Text("FriendDetailsPanel(Clone)/txtName"));
			// A new peer role is level 1, shown after a Language prefix.
			Assert.Equal(Language.Lang(1000001011) + "LV1", Text("FriendDetailsPanel(Clone)/txtLevel"));
			Click("FriendDetailsPanel(Clone)/goClose");
			Until(() => !Open(ePanelType.FriendDetailsPanel));
			// five photos in the player's profile take two rows of thumbnails: the two-row layout and its background
			UIItemFriendship row = Row(friends, jon.Name);
			// Five photo URLs are given directly; the fifth thumbnail, the second background and a
			// 296 high header background are then expected.
			row.SetUserInfo(new JSONObject("{\"name\":\"jon\",\"sex\":\"1\",\"distance\":\"1\",\"smallPhotoURLs\":[\"file:///1\",\"file:///2\",\"file:///3\",\"file:///4\",\"file:///5\"]}"));
			UICamera.Click(row.iconAvatar.gameObject);
			Until(() => Open(ePanelType.FriendDetailsPanel));
			FriendDetailsPanel details = Panel<FriendDetailsPanel>(ePanelType.FriendDetailsPanel);
			Assert.True(details.listHeaders[4].activeSelf && details.bgs[1].gameObject.activeSelf);
			Assert.Equal(296, details.bgHeaders.height);
			Click("FriendDetailsPanel(Clone)/goClose");
			Until(() => !Open(ePanelType.FriendDetailsPanel));
			Click("FriendshipPanel(Clone)/CloseBtn");
			Until(() => Open(ePanelType.MainPanel));

			OpenChat();
			jon.Chat(ChannelType.CH_World, 0, "看我");
			Until(() => GameObject.Find("ChatPanel(Clone)/tsfGrid/cell(Clone)/ItemMsgBtn(Clone)") != null);
			// Clicking the speaker's name opens a private-chat box whose info button opens the
			// same details panel.
			Click("ChatPanel(Clone)/tsfGrid/cell(Clone)/ItemMsgBtn(Clone)");
			Click("ChatPanel(Clone)/Siliao/InfoBtn");
			Until(() => Open(ePanelType.FriendDetailsPanel) && Text("FriendDetailsPanel(Clone)/txtName") == jon.Name);
			Click("FriendDetailsPanel(Clone)/goClose");
		}

		[Fact]
		public void ABarragePaidWithFriendshipPointsCrossesTheScreenAndAMarqueeGreetsTheRoleEnteringTheGame()
		{
			// the marquee plays one text after another: those of the roles entered before are dropped
			Panel<MarqueePanel>(ePanelType.MarqueePanel)?.clear();
			NewRole("kim");
			string kim = Account.instance.mPlayer.getMainRole().mName;
			// A marquee greeting formatted with the new role's name appears once the role has
			// entered.
			Until(() => Open(ePanelType.MarqueePanel) && Text("MarqueePanel(Clone)/Text") == Language.Lang(1571313, kim));
			OpenChat();
			Click("ChatPanel(Clone)/goTabBgs0/DmBtn");
			Click("ChatPanel(Clone)/Barragelist/Dm1");
			Type("ChatPanel(Clone)/goTabBgs0/worldInput", "弹幕");
			Click("ChatPanel(Clone)/goTabBgs0/SendBtn");
			// The barrage is refused while the role has no friendship points.
			Until(() => Popped(1570588));
			Gm("money friendship 20");
			Click("ChatPanel(Clone)/goTabBgs0/SendBtn");
			BarragePanel barrages = Panel<BarragePanel>(ePanelType.BarragePanel);
			Until(() => Array.Exists(barrages.GetComponentsInChildren<UILabel>(), label => label.text == kim + "：弹幕"));
			// With 20 points given, one barrage leaves 10, so it costs 10.
			Assert.Equal(10, Account.instance.mFriendShip);
			// Forty frames of half a second are 20 seconds, after which no Barrage component is
			// left on the panel.
			for (int i = 0; i < 40; i++)
				Engine.Frame(0.5f);
			Assert.Empty(barrages.GetComponentsInChildren<Barrage>());
		}

		[Fact]
		public void AnItemAttachmentThatAFullBagCannotHoldStaysInTheMailWithTheCodesMessage()
		{
			NewRole("full");
			// Gives item 50101 in a count equal to the bag's initial cell count before the mail is
			// sent.
			Gm("item 50101 " + GlobalSetting.Instance.BagCellInitCount);
			MaillCall.Instance.SendMail();
			Until(() => MaillCall.Instance.UnReadNun == 1);
			Click("MainPanel(Clone)/MailBtn");
			MailPanel mail = null;
			Until(() => (mail = Panel<MailPanel>(ePanelType.MailPanel)) != null && mail.mMyMailList.Count == 1);
			Click("MailPanel(Clone)/GetAllBtn");
			Until(() => Popped(1570827));
			// The gold is still taken, 100 for one mail, while the first item does not reach the
			// bag.
			Assert.Equal(100, Account.instance.mMoney);
			Assert.Equal(0, BagManager.Instance.GetItemCountByTemplateId(Item(0)));
			Assert.False(MailPanel.IsText(mail.mMyMailList[0]));
		}

		[Fact]
		public void AFriendChosenBeforeADungeonIsCalledIntoTheFightFromItsAvatarAndThenCoolsDown()
		{
			NewRole("kim");
			Peer lee = FriendInTheGame("lee");
			Gm("money vitality 30");
			// Vitality is set to 30 first; the friend invited before the dungeon gives 5
			// friendship points and becomes the aid role.
			BattleTests.Enter("10101");
			Until(() => GameObject.Find("goBattlePanel(Clone)/friendCell(Clone)/itemsType3/btnInvite1") != null);
			Click("goBattlePanel(Clone)/friendCell(Clone)/itemsType3/btnInvite1");
			Click("goBattlePanel(Clone)/AidBattle");
			Until(() => Text("goBattlePanel(Clone)/getFriendPoint") == Language.Lang(1570073, "5"));
			BattleTests.Wait(() => Account.instance.mFriendShip == 5 && DungeonManager.instance.AidRole?.mName == lee.Name, 5);

			// in the fight the friend's avatar calls it in: it walks in beside the main role, fights, and leaves
			GameServer.ServerRole role = GameServer.ServerAccount.Find(each => each.guid == Account.instance.mAccountGUID).current;
			BattleTests.Wait(() => role.combat != null && Open(ePanelType.BattlePanel), 20);
			Click("BattlePanel(Clone)/leftNode/RolesPanel(Clone)/tsfRoleAdd/SuccorRole/box");
			// The friend enters as actor 999999, and its avatar's cooldown text then reads 3.
			BattleTests.Wait(() => Game2D.SceneController.instance.GetActor(999999) != null && Text("BattlePanel(Clone)/leftNode/RolesPanel(Clone)/tsfRoleAdd/SuccorRole/txtCD") != "", 5);
			Assert.Equal("3", Text("BattlePanel(Clone)/leftNode/RolesPanel(Clone)/tsfRoleAdd/SuccorRole/txtCD"));
			HashSet<string> played = new HashSet<string>();
			// Records every action the friend's actor plays until it leaves the scene; a null from
			// the missing actor is recorded too.
			BattleTests.Wait(() => { Game2D.Actor aid = Game2D.SceneController.instance.GetActor(999999); played.Add(aid?.action); return aid == null; }, 10);
			Assert.Contains("Skill_02", played);
			Assert.Equal("战斗胜利", BattleTests.FightEnd());
			Until(() => GameObject.Find("BattleResultPanel(Clone)/BtnConfirm") != null);
			Click("BattleResultPanel(Clone)/BtnConfirm");

			// the friend cools down: its row counts the hour down and offers no invitation
			Until(() => Open(ePanelType.ChapterPanel));
			Click("ChapterPanel(Clone)/DungeonArea/Guide_Chapter_Dungeon_10101");
			UIItemFriendship row = null;
			Until(() => (row = GameObject.Find("goBattlePanel(Clone)/friendCell(Clone)")?.GetComponent<UIItemFriendship>())?.btnCountdown.activeSelf == true);
			Assert.False(row.btnInvite.activeSelf);
			// After the fight the friend's row shows a countdown reading 00:59 and no invite
			// button.
			Assert.Equal("00:59", row.txtCountdownInvite.text);
			Click("goBattlePanel(Clone)/close");
		}
	}
}
