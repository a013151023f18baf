using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	/// <summary>
	/// The team boss between two players: the game's player leads, the friend plays on a connection of its own.
	/// </summary>
	[Collection("Engine")]
	public class TeamBossTests
	{
		/// <summary>
		/// A second player in the game on its own connection: logged in to the account's role.
		/// </summary>
		internal static ServerTests.Client Friend(string user)
		{
			var friend = new ServerTests.Client(Global.curServerItem.Port);
			friend.Send(new rpc.C2S_DirectLogin { ServerID = 1, account = user });
			friend.Send(new rpc.C2S_SelectPlayer { playerGUID = friend.Wait<rpc.S2C_Login>().loginroleinfo[0].guid });
			friend.Wait<rpc.S2C_GetAccountInfo>();
			return friend;
		}

		static string Card(int index)
		{
			return Text("BossPanel(Clone)/Roles0(Clone)" + (index > 1 ? "#" + (index - 1) : "") + "/Info/LevelAndNameStrength");
		}

		[Fact]
		public void AFriendInvitedToTheBossTeamRefusesThenJoinsAndLeaves()
		{
			NewRole("mate");
			string mateUser = ConfigManager.Instance.Username, mate = Account.instance.mPlayer.getMainRole().mName;
			long mateGuid = Account.instance.mAccountGUID;
			NewRole("lead");
			var friend = Friend(mateUser);
			friend.Send(new rpc.C2S_ApplyFriend { mFriendGuid = Account.instance.mAccountGUID });
			friend.Wait<rpc.S2C_ApplyFriend>();
			FriendCall.Instance.AddFriend(mateGuid);
			Gm("money challenge 3");

			Click("MainPanel(Clone)/StartBtn");
			Until(() => GameObject.Find("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss") != null);
			Click("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss");
			Until(() => Open(ePanelType.BossPanel));
			Assert.Equal(Language.Lang(1571041) + " 3/3", Text("BossPanel(Clone)/Count"));

			// an empty card: the friends in the game to invite
			Click("BossPanel(Clone)/Roles0(Clone)");
			Until(() => GameObject.Find("AidBattlePanel(Clone)/friendCell(Clone)/itemsType3/btnInvite1") != null);
			Click("AidBattlePanel(Clone)/friendCell(Clone)/itemsType3/btnInvite1");
			Click("AidBattlePanel(Clone)/BtnConfirm");
			rpc.s2c_player_invite_team invitation = friend.Wait<rpc.s2c_player_invite_team>();
			Assert.Equal(Account.instance.mPlayer.getMainRole().mName, invitation.playerName);
			BossPanel boss = Panel<BossPanel>(ePanelType.BossPanel);
			Until(() => boss.Roles[1].levelAndNameAndStrength.text == "1." + mate);
			friend.Send(new rpc.c2s_player_invite_team { messageID = invitation.messageID, accept = false });
			Until(() => boss.Roles[1].transform.Find("Refuse").gameObject.activeSelf);
			Assert.Equal(BossPanel.RoleCardType.Empty, BossPanel.CardInfos[1].type);
			Assert.False(boss.Roles[1].levelAndNameAndStrength.gameObject.activeInHierarchy);

			Click("BossPanel(Clone)/Roles0(Clone)");
			Until(() => GameObject.Find("AidBattlePanel(Clone)/friendCell(Clone)/itemsType3/btnInvite1") != null);
			Click("AidBattlePanel(Clone)/friendCell(Clone)/itemsType3/btnInvite1");
			Click("AidBattlePanel(Clone)/BtnConfirm");
			friend.Send(new rpc.c2s_player_invite_team { messageID = friend.Wait<rpc.s2c_player_invite_team>().messageID, accept = true });
			Assert.Equal(2, friend.Wait<rpc.s2c_team_member>().members.Count);
			Until(() => BossPanel.CardInfos[1].type == BossPanel.RoleCardType.Existing);
			Until(() => boss.Roles[1].info.activeSelf);
			Assert.Equal("1." + mate, Card(1));

			friend.Send(new rpc.c2s_leave_team());
			Until(() => BossPanel.CardInfos[1].type == BossPanel.RoleCardType.Empty);
			Assert.False(boss.Roles[1].job.gameObject.activeInHierarchy || boss.Roles[1].IsMainRole.gameObject.activeInHierarchy);
		}

		/// <summary>
		/// The game's player invited by a friend: the invitation's button on the main screen, its question, the answer opens
		/// the friend's team.
		/// </summary>
		[Fact]
		public void AnInvitationShowsItsButtonWhoseAnswerJoinsTheFriendsTeam()
		{
			string host;
			Chapter chapter;
			var lead = TwoPlayers("host", "guest", out host, out chapter);
			Click("WorldMapPanel(Clone)/backBtn");
			Until(() => Open(ePanelType.MainPanel));
			lead.Send(new rpc.c2s_invite_player_team { accountguid = Account.instance.mAccountGUID, chapterID = chapter.id, dungeonID = System.Linq.Enumerable.First(chapter.dungeons.Keys) });

			Until(() => Clicked("MainPanel(Clone)/BossInvitationButton"));
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570163, host, Language.Lang(chapter.name_id), 1), Text("MsgBoxPanel(Clone)/txtSingle"));
			Engine.Run(0.2f);
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => Open(ePanelType.BossPanel));
			Assert.Equal(2, lead.Wait<rpc.s2c_team_member>().members.Count);
			Until(() => System.Array.Exists(BossPanel.CardInfos, card => card.type == BossPanel.RoleCardType.Existing && card.playName == host));
		}

		[Fact]
		public void ABoxAnotherMemberPicksIsShownTakenByItsName()
		{
			string picker;
			// the friend waits in the auto match, the game's player joins it: the fight begins for both
			var friend = Waiting("picker", "matched", out picker);
			Click("BossPanel(Clone)/Btn_Match");
			BattleTests.Wait(() => Open(ePanelType.BossResultPanel), 30);

			friend.Send(new rpc.c2s_select_reward_idx { rewardIdx = 2 });
			BossResultPanel result = Panel<BossResultPanel>(ePanelType.BossResultPanel);
			Until(() => result.Items[2].transform.Find("Head/HeadName")?.GetComponent<UILabel>().text == "1." + picker);
			// the friend leaves the game; the player's own pick still gets its box, and the team parts: its chat channel is dropped
			friend.Close();
			System.Threading.Thread.Sleep(500);
			Click("BossResultPanel(Clone)/Items0(Clone)/Head");
			Until(() => GameObject.Find("BossResultPanel(Clone)/Items0(Clone)/Prop/item") != null);
			Until(() => !ChatMsgManager.Instance.ChanelInfo.ContainsKey(rpc.ChannelType.CH_Team));
		}

		/// <summary>
		/// The friend picks a box, the game's player none: when its countdown ends it is given a free box as a pick (its item),
		/// and its panel closes with the team parted.
		/// </summary>
		[Fact]
		public void AMemberWhoPicksNoBoxIsGivenOneWhenTheCountdownEnds()
		{
			var friend = Waiting("taker", "idler", out _);
			Click("BossPanel(Clone)/Btn_Match");
			BattleTests.Wait(() => Open(ePanelType.BossResultPanel), 30);

			friend.Send(new rpc.c2s_select_reward_idx { rewardIdx = 0 });
			BossResultPanel result = Panel<BossResultPanel>(ePanelType.BossResultPanel);
			BattleTests.Wait(() => result.Items[1].transform.Find("Head/HeadName")?.GetComponent<UILabel>().text == "1." + Account.instance.mPlayer.getMainRole().mName, GlobalConfig.Instance.BossRewardCountdown + 5);
			Until(() => GameObject.Find("BossResultPanel(Clone)/Items0(Clone)/Prop/item") != null);
			Until(() => !Open(ePanelType.BossResultPanel));
			Until(() => !ChatMsgManager.Instance.ChanelInfo.ContainsKey(rpc.ChannelType.CH_Team));
		}

		[Fact]
		public void AFriendWhoQuitWhileWaitingInTheMatchLeavesNoTeamAndThePlayersMatchWaitsConnected()
		{
			var friend = Waiting("quitter", "waiter", out _);
			// the friend quits while waiting: its team goes with it, and the player's match waits on a connection that still answers
			friend.Close();
			System.Threading.Thread.Sleep(500);
			Click("BossPanel(Clone)/Btn_Match");
			Assert.StartsWith("CT_Gold", Gm("money gold 1"));
		}

		/// <summary>
		/// A first role (its name), whose account then plays as the friend beside the game's player's second role with one boss
		/// ticket; the world map opened from the main screen, and the chapter of its team boss entry.
		/// </summary>
		static ServerTests.Client TwoPlayers(string first, string second, out string firstName, out Chapter chapter)
		{
			NewRole(first);
			string user = ConfigManager.Instance.Username;
			firstName = Account.instance.mPlayer.getMainRole().mName;
			NewRole(second);
			Gm("money challenge 1");
			var friend = Friend(user);
			Click("MainPanel(Clone)/StartBtn");
			Until(() => GameObject.Find("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss") != null);
			chapter = LevelManager.Instance.GetChapterById(Find("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss").GetComponent<UIItemChapter>().chapter_id);
			return friend;
		}

		/// <summary>
		/// A match waiting (pending) shows its progress bar and cancel button, and no loading layer stays; cancelled (before the
		/// stand-in's wait starts the fight), the bar goes, and past the loading layer's 10 seconds no network box comes.
		/// </summary>
		[Fact]
		public void AMatchWaitsWithItsProgressBarWhoseCancelLeavesNoNetworkBoxAfterTenSeconds()
		{
			NewRole("waiter");
			Gm("money challenge 1");
			Click("MainPanel(Clone)/StartBtn");
			Until(() => Clicked("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss"));
			Until(() => Open(ePanelType.BossPanel));
			BossPanel boss = Panel<BossPanel>(ePanelType.BossPanel);
			System.Func<bool> loading = () => Panel<ShieldingPanel>(ePanelType.ShieldingPanel)?.Loading.gameObject.activeSelf == true;
			Click("BossPanel(Clone)/Btn_Match");
			Until(() => boss.MatchRate.transform.Find("Strip").GetComponent<Strip>() != null && !loading());
			Assert.True(boss.MatchRate.activeSelf && boss.Btn_CancelMatch.gameObject.activeSelf);
			Click("BossPanel(Clone)/Btn_CancelMatch");

			Until(() => !boss.MatchRate.activeSelf && !boss.Shielding.gameObject.activeSelf);
			Engine.Run(11f);
			Assert.False(Open(ePanelType.MsgBox));
			Assert.False(loading());
		}

		/// <summary>
		/// TwoPlayers with the game's player on the team boss's panel and the friend waiting in its auto match.
		/// </summary>
		static ServerTests.Client Waiting(string first, string second, out string firstName)
		{
			Chapter chapter;
			var friend = TwoPlayers(first, second, out firstName, out chapter);
			Click("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss");
			Until(() => Open(ePanelType.BossPanel));
			friend.Send(new rpc.c2s_team_automatch { chapterID = chapter.id, dungeonID = System.Linq.Enumerable.First(chapter.dungeons.Keys) });
			Assert.Equal(rpc.EAutoMatchTeamResult.EAMTR_Pending, friend.Wait<rpc.s2c_team_automatch>().result);
			return friend;
		}

		/// <summary>Clicks the object once it is there (the placeholder view makes none that the prefab says is absent).</summary>
		static bool Clicked(string path)
		{
			GameObject button = GameObject.Find(path);
			if (button != null)
				UICamera.Click(button);
			return button != null;
		}

		[Fact]
		public void TheBossFightPlaysToItsResultWhoseRewardBoxIsPickedAndSpendsAFreeFightAndTheTicket()
		{
			NewRole("boss");
			Gm("money challenge 1");
			Click("MainPanel(Clone)/StartBtn");
			Until(() => GameObject.Find("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss") != null);
			Click("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss");
			Until(() => Open(ePanelType.BossPanel));
			Click("BossPanel(Clone)/Btn_Begin");
			BattleTests.Wait(() => Open(ePanelType.BossResultPanel), 30);

			Click("BossResultPanel(Clone)/Items0(Clone)/Head");
			Until(() => GameObject.Find("BossResultPanel(Clone)/Items0(Clone)/Prop/item") != null);
			Assert.Equal("1." + Account.instance.mPlayer.getMainRole().mName, Text("BossResultPanel(Clone)/Items0(Clone)/Head/HeadName"));
			Assert.Equal(2, Account.instance.mBossFreeTimes);
			// the ticket is spent: the boss's entry refuses
			BattleTests.Wait(() => GameObject.Find("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss") != null, 10);
			Click("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss");
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570245, 1), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnCancel");
		}

		/// <summary>
		/// The friend, with no challenge ticket, joins through the player's recruit notice: refused for the ticket, it stays out
		/// of the player's team.
		/// </summary>
		[Fact]
		public void ARecruitJoinedWithoutATicketIsRefusedAndLeavesTheTeamAlone()
		{
			var friend = TwoPlayers("poor", "recruiter", out _, out _);
			Click("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss");
			Until(() => Open(ePanelType.BossPanel));
			Click("BossPanel(Clone)/CallBtn");
			rpc.S2C_SendChat notice;
			while ((notice = friend.Wait<rpc.S2C_SendChat>()).ex_type != 3) { }
			friend.Send(new rpc.C2S_EnterTeam { teamIdx = notice.ex_id });
			Assert.Equal(rpc.EEnterTeamResult.ETR_CurrencyNotEnough, friend.Wait<rpc.S2C_EnterTeam>().result);
			Engine.Run(0.5f);
			Assert.Equal(BossPanel.RoleCardType.Empty, BossPanel.CardInfos[1].type);
		}

		/// <summary>
		/// The friend joins the player's team by its invitation; no other team waits in the auto match, and the player's match
		/// begins the team's fight before the loading layer's 10 seconds end: both get it.
		/// </summary>
		[Fact]
		public void ATeamNoOtherTeamJoinsInTheMatchFightsAsItIs()
		{
			ServerTests.Client friend;
			rpc.s2c_player_invite_team invitation = Invited("joiner", "header", out friend);
			friend.Send(new rpc.c2s_player_invite_team { messageID = invitation.messageID, accept = true });
			Until(() => BossPanel.CardInfos[1].type == BossPanel.RoleCardType.Existing);

			Click("BossPanel(Clone)/Btn_Match");
			BattleTests.Wait(() => Open(ePanelType.BossResultPanel) || Open(ePanelType.MsgBox), 30);
			Assert.False(Open(ePanelType.MsgBox));
			Assert.Equal(rpc.EAutoMatchTeamResult.EAMTR_Ok, friend.Wait<rpc.s2c_team_automatch>().result);
		}

		/// <summary>
		/// TwoPlayers made friends (the friend applies, the player agrees), the game's player on the team boss's panel with its
		/// first empty card's invitation sent to the friend: the invitation the friend got.
		/// </summary>
		static rpc.s2c_player_invite_team Invited(string first, string second, out ServerTests.Client friend)
		{
			string name;
			friend = TwoPlayers(first, second, out name, out _);
			FriendCall.Instance.ApplyFriendByName(name);
			friend.Wait<rpc.S2C_NoticeNewRequest>();
			friend.Send(new rpc.C2S_AddFriend { mFriendGuid = Account.instance.mAccountGUID });
			friend.Wait<rpc.S2C_AddFriend>();
			Click("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Boss");
			Until(() => Open(ePanelType.BossPanel));
			Click("BossPanel(Clone)/Roles0(Clone)");
			Until(() => GameObject.Find("AidBattlePanel(Clone)/friendCell(Clone)/itemsType3/btnInvite1") != null);
			Click("AidBattlePanel(Clone)/friendCell(Clone)/itemsType3/btnInvite1");
			Click("AidBattlePanel(Clone)/BtnConfirm");
			return friend.Wait<rpc.s2c_player_invite_team>();
		}

		/// <summary>
		/// An invitation the friend leaves unanswered lapses after the 30 seconds that the friend's invitation button keeps it:
		/// the player is told of the timeout and the card is free; the friend's late answer is refused.
		/// </summary>
		[Fact]
		public void AnInvitationLeftUnansweredTimesOutForTheInviter()
		{
			ServerTests.Client friend;
			rpc.s2c_player_invite_team invitation = Invited("silent", "inviter", out friend);
			Until(() => BossPanel.CardInfos[1].type == BossPanel.RoleCardType.Inviting);
			BattleTests.Wait(() => Open(ePanelType.MsgBox), 35);
			Assert.Equal(Language.Lang(1570235), Text("MsgBoxPanel(Clone)/txtSingle"));
			Assert.Equal(BossPanel.RoleCardType.Empty, BossPanel.CardInfos[1].type);
			friend.Send(new rpc.c2s_player_invite_team { messageID = invitation.messageID, accept = true });
			Assert.False(friend.Wait<rpc.s2c_player_reply_invite_team>().isOk);
		}
	}
}
