/*
 * Shows the player's VIP level, set once in Awake, and closes itself to open either the VIP page
 * or the shop's gem tab.
 */
using UnityEngine;

public class VipResultPanel : ViewPanel
{
	public UILabel Label_Vip;

	private void Awake()
	{
		Label_Vip.text = "VIP " + Account.instance.VipInfo.VipLevel;
	}

	public void OnClick_ShowVip()
	{
		UIManager.Instance.ClosePanel(ePanelType.VipResultPanel, 0f);
		UIManager.Instance.ShowPanel(ePanelType.VipPanel, 0f);
	}

	public void OnClick_ContinueBuy()
	{
		UIManager.Instance.ClosePanel(ePanelType.VipResultPanel, 0f);
		ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
		shopPanel.ShowSub(Goods.SubShopType.Gem, 1);
	}
}
