// Stand-in for the game's server: mail, friends and chat between the accounts it holds. A message to another player goes
// to that player's open session, and what the player must find later (mails, applications, private chat) is kept on the account.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CydaVik;
using rpc;

namespace GameServer
{
	/// <summary>
	/// An account's mail and friends. Friends, applicants, mail and private chat address an account by its guid.
	/// </summary>
	public partial class ServerAccount
	{
		/// <summary>
		/// The inbox, newest first.
		/// </summary>
		public List<MailData> mails = new List<MailData>();
		public List<long> friends = new List<long>();
		/// <summary>
		/// The accounts that applied to be this account's friend, oldest first.
		/// </summary>
		public List<long> applicants = new List<long>();
		/// <summary>
		/// Friendship points each friend gave that this account has not collected yet.
		/// </summary>
		public Dictionary<long, int> helpFrom = new Dictionary<long, int>();
		/// <summary>
		/// When this account last gave each friend points, or was assisted by each friend in a battle.
		/// </summary>
		public Dictionary<long, int> helpedAt = new Dictionary<long, int>(), assistedAt = new Dictionary<long, int>();
		public bool newFriend, newApplicant;
		public int loginTime;
		/// <summary>
		/// Private chat that came while the account was not in the game.
		/// </summary>
		public List<S2C_SendChat> pendingChat = new List<S2C_SendChat>();

		/// <summary>
		/// The role the account plays, or last played.
		/// </summary>
		public ServerRole Role { get { return current ?? (roles.Count > 0 ? roles[0] : null); } }

		public static ServerAccount Find(Predicate<ServerAccount> match)
		{
			lock (accounts)
			{
				foreach (ServerAccount each in accounts.Values)
				{
					if (each.Role != null && match(each))
					{
						return each;
					}
				}
				return null;
			}
		}

		public static List<ServerAccount> All()
		{
			lock (accounts)
			{
				return new List<ServerAccount>(accounts.Values).FindAll(each => each.Role != null);
			}
		}
	}

	public partial class GameSession
	{
		/// <summary>
		/// Once a day a friend may be given points (the client counts down from the time it was given).
		/// </summary>
		const int HelpCd = 86400;
		const int Recommended = 5;
		/// <summary>
		/// Language row of the marquee that greets a role entering the game.
		/// </summary>
		const int Welcome = 1571313;
		bool welcomed;
		static long lastMail;
		static readonly string[] SlotFields = { "mAttachmentType", "mAttachmentId", "mAttachmentNum" };

		void Social()
		{
			On<C2S_GetInBoxMail>(GetInBoxMail);
			On<C2S_ReadMail>(ReadMail);
			On<C2S_DeleteInBoxMail>(DeleteMail);
			On<C2S_GetMailReward>(request => Send(TakeAttachments(request.mGuid, 0)));
			On<C2S_GetOneReward>(GetOneReward);
			On<C2S_SendMailToAccount>(SendMailToAccount);
			OnRaw(C2SProtocol.C2S_TestMail, body => TestMail());
			On<C2S_FriendSysHaveNew>(FriendSysHaveNew);
			On<C2S_GetFriendList>(GetFriendList);
			On<C2S_RecommendFriend>(RecommendFriend);
			On<C2S_SearchAccountByName>(request =>
			{
				S2C_SearchAccountByName reply = new S2C_SearchAccountByName();
				reply.mResult = Search(each => each.Role.name == request.mName, reply.mPlayerInfo);
				Send(reply);
			});
			On<C2S_SearchAccountByGuid>(request =>
			{
				S2C_SearchAccountByGuid reply = new S2C_SearchAccountByGuid();
				reply.mResult = Search(each => each.guid == request.mGuid, reply.mPlayerInfo);
				Send(reply);
			});
			On<C2S_ApplyFriend>(request => Apply(ServerAccount.Find(each => each.guid == request.mFriendGuid)));
			On<C2S_ApplyFriendByPlayerGuid>(request => Apply(ServerAccount.Find(each => each.roles.Exists(role => role.guid == request.mGuid))));
			On<C2S_ApplyFriendByPlayerName>(request => Apply(ServerAccount.Find(each => each.Role.name == request.mPlayerName)));
			On<C2S_GetApplyFriendList>(GetApplyFriendList);
			On<C2S_AddFriend>(AddFriend);
			On<C2S_DeleteApply>(DeleteApply);
			On<C2S_RemoveFriend>(RemoveFriend);
			On<C2S_FriendHelp>(FriendHelp);
			On<C2S_GetFriendShip>(GetFriendShip);
			On<C2S_GetPlayerInfo>(GetPlayerInfo);
			On<C2S_AssistFight>(AssistFight);
			OnRaw(C2SProtocol.C2S_Chat, Chat);
		}

		/// <summary>
		/// The open session of the account's entered role, or null when the player is not in the game.
		/// </summary>
		static GameSession SessionOf(ServerAccount other)
		{
			lock (live)
			{
				return live.Find(each => each.account == other && other.current != null);
			}
		}

		// ---- mail

		/// <summary>
		/// GameClient.onAccountAttrModified: the inbox's count and unread count (the main screen's mail mark).
		/// </summary>
		void SendMailCounts(ServerAccount of)
		{
			int count, unread;
			lock (of)
			{
				count = of.mails.Count;
				unread = of.mails.FindAll(mail => !mail.mIsRead).Count;
			}
			Notify(EModifiedAttributeType.MAT_InBoxMailNum, 0, count);
			Notify(EModifiedAttributeType.MAT_InBoxMailUnReadNum, 0, unread);
		}

		/// <summary>
		/// Puts a mail into the account's inbox (the oldest dropped past MaxMailCountInMem) and tells its session, if any.
		/// </summary>
		static void Deliver(ServerAccount to, MailData mail)
		{
			int max = (int)GlobalConf("MaxMailCountInMem");
			lock (to)
			{
				mail.mGuid = System.Threading.Interlocked.Increment(ref lastMail);
				mail.mSendTime = Now();
				mail.mIsnew = true;
				to.mails.Insert(0, mail);
				if (to.mails.Count > max)
				{
					to.mails.RemoveRange(max, to.mails.Count - max);
				}
			}
			GameSession session = SessionOf(to);
			if (session != null)
			{
				session.Notify(EModifiedAttributeType.MAT_NewMail, 0, 1);
				session.SendMailCounts(to);
			}
		}

		MailData FindMail(long guid)
		{
			lock (account)
			{
				return account.mails.Find(mail => mail.mGuid == guid);
			}
		}

		void GetInBoxMail(C2S_GetInBoxMail request)
		{
			S2C_GetInBoxMail reply = new S2C_GetInBoxMail();
			reply.mPerNum = request.mPerNum;
			reply.mIndex = request.mIndex;
			reply.mCurTime = Now();
			lock (account)
			{
				reply.mTotalMailNum = account.mails.Count;
				int index = Math.Min(Math.Max(request.mIndex, 0), account.mails.Count);
				reply.mailItem.AddRange(account.mails.GetRange(index, Math.Min(Math.Max(request.mPerNum, 0), account.mails.Count - index)));
			}
			Send(reply);
		}

		void ReadMail(C2S_ReadMail request)
		{
			MailData mail = FindMail(request.mGuid);
			S2C_ReadMail reply = new S2C_ReadMail();
			reply.mGuid = request.mGuid;
			reply.mResult = mail != null ? MailOptResult.MOR_OK : MailOptResult.MOR_InvalidMail;
			if (mail != null)
			{
				mail.mIsRead = true;
				mail.mIsnew = false;
			}
			Send(reply);
			SendMailCounts(account);
		}

		void DeleteMail(C2S_DeleteInBoxMail request)
		{
			S2C_DeleteInBoxMail reply = new S2C_DeleteInBoxMail();
			reply.mGuid = request.mGuid;
			lock (account)
			{
				reply.mResult = account.mails.RemoveAll(mail => mail.mGuid == request.mGuid) > 0 ? MailOptResult.MOR_OK : MailOptResult.MOR_InvalidMail;
			}
			// operator 1: the player deleted it (MaillCall.OnDeleteMail says so)
			reply.mOperator = 1;
			Send(reply);
			SendMailCounts(account);
		}

		/// <summary>
		/// Attachment slot 1..4 of a mail: MailContent reads type, id and count; a slot counts only when all three are set.
		/// </summary>
		static int[] Slot(MailData mail, int index)
		{
			return Array.ConvertAll(SlotFields, name => (int)typeof(MailData).GetProperty(name + index).GetValue(mail));
		}

		static void ClearSlot(MailData mail, int index)
		{
			foreach (string name in SlotFields)
			{
				typeof(MailData).GetProperty(name + index).SetValue(mail, 0);
			}
		}

		/// <summary>
		/// Gives the role one attachment (an item into the bag, money, or a partner); MOR_FriendPointMax when the
		/// friendship points would pass MaxFriendShip, MOR_BagFreeNotEnough when the bag can't hold the item.
		/// </summary>
		MailOptResult Give(int[] slot)
		{
			if (slot[0] == (int)MailItemType.MIT_Currency)
			{
				if (slot[1] == (int)CurrencyType.CT_Friendship && Player.Money(CurrencyType.CT_Friendship) + slot[2] > (int)GlobalConf("MaxFriendShip"))
				{
					return MailOptResult.MOR_FriendPointMax;
				}
				AddMoney((CurrencyType)slot[1], slot[2]);
			}
			else if (slot[0] == (int)MailItemType.MIT_Item)
			{
				// the bag's free cells must hold what the item's stacks there leave over
				int max = Math.Max(1, Table.Int(Table.Find("item/Itembase", "id", slot[1]), "overlayMax")), left = slot[2], free;
				lock (Player)
				{
					List<rpc.ItemData> bag = Player.items.FindAll(item => item.room == (int)RoomType.RoomType_Bag);
					free = Cells(RoomType.RoomType_Bag) - bag.Count;
					bag.FindAll(item => item.item_id == slot[1]).ForEach(item => left -= max - item.num);
				}
				if ((Math.Max(left, 0) + max - 1) / max > free)
				{
					return MailOptResult.MOR_BagFreeNotEnough;
				}
				GiveItem(slot[1], slot[2]);
			}
			else if (slot[0] == (int)MailItemType.MIT_Pet)
			{
				for (int i = 0; i < slot[2]; i++)
				{
					GivePet(slot[1]);
				}
			}
			return MailOptResult.MOR_OK;
		}

		/// <summary>
		/// Takes one slot (1..4) or, with 0, every slot of the mail; the reply carries the mail as it is left.
		/// </summary>
		S2C_GetMailReward TakeAttachments(long guid, int only)
		{
			S2C_GetMailReward reply = new S2C_GetMailReward();
			reply.mGuid = guid;
			MailData mail = FindMail(guid);
			reply.mResult = mail == null ? MailOptResult.MOR_InvalidMail : MailOptResult.MOR_NoReward;
			for (int i = 1; mail != null && i <= 4; i++)
			{
				int[] slot = Slot(mail, i);
				if ((only == 0 || only == i) && slot[0] != 0 && slot[1] != 0 && slot[2] != 0)
				{
					// what can't be given stays in the mail, and the first refusal is the answer
					MailOptResult given = Give(slot);
					if (given == MailOptResult.MOR_OK)
					{
						ClearSlot(mail, i);
					}
					if (reply.mResult == MailOptResult.MOR_NoReward || reply.mResult == MailOptResult.MOR_OK)
					{
						reply.mResult = given;
					}
				}
			}
			reply.mailItem = mail ?? new MailData();
			return reply;
		}

		void GetOneReward(C2S_GetOneReward request)
		{
			S2C_GetOneReward reply = new S2C_GetOneReward();
			reply.mGuid = request.mGuid;
			reply.index = request.index;
			reply.mResult = request.index >= 1 && request.index <= 4 ? TakeAttachments(request.mGuid, request.index).mResult : MailOptResult.MOR_NoReward;
			Send(reply);
		}

		/// <summary>
		/// A player's mail carries the sender's account guid in slot 4 (type 0, the high and low 32 bits as id and count):
		/// MailContent.SetMailFrom offers the reply for it.
		/// </summary>
		void SendMailToAccount(C2S_SendMailToAccount request)
		{
			ServerAccount to = ServerAccount.Find(each => each.guid == request.accountGuid);
			if (to == null || Player == null)
			{
				return;
			}
			MailData mail = new MailData();
			mail.mSenderAccount = account.name;
			mail.mSenderName = Player.name;
			mail.mTitle = request.sTitle;
			mail.mContent = request.sContent;
			mail.mAttachmentId4 = (int)(account.guid >> 32);
			mail.mAttachmentNum4 = (int)account.guid;
			Deliver(to, mail);
		}

		/// <summary>
		/// MaillCall.SendMail's test mail, from the system: gold, and the first two items of Config/item/Itembase.
		/// </summary>
		void TestMail()
		{
			List<Dictionary<string, string>> items = Table.Rows("item/Itembase");
			MailData mail = new MailData();
			mail.mSenderName = "系统";
			mail.mTitle = "测试邮件";
			mail.mContent = "附件：金币和道具";
			mail.mAttachmentType1 = (int)MailItemType.MIT_Currency;
			mail.mAttachmentId1 = (int)CurrencyType.CT_Gold;
			mail.mAttachmentNum1 = 100;
			mail.mAttachmentType2 = (int)MailItemType.MIT_Item;
			mail.mAttachmentId2 = Table.Int(items[0], "id");
			mail.mAttachmentNum2 = 2;
			mail.mAttachmentType3 = (int)MailItemType.MIT_Item;
			mail.mAttachmentId3 = Table.Int(items[1], "id");
			mail.mAttachmentNum3 = 1;
			Deliver(account, mail);
		}

		// ---- friends

		/// <summary>
		/// Another account as this account's friend list, search and application rows show it (UIItemFriendship).
		/// </summary>
		PlayerFriendInfo FriendInfo(ServerAccount other)
		{
			ServerRole role = other.Role;
			PlayerFriendInfo info = new PlayerFriendInfo();
			info.myaccount = account.name;
			info.myGuid = account.guid;
			info.friendaccount = other.name;
			info.mFriendGuid = other.guid;
			info.mFriendName = role.name;
			info.mFriendJob = role.job;
			info.mFriendLevel = role.level;
			info.mIsOnline = SessionOf(other) != null ? 1 : 0;
			info.mLoginTime = other.loginTime;
			info.mCurTime = Now();
			info.c_info = new ClothingInfo();
			lock (account)
			{
				int value;
				info.mHelpNum = account.helpFrom.TryGetValue(other.guid, out value) ? value : 0;
				info.mHelpAidTime = account.helpedAt.TryGetValue(other.guid, out value) ? value : 0;
				info.mAssistTime = account.assistedAt.TryGetValue(other.guid, out value) ? value : 0;
			}
			info.mHelpCd = HelpCd;
			info.mAssistCd = (int)GlobalConf("FriendAssistFightCoolDownTime");
			return info;
		}

		List<PlayerFriendInfo> FriendInfos(List<long> guids)
		{
			List<PlayerFriendInfo> list = new List<PlayerFriendInfo>();
			foreach (long guid in guids.ToArray())
			{
				ServerAccount other = ServerAccount.Find(each => each.guid == guid);
				if (other != null)
				{
					list.Add(FriendInfo(other));
				}
			}
			return list;
		}

		/// <summary>
		/// The main screen's new marks, asked for when it starts: new friends, applications, the inbox counts, and the
		/// private chat that came while the player was away; the first time, a marquee greets the role.
		/// </summary>
		void FriendSysHaveNew(C2S_FriendSysHaveNew request)
		{
			S2C_FriendSysHaveNew reply = new S2C_FriendSysHaveNew();
			List<S2C_SendChat> chat;
			lock (account)
			{
				account.loginTime = Now();
				reply.m_FriHaveNew = account.newFriend;
				reply.m_AplHaveNew = account.newApplicant;
				chat = new List<S2C_SendChat>(account.pendingChat);
				account.pendingChat.Clear();
			}
			Send(reply);
			SendMailCounts(account);
			chat.ForEach(Send);
			if (!welcomed && Player != null)
			{
				// the system's marquee to every role in the game (MarqueePanel.DealMsg), once a connection
				welcomed = true;
				S2C_SendText welcome = new S2C_SendText();
				welcome.tab = SendTextTabType.STTT_Marquee;
				welcome.lang_id = Welcome;
				welcome.name = Player.name;
				lock (live)
				{
					live.FindAll(each => each.Player != null).ForEach(each => each.Send(welcome));
				}
			}
		}

		void GetFriendList(C2S_GetFriendList request)
		{
			S2C_GetFriendList reply = new S2C_GetFriendList();
			lock (account)
			{
				account.newFriend = false;
			}
			reply.mFriendList.AddRange(FriendInfos(account.friends));
			reply.mMaxFriendNum = (int)GlobalConf("MaxFriend");
			reply.mFriendNum = reply.mFriendList.Count;
			reply.mOnlineFriendNum = reply.mFriendList.FindAll(friend => friend.mIsOnline > 0).Count;
			reply.mNowTime = Now();
			Send(reply);
		}

		/// <summary>
		/// Other roles that are not friends yet, those in the game first.
		/// </summary>
		void RecommendFriend(C2S_RecommendFriend request)
		{
			List<PlayerFriendInfo> list = new List<PlayerFriendInfo>();
			foreach (ServerAccount other in ServerAccount.All())
			{
				if (other != account && !account.friends.Contains(other.guid))
				{
					list.Add(FriendInfo(other));
				}
			}
			list.Sort((a, b) => b.mIsOnline - a.mIsOnline);
			S2C_RecommendFriend reply = new S2C_RecommendFriend();
			reply.mRecommendFriendList.AddRange(list.GetRange(0, Math.Min(Recommended, list.Count)));
			Send(reply);
		}

		/// <summary>
		/// Both searches answer the same way: the role found, or APR_NotExists.
		/// </summary>
		AddFriendResult Search(Predicate<ServerAccount> match, List<PlayerFriendInfo> found)
		{
			ServerAccount other = ServerAccount.Find(match);
			if (other != null)
			{
				found.Add(FriendInfo(other));
			}
			return other != null ? AddFriendResult.APR_Ok : AddFriendResult.APR_NotExists;
		}

		/// <summary>
		/// An application waits on the other account (told at once with S2C_NoticeNewRequest when it is in the game).
		/// </summary>
		void Apply(ServerAccount to)
		{
			S2C_ApplyFriend reply = new S2C_ApplyFriend();
			int max = (int)GlobalConf("MaxFriend");
			if (to == null)
				reply.mResult = AddFriendResult.APR_NotExists;
			else if (to == account)
				reply.mResult = AddFriendResult.APR_CantBeSelf;
			else if (account.friends.Contains(to.guid))
				reply.mResult = AddFriendResult.APR_Already;
			else if (to.applicants.Contains(account.guid))
				reply.mResult = AddFriendResult.APR_AlreadyApply;
			else if (account.friends.Count >= max)
				reply.mResult = AddFriendResult.APR_MaxFriendNum;
			else if (to.friends.Count >= max)
				reply.mResult = AddFriendResult.APR_MaxOtherFriendNum;
			else
			{
				lock (to)
				{
					to.applicants.Add(account.guid);
					if (to.applicants.Count > (int)GlobalConf("MaxFriendApplyNum"))
					{
						to.applicants.RemoveAt(0);
					}
					to.newApplicant = true;
				}
				reply.mResult = AddFriendResult.APR_Ok;
				GameSession session = SessionOf(to);
				if (session != null)
				{
					S2C_NoticeNewRequest notice = new S2C_NoticeNewRequest();
					notice.mRecommendFriendList.Add(session.FriendInfo(account));
					session.Send(notice);
				}
			}
			Send(reply);
		}

		void GetApplyFriendList(C2S_GetApplyFriendList request)
		{
			S2C_GetApplyFriendList reply = new S2C_GetApplyFriendList();
			lock (account)
			{
				account.newApplicant = false;
			}
			reply.mApplyFriendList.AddRange(FriendInfos(account.applicants));
			reply.mApplyFriendNum = reply.mApplyFriendList.Count;
			Send(reply);
		}

		/// <summary>
		/// Accepting an application: each account becomes the other's friend (the applicant told with S2C_NoticeNewFriend).
		/// </summary>
		void AddFriend(C2S_AddFriend request)
		{
			S2C_AddFriend reply = new S2C_AddFriend();
			ServerAccount other = ServerAccount.Find(each => each.guid == request.mFriendGuid);
			int max = (int)GlobalConf("MaxFriend");
			if (other == null || !account.applicants.Contains(other.guid))
				reply.mResult = AddFriendResult.APR_NotExists;
			else if (account.friends.Contains(other.guid))
				reply.mResult = AddFriendResult.APR_Already;
			else if (account.friends.Count >= max)
				reply.mResult = AddFriendResult.APR_MaxFriendNum;
			else if (other.friends.Count >= max)
				reply.mResult = AddFriendResult.APR_MaxOtherFriendNum;
			else
			{
				lock (account)
				{
					account.applicants.Remove(other.guid);
					account.friends.Add(other.guid);
				}
				lock (other)
				{
					other.applicants.Remove(account.guid);
					other.friends.Add(account.guid);
					other.newFriend = true;
				}
				reply.mResult = AddFriendResult.APR_Ok;
				GameSession session = SessionOf(other);
				if (session != null)
				{
					S2C_NoticeNewFriend notice = new S2C_NoticeNewFriend();
					notice.mRecommendFriendList.Add(session.FriendInfo(account));
					session.Send(notice);
				}
			}
			Send(reply);
		}

		void DeleteApply(C2S_DeleteApply request)
		{
			lock (account)
			{
				account.applicants.Remove(request.mFriendGuid);
			}
			S2C_DeleteApply reply = new S2C_DeleteApply();
			reply.mGuid = request.mFriendGuid;
			Send(reply);
		}

		void RemoveFriend(C2S_RemoveFriend request)
		{
			S2C_RemoveFriend reply = new S2C_RemoveFriend();
			reply.mGuid = request.mFriendGuid;
			ServerAccount other = ServerAccount.Find(each => each.guid == request.mFriendGuid);
			lock (account)
			{
				reply.mRst = (int)(account.friends.Remove(request.mFriendGuid) ? AddFriendResult.APR_Ok : AddFriendResult.APR_NotExists);
			}
			if (other != null)
			{
				lock (other)
				{
					other.friends.Remove(account.guid);
				}
			}
			Send(reply);
		}

		/// <summary>
		/// S2C_FriendHelpInfo: the friendship point buttons of the friend's row (UIItemFriendship.UpdateFriendshipPointBtn).
		/// </summary>
		void SendHelpInfo(ServerAccount other)
		{
			PlayerFriendInfo info = FriendInfo(other);
			S2C_FriendHelpInfo reply = new S2C_FriendHelpInfo();
			reply.mFriendGuid = other.guid;
			reply.mHelpNum = info.mHelpNum;
			reply.mHelpAidTime = info.mHelpAidTime;
			reply.mHelpTime = info.mHelpAidTime;
			reply.mHelpCd = info.mHelpCd;
			reply.mCurTime = info.mCurTime;
			Send(reply);
		}

		/// <summary>
		/// Friendship points earned from a friend, held at MaxFriendShip; the notice floats what was added.
		/// </summary>
		void AddFriendPoints(long from, int value)
		{
			value = Math.Max(0, Math.Min(value, (int)GlobalConf("MaxFriendShip") - Player.Money(CurrencyType.CT_Friendship)));
			AddMoney(CurrencyType.CT_Friendship, value);
			S2C_FriendSysAddFriPoint notice = new S2C_FriendSysAddFriPoint();
			notice.m_FriGuid = from;
			notice.m_nValue = value;
			Send(notice);
		}

		/// <summary>
		/// Giving a friend points, once in HelpCd: the giver earns FriendSysGiveHelp (up to MaxFriendShip), the friend may collect FriendSysGetHelp.
		/// </summary>
		void FriendHelp(C2S_FriendHelp request)
		{
			ServerAccount other = ServerAccount.Find(each => each.guid == request.mFriendGuid);
			if (other == null || Player == null || !account.friends.Contains(other.guid))
			{
				return;
			}
			int value;
			bool give;
			lock (account)
			{
				give = !account.helpedAt.TryGetValue(other.guid, out value) || Now() - value > HelpCd;
				if (give)
				{
					account.helpedAt[other.guid] = Now();
				}
			}
			if (give)
			{
				lock (other)
				{
					other.helpFrom[account.guid] = (int)GlobalConf("FriendSysGetHelp");
				}
				AddFriendPoints(other.guid, (int)GlobalConf("FriendSysGiveHelp"));
				GameSession session = SessionOf(other);
				if (session != null)
				{
					session.SendHelpInfo(account);
				}
			}
			SendHelpInfo(other);
		}

		/// <summary>
		/// Out of the battle panel's index range (partners count up from 1, monsters from 1000).
		/// </summary>
		const int AidIndex = 999999;

		/// <summary>
		/// The friend (and the society partner: SocietyPartnerAssist) goBattlePanel chose for the dungeon to enter, each
		/// maybe none (guid 0): refused as SocietyPartnerCall.OnAssistFight shows (not a friend; assisted within FriendAssistFightCoolDownTime), else the friend's main role stands by for the dungeon
		/// (ServerRole.aid; in the fight its RoleId is its job, as createRoles makes a RoleId 0 the player's actor), the
		/// time is kept for the friend row's count-down, and the player earns FriendSysAssistFight's points (its third
		/// part, as goBattlePanel shows it; up to MaxFriendShip).
		/// </summary>
		void AssistFight(C2S_AssistFight request)
		{
			S2C_AssistFight reply = new S2C_AssistFight();
			ServerAccount other = ServerAccount.Find(each => each.guid == request.FriGuid);
			int now = Now(), at;
			if (request.PartnerGuid != 0)
				SocietyPartnerAssist(request.PartnerGuid, reply);
			if (request.FriGuid != 0 && reply.rst == (int)EAssistFightRst.EAFR_Success)
			lock (account)
			{
				if (other == null || !account.friends.Contains(other.guid))
					reply.rst = (int)EAssistFightRst.EAFR_friUnFriend;
				else if (account.assistedAt.TryGetValue(other.guid, out at) && now - at <= (int)GlobalConf("FriendAssistFightCoolDownTime"))
					reply.rst = (int)EAssistFightRst.EAFR_friAssistTime;
				else
					account.assistedAt[other.guid] = now;
			}
			if (reply.rst == (int)EAssistFightRst.EAFR_Success && request.FriGuid != 0)
			{
				rpc.RoleInfo info;
				lock (other.Role) info = other.Role.Info();
				info.Index = AidIndex;
				reply.friendRst = new FriendAssistFightRst { FriGuid = other.guid, assistTime = now, roleinfo = info };
				Fighter aid = Fighter(ProtoBuf.Serializer.DeepClone(info), StatRow(info));
				aid.info.RoleId = (int)info.RoleJob;
				lock (Player) Player.aid = aid;
				string[] reward = File.ReadAllLines(Path.Combine(UnityEngine.Application.dataPath, "Resources", "Config", "global_conf.txt"))
					.First(line => line.StartsWith("FriendSysAssistFight=")).Split('=')[1].Split(',');
				AddFriendPoints(other.guid, int.Parse(reward[2]));
			}
			Send(reply);
		}

		/// <summary>
		/// Collecting the points a friend gave (up to MaxFriendShip).
		/// </summary>
		void GetFriendShip(C2S_GetFriendShip request)
		{
			ServerAccount other = ServerAccount.Find(each => each.guid == request.mFriendGuid);
			if (other == null || Player == null)
			{
				return;
			}
			int value;
			lock (account)
			{
				if (account.helpFrom.TryGetValue(other.guid, out value))
				{
					account.helpFrom.Remove(other.guid);
				}
			}
			if (value > 0)
			{
				AddFriendPoints(other.guid, value);
			}
			SendHelpInfo(other);
		}

		/// <summary>
		/// A player's details (FriendDetailsPanel from a chat speaker's name), or bRst false for an unknown account.
		/// </summary>
		void GetPlayerInfo(C2S_GetPlayerInfo request)
		{
			ServerAccount other = ServerAccount.Find(each => each.guid == request.AccountGuid);
			S2C_GetPlayerInfo reply = new S2C_GetPlayerInfo();
			reply.bRst = other != null;
			if (other != null)
			{
				ServerRole role = other.Role;
				reply.Account = other.name;
				reply.AccountGuid = other.guid;
				reply.AccountName = role.name;
				reply.Job = (int)role.job;
				reply.mLevel = role.level;
				reply.IsOnline = SessionOf(other) != null;
				reply.c_Info = new ClothingInfo();
			}
			Send(reply);
		}

		// ---- chat

		/// <summary>
		/// ChatMessageCall.SendChatMsg: the channel, its id (a private message's: the friend's account guid), the text and an
		/// option (on the world channel, a barrage: 1 paid with MaxDmCost friendship points, 2 with an advanced barrage, the
		/// item of goods 650012). World chat goes to every role in the game, a private message to the friend and back
		/// (kept for the friend's next login when away), a society or team message to the members in the game (InChannel).
		/// </summary>
		void Chat(ByteArray body)
		{
			ChannelType channel = (ChannelType)body.ReadInt();
			long id = body.ReadInt64();
			string text = body.ReadUTFBytes(body.ReadInt());
			int option = body.ReadInt();
			if (Player == null || text.Length == 0)
			{
				return;
			}
			S2C_SendChat chat = new S2C_SendChat();
			chat.ct = channel;
			chat.idx = -1;
			chat.name = Player.name;
			chat.guid = account.guid;
			chat.msg = text;
			chat.from = MsgFromType.MSG_Null;
			if (channel == ChannelType.CH_World && option > 0 && !Barrage(option, Player.name + "：" + text))
			{
				return;
			}
			List<GameSession> to = new List<GameSession>();
			lock (live)
			{
				to.AddRange(live.FindAll(each => each.Player != null && (channel == ChannelType.CH_World || each == this || InChannel(each, channel, id))));
			}
			if (channel == ChannelType.CH_PM)
			{
				ServerAccount friend = ServerAccount.Find(each => each.guid == id);
				GameSession session = friend != null ? SessionOf(friend) : null;
				if (session != null)
					to.Add(session);
				else if (friend != null)
					lock (friend) friend.pendingChat.Add(chat);
			}
			to.ForEach(each => each.Send(chat));
		}

		/// <summary>
		/// A barrage's price, then S2C_SendText to every role in the game (BarrageManager.DealMsg: an advanced one as
		/// STTT_BarrageEx); false when the price can't be paid.
		/// </summary>
		bool Barrage(int option, string text)
		{
			if (option == 1 && !AddMoney(CurrencyType.CT_Friendship, -Table.Int(Table.Find("Global", "Name", "MaxDmCost"), "Value")))
			{
				return false;
			}
			if (option == 2)
			{
				int itemId = Table.Int(Table.Find("Shop", "id", 650012), "itemId");
				rpc.ItemData stack;
				lock (Player)
				{
					stack = Player.items.Find(item => item.item_id == itemId && item.room == (int)RoomType.RoomType_Bag);
				}
				if (stack == null)
				{
					return false;
				}
				TakeItem(stack, 1);
			}
			S2C_SendText barrage = new S2C_SendText();
			barrage.tab = option == 2 ? SendTextTabType.STTT_BarrageEx : SendTextTabType.STTT_Barrage;
			barrage.msgs.Add(text);
			barrage.account_id = account.guid;
			lock (live)
			{
				live.FindAll(each => each.Player != null).ForEach(each => each.Send(barrage));
			}
			return true;
		}
	}
}
