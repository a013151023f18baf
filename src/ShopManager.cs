using System;
using System.Collections.Generic;
using rpc;
using UnityEngine;

/// <summary>
/// 商城：商品表、涨价表、首充返利、计费商品号、按购买次数的描述；购买请求和结果。
/// </summary>
public class ShopManager
{
	/// <summary>
	/// Bonus gems of a gem goods, the first time (rateIndex is its task id in group 6) and after.
	/// </summary>
	public class sFirstRechage
	{
		public int rateIndex;
		public int firstRechargeNum;
		public int firstRechageTotalNum;
		public int normalRechargeNum;
		public int normalRechageTotalNum;
	}

	private static ShopManager m_Instance;
	public static ShopManager Instance
	{
		get
		{
			if (m_Instance == null)
				m_Instance = new ShopManager();
			return m_Instance;
		}
	}

	/// <summary>
	/// Raised when the server confirms a purchase.
	/// </summary>
	public event Action<Goods> onPurchased;
	/// <summary>
	/// The VIP level rose; ShowBuyResult shows the VIP panel once.
	/// </summary>
	public bool bShowVipUpgrade;

	private Dictionary<int, Goods> m_Goods = new Dictionary<int, Goods>();
	private List<Goods> m_GoodsOrder = new List<Goods>();
	private Dictionary<int, SortedList<int, float>> m_PriceUp = new Dictionary<int, SortedList<int, float>>();
	private Dictionary<int, SortedList<int, int>> m_CountItemDesc = new Dictionary<int, SortedList<int, int>>();
	private Dictionary<int, sFirstRechage> m_FirstRecharge = new Dictionary<int, sFirstRechage>();
	private Dictionary<int, string> m_GemProduct = new Dictionary<int, string>();
	private S2C_BuyItem m_BuyResult;

	/// <summary>
	/// Rows after the header, split on tabs; blank rows are left out.
	/// </summary>
	private static List<string[]> ReadRows(string tData)
	{
		List<string[]> rows = new List<string[]>();
		string[] lines = tData.Split('\n');
		for (int i = 1; i < lines.Length; i++)
		{
			string line = lines[i].TrimEnd('\r');
			if (line.Trim().Length > 0)
				rows.Add(line.Split('\t'));
		}
		return rows;
	}

	/// <summary>
	/// Columns in the order of Goods' fields: id, icon, color, nameId, descriptionId, subShopType,
	/// itemId, itemCount, currencyType, currencyNum, limitNum, isHideNoLimitNum, onSaleRoleLevel,
	/// onSaleVipLevel, offSaleRoleLevel, offSaleVipLevel, vip_AddLimitNumType, iconType, isShowResult,
	/// normalFreeCount, freeColdTime, isFreeCountReset, isPriceUp, shopActiveType, buy10GoodesId,
	/// storeType, storeNum, forceShowFree. Flags are 0 or 1; an off-sale level of 0 means never.
	/// </summary>
	public void ParseGoodsData(string tData)
	{
		foreach (string[] c in ReadRows(tData))
		{
			int i = 0;
			Goods g = new Goods();
			g.id = int.Parse(c[i++]);
			g.icon = c[i++];
			g.color = c[i++];
			g.nameId = int.Parse(c[i++]);
			g.DescriptionId = int.Parse(c[i++]);
			g.subShopType = (Goods.SubShopType)int.Parse(c[i++]);
			g.itemId = int.Parse(c[i++]);
			g.itemCount = int.Parse(c[i++]);
			g.currencyType = (CurrencyType)int.Parse(c[i++]);
			g.CurrencyNum = float.Parse(c[i++], System.Globalization.CultureInfo.InvariantCulture);
			g.LimitNum = int.Parse(c[i++]);
			g.isHideNoLimitNum = c[i++] == "1";
			g.onSaleRoleLevel = int.Parse(c[i++]);
			g.onSaleVipLevel = int.Parse(c[i++]);
			g.offSaleRoleLevel = int.Parse(c[i++]);
			g.offSaleVipLevel = int.Parse(c[i++]);
			g.vip_AddLimitNumType = (VipData.EVipAddShopBuyCount)int.Parse(c[i++]);
			g.iconType = (Goods.GoodsIconType)int.Parse(c[i++]);
			g.isShowResult = c[i++] == "1";
			g.normalFreeCount = int.Parse(c[i++]);
			g.freeColdTime = int.Parse(c[i++]);
			g.isFreeCountReset = c[i++] == "1";
			g.isPriceUp = c[i++] == "1";
			g.shopActiveType = (EShopActiveType)int.Parse(c[i++]);
			g.buy10GoodesId = int.Parse(c[i++]);
			g.storeType = (Goods.eGoodsStoreType)int.Parse(c[i++]);
			g.storeNum = int.Parse(c[i++]);
			g.forceShowFree = c[i++] == "1";
			if (!m_Goods.ContainsKey(g.id))
				m_GoodsOrder.Add(g);
			else
				m_GoodsOrder[m_GoodsOrder.IndexOf(m_Goods[g.id])] = g;
			m_Goods[g.id] = g;
		}
	}

	/// <summary>
	/// Columns: goodsId, buyCount, price; the price holds from that many purchases on.
	/// </summary>
	public void ParsePriceUp(string tData)
	{
		foreach (string[] c in ReadRows(tData))
		{
			int id = int.Parse(c[0]);
			if (!m_PriceUp.ContainsKey(id))
				m_PriceUp[id] = new SortedList<int, float>();
			m_PriceUp[id][int.Parse(c[1])] = float.Parse(c[2], System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Columns: goodsId, rateIndex, firstRechargeNum, firstRechageTotalNum, normalRechargeNum,
	/// normalRechageTotalNum.
	/// </summary>
	public void ParseRechageRate(string tData)
	{
		foreach (string[] c in ReadRows(tData))
		{
			sFirstRechage r = new sFirstRechage();
			r.rateIndex = int.Parse(c[1]);
			r.firstRechargeNum = int.Parse(c[2]);
			r.firstRechageTotalNum = int.Parse(c[3]);
			r.normalRechargeNum = int.Parse(c[4]);
			r.normalRechageTotalNum = int.Parse(c[5]);
			m_FirstRecharge[int.Parse(c[0])] = r;
		}
	}

	/// <summary>
	/// Columns: goodsId, productId (the id the store's billing knows the goods by).
	/// </summary>
	public void ParseGemProductData(string tData)
	{
		foreach (string[] c in ReadRows(tData))
			m_GemProduct[int.Parse(c[0])] = c[1];
	}

	/// <summary>
	/// Columns: goodsId, buyCountTotal, descriptionId; the text holds from that many purchases on.
	/// </summary>
	public void ParseCountItemData(string tData)
	{
		foreach (string[] c in ReadRows(tData))
		{
			int id = int.Parse(c[0]);
			if (!m_CountItemDesc.ContainsKey(id))
				m_CountItemDesc[id] = new SortedList<int, int>();
			m_CountItemDesc[id][int.Parse(c[1])] = int.Parse(c[2]);
		}
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public Goods GetGoods(int id)
	{
		Goods goods;
		m_Goods.TryGetValue(id, out goods);
		return goods;
	}

	/// <summary>
	/// The goods of the sub shop on sale at the main role's level and the VIP level, in table order;
	/// never null.
	/// </summary>
	public List<Goods> GetGoodsList(Goods.SubShopType subShopType)
	{
		List<Goods> list = new List<Goods>();
		foreach (Goods g in m_GoodsOrder)
		{
			if (g.subShopType == subShopType && IsOnSale(g, RoleLevel, Account.instance.VipInfo.VipLevel))
				list.Add(g);
		}
		return list;
	}

	private static int RoleLevel
	{
		get { return Account.instance.mPlayer != null && Account.instance.mPlayer.getMainRole() != null ? Account.instance.mPlayer.getMainRole().mLevel : 0; }
	}

	private static bool IsOnSale(Goods g, int roleLevel, int vipLevel)
	{
		return roleLevel >= g.onSaleRoleLevel && (g.offSaleRoleLevel <= 0 || roleLevel < g.offSaleRoleLevel)
			&& vipLevel >= g.onSaleVipLevel && (g.offSaleVipLevel <= 0 || vipLevel < g.offSaleVipLevel);
	}

	/// <summary>
	/// The price after buyCount purchases: the row with the highest count not above it, else the base
	/// price.
	/// </summary>
	public float GetGoodsPriceUp(int goodsId, int buyCount)
	{
		SortedList<int, float> prices;
		float price = -1f;
		if (m_PriceUp.TryGetValue(goodsId, out prices))
		{
			foreach (KeyValuePair<int, float> pair in prices)
			{
				if (pair.Key <= buyCount)
					price = pair.Value;
			}
		}
		if (price < 0f)
		{
			Goods goods = GetGoods(goodsId);
			price = goods != null ? goods.OriginCurrencyNum : 0f;
		}
		return price;
	}

	/// <summary>
	/// The description after buyCountTotal purchases, -1 when the table has none.
	/// </summary>
	public int GetCountItemDesc(int goodsId, int buyCountTotal)
	{
		SortedList<int, int> descs;
		int desc = -1;
		if (m_CountItemDesc.TryGetValue(goodsId, out descs))
		{
			foreach (KeyValuePair<int, int> pair in descs)
			{
				if (pair.Key <= buyCountTotal)
					desc = pair.Value;
			}
		}
		return desc;
	}

	/// <summary>
	/// Returns null for goods without a first top-up bonus.
	/// </summary>
	public sFirstRechage GetFirstRecharge(int goodsId)
	{
		sFirstRechage r;
		m_FirstRecharge.TryGetValue(goodsId, out r);
		return r;
	}

	/// <summary>
	/// The name of the currency's item (item id 60100300 + type), else the sell-type text.
	/// </summary>
	public string GetCurrencyTypeName(CurrencyType type)
	{
		ItemBase item = ItemFactory.Instance.GetItemData(IconTipsPanel.GetCurrencyItemId(type));
		return item != null ? Language.Lang(item.m_NameId) : ItemBase.GetSellTypeText(type);
	}

	/// <summary>
	/// Whether the bag and/or the partner list has room for storeNum more.
	/// </summary>
	public bool CheckStore(Goods goods)
	{
		bool bag = BagManager.Instance.CellCount - BagManager.Instance.SortItemList.Count >= goods.storeNum;
		bool partner = Account.instance.mPlayer.mPetNum + goods.storeNum <= Account.instance.mMaxPetNum;
		switch (goods.storeType)
		{
			case Goods.eGoodsStoreType.Bag:
				return bag;
			case Goods.eGoodsStoreType.Partner:
				return partner;
			case Goods.eGoodsStoreType.BagAndPartner:
				return bag && partner;
		}
		return true;
	}

	/// <summary>
	/// Goods paid in money go to the store's billing; the others are asked of the server, which checks
	/// limits and balances. Short of gems, the gem shop is offered at once.
	/// </summary>
	public void BuyGoods(Goods goods)
	{
		if (goods == null)
			return;
		if (goods.currencyType == CurrencyType.CT_RMB || goods.currencyType == CurrencyType.CT_NTDollar || goods.currencyType == CurrencyType.CT_Dollar)
		{
			string productId;
			m_GemProduct.TryGetValue(goods.id, out productId);
			IapManager.Instance.Payment(InitGame.instance.iapType, productId, goods);
			return;
		}
		if (goods.currencyType == CurrencyType.CT_Gem && Account.instance.mGoldMoney < goods.CurrencyNum)
		{
			MsgBox.Show(Language.Lang(1570104), MsgBox.Null, GoGemShop);
			return;
		}
		OnProtocol_c2s_BuyItem(goods);
	}

	public void OnProtocol_c2s_BuyItem(Goods goods)
	{
		C2S_BuyItem msg = new C2S_BuyItem();
		msg.shopid = goods.id;
		msg.eActiveType = goods.shopActiveType;
		CydaVik.UnityNetWork.instance.SendRPC<C2S_BuyItem>(msg);
	}

	/// <summary>
	/// The server's answer to C2S_BuyItem: listeners hear of the goods; a lottery opens its panel and
	/// the result (for goods that show one) waits for it, other goods show theirs now.
	/// </summary>
	public void OnBuyItem(object o)
	{
		S2C_BuyItem msg = (S2C_BuyItem)o;
		if (msg.err != EShopError.ESE_Ok)
		{
			if (msg.err == EShopError.ESE_BagFull)
				MsgBox.Show(1500003, MsgBox.Null);
			else if (msg.err == EShopError.ESE_NotEnoughCurrency && GetGoods(msg.shopid) != null && GetGoods(msg.shopid).currencyType == CurrencyType.CT_Gem)
				MsgBox.Show(Language.Lang(1570104), MsgBox.Null, GoGemShop);
			else if (msg.err == EShopError.ESE_NotEnoughCurrency && GetGoods(msg.shopid) != null && GetGoods(msg.shopid).currencyType == CurrencyType.CT_Gold)
				MsgBox.Show(Language.Lang(1570497), MsgBox.Null, (param) => ShopPanel.OpenPanel());
			else
				Debug.LogWarning("buy goods " + msg.shopid + " failed: " + msg.err);
			return;
		}
		Goods goods = GetGoods(msg.shopid);
		if (goods == null)
			return;
		if (onPurchased != null)
			onPurchased(goods);
		m_BuyResult = goods.isShowResult ? msg : null;
		if (msg.eActiveType == EShopActiveType.ESAT_LotteryItem || msg.eActiveType == EShopActiveType.ESAT_LotteryPet)
		{
			LotteryPanel panel = UIManager.Instance.ShowPanel(ePanelType.LotteryPanel) as LotteryPanel;
			if (panel != null)
				panel.InitData(msg);
			return;
		}
		if (m_BuyResult != null)
			ShowBuyResult();
	}

	/// <summary>
	/// The server's count of purchases and free claims of goods: each replaces the account's record of its goods; the
	/// open shop and the main screen's free mark are refreshed.
	/// </summary>
	public void OnSyncShopGoodsInfo(object o)
	{
		foreach (ShopGoodsInfo info in ((S2C_SyncShopGoodsInfo)o).shopGoodsInfo)
		{
			Account.instance.mShopGoodsInfo.RemoveAll(a => a.mShopId == info.mShopId);
			Account.instance.mShopGoodsInfo.Add(info);
		}
		ShopPanel shop = UIManager.Instance.GetPanel(ePanelType.ShopPanel) as ShopPanel;
		if (shop != null)
			shop.FlashSub();
		MainPanel main = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
		if (main != null)
			main.CheckShopFree();
	}

	/// <summary>
	/// Shows the waiting buy result, or else the VIP upgrade that is waiting. A partner bought shows in PartnerShow
	/// (S2C_PlayerGetPet with exhibit), not here.
	/// </summary>
	public void ShowBuyResult()
	{
		S2C_BuyItem msg = m_BuyResult;
		m_BuyResult = null;
		if (msg != null && msg.roleinfo.Count == 0)
		{
			Goods goods = GetGoods(msg.shopid);
			ShopBuyResultPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopBuyResultPanel) as ShopBuyResultPanel;
			if (panel != null && goods != null)
				panel.SetData(goods, ItemFactory.Instance.GetItemData(goods.itemId), msg.currencyinfo.Count > 0 ? msg.currencyinfo[0] : null);
			return;
		}
		if (bShowVipUpgrade)
		{
			bShowVipUpgrade = false;
			GameClient.instance.ShowVipUpgrade();
		}
	}

	public void GoGemShop(string param)
	{
		ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
		shopPanel.ShowSub(Goods.SubShopType.Gem);
	}

	/// <summary>
	/// Goods that go on sale on the way from oldLevel to newLevel are marked new.
	/// </summary>
	public void UpdateNewFlagByRoleLevelUp(int oldLevel, int newLevel)
	{
		int vip = Account.instance.VipInfo.VipLevel;
		foreach (Goods g in m_GoodsOrder)
		{
			if (g.subShopType != Goods.SubShopType.Invisible && !IsOnSale(g, oldLevel, vip) && IsOnSale(g, newLevel, vip))
				Account.instance.addToNewOnSaleGoods(g.id);
		}
	}

	public void UpdateNewFlagByVipLevelUp(int oldVipLevel, int newVipLevel)
	{
		int level = RoleLevel;
		foreach (Goods g in m_GoodsOrder)
		{
			if (g.subShopType != Goods.SubShopType.Invisible && !IsOnSale(g, level, oldVipLevel) && IsOnSale(g, level, newVipLevel))
				Account.instance.addToNewOnSaleGoods(g.id);
		}
	}

	/// <summary>
	/// Whether the sub shop holds goods marked new.
	/// </summary>
	public bool IsNewOnSale(Goods.SubShopType subShopType)
	{
		foreach (int id in Account.instance.getNewOnSaleGoods())
		{
			Goods goods = GetGoods(id);
			if (goods != null && goods.subShopType == subShopType)
				return true;
		}
		return false;
	}
}
