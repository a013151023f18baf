/*
 * Shows the account name, VIP level and month-card status, and routes three buttons to closing
 * this panel, the VIP panel or the gem page of the shop. Awake fills every label once and
 * subscribes FlashCell2 to VIP-change events, so the VIP row refreshes while the panel is open.
 * OnDestroy removes that subscription. The month-card row is drawn only from Awake.
 */
using UnityEngine;
public class AccountInfoPanel : ViewPanel
{
    public UILabel Label_AccountName;
    public UILabel Label_VipInfo;
    public Sprite_VipIcon vipIcon;
    public UILabel Label_MonthCard;
    public UISprite Sprite_MonthCard;
    void Awake()
    {
        Label_AccountName.text = Language.Lang(1570882) + Account.instance.mAccountName;
        // FlashCell2 ignores both parameters; 0 only satisfies the event-handler signature.
        FlashCell2(0);
        FlashCell3();
        OZEventManager.Instance.register(OZEventName.Event_VipChanged, FlashCell2);//信息变化了刷新VIP界面数据,当数据变化
    }
    void OnDestroy()
    {
        // Pairs with the register call in Awake, so the handler is removed when the panel goes
        // away.
        OZEventManager.Instance.unregister(OZEventName.Event_VipChanged, FlashCell2);
    }
    private void FlashCell2(int i, params object[] args)
    {
        int nVipLevel = Account.instance.VipInfo.VipLevel;
        // A level of 0 or below gets its own text; any higher level is passed as a format
        // argument.
        Label_VipInfo.text = nVipLevel <= 0 ? Language.Lang(1570880) : Language.Lang(1570879, nVipLevel);
        vipIcon.FlashVip(nVipLevel);
    }
    private void FlashCell3()
    {
        // The test is strictly greater, so a due time equal to the current second still counts as
        // an active card.
        if (GlobalManager.Instance.GetTimeSecond() > Account.instance.mMonthCardDue)
        {
            Label_MonthCard.text = "[3E3122]" + Language.Lang(1570881) + "[-]";
            Sprite_MonthCard.spriteName = "UI_shezhi_icon_yueka1";
        }
        else
        {
            // The due value is read as seconds from 1970-01-01 with no time-zone conversion; for
            // example, 86400 gives 1970/1/2, printed without zero padding.
            System.DateTime time = new System.DateTime(1970, 1, 1);
            time = time.AddSeconds(Account.instance.mMonthCardDue);
            Label_MonthCard.text = "[3E3122]" + Language.Lang(3100078) + Language.Lang(1570626) + "[-]\n[FF0000]" + time.Year + "/" + time.Month + "/" + time.Day + "[-]";
            Sprite_MonthCard.spriteName = "UI_shezhi_icon_yueka0";
        }
    }

    public void OnClick_Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.AccountInfoPanel);
    }
    public void OnClick_Cell2()
    {
        UIManager.Instance.ShowPanel(ePanelType.VipPanel);
    }
    public void OnClick_Cell3()
    {
        // The cast result is used without a null check, so ShowPanel must return a ShopPanel for
        // this type.
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Gem, 1);
    }
}
