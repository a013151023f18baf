/*
 * Builds the growth-reward page. Awake requests the activity data, loads one fixed goods entry and
 * sets the buy button from a local shop task value. HandleMsg fills the level and global reward
 * grids from the reply and then refreshes the button again. Buying goes through OnClickBtn, which
 * checks that the goods are not already bought and that the activity is running, then shows a
 * price confirmation whose callback calls ShopManager.BuyGoods.
 */
using System.Collections.Generic;
using UnityEngine;
using rpc;
using CydaVik;

public class ActivityGrowReward : Activity
{
    /// <summary>
    /// Loaded in Awake. Its price, currency and name fill the confirmation dialog, and the same
    /// object is what gets bought.
    /// </summary>
    public Goods goods;
	/// <summary>
	/// Holds the items from the last non-empty reply; an empty reply only refreshes their button
	/// states.
	/// </summary>
	private List<GrowRewardItem> m_GroupRewardItemList = new List<GrowRewardItem>();
	//整个UI的prefab
	public GameObject prefab;
	public UIGrid m_LevelGrid;
	public UIGrid m_GlobalGrid;
	public UILabel  m_BuyCountLebel;
	public UIButton m_BuyButton;
	/// <summary>
	/// Comes from the reply's m_BuyCount and is shown through m_BuyCountLebel.
	/// </summary>
	public int buyCount;
    /// <summary>
    /// Language ids for the buy-button label in its bought and not-bought states.
    /// </summary>
    private const int AlreadyBuy = 1570336;
    private const int WantoBuy = 1571216;
    public static ActivityGrowReward instance;
	protected override int GetActivityId()
	{
		// 成长奖励
		return (int)eActivityId.Grow;
	}

	protected override void Awake()
	{
		base.Awake();

        // 发送协议请求活动成长奖励
		C2S_ActivityGrow msg = new C2S_ActivityGrow();
		ShieldingPanel.ShowLoadingLayer(true);
		UnityNetWork.instance.SendRPC<C2S_ActivityGrow>(msg);
		instance = this;
        goods = ShopManager.Instance.GetGoods(640008);
        // The button state is set once here from local data, before the reply arrives, and again
        // in HandleMsg.
        UpdateBuyStatus();
    }

	public static void HandleMsg(object o)
	{
		if (instance == null)
		{
			return;
		}
		// 得到协议数据
		ShieldingPanel.ShowLoadingLayer(false);
		S2C_ActivityGrow msg = (S2C_ActivityGrow)o;
		instance.FillActivityGrow(msg);
        instance.UpdateBuyStatus();
    }

    public void OnClickBtn()
    {
        // A shop task value above zero at key 31 means the goods were already bought;
        // UpdateBuyStatus uses the same test. This check runs before the activity-running check.
        int value = AccountTaskValue.GetInstance().GetTaskValue((int)eActivityListIndex.Shop, 31);
        if (value > 0)
        {
            MsgBox.Show(Language.Lang(1571158), MsgBox.Null);
            return;
        }

        if (!ActivityManager.Instance.IsRun((int)eActivityId.Grow))
        {
            MsgBox.Show("活动未开启！", MsgBox.Null);
            return;
        }

        // Confirming the dialog calls ConfirmBuy.
        MsgBox.Show(Language.Lang(1570106, goods.CurrencyNum,
            ShopManager.Instance.GetCurrencyTypeName(goods.currencyType), Language.Lang(goods.nameId)), MsgBox.Null, ConfirmBuy);
    }

    private void UpdateBuyStatus()
    {
        int value = AccountTaskValue.GetInstance().GetTaskValue((int)eActivityListIndex.Shop, 31);
        // Expects a child object named "Label" under the buy button.
        UILabel buttonLabel = m_BuyButton.gameObject.transform.FindChild("Label").GetComponent<UILabel>();
        if (value > 0)
        {
            buttonLabel.text = Language.Lang(AlreadyBuy);
            m_BuyButton.isEnabled = false;
        }
        else
        {
            buttonLabel.text = Language.Lang(WantoBuy);
            m_BuyButton.isEnabled = true;
        }
    }

    private void ConfirmBuy(string param)
    {
        ShopManager.Instance.BuyGoods(goods);
    }

	private void FillActivityGrow(S2C_ActivityGrow msg)
	{
		buyCount = msg.m_BuyCount;
		m_BuyCountLebel.text = Language.Lang(1000000964, buyCount);
		// An empty award list keeps the existing items and only refreshes their buttons, so the
		// grids are not rebuilt.
		if (msg.m_award.Count==0)
		{
			foreach (GrowRewardItem item in m_GroupRewardItemList)
			{
				item.UpdateButtonStatus();
			}
			return;
		}
		m_GroupRewardItemList.Clear();
		// 刷新界面
		for (int i = 0; i < msg.m_award.Count; ++i)
		{
			GrowRewardItem item = null;
			// Award type 0 goes to the level grid with the level text; any other type goes to the
			// global grid.
			if (msg.m_award[i].m_type==0)//等级
			{
				item = NGUITools.AddChild(m_LevelGrid.gameObject, prefab).GetComponent<GrowRewardItem>();
				item.lables[0].text = Language.Lang(1000000957, msg.m_award[i].m_reqValue);
			}
			else
			{
				item = NGUITools.AddChild(m_GlobalGrid.gameObject, prefab).GetComponent<GrowRewardItem>();
				item.lables[0].text = Language.Lang(1571183, msg.m_award[i].m_reqValue);
			}
			item.rewardCount = msg.m_award[i].m_Item.Count;
			// At most N_REWARD rewards are shown, while rewardCount above keeps the full count.
			for (int j = 0; j < GrowRewardItem.N_REWARD && j < msg.m_award[i].m_Item.Count; ++j)
			{
				Attachment attach = msg.m_award[i].m_Item[j];
				item.rewardDatas[j].SetData(attach.m_type, attach.m_Id, attach.m_num);
			}
			item.activityId = GetActivityId();
			item.awardId = msg.m_award[i].m_awardId;
			item.awardType = msg.m_award[i].m_type;
			item.reqValue = msg.m_award[i].m_reqValue;
			item.UpdateButtonStatus();
			item.RegGetButtonEvent();
			m_GroupRewardItemList.Add(item);
		}
		// Both grids are repositioned because awards of either type may have been added.
		m_LevelGrid.repositionNow = true;
		m_GlobalGrid.repositionNow = true;
	}
}
