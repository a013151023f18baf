// Stand-in for the game's server: sign-in (Config/item/signup), the open-service prizes, VIP (Config/vip/vip_reward),
// the first-recharge gift (Config/vip/recharge_gift) and recharge orders. The billing backend is not here: an order
// stays unpaid unless a test's own call to Paid says otherwise.
using System;
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// The month's sign-ins (the n-th takes the month's day-n row) and the date of the last.
		/// </summary>
		public int signIns;
		public DateTime lastSignIn;
		/// <summary>
		/// Gems bought (the VIP progress) and the VIP levels whose gift was taken.
		/// </summary>
		public int vipExp;
		public List<int> vipGifts = new List<int>();
		/// <summary>
		/// AccountInfo.FirstRecharge: 1 once a recharge is paid, with 4 added when its gift is taken.
		/// </summary>
		public int firstRecharge;

		public bool CanSignIn { get { return lastSignIn != DateTime.Today; } }

		/// <summary>
		/// The highest level of Config/vip/vip_reward whose needGem the gems bought reach.
		/// </summary>
		public AccountVipInfo Vip()
		{
			AccountVipInfo info = new AccountVipInfo();
			foreach (Dictionary<string, string> row in Table.Rows("vip/vip_reward"))
			{
				if (vipExp >= Table.Int(row, "needGem"))
				{
					info.VipLevel = Math.Max(info.VipLevel, Table.Int(row, "level"));
				}
			}
			info.VipExp = vipExp;
			info.VipGiftGetLevel.AddRange(vipGifts);
			return info;
		}
	}

	public partial class GameSession
	{
		/// <summary>
		/// The orders given out, by serial: the session that asked and the product.
		/// </summary>
		static readonly Dictionary<string, KeyValuePair<GameSession, string>> orders = new Dictionary<string, KeyValuePair<GameSession, string>>();

		void Welfare()
		{
			On<C2S_GetSignInItem>(request => Send(SignInItems()));
			On<C2S_SignIN>(SignIn);
			On<C2S_OpenServiceActivities>(request =>
			{
				S2C_OpenServiceActivities reply = new S2C_OpenServiceActivities();
				reply.achievement.AddRange(Achievements(true));
				Send(reply);
			});
			On<C2S_GetActivitieRewards>(request =>
			{
				S2C_GetActivitieRewards reply = new S2C_GetActivitieRewards();
				reply.result = TakeAchievement(request.ActivitieID, true);
				Send(reply);
				if (reply.result == EGetRewardResult.EGR_Ok)
				{
					S2C_ModifyOpenServiceActivities modified = new S2C_ModifyOpenServiceActivities();
					modified.achievement = Achievements(true).Find(a => a.AchieveID == request.ActivitieID);
					Send(modified);
				}
				SendAchievementCount();
			});
			On<C2S_VipGetGiftRequest>(VipGift);
			On<C2S_AccountGetRechargeGift>(request =>
			{
				S2C_GetRechargeGiftResult reply = new S2C_GetRechargeGiftResult();
				reply.result = ERechargeGiftResult.ERGR_Fail;
				if (Player.firstRecharge == 1 && GiveRewards(Table.Rows("vip/recharge_gift")[0]["gifts"]) == EGetRewardResult.EGR_Ok)
				{
					Player.firstRecharge |= 4;
					reply.result = ERechargeGiftResult.ERGR_Success;
					SendFirstRecharge();
				}
				Send(reply);
			});
			On<C2S_IapGetOrderSerial>(request =>
			{
				S2C_IapGetOrderSerial reply = new S2C_IapGetOrderSerial();
				reply.iapType = request.iapType;
				reply.productID = request.productID;
				if (Table.Find("Shop_gem_product", "productId", request.productID ?? string.Empty) != null)
				{
					lock (orders)
					{
						reply.orderSerial = "order" + Guid.NewGuid().ToString("N");
						orders[reply.orderSerial] = new KeyValuePair<GameSession, string>(this, request.productID);
					}
				}
				Send(reply);
			});
		}

		/// <summary>
		/// The month's rows of Config/item/signup (by day), and the day whose row the next sign-in takes.
		/// </summary>
		S2C_GetSignInItem SignInItems()
		{
			S2C_GetSignInItem reply = new S2C_GetSignInItem();
			reply.mDay = Player.signIns + (Player.CanSignIn ? 1 : 0);
			List<Dictionary<string, string>> rows = Table.Rows("item/signup").FindAll(row => Table.Int(row, "month") == DateTime.Today.Month);
			rows.Sort((a, b) => Table.Int(a, "day") - Table.Int(b, "day"));
			foreach (Dictionary<string, string> row in rows)
			{
				SignInItem item = new SignInItem();
				item.mId = Table.Int(row, "id");
				item.mDay = Table.Int(row, "day");
				item.mItemId = Table.Int(row, "itemId");
				item.mIsGet = item.mDay <= Player.signIns;
				reply.mItemList.Add(item);
			}
			return reply;
		}

		/// <summary>
		/// Today's sign-in takes the next day's row: its item (a currency item as its money), doubled where a VIP level the role holds lists that day.
		/// Another the same day, or a row that is not the next, is refused (mRst 1).
		/// </summary>
		void SignIn(C2S_SignIN request)
		{
			S2C_SignIN reply = new S2C_SignIN();
			reply.mId = request.mId;
			reply.mRst = 1;
			SignInItem next = SignInItems().mItemList.Find(item => item.mId == request.mId && !item.mIsGet);
			if (next != null && Player.CanSignIn && next.mDay == Player.signIns + 1)
			{
				Player.signIns++;
				Player.lastSignIn = DateTime.Today;
				int vip = Player.Vip().VipLevel;
				bool twice = Table.Rows("vip/vip_reward").Exists(row => Table.Int(row, "level") <= vip && Array.IndexOf(row["signInDoubleDays"].Split(','), next.mDay.ToString()) >= 0);
				// a currency item (ItemFactory's rule: the first digit is the item type, the next two the currency) gives its money
				string id = next.mItemId.ToString();
				if (id[0] - '0' == (int)eItemType.Currency)
				{
					AddMoney((CurrencyType)int.Parse(id.Substring(1, 2)), twice ? 2 : 1);
				}
				else
				{
					GiveItem(next.mItemId, twice ? 2 : 1);
				}
				reply.mRst = 0;
			}
			Send(reply);
		}

		/// <summary>
		/// A VIP level's gift (giftItems), once, for a role of that level or higher; refused (EVG_Fail) below it.
		/// </summary>
		void VipGift(C2S_VipGetGiftRequest request)
		{
			S2C_VipGetGiftRequest reply = new S2C_VipGetGiftRequest();
			reply.nVipLevel = request.nVipLevel;
			Dictionary<string, string> row = Table.Find("vip/vip_reward", "level", request.nVipLevel);
			if (Player.vipGifts.Contains(request.nVipLevel))
			{
				reply.nResult = EVipGiftGet.EVG_AlreadyHave;
			}
			else if (row == null || Player.Vip().VipLevel < request.nVipLevel || GiveRewards(row["giftItems"]) != EGetRewardResult.EGR_Ok)
			{
				reply.nResult = EVipGiftGet.EVG_Fail;
			}
			else
			{
				Player.vipGifts.Add(request.nVipLevel);
				reply.nResult = EVipGiftGet.EVG_Success;
				SendVip();
			}
			Send(reply);
		}

		void SendVip()
		{
			S2C_AccountVipInfo info = new S2C_AccountVipInfo();
			info.VipInfo = Player.Vip();
			Send(info);
		}

		void SendFirstRecharge()
		{
			S2C_AccountFirstRecharge notice = new S2C_AccountFirstRecharge();
			notice.FirstRecharge = Player.firstRecharge;
			Send(notice);
		}

		/// <summary>
		/// The billing backend's notice that an order was paid, which nothing here sends: only a test calls it. The
		/// goods' gems (Config/Shop itemCount of the product's goods) arrive, count toward VIP and the first recharge.
		/// </summary>
		public static bool Paid(string orderSerial)
		{
			KeyValuePair<GameSession, string> order;
			lock (orders)
			{
				if (!orders.TryGetValue(orderSerial, out order))
				{
					return false;
				}
				orders.Remove(orderSerial);
			}
			GameSession session = order.Key;
			Dictionary<string, string> goods = Table.Find("Shop", "id", Table.Find("Shop_gem_product", "productId", order.Value)["id"]);
			int gems = Table.Int(goods, "itemCount");
			session.AddMoney(CurrencyType.CT_Gem, gems);
			lock (session.Player)
			{
				session.Player.vipExp += gems;
				session.Player.firstRecharge |= 1;
				session.Player.gemsBoughtToday = (session.Player.boughtDay == DateTime.Today ? session.Player.gemsBoughtToday : 0) + gems;
				session.Player.boughtDay = DateTime.Today;
			}
			session.SendVip();
			session.SendFirstRecharge();
			S2C_IapPurchaseProduct reply = new S2C_IapPurchaseProduct();
			reply.isOk = true;
			session.Send(reply);
			return true;
		}
	}
}
