/*
 * For activity 3, makes the button found at BG/Sprite under this page open the shop panel on its
 * gem sub-shop.
 */
using CydaVik;
using rpc;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ActivityFirstCharge : Activity
{
    protected override int GetActivityId()
    {
        return 3;
    }

    protected override void Awake()
    {
        base.Awake();
        // EventDelegate.Set replaces any handlers already on onClick, so ShowGemShop is the only
        // click action left.
        UIButton button = base.transform.FindComponent<UIButton>("BG/Sprite");
        EventDelegate.Set(button.onClick, new EventDelegate.Callback(this.ShowGemShop));
    }

    private void ShowGemShop()
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Gem, 1);
    }
}
