/*
 * Shows the player's VIP progress toward the next level and a browsable page for one VIP level at
 * a time. Each page holds that level's numbered privilege list, gift items and claim state.
 * curContentLevel is the page being viewed. The Pre/Next buttons move it, and event 105 redraws
 * both the progress bar and the current page. Claiming a gift sends an RPC for the viewed level.
 */
using rpc;
using UnityEngine;

public class VipPanel : ViewPanel
{
	public UILabel Label_VipExp;

	public UILabel Label_Describ;

	public UISprite Sprite_VipExpLine;

	public Sprite_VipIcon vipIcon;

	public UISprite DescribBg;

	public UILabel Label_Vip;

	public UILabel Label_Pre;

	public UILabel Label_Next;

	public UILabel Label_PrivilegeContent;

	public UILabel Label_GetGift;

	public UIScrollView ScrollView_Privilege;

	public UISprite[] Sprite_GiftItems;

	public UISprite Sprite_NewPre;

	public UISprite Sprite_NewNext;

	public GameObject Btn_GetGift;

	/// <summary>
	/// Holds the label's inspector color, so it can be restored after the "not reached" state turns
	/// it green.
	/// </summary>
	private Color labelGetGiftColor;

	private int curContentLevel;

	/// <summary>
	/// The initial page is the player's level. Level 0 is raised to 1 because FlashContent ignores
	/// level 0.
	/// </summary>
	private void Awake()
	{
		labelGetGiftColor = Label_GetGift.color;
		curContentLevel = Account.instance.VipInfo.VipLevel;
		if (curContentLevel == 0)
		{
			curContentLevel = 1;
		}
		FlashContent(curContentLevel);
		FlashVIP();
		// Registered here and unregistered in OnDestroy, so a destroyed panel is not called back.
		OZEventManager.Instance.register(105, EventFlashVIP);
	}

	private void OnDestroy()
	{
		OZEventManager.Instance.unregister(105, EventFlashVIP);
	}

	private void EventFlashVIP(int i, params object[] args)
	{
		FlashVIP();
		FlashContent(curContentLevel);
	}

	/// <summary>
	/// Measures progress against the next level, or the current one at max. For example, VIP 2 with
	/// 300 exp and 500 needed for VIP 3 shows "300 / 500", a 200-gem shortfall and a 210 px bar
	/// (350 * 300 / 500). At max the bar is full and the exp label hidden.
	/// </summary>
	private void FlashVIP()
	{
		int vipLevel = Account.instance.VipInfo.VipLevel;
		int level = (!VipConfig.Instance.IsMax(vipLevel)) ? (vipLevel + 1) : vipLevel;
		VipData vipData = VipConfig.Instance.GetVipData(level);
		Label_VipExp.text = Account.instance.VipInfo.VipExp + " / " + vipData.needGem;
		Label_VipExp.gameObject.SetActive(!VipConfig.Instance.IsMax(vipLevel));
		Label_Describ.text = ((!VipConfig.Instance.IsMax(vipLevel)) ? Language.Lang(1570870, vipData.needGem - Account.instance.VipInfo.VipExp, level) : Language.Lang(1000001006));
		float shownExp = (!VipConfig.Instance.IsMax(vipLevel)) ? Account.instance.VipInfo.VipExp : vipData.needGem;
		Sprite_VipExpLine.width = (int)(350f * shownExp / (float)vipData.needGem);
		Sprite_VipExpLine.gameObject.SetActive(Account.instance.VipInfo.VipExp > 0);
		vipIcon.FlashVip(vipLevel);
	}

	/// <summary>
	/// Redraws the page for level. It returns early for a missing level or level 0. Pre is hidden
	/// at level 1 and Next at max level, which keeps the buttons within range.
	/// </summary>
	private void FlashContent(int level)
	{
		VipData vipData = VipConfig.Instance.GetVipData(level);
		if (vipData == null || vipData.level == 0)
		{
			return;
		}
		Label_Pre.transform.parent.gameObject.SetActive(level != 1);
		Label_Next.transform.parent.gameObject.SetActive(!VipConfig.Instance.IsMax(level));
		Label_Pre.text = Language.Lang(1570873) + "\n" + "VIP" + (level - 1);
		Label_Next.text = Language.Lang(1570873) + "\n" + "VIP" + (level + 1);
		Sprite_NewPre.gameObject.SetActive(false);
		Sprite_NewNext.gameObject.SetActive(false);
		// Checks the viewed level and its two neighbours against the player's level and claimed
		// gifts.
		int[] levels = new int[3]
		{
			level - 1,
			level,
			level + 1
		};
		// For the viewed level (i == 1), the label shows one of three states: not reached (green,
		// no button), already claimed, or claimable (button shown). A neighbour gets only a "new"
		// marker when it is reached but unclaimed. For example, VIP 3 with gifts 1 and 2 claimed,
		// viewing 3: level 2 shows nothing, level 3 shows the button, level 4 shows nothing.
		for (int i = 0; i != 3; i++)
		{
			int tierLevel = levels[i];
			if (Account.instance.VipInfo.VipLevel < tierLevel)
			{
				if (i == 1)
				{
					Label_GetGift.text = Language.Lang(1570875, level);
					Label_GetGift.color = Color.green;
					Btn_GetGift.SetActive(false);
				}
			}
			else if (Account.instance.VipInfo.VipGiftGetLevel.Contains(tierLevel))
			{
				if (i == 1)
				{
					Label_GetGift.text = Language.Lang(1570876);
					Label_GetGift.color = labelGetGiftColor;
					Btn_GetGift.SetActive(false);
				}
			}
			else if (i == 1)
			{
				Label_GetGift.text = Language.Lang(1570397);
				Label_GetGift.color = labelGetGiftColor;
				Btn_GetGift.SetActive(true);
			}
			else if (i == 0)
			{
				Sprite_NewPre.gameObject.SetActive(true);
			}
			else
			{
				Sprite_NewNext.gameObject.SetActive(true);
			}
		}
		Label_Vip.text = "VIP." + level;
		Label_PrivilegeContent.text = string.Empty;
		// Fifteen slots, one per assignment below. A slot left empty is skipped when joining, and
		// the fifth slot is always empty.
		string[] lines = new string[15];
		int lineIndex = 0;
		int lineNumber = 0;
		// lineNumber numbers only the non-empty lines, so the list stays 1, 2, 3 … with no gaps.
		lines[lineIndex++] = ++lineNumber + "." + Language.Lang(1570854, vipData.needGem, vipData.level);
		lines[lineIndex++] = ((vipData.addBuyCountDic[VipData.EVipAddShopBuyCount.EVASC_AddBuyMove] > 0) ? (++lineNumber + "." + Language.Lang(1570855, vipData.addBuyCountDic[VipData.EVipAddShopBuyCount.EVASC_AddBuyMove])) : string.Empty);
		lines[lineIndex++] = ((vipData.addBuyCountDic[VipData.EVipAddShopBuyCount.EVASC_AddBuyChallenge] > 0) ? (++lineNumber + "." + Language.Lang(1570856, vipData.addBuyCountDic[VipData.EVipAddShopBuyCount.EVASC_AddBuyChallenge])) : string.Empty);
		lines[lineIndex++] = ((vipData.addBuyCountDic[VipData.EVipAddShopBuyCount.EVASC_AddBuyGold] > 0) ? (++lineNumber + "." + Language.Lang(1570857, vipData.addBuyCountDic[VipData.EVipAddShopBuyCount.EVASC_AddBuyGold])) : string.Empty);
		lines[lineIndex++] = string.Empty;
		string doubleDays = string.Empty;
		// Joins the double-sign-in days with commas and strips the trailing one. For example, days
		// 1 and 15 give "1,15".
		for (int j = 0; j != vipData.signInDoubleGiftDays.Count; j++)
		{
			doubleDays = doubleDays + vipData.signInDoubleGiftDays[j] + ",";
		}
		if (doubleDays.Length > 0)
		{
			doubleDays = doubleDays.Remove(doubleDays.Length - 1, 1);
		}
		// Only a list that joins to exactly "0" leaves this line out.
		lines[lineIndex++] = ((doubleDays != "0") ? (++lineNumber + "." + Language.Lang(1570859, doubleDays)) : string.Empty);
		lines[lineIndex++] = ((vipData.addArenaChanllengeCount > 0) ? (++lineNumber + "." + Language.Lang(1570860, vipData.addArenaChanllengeCount)) : string.Empty);
		lines[lineIndex++] = ((vipData.addEndlessFightCount > 0) ? (++lineNumber + "." + Language.Lang(1570861, vipData.addEndlessFightCount)) : string.Empty);
		lines[lineIndex++] = ((vipData.addSociatyAdventure_BuyCount > 0) ? (++lineNumber + "." + Language.Lang(1570862, vipData.addSociatyAdventure_BuyCount)) : string.Empty);
		lines[lineIndex++] = ((vipData.addSociatyLeveling_PublishCellCount > 0) ? (++lineNumber + "." + Language.Lang(1570863, vipData.addSociatyLeveling_PublishCellCount)) : string.Empty);
		lines[lineIndex++] = ((vipData.addSociatyLeveling_UndertakeCellCount > 0) ? (++lineNumber + "." + Language.Lang(1570864, vipData.addSociatyLeveling_UndertakeCellCount)) : string.Empty);
		lines[lineIndex++] = ((vipData.addPartnerCount_TopLimit > 0) ? (++lineNumber + "." + Language.Lang(1570865, vipData.addPartnerCount_TopLimit)) : string.Empty);
		lines[lineIndex++] = ((!vipData.open_FreeResetSkill) ? string.Empty : (++lineNumber + "." + Language.Lang(1570866)));
		lines[lineIndex++] = ((!vipData.open_FreeOrnamentCell) ? string.Empty : (++lineNumber + "." + Language.Lang(1570867)));
		lines[lineIndex++] = ((!vipData.open_FreeMedicineCell) ? string.Empty : (++lineNumber + "." + Language.Lang(1570868)));
		// Each kept line gets a three-character "\n \n" separator, and the next statement strips
		// the last one. The first line is never empty, so there is always a separator to remove.
		for (int k = 0; k != lines.Length; k++)
		{
			Label_PrivilegeContent.text += ((lines[k].Length == 0) ? string.Empty : (lines[k] + "\n \n"));
		}
		Label_PrivilegeContent.text = Label_PrivilegeContent.text.Remove(Label_PrivilegeContent.text.Length - 3, 3);
		ScrollView_Privilege.ResetPosition();
		// Clears the previous page's gift view from each slot and hides all slots, so a level with
		// fewer gifts leaves no stale slots.
		for (int l = 0; l != Sprite_GiftItems.Length; l++)
		{
			if (Sprite_GiftItems[l].transform.childCount > 0)
			{
				Object.Destroy(Sprite_GiftItems[l].transform.GetChild(0).gameObject);
			}
			Sprite_GiftItems[l].gameObject.SetActive(false);
		}
		// Gift m goes into slot m. Type 1 is an item, type 2 a currency, and any other type still
		// activates its slot with nothing in it.
		for (int m = 0; m != vipData.giftItemIds.Count; m++)
		{
			switch (vipData.giftItemIds[m].mType)
			{
			case 1:
			{
				ItemBase itemData = ItemFactory.Instance.GetItemData(vipData.giftItemIds[m].mId);
				GameObject itemAssets = BagPanel.GetItemAssets(eUIItemType.Item);
				UIItem uiItem = itemAssets.GetComponent<UIItem>();
				// Handlers, drag and press scaling are switched off, so the bag item acts only as
				// a display, with its count moved into the name as " X" plus the amount.
				uiItem.handler = null;
				uiItem.dropHandler = null;
				uiItem.Init(itemData, Account.instance.mPlayer.getMainRole(), false);
				uiItem.textCount.gameObject.SetActive(false);
				uiItem.textLevel.gameObject.SetActive(false);
				uiItem.textName.fontSize = 24;
				uiItem.textName.height = 24;
				uiItem.textName.overflowMethod = UILabel.Overflow.ShrinkContent;
				uiItem.textName.transform.localPosition = new Vector3(0f, -77f, 0f);
				uiItem.textName.width = 200;
				uiItem.textName.text = uiItem.textName.text + " X" + vipData.giftItemIds[m].mNum;
				itemAssets.GetComponent<UIButtonScale>().enabled = false;
				itemAssets.GetComponent<UIDragObject>().enabled = false;
				uiItem.btnItem.onDrag = null;
				itemAssets.transform.parent = Sprite_GiftItems[m].transform;
				itemAssets.transform.localPosition = Vector3.zero;
				itemAssets.transform.localScale = Vector3.one;
				break;
			}
			case 2:
			{
				GameObject vipItem = Object.Instantiate(ResourceManager.Instance.LoadSync("NewUI/GameUI/ElementsForUI/VipItem")) as GameObject;
				CurrencyType currencyType = (CurrencyType)vipData.giftItemIds[m].mId;
				UISprite icon = vipItem.GetComponent<UISprite>();
				icon.spriteName = ConstantManager.Instance.mCurrencyIcon[currencyType];
				icon.GetComponentInChildren<UILabel>().text = vipData.giftItemIds[m].mNum + string.Empty;
				vipItem.transform.parent = Sprite_GiftItems[m].transform;
				vipItem.transform.localPosition = Vector3.zero;
				vipItem.transform.localScale = Vector3.one;
				// A collider is needed for the click that opens the currency's tip panel.
				vipItem.AddComponent<BoxCollider>().size = new Vector2(122f, 122f);
				UIEventListener listener = vipItem.AddComponent<UIEventListener>();
				listener.onClick = delegate
				{
					IconTipsPanel.ShowPanel(2, (int)currencyType, 1);
				};
				break;
			}
			}
			Sprite_GiftItems[m].gameObject.SetActive(true);
		}
	}

	public void OnClick_Close()
	{
		UIManager.Instance.ClosePanel(ePanelType.VipPanel, 0f);
	}

	public void OnClick_BuyGem()
	{
		OnClick_Close();
		ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
		shopPanel.ShowSub(Goods.SubShopType.Gem, 1);
	}

	/// <summary>
	/// The level changes before the redraw. The Pre and Next buttons are hidden at the ends, which
	/// keeps the level in range.
	/// </summary>
	public void OnClick_Pre()
	{
		FlashContent(--curContentLevel);
	}

	public void OnClick_Next()
	{
		FlashContent(++curContentLevel);
	}

	public void OnClick_GetGift()
	{
		// The request claims the gift for the page being viewed, not for the player's current
		// level.
		C2S_VipGetGiftRequest request = new C2S_VipGetGiftRequest();
		request.nVipLevel = curContentLevel;
		CydaVik.UnityNetWork.instance.SendRPC(request);
	}
}
