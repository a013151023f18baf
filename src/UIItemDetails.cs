/*
 * Shows the detail card for one inventory item and turns its buttons into server requests. Init
 * stores the item and its two position contexts, then sends it to the Set…Info method for its item
 * type. That method fills the labels and sets btnLeftType and btnRightType, which the click
 * handlers later branch on. Selling, equipping, storing, taking out, unequipping and using each
 * build a C2S message and send it with UnityNetWork. Closing plays the alpha tweens in reverse;
 * OnFinishedTweenAlpha closes DetailsPanel once they finish. curRole must be assigned before Init,
 * because every Set…Info reads curRole.mLevel.
 */
using System;
using System.Collections.Generic;
using CydaVik;
using rpc;
using UnityEngine;

public class UIItemDetails : MonoBehaviour
{
	/// <summary>
	/// Static, so every details card shares it. It is cleared after the first alpha tween finishes
	/// on any instance, and that card's alpha is then forced to 1.
	/// </summary>
	public static bool isFirstOpen = true;

	public UILabel name;

	public UILabel function;

	public UISprite quality;

	public UITexture iconBg;

	public UITexture icon;

	public UILabel mainTxt1;

	public UILabel mainTxt2;

	public UILabel mainTxtLv;

	public UISprite mainIconPrice;

	public UILabel mainTxtPrice;

	public UILabel propertyTxt;

	public UILabel maxUpgrade;

	public UILabel otherTxt;

	public UILabel description;

	public UILabel txtCompare;

	public Transform tsfLeft;

	public Transform tsfCenter;

	public Transform tsfCompare;

	public Transform tsfRight;

	public UILabel btnLeft;

	public UILabel btnRight;

	public UITexture mainProperty;

	public TweenPosition tp;

	public TweenAlpha ta;

	public ItemBase ib;

	/// <summary>
	/// The context the item is shown from. It selects the data source (bag or storehouse) for
	/// selling and using, and together with sidePosType it picks which buttons Set…Info shows.
	/// </summary>
	private ePositionType posType;

	private ePositionType sidePosType;

	private eBtnLeftType btnLeftType;

	private eBtnRightType btnRightType;

	/// <summary>
	/// Ability-rate gain of the equip's current strengthen level over level 0. SetEquipInfo sets it
	/// and GetProperty reads it, so GetProperty has to run after it is set. A value of 0 or less
	/// hides every bonus text.
	/// </summary>
	private float rateDiffer;

	public Role curRole;

	/// <summary>
	/// Holds whatever slot the compare scan in SetEquipInfo or SetMedicineInfo last read.
	/// OnClick_Compare opens this item as the compare card.
	/// </summary>
	private Equip equipCompare;

	/// <summary>
	/// Set only when SetEquipInfo sees the None/Details context. It makes OnClick_Close close just
	/// the compare card and skips the compare-slot scan.
	/// </summary>
	private bool isComparePanel;

	/// <summary>
	/// Read by OnFinishedTweenAlpha, so a reverse tween started by OnClick_Close ends with the
	/// panel closed.
	/// </summary>
	private bool isClickClose;

	/// <summary>
	/// Clears the prefab's placeholder texts and sprites. Labels that Init never fills for a given
	/// item type then stay empty.
	/// </summary>
	private void Awake()
	{
		quality.spriteName = string.Empty;
		name.text = string.Empty;
		function.text = string.Empty;
		mainTxt1.text = string.Empty;
		mainTxt2.text = string.Empty;
		mainTxtLv.text = string.Empty;
		mainIconPrice.spriteName = string.Empty;
		mainTxtPrice.text = string.Empty;
		propertyTxt.text = string.Empty;
		maxUpgrade.text = string.Empty;
		otherTxt.text = string.Empty;
	}

	private void Start()
	{
		// The finish callback serves both the opening tween and the reverse tween that
		// OnClick_Close starts.
		ta.SetOnFinished(OnFinishedTweenAlpha);
		GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Equip_Tips, eGuideTriggerType.None);
	}

	public void OnFinishedTweenAlpha()
	{
		if (isClickClose)
		{
			UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
		}
		if (isFirstOpen)
		{
			isFirstOpen = false;
			GetComponent<UIWidget>().alpha = 1f;
		}
	}

	/// <summary>
	/// Write-only switch that turns on or off the first TweenRotation and the first TweenAlpha
	/// found in the children.
	/// </summary>
	public bool Enabled
	{
		set
		{
			GetComponentInChildren<TweenRotation>().enabled = value;
			GetComponentInChildren<TweenAlpha>().enabled = value;
		}
	}

	public void OnClick_Close()
	{
		// On the compare card, closing only removes the compare card and leaves the main details
		// open.
		if (isComparePanel)
		{
			DetailsPanel detailsPanel = (DetailsPanel)UIManager.Instance.GetPanel(ePanelType.DetailsPanel);
			detailsPanel.CloseCompareDetails();
			return;
		}
		// Set before the tweens reverse, so OnFinishedTweenAlpha closes DetailsPanel when they end
		// instead of leaving a hidden panel behind.
		isClickClose = true;
		if (UIManager.Instance.hasPanel(ePanelType.DetailsPanel))
		{
			DetailsPanel detailsPanel = (DetailsPanel)UIManager.Instance.GetPanel(ePanelType.DetailsPanel);
			// Fades out every open card, including a compare card if one exists. The prev/next
			// controls are then played forward.
			for (int i = 0; i < detailsPanel.itemDetails.Length; i++)
			{
				if (detailsPanel.itemDetails[i] != null)
				{
					detailsPanel.itemDetails[i].ta.PlayReverse();
				}
			}
			detailsPanel.taPrev.PlayForward();
			detailsPanel.taNext.PlayForward();
		}
		RoleManager.Instance.UpdateAttrbute();
	}

	public void OnClick_Strengthen()
	{
		// A locked feature shows a message built from the localized name of the task that unlocks
		// it, and nothing else happens.
		if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_EquipStrength))
		{
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_EquipStrength).nameId)), MsgBox.Null);
		}
		else if (btnLeftType == eBtnLeftType.Strengthen)
		{
			// Star stones open the combine panel and also lock the stone type. Other equips open
			// the strengthen panel. In both cases the item's global id is locked in the bag list
			// before LoadItems runs.
			if (Equip.IsStartStone((Equip)ib))
			{
				CombineStarStonePanel combineStarStonePanel = (CombineStarStonePanel)UIManager.Instance.ShowPanel(ePanelType.CombineStarStonePanel);
				combineStarStonePanel.InitCombine((Equip)ib);
				BagPanel bagPanel = combineStarStonePanel.GetComponent<BagPanel>();
				bagPanel.curRole = curRole;
				bagPanel.lockStrengthenId = ib.m_GlobalId;
				bagPanel.lockStarStoneType = ((Equip)ib).m_EquipType;
				bagPanel.LoadItems(false);
			}
			else
			{
				StrengthenPanel strengthenPanel = (StrengthenPanel)UIManager.Instance.ShowPanel(ePanelType.StrengthenPanel);
				strengthenPanel.InitStrengthen((Equip)ib);
				BagPanel bagPanel = strengthenPanel.GetComponent<BagPanel>();
				bagPanel.curRole = curRole;
				bagPanel.lockStrengthenId = ib.m_GlobalId;
				bagPanel.LoadItems(false);
			}
			// The details panel is closed and the role info and storage panels are hidden, so the
			// new panel is the only one visible.
			UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
			if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel))
			{
				UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).gameObject.SetActive(false);
			}
			if (UIManager.Instance.hasPanel(ePanelType.StoragePanel))
			{
				UIManager.Instance.GetPanel(ePanelType.StoragePanel).gameObject.SetActive(false);
			}
		}
		else if (btnLeftType == eBtnLeftType.Place && posType == ePositionType.Bag)
		{
			StrengthenPanel strengthenPanel = (StrengthenPanel)UIManager.Instance.GetPanel(ePanelType.StrengthenPanel);
			BagPanel bagPanel = strengthenPanel.GetComponent<BagPanel>();
			bagPanel.lockMeterialId = ib.m_GlobalId;
			UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
		}
	}

	public void OnClick_SellItem()
	{
		if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_ItemSell))
		{
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_ItemSell).nameId)), MsgBox.Null);
			return;
		}
		// Total value of the stack. For example, 5 items at a sell price of 20 give 100. If 100
		// plus the current balance of the sell currency reaches its cap, the warning text replaces
		// the plain price prompt.
		int num = ib.m_OverlayNumber * ib.m_SellPrice;
		string text = string.Empty;
		if ((ib.m_CurrencyType_Sell == CurrencyType.CT_Gold && num + Account.instance.mMoney >= Account.instance.mMoneyMax) || (ib.m_CurrencyType_Sell == CurrencyType.CT_Gem && num + Account.instance.mGoldMoney >= Account.instance.mGoldMoneyMax))
		{
			text = Language.Lang(1560006, ItemBase.GetSellTypeText(ib.m_CurrencyType_Sell), ItemBase.ColorFormat(Language.Lang(ib.m_NameId), ib.m_Quality), ItemBase.GetSellTypeText(ib.m_CurrencyType_Sell));
		}
		else
		{
			text = Language.Lang(1560007, ItemBase.ColorFormat(Language.Lang(ib.m_NameId), ib.m_Quality), (ib.m_OverlayNumber * ib.m_SellPrice) + ItemBase.GetSellTypeText(ib.m_CurrencyType_Sell));
		}
		// Non-equips and clothing get a single confirm. Other equips get a dialog with two
		// choices: one calls HandlerBatchSellItem with this item, the other calls HandlerSellItem.
		if (ib.m_ItemType != eItemType.Equip || Equip.IsClothing((Equip)ib))
		{
			MsgBox.Show(text, MsgBox.Null, HandlerSellItem);
		}
		else
		{
			MsgBox.Show(text, Util.ConstructOneParamCallback<ItemBase, string>(HandlerBatchSellItem, ib), Language.Lang(1560004), HandlerSellItem, Language.Lang(1560005), MsgBox.Null);
		}
	}

	/// <summary>
	/// Adds up the value of every non-clothing equip in the same container that has this item's
	/// quality. The same cap check as the single sale picks the prompt. Only quality SS and above
	/// asks for a second confirmation; lower qualities are sold right away.
	/// </summary>
	private void HandlerBatchSellItem(ItemBase ib, string result)
	{
		BagManager bagManager = null;
		List<int> list = null;
		ItemBase itemBase = null;
		// posType selects the container: the bag, or the storehouse for Storage.
		if (posType == ePositionType.Bag)
		{
			bagManager = BagManager.Instance;
		}
		else if (posType == ePositionType.Storage)
		{
			bagManager = StoreHouseManager.Instance;
		}
		list = bagManager.SortItemList;
		int num = 0;
		int i;
		for (i = 0; i < list.Count; i++)
		{
			itemBase = bagManager.GetItem(list[i]);
			if (itemBase != null && itemBase.m_ItemType == eItemType.Equip && !Equip.IsClothing((Equip)itemBase) && itemBase.m_Quality == ib.m_Quality)
			{
				num += itemBase.m_OverlayNumber * itemBase.m_SellPrice;
			}
		}
		string text = string.Empty;
		if ((ib.m_CurrencyType_Sell == CurrencyType.CT_Gold && num + Account.instance.mMoney >= Account.instance.mMoneyMax) || (ib.m_CurrencyType_Sell == CurrencyType.CT_Gem && num + Account.instance.mGoldMoney >= Account.instance.mGoldMoneyMax))
		{
			text = (text = Language.Lang(1560006, ItemBase.GetSellTypeText(ib.m_CurrencyType_Sell), ItemBase.ColorFormat(Language.Lang(ib.m_NameId), ib.m_Quality), ItemBase.GetSellTypeText(ib.m_CurrencyType_Sell)));
		}
		else
		{
			text = Language.Lang(1560008, ib.m_Quality.ToString(), num + ItemBase.GetSellTypeText(ib.m_CurrencyType_Sell));
		}
		if (ib.m_Quality >= eQuality.SS)
		{
			MsgBox.Show(text, MsgBox.Null, HandlerBatchSellItemConfirm);
		}
		else
		{
			HandlerBatchSellItemConfirm();
		}
	}

	/// <summary>
	/// The default parameter lets the same method serve as a MsgBox callback and as a direct call.
	/// It reads the field ib (same object as the one passed to HandlerBatchSellItem) to get the
	/// quality to match. It sends one sell request per matching item, then refreshes the role
	/// attributes once.
	/// </summary>
	private void HandlerBatchSellItemConfirm(string result = "")
	{
		BagManager bagManager = null;
		List<int> list = null;
		ItemBase itemBase = null;
		if (posType == ePositionType.Bag)
		{
			bagManager = BagManager.Instance;
		}
		else if (posType == ePositionType.Storage)
		{
			bagManager = StoreHouseManager.Instance;
		}
		list = bagManager.SortItemList;
		for (int i = 0; i < list.Count; i++)
		{
			itemBase = bagManager.GetItem(list[i]);
			if (itemBase != null && itemBase.m_ItemType == eItemType.Equip && !Equip.IsClothing((Equip)itemBase) && itemBase.m_Quality == ib.m_Quality)
			{
				SellItem(itemBase, true);
			}
		}
		RoleManager.Instance.UpdateAttrbute();
	}

	private void HandlerSellItem(string result)
	{
		SellItem(ib, false);
	}

	/// <summary>
	/// pos is always sent as 0; the server finds the item by room and global id.
	/// </summary>
	private void SellItem(ItemBase ib, bool isBatch)
	{
		C2S_SellItem sellItem = new C2S_SellItem();
		sellItem.room = ib.m_Room;
		sellItem.pos = 0;
		sellItem.GlobalId = ib.m_GlobalId;
		// For a single sale, the card moves to the item next to the sold one (GetSideItem) before
		// the request goes out. If there is no neighbour, the panel closes.
		if (!isBatch)
		{
			ItemBase itemBase = null;
			itemBase = ((posType != ePositionType.Bag) ? StoreHouseManager.Instance.GetSideItem(this.ib.m_GlobalId) : BagManager.Instance.GetSideItem(this.ib.m_GlobalId));
			if (itemBase == null)
			{
				UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
			}
			else
			{
				DetailsPanel.Show(curRole, itemBase, posType, sidePosType);
				// Attributes are refreshed only when the neighbour lookup returned this same item
				// object.
				if (ib == itemBase)
				{
					RoleManager.Instance.UpdateAttrbute();
				}
			}
		}
		else if (UIManager.Instance.hasPanel(ePanelType.DetailsPanel))
		{
			UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
		}
		UnityNetWork.instance.SendRPC(sellItem);
		UIMusic.Instance.PlayUISound(eMusicType.ItemSell);
	}

	public void OnClick_Compare()
	{
		DetailsPanel detailsPanel = (DetailsPanel)UIManager.Instance.GetPanel(ePanelType.DetailsPanel);
		if (detailsPanel.HasCompareDetails())
		{
			detailsPanel.CloseCompareDetails();
		}
		else
		{
			detailsPanel.AddCompareItemDetails(equipCompare, ePositionType.None, ePositionType.Details);
		}
	}

	/// <summary>
	/// The string parameter is unused; it exists so the method fits the MsgBox callback signature.
	/// </summary>
	private void ConfirmEquip(string strr)
	{
		eEquipWearPos wearPos = curRole.CheckCanEquip((Equip)ib);
		// An extra ornament or medicine slot is only used if it is unlocked. The slot's value
		// minus the group offset is compared with the unlocked cell count, and a locked slot falls
		// back to the first slot of the group. For example, with 1 unlocked ornament cell, any
		// result of 1 or more goes to Ornaments1.
		switch (wearPos)
		{
		case eEquipWearPos.Ornaments2:
		case eEquipWearPos.Ornaments3:
			if ((int)(wearPos - 7) >= Account.instance.mPlayer.mUnlockOrnamentsCell)
			{
				wearPos = eEquipWearPos.Ornaments1;
			}
			break;
		case eEquipWearPos.Medicine2:
		case eEquipWearPos.Medicine3:
			if ((int)(wearPos - 13) >= Account.instance.mPlayer.mUnlockMedicineCell)
			{
				wearPos = eEquipWearPos.Medicine1;
			}
			break;
		}
		// None means the role cannot wear this item, so nothing is sent.
		if (wearPos == eEquipWearPos.None)
		{
			return;
		}
		C2S_MoveItem moveItem = new C2S_MoveItem();
		moveItem.room_src = RoomType.RoomType_Bag;
		// The main role's own equipment room is the target for the main role, and the pet equip
		// room for any other role. pos_tar is the resolved wear slot.
		moveItem.room_tar = ((curRole.mRoleTye != ERoleType.ERT_MainRole) ? RoomType.RoomType_PetEquip : RoomType.RoomType_Equip);
		moveItem.owner_id_tar = curRole.mIndex;
		moveItem.pos_src = 0;
		moveItem.pos_tar = (int)wearPos;
		moveItem.global_id = ib.m_GlobalId;
		if (sidePosType == ePositionType.CharacterEquip)
		{
			moveItem.owner_id_tar = curRole.mIndex;
		}
		UnityNetWork.instance.SendRPC(moveItem);
		// Shows the loading layer while the move request is pending, then closes the card through
		// the normal fade-out.
		ShieldingPanel.ShowLoadingLayerEx(true, 0.5f, 0.85f);
		OnClick_Close();
	}

	public void OnClick_Other()
	{
		if (btnRightType == eBtnRightType.Equip)
		{
			if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_HeroEquip))
			{
				MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_HeroEquip).nameId)), MsgBox.Null);
				return;
			}
			Equip equip = (Equip)ib;
			// The wear slot is resolved before the tab switch. The tab is chosen from the item:
			// battle medicine, star stone, clothing (Weapons through Cloak) or other equips.
			eEquipWearPos wearPos = curRole.CheckCanEquip(equip);
			RolesInfoPanel rolesInfoPanel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel) as RolesInfoPanel;
			if (equip.m_ItemType == eItemType.Medicine_Battle)
			{
				rolesInfoPanel.SetTab(3);
			}
			else if (Equip.IsStartStone(equip))
			{
				rolesInfoPanel.SetTab(2);
			}
			else if (equip.m_EquipType >= eEquipType.Clothing_Weapons && equip.m_EquipType <= eEquipType.Clothing_Cloak)
			{
				rolesInfoPanel.SetTab(1);
			}
			else
			{
				rolesInfoPanel.SetTab(0);
			}
			switch (wearPos)
			{
			case eEquipWearPos.Ornaments2:
			case eEquipWearPos.Ornaments3:
				if ((int)(wearPos - 7) >= Account.instance.mPlayer.mUnlockOrnamentsCell)
				{
					wearPos = eEquipWearPos.Ornaments1;
				}
				break;
			case eEquipWearPos.Medicine2:
			case eEquipWearPos.Medicine3:
				if ((int)(wearPos - 13) >= Account.instance.mPlayer.mUnlockMedicineCell)
				{
					wearPos = eEquipWearPos.Medicine1;
				}
				break;
			}
			if (wearPos == eEquipWearPos.None)
			{
				return;
			}
			// In the CharacterEquip context the player confirms first. The message differs
			// depending on whether the target slot is already taken. Other contexts equip
			// immediately.
			if (sidePosType == ePositionType.CharacterEquip)
			{
				if (curRole.GetEquip(wearPos) != null)
				{
					MsgBox.Show(Language.Lang(1540009), MsgBox.Null, ConfirmEquip);
				}
				else
				{
					MsgBox.Show(Language.Lang(1570440), MsgBox.Null, ConfirmEquip);
				}
			}
			else
			{
				ConfirmEquip(string.Empty);
			}
		}
		else if (btnRightType == eBtnRightType.Store)
		{
			C2S_MoveItem moveItem = new C2S_MoveItem();
			moveItem.room_src = RoomType.RoomType_Bag;
			moveItem.room_tar = RoomType.RoomType_Depot;
			moveItem.pos_src = 0;
			moveItem.pos_tar = 0;
			moveItem.global_id = ib.m_GlobalId;
			UnityNetWork.instance.SendRPC(moveItem);
			OnClick_Close();
		}
		else if (btnRightType == eBtnRightType.Release)
		{
			// Unequipping goes back to the bag, so a full bag stops it with a message. The source
			// slot is the equip's current wear position.
			if (BagManager.Instance.IsFull())
			{
				MsgBox.Show(1500003);
				return;
			}
			C2S_MoveItem moveItem = new C2S_MoveItem();
			moveItem.room_src = ((curRole.mRoleTye != ERoleType.ERT_MainRole) ? RoomType.RoomType_PetEquip : RoomType.RoomType_Equip);
			moveItem.room_tar = RoomType.RoomType_Bag;
			moveItem.owner_id_src = curRole.mIndex;
			moveItem.pos_src = (int)((Equip)ib).m_CurWearPos;
			moveItem.pos_tar = 0;
			moveItem.global_id = ib.m_GlobalId;
			UnityNetWork.instance.SendRPC(moveItem);
			OnClick_Close();
		}
		else if (btnRightType == eBtnRightType.TakeOut)
		{
			C2S_MoveItem moveItem = new C2S_MoveItem();
			moveItem.room_src = RoomType.RoomType_Depot;
			moveItem.room_tar = RoomType.RoomType_Bag;
			moveItem.pos_src = 0;
			moveItem.pos_tar = 0;
			moveItem.global_id = ib.m_GlobalId;
			UnityNetWork.instance.SendRPC(moveItem);
			OnClick_Close();
		}
		else
		{
			// The type check returns when no right-button action was set, for example when
			// Set…Info hid the right button.
			if (btnRightType != eBtnRightType.Use)
			{
				return;
			}
			C2S_UseItem useItem = new C2S_UseItem();
			useItem.GlobalId = ib.m_GlobalId;
			useItem.pos = 0;
			useItem.room = ib.m_Room;
			UnityNetWork.instance.SendRPC(useItem);
			// Right after sending the use request, the card switches to the neighbouring item. A
			// gift package neighbour is replaced with null before DetailsPanel.Show.
			ItemBase itemBase = null;
			itemBase = ((posType != ePositionType.Bag) ? StoreHouseManager.Instance.GetSideItem(ib.m_GlobalId) : BagManager.Instance.GetSideItem(ib.m_GlobalId));
			if (itemBase != null && itemBase.m_ItemType == eItemType.GiftPackage)
			{
				itemBase = null;
			}
			DetailsPanel.Show(curRole, itemBase, posType, sidePosType);
		}
	}

	/// <summary>
	/// Must be called once after curRole is assigned. The compare button starts hidden, and only
	/// the equip and medicine paths can show it again.
	/// </summary>
	public void Init(ItemBase ib, ePositionType posType, ePositionType sidePosType)
	{
		this.ib = ib;
		this.posType = posType;
		this.sidePosType = sidePosType;
		quality.spriteName = ItemBase.GetQualityAsset(ib.m_Quality);
		string bgAsset = UIItem.GetBgAsset(ib.m_Quality);
		iconBg.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + bgAsset) as Texture;
		icon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + ib.m_AssetName) as Texture;
		tsfCompare.gameObject.SetActive(false);
		// Each branch fills its own labels and buttons. An item type no branch handles gets no
		// action buttons.
		if (ib.m_ItemType == eItemType.Equip)
		{
			SetEquipInfo(ib);
		}
		else if (ib.m_ItemType == eItemType.Material)
		{
			SetMeterialInfo(ib);
		}
		else if (ib.m_ItemType == eItemType.Medicine_Normal || ib.m_ItemType == eItemType.Medicine_Battle)
		{
			SetMedicineInfo(ib);
		}
		else if (ib.m_ItemType == eItemType.GiftPackage || ib.m_ItemType == eItemType.Contract || ib.m_ItemType == eItemType.Currency)
		{
			SetOtherInfo(ib);
		}
		else
		{
			tsfLeft.gameObject.SetActive(false);
			tsfCenter.gameObject.SetActive(false);
			tsfRight.gameObject.SetActive(false);
		}
	}

	private void SetOtherInfo(ItemBase ib)
	{
		name.text = Language.Lang(ib.m_NameId);
		mainIconPrice.spriteName = ConstantManager.Instance.mCurrencyIcon[ib.m_CurrencyType_Sell];
		mainTxtPrice.text = ib.m_SellPrice.ToString();
		// The required level uses one color tag when curRole's level is high enough and another
		// when it is not. Description id -1 means no description.
		mainTxt1.text = ((ib.m_LimitLevel <= curRole.mLevel) ? "[342718]" : "[FF0000]") + Language.Lang(1560009, ib.m_LimitLevel.ToString()) + "[-]";
		description.text = ((ib.m_DescriptionId != -1) ? ("[342718]" + Language.Lang(ib.m_DescriptionId) + "[-]") : string.Empty);
		tsfLeft.gameObject.SetActive(false);
		// In the Bag/Equip context the right button becomes Use. Currency items also hide the sell
		// group in each of the contexts below.
		if (posType == ePositionType.Bag && sidePosType == ePositionType.Equip)
		{
			if (ib.m_ItemType == eItemType.Currency)
			{
				tsfCenter.gameObject.SetActive(false);
			}
			btnRight.text = Language.Lang(1560019);
			btnRightType = eBtnRightType.Use;
		}
		else if (posType == ePositionType.Bag && sidePosType == ePositionType.Storage)
		{
			if (ib.m_ItemType == eItemType.Currency)
			{
				tsfCenter.gameObject.SetActive(false);
			}
			btnRight.text = Language.Lang(1560010);
			btnRightType = eBtnRightType.Store;
		}
		else if (posType == ePositionType.Bag && sidePosType == ePositionType.Strengthen)
		{
			tsfCenter.gameObject.SetActive(false);
			tsfRight.gameObject.SetActive(false);
		}
		else if (posType == ePositionType.Storage && sidePosType == ePositionType.Bag)
		{
			if (ib.m_ItemType == eItemType.Currency)
			{
				tsfCenter.gameObject.SetActive(false);
			}
			btnRight.text = Language.Lang(1560011);
			btnRightType = eBtnRightType.TakeOut;
		}
		// Checked last, so a non-sellable item always hides the sell group, whatever the context
		// set.
		if (!ib.m_CanSell)
		{
			tsfCenter.gameObject.SetActive(false);
		}
	}

	private void SetMedicineInfo(ItemBase ib)
	{
		name.text = UIItem.GetQualityColorText(Language.Lang(ib.m_NameId), ib.m_Quality);
		mainTxtLv.text = ((ib.m_LimitLevel <= curRole.mLevel) ? "[342718]" : "[FF0000]") + Language.Lang(1560009, ib.m_LimitLevel.ToString()) + "[-]";
		mainIconPrice.spriteName = ConstantManager.Instance.mCurrencyIcon[ib.m_CurrencyType_Sell];
		// The price shown is the value of the whole stack, not of one unit.
		mainTxtPrice.text = (ib.m_OverlayNumber * ib.m_SellPrice).ToString();
		description.text = ((ib.m_DescriptionId != -1) ? ("[342718]" + Language.Lang(ib.m_DescriptionId) + "[-]") : string.Empty);
		if (posType == ePositionType.Bag && sidePosType == ePositionType.Equip)
		{
			// Only battle medicine can be equipped from the bag. Normal medicine hides the right
			// button.
			if (ib.m_ItemType == eItemType.Medicine_Battle)
			{
				btnRight.text = Language.Lang(1560003);
				btnRightType = eBtnRightType.Equip;
			}
			else
			{
				tsfRight.gameObject.SetActive(false);
			}
			tsfLeft.gameObject.SetActive(false);
			if (!ib.m_CanSell)
			{
				tsfCenter.gameObject.SetActive(false);
			}
		}
		else if (posType == ePositionType.Bag && sidePosType == ePositionType.Storage)
		{
			tsfLeft.gameObject.SetActive(false);
			btnRight.text = Language.Lang(1560010);
			btnRightType = eBtnRightType.Store;
			if (!ib.m_CanSell)
			{
				tsfCenter.gameObject.SetActive(false);
			}
		}
		else if (posType == ePositionType.Equip && sidePosType == ePositionType.Bag)
		{
			tsfLeft.gameObject.SetActive(false);
			tsfCenter.gameObject.SetActive(false);
			btnRight.text = Language.Lang(1560012);
			btnRightType = eBtnRightType.Release;
		}
		else if (posType == ePositionType.Storage && sidePosType == ePositionType.Bag)
		{
			tsfLeft.gameObject.SetActive(false);
			btnRight.text = Language.Lang(1560011);
			btnRightType = eBtnRightType.TakeOut;
		}
		else
		{
			tsfLeft.gameObject.SetActive(false);
			tsfCenter.gameObject.SetActive(false);
			tsfRight.gameObject.SetActive(false);
		}
		// The compare scan runs only for a bag item viewed next to an equip view, and never on the
		// compare card itself.
		if (curRole == null || isComparePanel || posType != ePositionType.Bag || (sidePosType != ePositionType.Equip && sidePosType != ePositionType.CharacterEquip))
		{
			return;
		}
		// Scans the wear slots from Weapon_Main up to, but not including, Medicine1. The first
		// worn item of the same equip type shows the compare button.
		for (eEquipWearPos wearPos = eEquipWearPos.Weapon_Main; wearPos != eEquipWearPos.Medicine1; wearPos++)
		{
			equipCompare = curRole.GetEquip(wearPos);
			if (equipCompare != null && equipCompare.m_EquipType == ((Equip)ib).m_EquipType)
			{
				tsfCompare.gameObject.SetActive(true);
				break;
			}
		}
	}

	private void SetMeterialInfo(ItemBase ib)
	{
		name.text = UIItem.GetQualityColorText(Language.Lang(ib.m_NameId), ib.m_Quality);
		mainTxtLv.text = ((ib.m_LimitLevel <= curRole.mLevel) ? "[342718]" : "[FF0000]") + Language.Lang(1560009, ib.m_LimitLevel.ToString()) + "[-]";
		mainIconPrice.spriteName = ConstantManager.Instance.mCurrencyIcon[ib.m_CurrencyType_Sell];
		mainTxtPrice.text = (ib.m_OverlayNumber * ib.m_SellPrice).ToString();
		description.text = ((ib.m_DescriptionId != -1) ? ("[342718]" + Language.Lang(ib.m_DescriptionId) + "[-]") : string.Empty);
		if (posType == ePositionType.Bag && sidePosType == ePositionType.Equip)
		{
			tsfRight.gameObject.SetActive(false);
			tsfLeft.gameObject.SetActive(false);
			if (!ib.m_CanSell)
			{
				tsfCenter.gameObject.SetActive(false);
			}
		}
		else if (posType == ePositionType.Bag && sidePosType == ePositionType.Storage)
		{
			tsfLeft.gameObject.SetActive(false);
			btnRight.text = Language.Lang(1560010);
			btnRightType = eBtnRightType.Store;
			if (!ib.m_CanSell)
			{
				tsfCenter.gameObject.SetActive(false);
			}
		}
		else if (posType == ePositionType.Equip && sidePosType == ePositionType.Bag)
		{
			tsfLeft.gameObject.SetActive(false);
			tsfCenter.gameObject.SetActive(false);
			btnRight.text = Language.Lang(1560012);
			btnRightType = eBtnRightType.Release;
		}
		else if (posType == ePositionType.Storage && sidePosType == ePositionType.Bag)
		{
			tsfLeft.gameObject.SetActive(false);
			btnRight.text = Language.Lang(1560011);
			btnRightType = eBtnRightType.TakeOut;
		}
		else
		{
			tsfLeft.gameObject.SetActive(false);
			tsfCenter.gameObject.SetActive(false);
			tsfRight.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Builds the equip card: name with type, a time-limit line for clothing, allowed jobs, main
	/// stats with strengthen bonus, magic properties, max upgrade, suit text, and then the buttons
	/// for each context pair.
	/// </summary>
	private void SetEquipInfo(ItemBase ib)
	{
		Equip equip = (Equip)ib;
		name.text = UIItem.GetQualityColorText(Language.Lang(equip.m_NameId) + "（" + Equip.GetEquipTypeName(equip.m_EquipType) + "）", equip.m_Quality);
		if (equip.m_EquipType == eEquipType.Clothing_HeadWear || equip.m_EquipType == eEquipType.Clothing_Weapons || equip.m_EquipType == eEquipType.Clothing_Cloak)
		{
			name.text = UIItem.GetQualityColorText(Language.Lang(equip.m_NameId), equip.m_Quality);
			// For clothing, an hour limit of 0 shows one fixed text. A positive limit shows the
			// time left, or an expired text once the remaining seconds are zero or less.
			if (ib.m_TimeLimitHours == 0)
			{
				mainTxt1.text = "[9E37FF]" + Language.Lang(1570782) + "[-]";
				mainTxt1.effectStyle = UILabel.Effect.Outline;
			}
			else if (ib.m_TimeLimitHours > 0)
			{
				int num = ib.OnTimeLimit - GlobalManager.Instance.GetTimeSecond();
				if (num <= 0)
				{
					mainTxt1.text = "[FF0000]" + Language.Lang(1570783) + "[-]";
				}
				else
				{
					// Splits the remaining seconds into whole days and whole hours. For example,
					// 100000 s gives 1 day, 13600 s left over, and so 3 hours. Zero days selects
					// the other color tag.
					int days = num / 60 / 60 / 24;
					num -= days * 60 * 60 * 24;
					int hours = num / 60 / 60;
					string text = ((days != 0) ? "[FFFF00]" : "[FF0000]");
					mainTxt1.text += text + Language.Lang(1570784) + "  " + days + Language.Lang(1570785) + hours + Language.Lang(1570786) + "[-]";
				}
				mainTxt1.effectStyle = UILabel.Effect.Outline;
			}
		}
		string jobText = string.Empty;
		bool flag = true;
		// Walks single-bit job flags, doubling from ERJ_Frigate while the value stays below 17.
		// Each bit set in m_LimitJob adds that job's localized name, found by adding the flag to a
		// fixed text-id base. Names are joined with "、".
		for (ERoleJob eRoleJob = ERoleJob.ERJ_Frigate; (int)eRoleJob < 17; eRoleJob = (ERoleJob)((int)eRoleJob * 2))
		{
			if ((equip.m_LimitJob & (int)eRoleJob) > 0)
			{
				jobText = jobText + ((!flag) ? "、" : string.Empty) + Language.Lang((int)(eRoleJob + 1100000));
				flag = false;
			}
		}
		string jobColor = "[FFFFFF]";
		// -1 means no job restriction. Otherwise the job text uses the warning tag when curRole's
		// job bit is missing from the mask.
		if (ib.m_LimitJob != -1 && (ib.m_LimitJob & (int)curRole.mJob) <= 0)
		{
			jobColor = "[FF0000]";
		}
		// The "、" check picks the plural or singular suffix text. An unrestricted item gets its
		// own fixed text.
		function.text = jobColor + ((equip.m_LimitJob != -1) ? (jobText + (jobText.Contains("、") ? Language.Lang(1560015) : Language.Lang(1560014))) : Language.Lang(1560013)) + "[-]";
		// Example: rates of 1.3 at the current level and 1.0 at level 0 give 0.3. Damage 10~20
		// then gets a bonus of (20+10)/2*0.3 = 4.5.
		rateDiffer = StrengthenManager.Instance.dictStrengthenLevel[equip.m_CurLevel].abilityRate - StrengthenManager.Instance.dictStrengthenLevel[0].abilityRate;
		if (equip.m_RegularProperty.ContainsKey(AttrType.AT_DamageMin))
		{
			float damageMin = equip.m_RegularProperty[AttrType.AT_DamageMin];
			float damageMax = equip.m_RegularProperty[AttrType.AT_DamageMax];
			// Equal min and max damage print as a single number. The bonus appends only when
			// rateDiffer is positive.
			mainTxt1.text = "[342718]" + Equip.GetMainText1(equip.m_EquipType) + "         " + ((damageMin != damageMax) ? (MyTools.Fmt(damageMin).ToString() + "~" + MyTools.Fmt(damageMax)) : MyTools.Fmt(damageMin).ToString()) + "[-]" + ((!(rateDiffer > 0f)) ? "" : ("[1C7F63]+" + MyTools.Fmt((damageMax + damageMin) / 2f * rateDiffer) + "[-]"));
			if (equip.m_RegularProperty.ContainsKey(AttrType.AT_DamageSpeed))
			{
				// The speed line is left blank when the formatted speed is exactly 0.
				double damageSpeed = MyTools.Fmt(equip.m_RegularProperty[AttrType.AT_DamageSpeed]);
				if (!damageSpeed.Equals(0.0))
				{
					mainTxt2.text = "[342718]" + Equip.GetMainText2(equip.m_EquipType) + "    " + damageSpeed.ToString() + "[-]" + ((!(rateDiffer > 0f)) ? "" : ("[1C7F63]+" + MyTools.Fmt(equip.m_RegularProperty[AttrType.AT_DamageSpeed] * rateDiffer) + "[-]"));
				}
			}
		}
		else if (equip.m_RegularProperty.ContainsKey(AttrType.AT_Defense))
		{
			mainTxt1.text = "[342718]" + Equip.GetMainText1(equip.m_EquipType) + "         " + MyTools.Fmt(equip.m_RegularProperty[AttrType.AT_Defense]).ToString() + "[-]" + ((!(rateDiffer > 0f)) ? "" : ("[1C7F63]+" + MyTools.Fmt(equip.m_RegularProperty[AttrType.AT_Defense] * rateDiffer) + "[-]"));
		}
		mainTxtLv.text = ((equip.m_LimitLevel <= curRole.mLevel) ? "[342718]" : "[FF0000]") + Language.Lang(1560009, equip.m_LimitLevel.ToString()) + "[-]";
		mainIconPrice.spriteName = ConstantManager.Instance.mCurrencyIcon[ib.m_CurrencyType_Sell];
		mainTxtPrice.text = equip.m_SellPrice.ToString();
		propertyTxt.text = GetProperty(equip);
		string propertyResourceName = UIItem.GetPropertyResourceName(UIItem.GetEquipMainProperty(equip));
		mainProperty.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + propertyResourceName) as Texture;
		// An upgrade maximum of 0 or below hides the line.
		maxUpgrade.text = ((equip.m_UpgradeMax <= 0) ? string.Empty : (Language.Lang(1560016) + "：" + equip.m_UpgradeMax));
		otherTxt.text = GetSuitProperty(equip.m_SuitId);
		tsfCompare.gameObject.SetActive(false);
		// The context pairs are checked in order and only the first match applies. A pair that
		// matches none keeps the default button layout and both button types unset.
		if (posType == ePositionType.Bag && sidePosType == ePositionType.Equip)
		{
			if (Equip.CanUpgrade(equip))
			{
				btnLeftType = eBtnLeftType.Strengthen;
			}
			else
			{
				tsfLeft.gameObject.SetActive(false);
			}
			if (!ib.m_CanSell)
			{
				tsfCenter.gameObject.SetActive(false);
			}
			btnRight.text = Language.Lang(1560003);
			btnRightType = eBtnRightType.Equip;
		}
		else if (posType == ePositionType.Bag && sidePosType == ePositionType.Storage)
		{
			if (Equip.CanUpgrade(equip))
			{
				btnLeftType = eBtnLeftType.Strengthen;
			}
			else
			{
				btnLeftType = eBtnLeftType.Strengthen;
			}
			if (!ib.m_CanSell)
			{
				tsfCenter.gameObject.SetActive(false);
			}
			btnRight.text = Language.Lang(1560010);
			btnRightType = eBtnRightType.Store;
		}
		else if (posType == ePositionType.Equip && sidePosType == ePositionType.Bag)
		{
			if (Equip.CanUpgrade(equip))
			{
				btnLeftType = eBtnLeftType.Strengthen;
			}
			else
			{
				tsfLeft.gameObject.SetActive(false);
			}
			tsfCenter.gameObject.SetActive(false);
			btnRight.text = Language.Lang(1560012);
			btnRightType = eBtnRightType.Release;
		}
		else if (posType == ePositionType.Storage && sidePosType == ePositionType.Bag)
		{
			tsfLeft.gameObject.SetActive(false);
			if (!ib.m_CanSell)
			{
				tsfCenter.gameObject.SetActive(false);
			}
			btnRight.text = Language.Lang(1560011);
			btnRightType = eBtnRightType.TakeOut;
		}
		else if (posType == ePositionType.Bag && sidePosType == ePositionType.Strengthen)
		{
			tsfCenter.gameObject.SetActive(false);
			tsfRight.gameObject.SetActive(false);
			if (Equip.CanUpgrade(equip))
			{
				btnLeftType = eBtnLeftType.Place;
				btnLeft.text = Language.Lang(1560017);
			}
			else
			{
				tsfLeft.gameObject.SetActive(false);
			}
		}
		else if (posType == ePositionType.Strengthen && sidePosType == ePositionType.Bag)
		{
			tsfLeft.gameObject.SetActive(false);
			tsfCenter.gameObject.SetActive(false);
			tsfRight.gameObject.SetActive(false);
		}
		else if (posType == ePositionType.CharacterInfo && sidePosType == ePositionType.None)
		{
			btnLeft.text = Language.Lang(1560001);
			btnLeftType = eBtnLeftType.Strengthen;
			tsfCenter.gameObject.SetActive(false);
			tsfRight.gameObject.SetActive(false);
		}
		else if (posType == ePositionType.CharacterEquip && sidePosType == ePositionType.Bag)
		{
			btnLeft.text = Language.Lang(1560001);
			btnLeftType = eBtnLeftType.Strengthen;
			tsfCenter.gameObject.SetActive(false);
			tsfRight.gameObject.SetActive(false);
		}
		else if (posType == ePositionType.Bag && sidePosType == ePositionType.CharacterEquip)
		{
			btnLeft.text = Language.Lang(1560001);
			btnLeftType = eBtnLeftType.Strengthen;
			btnRight.text = Language.Lang(1560003);
			btnRightType = eBtnRightType.Equip;
		}
		else if (posType == ePositionType.None && sidePosType == ePositionType.Details)
		{
			tsfLeft.gameObject.SetActive(false);
			tsfCenter.gameObject.SetActive(false);
			tsfCompare.gameObject.SetActive(false);
			tsfRight.gameObject.SetActive(false);
			txtCompare.gameObject.SetActive(true);
			isComparePanel = true;
		}
		if (curRole == null || isComparePanel || posType != ePositionType.Bag || (sidePosType != ePositionType.Equip && sidePosType != ePositionType.CharacterEquip))
		{
			return;
		}
		// Same compare scan as for medicine: the first worn item of the same equip type turns on
		// the compare button.
		for (eEquipWearPos wearPos = eEquipWearPos.Weapon_Main; wearPos != eEquipWearPos.Medicine1; wearPos++)
		{
			equipCompare = curRole.GetEquip(wearPos);
			if (equipCompare != null && equipCompare.m_EquipType == equip.m_EquipType)
			{
				tsfCompare.gameObject.SetActive(true);
				break;
			}
		}
	}

	/// <summary>
	/// Refreshes role attributes, then passes this bag equip and the worn item it would replace to
	/// the role-info preview label. It stops early when any step is missing: no role panel, not an
	/// equip, not in the bag, no role, or the role cannot wear it.
	/// </summary>
	public void UpdateItemAttrToRole()
	{
		RoleManager.Instance.UpdateAttrbute();
		RolesInfoPanel rolesInfoPanel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel) as RolesInfoPanel;
		if (rolesInfoPanel == null)
		{
			return;
		}
		Equip equip = ib as Equip;
		if (equip == null)
		{
			return;
		}
		if (equip.m_Room != RoomType.RoomType_Bag)
		{
			return;
		}
		Role role = rolesInfoPanel.curRole;
		if (role == null || role.CheckCanEquip(equip, eEquipWearPos.None, false) == eEquipWearPos.None)
		{
			return;
		}
		RoleInfo roleInfo = RoleManager.Instance._RoleInfo;
		if (!(roleInfo == null))
		{
			SetRoleInfo roleAttribute = roleInfo.m_SetRoleInfo;
			if (!(roleAttribute == null))
			{
				Equip wornEquip = null;
				// Ornaments start with Ornaments1 as the replacement. If any unlocked ornament
				// slot (up to 7 plus the unlocked count) is empty, the item would fill that slot,
				// so nothing is replaced.
				if (equip.m_EquipType == eEquipType.Ornaments)
				{
					wornEquip = role.GetEquip(eEquipWearPos.Ornaments1);
					for (eEquipWearPos wearPos = eEquipWearPos.Ornaments1; (int)wearPos < 7 + Account.instance.mPlayer.mUnlockOrnamentsCell; wearPos++)
					{
						if (role.GetEquip(wearPos) == null)
						{
							wornEquip = null;
							break;
						}
					}
				}
				else
				{
					bool canWearMain = eEquipWearPos.Weapon_Main == role.CheckCanEquip(equip, eEquipWearPos.Weapon_Main, false);
					bool canWearDeputy = eEquipWearPos.Weapon_Deputy == role.CheckCanEquip(equip, eEquipWearPos.Weapon_Deputy, false);
					// An item that fits both weapon slots replaces the main weapon only when both
					// slots are filled. Otherwise it goes into a free slot and nothing is
					// replaced.
					if (canWearMain && canWearDeputy)
					{
						Equip mainWeapon = role.GetEquip(eEquipWearPos.Weapon_Main);
						Equip deputyWeapon = role.GetEquip(eEquipWearPos.Weapon_Deputy);
						wornEquip = ((mainWeapon == null || deputyWeapon == null) ? null : mainWeapon);
					}
					else
					{
						// Otherwise the first worn item of the same equip type, scanned up to
						// Medicine1, is the one replaced.
						for (eEquipWearPos wearPos = eEquipWearPos.Weapon_Main; wearPos != eEquipWearPos.Medicine1; wearPos++)
						{
							Equip slotEquip = role.GetEquip(wearPos);
							if (slotEquip != null && slotEquip.m_EquipType == equip.m_EquipType)
							{
								wornEquip = slotEquip;
								break;
							}
						}
					}
				}
				roleAttribute.setLabel(equip, wornEquip);
			}
		}
	}

	/// <summary>
	/// Lists every magic property with its minimum value and percent sign where needed. A positive
	/// strengthen bonus that stays above 0 after formatting is appended. The main property gets an
	/// extra marker.
	/// </summary>
	private string GetProperty(Equip equip)
	{
		string text = string.Empty;
		AttrType equipMainProperty = UIItem.GetEquipMainProperty(equip);
		foreach (KeyValuePair<AttrType, sRange> item in equip.m_MagicProperty.m_PropertyDic)
		{
			text = text + "[342718]" + Equip.GetSuiText(item.Key) + " " + MyTools.Fmt(item.Value.min) + Equip.GetPercent(item.Key) + "[-]" + ((rateDiffer <= 0f || MyTools.Fmt(item.Value.min * rateDiffer) <= 0.0) ? string.Empty : ("[1C7F63]+" + MyTools.Fmt(item.Value.min * rateDiffer) + Equip.GetPercent(item.Key) + "[-]"));
			if (item.Key == equipMainProperty)
			{
				text += " " + Language.Lang(1571230);
			}
			text += "\n";
		}
		// Each line ends with a newline, so the last one is trimmed. An item with no magic
		// properties returns the empty string.
		return (text.Length <= 0) ? text : text.Substring(0, text.Length - 1);
	}

	/// <summary>
	/// Returns empty text for an unknown suit. Otherwise it returns the suit name, each bonus tier,
	/// and an optional closing text.
	/// </summary>
	private string GetSuitProperty(int suitId)
	{
		string text = string.Empty;
		Suit suitData = ItemFactory.Instance.GetSuitData(suitId);
		if (suitData == null)
		{
			return text;
		}
		text = text + "[1C7F63]" + Language.Lang(suitData.m_NameId) + "[-]\n";
		int num = 0;
		// Worn pieces of the suit are counted only when the card is shown from an equipped
		// context. Elsewhere the count stays 0, so every tier with an open count above 0 uses the
		// inactive color.
		if (posType == ePositionType.Equip || posType == ePositionType.CharacterEquip)
		{
			for (eEquipWearPos wearPos = eEquipWearPos.Weapon_Main; wearPos != eEquipWearPos.End; wearPos++)
			{
				if (curRole.GetEquip(wearPos) != null && curRole.GetEquip(wearPos).m_SuitId == suitId)
				{
					num++;
				}
			}
		}
		List<sSuitProperty> propertyList = suitData.m_PropertyList;
		foreach (sSuitProperty item in propertyList)
		{
			List<AttrType> propertyTypeList = item.PropertyTypeList;
			List<int> propertyValueList = item.PropertyValueList;
			List<PropertyType> pTypeList = item.pTypeList;
			int propertyOpenNum = item.PropertyOpenNum;
			// A tier is active once the worn count reaches its PropertyOpenNum. For example, 3
			// worn pieces leave a 4-piece tier inactive.
			text = ((num < item.PropertyOpenNum) ? (text + "[7F7F7F]") : (text + "[342718]"));
			if (propertyTypeList.Count > 0)
			{
				text = text + propertyOpenNum + Language.Lang(1560018) + "  ";
			}
			for (int i = 0; i < propertyTypeList.Count; i++)
			{
				// Only the first property of a tier gets trailing spaces, and only when more
				// follow, so the next lines line up under it.
				text = ((i != 0) ? (text + Equip.GetSuiText(propertyTypeList[i]) + "+" + MyTools.Fmt(propertyValueList[i]) + ((pTypeList[i] != PropertyType.PT_Percent) ? string.Empty : "%") + "\n") : (text + Equip.GetSuiText(propertyTypeList[i]) + "+" + MyTools.Fmt(propertyValueList[i]) + ((pTypeList[i] != PropertyType.PT_Percent) ? string.Empty : "%") + "\n" + ((propertyTypeList.Count <= 1) ? string.Empty : "              ")));
			}
			text += "[-]";
		}
		// -1 means the suit has no closing text.
		if (suitData.m_BackText != -1)
		{
			text = text + "[342718]" + Language.Lang(suitData.m_BackText) + "[-]";
		}
		return text;
	}

	/// <summary>
	/// Loads and creates the details card prefab through UIManager. The caller must still set
	/// curRole and call Init.
	/// </summary>
	public static GameObject New()
	{
		return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "ItemDetails");
	}
}
