/*
 * Opens a tip panel showing one reward's icon with its count hidden, plus a name and description
 * read from item data; a currency id is first mapped to its item id.
 */
using rpc;
using UnityEngine;

public class IconTipsPanel : ViewPanel
{
	public RewardData Icon;

	public UILabel Describe;

	public UILabel Name;

	public static void ShowPanel(int type, int id, int num = 1)
	{
		IconTipsPanel iconTipsPanel = UIManager.Instance.ShowPanel(ePanelType.IconTipsPanel, 0f) as IconTipsPanel;
		iconTipsPanel.init(type, id, num);
	}

	public static int GetCurrencyItemId(CurrencyType type)
	{
		// A currency's item id is its enum value plus a fixed base, so the enum order must match
		// the item id order.
		return (int)type + 60100300;
	}

	private void init(int type, int id, int num)
	{
		this.Icon.SetData(type, id, num);
		this.Icon.Num.gameObject.SetActive(false);
		int itemId = id;
		if (type == 2)
		{
			itemId = IconTipsPanel.GetCurrencyItemId((CurrencyType)id);
		}
		ItemBase itemData = ItemFactory.Instance.GetItemData(itemId);
		this.Describe.text = Language.Lang(itemData.TipsId, new object[0]);
		this.Name.text = Language.Lang(itemData.m_NameId, new object[0]);
	}

	public void OnClick_Close()
	{
		UIManager.Instance.ClosePanel(ePanelType.IconTipsPanel, 0f);
	}
}
