/*
 * Shows the result of a shop purchase. Awake fades the open shop panel out, or hides the buy-again
 * button if there is none. SetData fills in the item icon, the title, the text and the sound. Each
 * button fades the shop back in and closes this panel, then either buys the same goods again or
 * calls ShowBuyResult. SetData has to run before the buttons are used, because it stores goods.
 */
using UnityEngine;
using rpc;

public class ShopBuyResultPanel : ViewPanel 
{
	public UILabel titleLB;
	public UILabel textLB;
	public GameObject btn_BuyAgain;
	public GameObject btn_OK;
	Goods goods;
	ItemBase item;

	void Awake()
	{
		ShopPanel panel = UIManager.Instance.GetPanel(ePanelType.ShopPanel) as ShopPanel;
		if (panel == null)
		{
			HideBuyAgain();
			return;
		}	

		TweenAlpha.Begin(panel.gameObject, 0.2f, 0f);
		Util.FadeTo(panel.clothingBG.gameObject, 0f, 0.2f);
	}

	void Start()
	{
		GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Shop_ItemResult);
	}

	/// <summary>
	/// With buy-again hidden, OK moves to x = 0.
	/// </summary>
	void HideBuyAgain()
	{
		btn_BuyAgain.SetActive(false);
		Vector3 target = btn_OK.transform.localPosition;
		target.x = 0;
		btn_OK.transform.localPosition = target;
	}
	//将物品信息展示在界面中
	public void SetData(Goods goods,ItemBase item, ShopCurrencyInfo currencyInfo = null)
	{
		// If no item was given, it falls back to the item for currencyInfo.ItemID. If that also
		// fails, it logs a warning and leaves the panel unfilled.
		this.goods = goods;
		this.item = item;
		if (this.item == null)  //不能通过商品ID获取道具时（有可能道具 id和商品 id已经不一样了）
		{
			item = this.item = ItemFactory.Instance.GetItemData(currencyInfo.ItemID);
		}
		if (this.item == null)
		{
			Debug.LogWarning("未找到商品道具！ 商品id：" + goods.id);
			return;
		}
		// This changes the overlay number on the item object that was passed in.
		if (item.m_ItemType == eItemType.Medicine_Battle || item.m_ItemType == eItemType.Medicine_Normal)  //药品只有一个
			item.m_OverlayNumber = 1;
	
		// The icon is placed under the title's parent at its origin, with its collider disabled so
		// it does not react to clicks.
		GameObject itemGo = BagPanel.GetItemAssets(eUIItemType.Item);
		itemGo.name = "item";
		UIItem icon = itemGo.GetComponent<UIItem>();
		icon.m_globalId = item.m_GlobalId;

		icon.Init(item, null, false);
		icon.textCount.gameObject.SetActive(false);  
        icon.textName.gameObject.SetActive(false);
        icon.mask.gameObject.SetActive(false);
      
		itemGo.transform.parent = titleLB.transform.parent;
		itemGo.transform.localPosition = Vector3.zero;
		itemGo.transform.localScale = Vector3.one;
        itemGo.GetComponent<BoxCollider>().enabled = false;

		// For currency rewards the amount is shown under the icon in an enlarged, freely resizing
		// label.
		if (currencyInfo != null)
		{
            icon.textLevel.text = currencyInfo.nNum + "";//在货币图标下展示礼金数量
            icon.textLevel.fontSize = 40;
            icon.textLevel.overflowMethod = UILabel.Overflow.ResizeFreely;
            icon.textLevel.transform.localPosition = new Vector3(0, -50f);
		}

		// Ornaments get the type name plus the item name as their title. Other equipment uses a
		// formatted title that includes the limit level. Clothing weapons, headwear and cloaks
		// hide buy-again.
		if (item.m_ItemType == eItemType.Equip)
		{
			Equip equip = item as Equip;
			if (equip.m_EquipType == eEquipType.Ornaments)
			{
				titleLB.text = Equip.GetEquipTypeName(equip.m_EquipType) + " " + Language.Lang(equip.m_NameId);
			}
			else
			{
                titleLB.text = Language.Lang(1570112, equip.m_LimitLevel, Equip.GetEquipTypeName(equip.m_EquipType), Language.Lang(equip.m_NameId));
			}
            textLB.text = Language.Lang(1570113, 
                Language.Lang(1570114,ConstantManager.Instance.mQulityName[(int)equip.m_Quality] ,Language.Lang(equip.m_NameId)));

			if (equip.m_EquipType == eEquipType.Clothing_Weapons || equip.m_EquipType == eEquipType.Clothing_HeadWear || equip.m_EquipType == eEquipType.Clothing_Cloak)
			{
				HideBuyAgain();
			}

            UIMusic.Instance.PlayUISound(eMusicType.CoinGet);
		}
		else
		{
			titleLB.text = Language.Lang(goods.nameId);
            // Goods whose id, written in decimal, starts with "659" show the item description.
            // Other goods repeat the title.
            if((goods.id  +"").StartsWith("659")) 
            {
                textLB.text = Language.Lang(1570113,Language.Lang(item.m_DescriptionId));
            }
            else
            {
                textLB.text = Language.Lang(1570113, titleLB.text);
            }
			icon.bg.gameObject.SetActive(false);  //头顶的小人动图标

            // Partner fragments skip the sound here.
            if (item.m_ItemType !=eItemType.PartnerFragment) //商品是碎片音效由服务器的奖励播放
            {
                UIMusic.Instance.PlayUISound(eMusicType.CoinGet);
            }
		}
	}

	/// <summary>
	/// Closes this panel before starting the new purchase of the same goods.
	/// </summary>
	public void OnClick_BuyAgain()
	{
		ShopPanel panel = UIManager.Instance.GetPanel(ePanelType.ShopPanel) as ShopPanel;
		if(panel != null)
		{
			TweenAlpha.Begin(panel.gameObject, 0.2f, 1f);
			Util.FadeTo(panel.clothingBG.gameObject, 1f, 0.2f);
		}
		UIManager.Instance.ClosePanel(ePanelType.ShopBuyResultPanel);
		ShopManager.Instance.BuyGoods(goods);
	}

	/// <summary>
	/// After restoring the shop's visibility it hands off to ShopManager.ShowBuyResult.
	/// </summary>
	public void OnClick_Ok()
	{
		ShopPanel panel = UIManager.Instance.GetPanel(ePanelType.ShopPanel) as ShopPanel;
		if(panel != null)
		{
			TweenAlpha.Begin(panel.gameObject, 0.2f, 1f);
			Util.FadeTo(panel.clothingBG.gameObject, 1f, 0.2f);
		}
		UIManager.Instance.ClosePanel(ePanelType.ShopBuyResultPanel);
		ShopManager.Instance.ShowBuyResult();
	}
}
