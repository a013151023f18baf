/*
 * Presents the first-recharge gift: four reward slots filled with fixed item ids, plus a claim
 * button whose text and visibility follow Account.isFirstRecharge. Its effects are hidden while
 * certain other panels are open.
 */
using UnityEngine;

public class FirstRechargePanel : ViewPanel
{
    public UILabel Label_GetGift;
    public GameObject[] Effects;
    public GameObject[] rewards;

	void Awake() {
        init();
        FlashGetGiftBtn();
	}

    private void init()
    {
        int[] ids = new int[4] { 60100330, 60100331, 60100332, 60100333 };
        int index=0;
        // rewards must have at most four entries, because each entry takes the next id from the
        // four-element array.
        foreach (GameObject reward in rewards)
        {
            RewardData data = reward.GetComponent<RewardData>();
            data.Num.gameObject.SetActive(false);
            data.SetData(1, ids[index++], 1);

        }
    }
    public void FlashGetGiftBtn()
    {
        Label_GetGift.text = Language.Lang(Account.instance.isFirstRecharge==0?LocalConfigTable.LocalConfigID.FirstRechargePanel_GetGift_new:
            LocalConfigTable.LocalConfigID.FirstRechargePanel_GetGift_again);
        // Zero selects the "new" text, any other value the "again" text; bit 4 hides the button's
        // parent.
        if ((Account.instance.isFirstRecharge & 4) == 4)
        {
            Label_GetGift.transform.parent.gameObject.SetActive(false);
        }
    }

    void Update() {
        // Runs every frame, so the effects hide whenever PartnerShow or IconTipsPanel is active.
        bool activeFlag = !UIManager.Instance.GetPanelActive(ePanelType.PartnerShow)&&!UIManager.Instance.GetPanelActive(ePanelType.IconTipsPanel);
        for (int i = 0; i < Effects.Length; ++i) {
            Effects[i].SetActive(activeFlag);
        }
	}

    public void OnClick_Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.FirstRechargePanel,0);
    }
    public void OnClick_GetGift()
    {//直接领取奖励
        // A nonzero isFirstRecharge sends the claim request; zero opens the shop on its gem tab
        // instead.
        if(Account.instance.isFirstRecharge != 0)
        {//领取奖励
            rpc.C2S_AccountGetRechargeGift req = new rpc.C2S_AccountGetRechargeGift();        
		    CydaVik.UnityNetWork.instance.SendRPC(req);
            return;
        }
        else
        {//商店
            ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
            panel.ShowSub(Goods.SubShopType.Gem);
        }
    }
}
