/*
 * For activity 1, makes the button at BG/Sprite open the gem sub-shop and fills the start and end
 * time labels from the Recharge activity item.
 */
using CydaVik;
using rpc;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ActivityRecharge : Activity
{
    protected override int GetActivityId()
    {
        return 1;
    }

    protected override void Awake()
    {
        base.Awake();
        UIButton button = base.transform.FindComponent<UIButton>("BG/Sprite");
        EventDelegate.Set(button.onClick, new EventDelegate.Callback(this.ShowGemShop));

        ActivityItem item = ActivityManager.GetActivityItem((int)eActivityId.Recharge);
        // Both show times are converted to local time and formatted as year/month/day
        // hours:minutes:seconds.
        base.transform.FindComponent<UILabel>("BG/StartTime").text = string.Format("{0:yyyy/MM/dd HH:mm:ss}", GlobalManager.Instance.GetLocalTime(item.showStartTime));
        base.transform.FindComponent<UILabel>("BG/EndTime").text = string.Format("{0:yyyy/MM/dd HH:mm:ss}", GlobalManager.Instance.GetLocalTime(item.showEndTime));
    }

    private void ShowGemShop()
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Gem, 1);
    }
}
