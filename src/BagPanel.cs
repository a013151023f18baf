/*
 * Shows the player's bag as pages of sixteen slots and changes what a click or drop does according
 * to nextStoreType. Slots can go to the depot, onto a hero, into detail views, or into a
 * strengthen or star-stone material selection. Awake works out the page count, asks the server for
 * bag data once per process through the static bFirstOpen flag, and calls LoadItems. LoadItems
 * reuses pooled slot objects in itemsGo and itemsUnlockGo and records the items shown in
 * itemsobjs, which AutoChooes later reads. Clicks add or remove global ids in BeChooseItemIds and
 * then ask the strengthen or combine panel to recompute its preview with GetPreData. The panel
 * also lights a badge when a main-role skill can be learned or upgraded.
 */
using System.Collections.Generic;
using rpc;
using UnityEngine;

public class BagPanel : ViewPanel
{
	public delegate void ResponseCallback(object param = null);

	/// <summary>
	/// Has the same value as the literal 16 used by the selection caps in ItemClicked and the
	/// auto-choose code, but those checks do not read this constant.
	/// </summary>
	public const int MAX_CHOOSESTRENG = 16;

	/// <summary>
	/// Slots per page. The arrays, the paging arithmetic and the 4-by-4 layout all use the literal
	/// 16.
	/// </summary>
	private const int GRID_NUM = 16;

	/// <summary>
	/// Global id removed from the strengthen and star-stone lists and shown greyed out when
	/// present. The default is -1.
	/// </summary>
	public int lockStrengthenId = -1;

	/// <summary>
	/// Global id shown greyed out and inert, but unlike lockStrengthenId it is not removed from the
	/// listed ids.
	/// </summary>
	public int lockMeterialId = -1;

	public UISprite newSkill;

	public StoragePanel storage;

	public RolesInfoPanel equipInfo;

	public Transform tsfAccount;

	/// <summary>
	/// One-based page index. OnClick_PagePre and OnClick_PageNext keep it within 1..pages.
	/// </summary>
	public int currentPage = 1;

	public UILabel page;

	public GameObject backpackerBar;

	/// <summary>
	/// Selects the list source, slot names, drag rules, click handling and drop handling.
	/// </summary>
	public eNextStorage nextStoreType;

	public Role curRole;

	public eEquipType lockStarStoneType;

	/// <summary>
	/// Set by integer division in Awake, so a cell maximum of 64 gives 4 pages.
	/// </summary>
	private int pages;

	/// <summary>
	/// Only one callback is held at a time; a later RequestBagData call replaces an earlier one
	/// that has not run yet.
	/// </summary>
	private static ResponseCallback responseCallback;

	/// <summary>
	/// Pooled slot objects indexed by slot 0..15. They are created on first need and reused across
	/// pages and reloads.
	/// </summary>
	private GameObject[] itemsGo = new GameObject[16];

	/// <summary>
	/// Pooled lock objects for slots beyond the unlocked cell count, indexed like itemsGo.
	/// </summary>
	private GameObject[] itemsUnlockGo = new GameObject[16];

	/// <summary>
	/// Items of the page drawn last, with null for empty or locked slots. AutoChooes and its reason
	/// check read this array instead of the bag.
	/// </summary>
	private ItemBase[] itemsobjs = new ItemBase[16];

	/// <summary>
	/// Selected material ids. The list keeps its entries across pages, and the click and
	/// auto-choose paths stop adding at 16.
	/// </summary>
	public List<int> BeChooseItemIds = new List<int>();

	public UIAtlas BottomCommonAtlas;

	/// <summary>
	/// Item and slot held while the confirmation box for a higher-quality or higher-level material
	/// is open. ConfirmConsumeStrengthItem consumes and clears them.
	/// </summary>
	private ItemBase beChooseStrengthItem;

	private GameObject beChooseStrengthGo;

	/// <summary>
	/// Target wear slot and item global id that ConfirmCoverEuip puts into its move request.
	/// </summary>
	private eEquipWearPos curWearPos;

	private int curWearPosItemId;

	/// <summary>
	/// Toggle state for AutoChooes. A press that finds the page already auto-selected, with no
	/// manual change since, clears every selection instead of adding.
	/// </summary>
	private bool strengthenAutoSelected;

	private bool manualSeleted;

	private bool _newSkill;

	/// <summary>
	/// Per page, whether the last auto-choose selected it. AutoChooes reads it to restore
	/// strengthenAutoSelected for the current page.
	/// </summary>
	private Dictionary<int, bool> pageSelected = new Dictionary<int, bool>();

	/// <summary>
	/// Filled by skill index, so the main role is expected to report at most three active and three
	/// final skills.
	/// </summary>
	private Skill[] activeNormal = new Skill[3];

	private Skill[] activeFinal = new Skill[3];

	/// <summary>
	/// Static, so only the first RequestBagData in the process sends the request. Later calls run
	/// their callback at once.
	/// </summary>
	public static bool bFirstOpen = true;

	public bool NewSkill
	{
		get
		{
			return _newSkill;
		}
		set
		{
			// When the badge sprite is missing, the assignment is dropped entirely and the stored
			// value keeps its old state.
			if (!(newSkill == null))
			{
				_newSkill = value;
				if (_newSkill)
				{
					newSkill.gameObject.SetActive(true);
				}
				else
				{
					newSkill.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Clears the callback after invoking it so each stored callback runs once.
	/// </summary>
	public static void DoResponseCallback()
	{
		if (responseCallback != null)
		{
			responseCallback();
			responseCallback = null;
		}
	}

	/// <summary>
	/// The stored callback waits for DoResponseCallback on the first call and runs immediately on
	/// every later call.
	/// </summary>
	public static void RequestBagData(ResponseCallback callback = null)
	{
		responseCallback = callback;
		if (bFirstOpen)
		{
			// The flag is cleared before sending, so repeated opens while the request is pending
			// do not send it again.
			bFirstOpen = false;
			C2S_GetItemDatas cMessage = new C2S_GetItemDatas();
			cMessage.room = RoomType.RoomType_Bag;
			CydaVik.UnityNetWork.instance.SendRPC(cMessage);
		}
		else
		{
			DoResponseCallback();
		}
	}

	/// <summary>
	/// The page count must exist before SetPage. LoadItems draws from whatever BagManager holds
	/// now, without waiting for the server reply.
	/// </summary>
	private void Awake()
	{
		UICount.Show(tsfAccount, UICountType.Friendship, UICountType.Gem, UICountType.Gold);
		if (InitGame.instance.OpenGuide)
		{
			// During the guide the sort order is forced to descending by id before the first draw.
			BagManager.Instance.ChangeSortType(BagManager.eSortType.ID_Desending);
		}
		pages = GlobalSetting.Instance.BagCellMaxCount / 16;
		SetPage(pages.ToString(), currentPage.ToString());
		RequestBagData();
		LoadItems(true);
	}

	private void Start()
	{
		SetSkillIconNew();
	}

	public void OnClick_SortBag()
	{
		BagManager.Instance.ChangeSortType();
		LoadItems(true);
	}

	public void OnClick_SelStarStone()
	{
		BagManager.Instance.ChangeSelStarStoneType();
		LoadItems(true);
	}

	public void OnClick_PagePre()
	{
		if (currentPage > 1)
		{
			currentPage--;
			LoadItems();
		}
	}

	public void OnClick_PageNext()
	{
		if (currentPage < pages)
		{
			currentPage++;
			LoadItems();
		}
	}

	public void RemoveitemsGo(GameObject go)
	{
		for (int i = 0; i < itemsGo.Length; i++)
		{
			if (go == itemsGo[i])
			{
				itemsGo[i] = null;
			}
		}
	}

	/// <summary>
	/// Searches the same list that LoadItems would use for this mode and jumps to the page holding
	/// the id. Index 17, for example, gives page 17 / 16 + 1 = 2. Only that item animates, and an
	/// id that is not found changes nothing.
	/// </summary>
	public void MovetoItemPage(int globalId)
	{
		List<int> sortItemList = BagManager.Instance.SortItemList;
		if (nextStoreType == eNextStorage.Strengthen)
		{
			sortItemList = BagManager.Instance.SortStrengthItemList;
		}
		else if (nextStoreType == eNextStorage.CombineStarStone)
		{
			sortItemList = BagManager.Instance.GetSortStarStoneList(lockStarStoneType);
		}
		for (int i = 0; i != sortItemList.Count; i++)
		{
			if (sortItemList[i] == globalId)
			{
				currentPage = i / 16 + 1;
				LoadItems(false, globalId);
				break;
			}
		}
	}

	public void OnClick_Unlock()
	{
		// When gold is short, the dialog gets the shortfall and its confirm action opens the gem
		// shop. Otherwise it gets the unlock count and price and confirms through
		// ConfirmBuyUnlockCell.
		if (Account.instance.mGoldMoney < GlobalSetting.Instance.CellUnlockPrice)
		{
			MsgBox.Show(1500006, MsgBox.Null, GotoRecharge, GlobalSetting.Instance.CellUnlockPrice - Account.instance.mGoldMoney);
		}
		else
		{
			MsgBox.Show(1500007, MsgBox.Null, ConfirmBuyUnlockCell, 4, GlobalSetting.Instance.CellUnlockPrice);
		}
	}

	private void GotoRecharge(string result)
	{
		ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
		shopPanel.ShowSub(Goods.SubShopType.Gem, 1);
	}

	/// <summary>
	/// Sends only the unlock request for CellUnlockNum bag cells; the slots are not redrawn here.
	/// </summary>
	public void ConfirmBuyUnlockCell(string result)
	{
		C2S_UnlockSpace cMessage = new C2S_UnlockSpace();
		cMessage.room = RoomType.RoomType_Bag;
		cMessage.num = GlobalSetting.Instance.CellUnlockNum;
		CydaVik.UnityNetWork.instance.SendRPC(cMessage);
	}

	public void OnClick_Storage()
	{
		if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_StoreHouseOpen))
		{
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_StoreHouseOpen).nameId)), MsgBox.Null);
		}
		else
		{
			UIManager.Instance.ShowPanel(ePanelType.StoragePanel);
			base.gameObject.SetActive(false);
		}
	}

	public void SetPage(string total, string value)
	{
		page.text = value + "/" + total;
	}

	/// <summary>
	/// Strengthen and star-stone modes toggle the clicked item in BeChooseItemIds; every other mode
	/// opens the item's details. Both selection branches cast the item to Equip, so those lists are
	/// expected to hold only equipment.
	/// </summary>
	private void ItemClicked(ItemBase ib, ePositionType posType, ePositionType sidePosType, GameObject uiItem)
	{
		if (nextStoreType == eNextStorage.Strengthen)
		{
			StrengthenPanel strengthenPanel = UIManager.Instance.GetPanel(ePanelType.StrengthenPanel) as StrengthenPanel;
			// Checks run in order: the 16 cap, the preview's max flag, then higher quality or
			// higher level. A higher-quality or higher-level item is only added after a
			// confirmation box.
			if (!BeChooseItemIds.Contains(ib.m_GlobalId))
			{
				if (BeChooseItemIds.Count == 16)
				{
					MsgManager.Instance.ShowPopMsg(1570617);
				}
				else if (strengthenPanel != null && strengthenPanel.preData.bMax)
				{
					MsgManager.Instance.ShowPopMsg(1570296);
				}
				else if (strengthenPanel != null && strengthenPanel.equipStrengthen.m_Quality < ib.m_Quality)
				{
					beChooseStrengthItem = ib;
					beChooseStrengthGo = uiItem;
					MsgBox.Show(Language.Lang(1570618), null, ConfirmConsumeStrengthItem);
				}
				else if (strengthenPanel != null && strengthenPanel.equipStrengthen.m_CurLevel < ((Equip)ib).m_CurLevel)
				{
					beChooseStrengthItem = ib;
					beChooseStrengthGo = uiItem;
					MsgBox.Show(Language.Lang(1570619), null, ConfirmConsumeStrengthItem);
				}
				else
				{
					// Marks the selection as manual so the next AutoChooes adds to it instead of
					// treating the page as auto-selected.
					manualSeleted = true;
					BeChooseItemIds.Add(ib.m_GlobalId);
					SetBiaoJiActive(uiItem, true);
					if (strengthenPanel != null)
					{
						strengthenPanel.GetPreData();
					}
				}
			}
			else
			{
				manualSeleted = true;
				BeChooseItemIds.Remove(ib.m_GlobalId);
				// Deselection only hides the marker and never creates one.
				Transform choosePic = uiItem.transform.FindChild("choosePic");
				if (choosePic != null)
				{
					choosePic.gameObject.SetActive(false);
				}
				if (strengthenPanel != null)
				{
					strengthenPanel.GetPreData();
				}
			}
		}
		else if (nextStoreType == eNextStorage.CombineStarStone)
		{
			CombineStarStonePanel combineStarStonePanel = UIManager.Instance.GetPanel(ePanelType.CombineStarStonePanel) as CombineStarStonePanel;
			if (!BeChooseItemIds.Contains(ib.m_GlobalId))
			{
				// Looks up item data for id m_Id + 1 of the combine target. When none exists, the
				// selection is refused with a popup.
				ItemBase itemData = (combineStarStonePanel != null) ? ItemFactory.Instance.GetItemData(combineStarStonePanel.equipCombine.m_Id + 1) : null;
				if (combineStarStonePanel != null && itemData == null)
				{
					MsgManager.Instance.ShowPopMsg(1570296);
				}
				else if (combineStarStonePanel != null && Equip.GetStarStoneLevel(combineStarStonePanel.equipCombine) < Equip.GetStarStoneLevel((Equip)ib))
				{
					MsgManager.Instance.ShowPopMsg(1000000305);
				}
				else if (combineStarStonePanel != null && combineStarStonePanel.equipCombine.m_EquipType != ((Equip)ib).m_EquipType)
				{
					MsgManager.Instance.ShowPopMsg(1000000304);
				}
				else if (BeChooseItemIds.Count == 16)
				{
					MsgManager.Instance.ShowPopMsg(1000001038);
				}
				else if (combineStarStonePanel != null && combineStarStonePanel.preData.bMax)
				{
					MsgManager.Instance.ShowPopMsg(1000000302);
				}
				else
				{
					BeChooseItemIds.Add(ib.m_GlobalId);
					SetBiaoJiActive(uiItem, true);
					if (combineStarStonePanel != null)
					{
						// This branch sets the combine panel's manual flag, not this panel's.
						combineStarStonePanel.manualSeleted = true;
						combineStarStonePanel.GetPreData();
					}
				}
			}
			else
			{
				BeChooseItemIds.Remove(ib.m_GlobalId);
				Transform choosePic = uiItem.transform.FindChild("choosePic");
				if (choosePic != null)
				{
					choosePic.gameObject.SetActive(false);
				}
				if (combineStarStonePanel != null)
				{
					combineStarStonePanel.manualSeleted = true;
					combineStarStonePanel.GetPreData();
				}
			}
		}
		else
		{
			DetailsPanel.Show(curRole, ib, posType, sidePosType);
		}
	}

	/// <summary>
	/// Creates the marker sprite named choosePic under the slot the first time, then only toggles
	/// it. ItemClicked finds and hides it by that name.
	/// </summary>
	public void SetBiaoJiActive(GameObject uiItem, bool active)
	{
		Transform choosePic = uiItem.transform.FindChild("choosePic");
		if (choosePic == null)
		{
			UISprite sprite = NGUITools.AddSprite(uiItem, BottomCommonAtlas, "UI_common_biaoji");
			sprite.name = "choosePic";
			sprite.transform.localPosition = Vector3.zero;
			sprite.transform.localScale = Vector3.one;
			sprite.MakePixelPerfect();
			choosePic = sprite.transform;
		}
		choosePic.gameObject.SetActive(active);
	}

	/// <summary>
	/// Runs only on confirm; the pending fields are cleared afterwards so the next prompt starts
	/// fresh.
	/// </summary>
	private void ConfirmConsumeStrengthItem(string result)
	{
		BeChooseItemIds.Add(beChooseStrengthItem.m_GlobalId);
		SetBiaoJiActive(beChooseStrengthGo, true);
		StrengthenPanel strengthenPanel = UIManager.Instance.GetPanel(ePanelType.StrengthenPanel) as StrengthenPanel;
		if (strengthenPanel != null)
		{
			strengthenPanel.GetPreData();
		}
		beChooseStrengthItem = null;
		beChooseStrengthGo = null;
	}

	/// <summary>
	/// Drop positions are local to the slot's parent. Drops left of -150 in store-house mode go to
	/// the depot, and drops left of -100 in equip mode go to the hero. Any other drop reloads the
	/// page, which puts the item back in its slot.
	/// </summary>
	private void ItemDropped(GameObject item, int globalId)
	{
		switch (nextStoreType)
		{
		case eNextStorage.StoreHouse:
			if (item.transform.localPosition.x < -150f)
			{
				C2S_MoveItem cMessage2 = new C2S_MoveItem();
				cMessage2.room_src = RoomType.RoomType_Bag;
				cMessage2.room_tar = RoomType.RoomType_Depot;
				cMessage2.pos_src = 0;
				cMessage2.pos_tar = 0;
				cMessage2.global_id = globalId;
				CydaVik.UnityNetWork.instance.SendRPC(cMessage2);
				// The server move is only requested, so the item is snapped back to its grid cell
				// until the bag updates.
				SetItemToOrigin(item);
				return;
			}
			break;
		case eNextStorage.Equip:
			if (item.transform.localPosition.x < -100f)
			{
				if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_HeroEquip))
				{
					MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_HeroEquip).nameId)), MsgBox.Null);
					// The reload returns the dragged item to its slot and animates only that item.
					LoadItems(false, globalId);
					return;
				}
				ItemBase itemData = BagManager.Instance.GetItem(globalId);
				// Only equipment and battle medicine are handed to the role panel; other item
				// types fall through to the reload.
				if (itemData.m_ItemType == eItemType.Equip || itemData.m_ItemType == eItemType.Medicine_Battle)
				{
					if (equipInfo)
					{
						equipInfo.DropItem(item, globalId);
					}
					return;
				}
			}
			else if (GuidManager.Instance.IsGuid)
			{
				GuideStepData guideStepData = GuidManager.Instance.GetGuideStepData(GuidManager.Instance.GuideID, GuidManager.Instance.Step);
				if (guideStepData != null)
				{
					GuideMethod guideMethod = GuidManager.Instance.GetGuideMethod(GuidManager.Instance.GuideID, GuidManager.Instance.Step, guideStepData.stepEndMethodId);
					// During a finger-move guide step, a drop not past the equip threshold stays
					// where it was dropped, clamped to x 0..385 and y -385..0. A drop at (420,
					// 20), for example, ends at (385, 0), and no reload happens.
					if (guideMethod != null && guideMethod.methodType == GuideMethod.eMethodType.FingerMove)
					{
						Vector3 localPosition = item.transform.localPosition;
						if (localPosition.y > 0f)
						{
							localPosition.y = 0f;
						}
						else if (localPosition.y < -385f)
						{
							localPosition.y = -385f;
						}
						if (localPosition.x < 0f)
						{
							localPosition.x = 0f;
						}
						else if (localPosition.x > 385f)
						{
							localPosition.x = 385f;
						}
						item.transform.localPosition = localPosition;
						return;
					}
				}
			}
			break;
		case eNextStorage.CharacterEquip:
			break;
		}
		LoadItems(false, globalId);
	}

	/// <summary>
	/// Moves the item curWearPosItemId from the bag into slot curWearPos of the equipment room
	/// owned by curRole.
	/// </summary>
	private void ConfirmCoverEuip(string strr)
	{
		C2S_MoveItem cMessage = new C2S_MoveItem();
		cMessage.room_src = RoomType.RoomType_Bag;
		cMessage.room_tar = RoomType.RoomType_PetEquip;
		cMessage.owner_id_tar = curRole.mIndex;
		cMessage.pos_src = 0;
		cMessage.pos_tar = (int)curWearPos;
		cMessage.global_id = curWearPosItemId;
		CydaVik.UnityNetWork.instance.SendRPC(cMessage);
	}

	public void ClearItems()
	{
	}

	/// <summary>
	/// Slot i on page p shows list index i + (p - 1) * 16, so slot 3 on page 2 shows index 19. Each
	/// slot ends in one of three states: locked when the index is at or past CellCount, blank when
	/// it is inside CellCount but has no item, or filled.
	/// </summary>
	public void LoadItems(bool bAnim = false, int animItemId = -1)
	{
		ClearItems();
		SetPage(pages.ToString(), currentPage.ToString());
		List<int> itemIds = BagManager.Instance.SortItemList;
		if (nextStoreType == eNextStorage.Strengthen)
		{
			itemIds = BagManager.Instance.SortStrengthItemList;
			// Removes the locked id so the item being strengthened or combined is not offered as
			// its own material.
			itemIds.Remove(lockStrengthenId);
		}
		else if (nextStoreType == eNextStorage.CombineStarStone)
		{
			itemIds = BagManager.Instance.GetSortStarStoneList(lockStarStoneType);
			itemIds.Remove(lockStrengthenId);
		}
		for (int i = 0; i != 16; i++)
		{
			ItemBase itemBase = null;
			if (i + (currentPage - 1) * 16 < itemIds.Count)
			{
				itemBase = BagManager.Instance.GetItem(itemIds[i + (currentPage - 1) * 16]);
			}
			itemsobjs[i] = itemBase;
			if (itemBase == null)
			{
				if (i + (currentPage - 1) * 16 >= BagManager.Instance.CellCount)
				{
					if (itemsUnlockGo[i] == null)
					{
						GameObject lockSlot = GetItemAssets(eUIItemType.Lock);
						lockSlot.name = "item_lock";
						lockSlot.transform.parent = backpackerBar.transform;
						// Lock slots sit one unit right of item slots. The grid has four columns
						// 130 apart and rows 129 apart downward, so slot 5 sits at x 131, y -129.
						lockSlot.transform.localPosition = new Vector3(i % 4 * 130 + 1, i / 4 * -129, 0f);
						lockSlot.transform.localScale = Vector3.one;
						UIButton unlockButton = lockSlot.GetComponent<UIButton>();
						EventDelegate.Add(unlockButton.onClick, OnClick_Unlock);
						itemsUnlockGo[i] = lockSlot;
					}
					itemsUnlockGo[i].SetActive(true);
					if (itemsGo[i] != null)
					{
						itemsGo[i].SetActive(false);
					}
				}
				else
				{
					if (itemsUnlockGo[i] != null)
					{
						itemsUnlockGo[i].SetActive(false);
					}
					if (itemsGo[i] != null)
					{
						itemsGo[i].SetActive(false);
					}
				}
			}
			else
			{
				if (itemsGo[i] == null)
				{
					GameObject itemSlot = GetItemAssets(eUIItemType.Item);
					if (nextStoreType == eNextStorage.Equip)
					{
						// Names append "_0" and the slot index, so slot 12 becomes "..._012". The
						// name is set only when the slot object is created.
						itemSlot.name = "Guide_Hero_Item_Sprite_0" + i;
					}
					else if (nextStoreType == eNextStorage.CharacterEquip)
					{
						itemSlot.name = "Guide_Partner_Item_Sprite_0" + i;
					}
					else if (nextStoreType == eNextStorage.Strengthen || nextStoreType == eNextStorage.CombineStarStone)
					{
						itemSlot.name = "Guide_Strength_Item_Sprite_0" + i;
					}
					else
					{
						itemSlot.name = "item";
					}
					itemsGo[i] = itemSlot;
				}
				itemsGo[i].transform.parent = backpackerBar.transform;
				itemsGo[i].transform.localPosition = new Vector3(i % 4 * 130, i / 4 * -129, 0f);
				itemsGo[i].transform.localScale = Vector3.one;
				if (itemsUnlockGo[i] != null)
				{
					itemsUnlockGo[i].SetActive(false);
				}
				itemsGo[i].SetActive(true);
				UIItem slotItem = itemsGo[i].GetComponent<UIItem>();
				slotItem.m_globalId = itemBase.m_GlobalId;
				// Scale, mask, disabled state, handlers and drag are reset on every draw, because
				// a pooled slot may have been locked or made undraggable by an earlier draw.
				itemsGo[i].GetComponent<UIButtonScale>().enabled = true;
				slotItem.mask.gameObject.SetActive(false);
				slotItem.disabled = false;
				slotItem.Init(itemBase, curRole, false);
				if (Account.instance.isNewItem(itemBase.m_GlobalId))
				{
					slotItem.NewFlagIcon = true;
				}
				else
				{
					slotItem.NewFlagIcon = false;
				}
				slotItem.handler = ItemClicked;
				slotItem.dropHandler = ItemDropped;
				slotItem.positionType = ePositionType.Bag;
				itemsGo[i].GetComponent<UIDragObject>().enabled = true;
				slotItem.btnItem.onDrag = slotItem.Drag_Handler;
				if (nextStoreType == eNextStorage.Equip)
				{
					slotItem.sidePositionType = ePositionType.Equip;
				}
				else if (nextStoreType == eNextStorage.StoreHouse)
				{
					slotItem.sidePositionType = ePositionType.Storage;
				}
				else if (nextStoreType == eNextStorage.Strengthen || nextStoreType == eNextStorage.CombineStarStone)
				{
					slotItem.sidePositionType = ePositionType.Strengthen;
					// Material modes disable dragging, and the marker shows whether this item is
					// already selected.
					itemsGo[i].GetComponent<UIDragObject>().enabled = false;
					slotItem.btnItem.onDrag = null;
					SetBiaoJiActive(itemsGo[i], BeChooseItemIds.Contains(itemBase.m_GlobalId));
				}
				else if (nextStoreType == eNextStorage.CharacterEquip)
				{
					slotItem.sidePositionType = ePositionType.CharacterEquip;
					// Dragging is turned off for a role owned by another account unless that role
					// is a main role.
					if (curRole != null && curRole.mOwnerGuid != Account.instance.mAccountGUID && curRole.mRoleTye != ERoleType.ERT_MainRole)
					{
						itemsGo[i].GetComponent<UIDragObject>().enabled = false;
						slotItem.btnItem.onDrag = null;
					}
				}
				// Lock and drag state follow the item now in the slot and are applied after the
				// handlers are set.
				if (lockStrengthenId == slotItem.m_globalId || lockMeterialId == slotItem.m_globalId)
				{
					itemsGo[i].GetComponent<UIDragObject>().enabled = false;
					itemsGo[i].GetComponent<UIButtonScale>().enabled = false;
					slotItem.mask.gameObject.SetActive(true);
					slotItem.disabled = true;
					slotItem.handler = null;
					slotItem.dropHandler = null;
				}
				// A full reload staggers the slots by 0.03 seconds each, so slot 10 starts at 0.3
				// seconds. A single highlighted item starts at 0.09 seconds.
				if (bAnim || animItemId == itemBase.m_GlobalId)
				{
					TweenScale tweenScale = TweenScale.Begin(itemsGo[i], 0.08f, new Vector3(1f, 1f, 1f));
					tweenScale.from = new Vector3(1.2f, 1.2f, 1.2f);
					tweenScale.style = UITweener.Style.Once;
					tweenScale.delay = ((!bAnim) ? 0.09f : (0.03f * (float)i));
				}
				// During guides 4 and 6, each filled slot gets a new copy of the role panel's icon
				// effect on every draw. Toggling it inactive and then active restarts it.
				if (GuidManager.Instance.IsGuid && (GuidManager.Instance.GuideID == 4 || GuidManager.Instance.GuideID == 6) && base.GetComponent<RolesInfoPanel>() != null)
				{
					GameObject effect = Object.Instantiate(base.GetComponent<RolesInfoPanel>().IconEffect) as GameObject;
					effect.transform.parent = itemsGo[i].transform;
					effect.transform.localPosition = Vector3.zero;
					effect.transform.localScale = Vector3.one;
					effect.SetActive(false);
					effect.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Recomputes the cell position from the object's index in itemsGo; objects not in the pool are
	/// left untouched.
	/// </summary>
	private void SetItemToOrigin(GameObject itemGo)
	{
		if (!(itemGo == null))
		{
			for (int i = 0; i != itemsGo.Length; i++)
			{
				if (itemGo == itemsGo[i])
				{
					itemGo.transform.parent = backpackerBar.transform;
					itemGo.transform.localPosition = new Vector3(i % 4 * 130, i / 4 * -129, 0f);
					itemGo.transform.localScale = Vector3.one;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Returns 0 when auto-choose may proceed or when no strengthen panel is open. Any other value
	/// is a language id for the popup. Checks run in order: the preview's max flag, the 16 cap,
	/// then no filled slot and no eligible slot on the page. A slot is eligible when its quality is
	/// not above the target's and is below S, and its level is not above the target's.
	/// </summary>
	private int GetCantAutoChooseReasonLangId()
	{
		StrengthenPanel strengthenPanel = UIManager.Instance.GetPanel(ePanelType.StrengthenPanel) as StrengthenPanel;
		if (strengthenPanel == null)
		{
			return 0;
		}
		if (strengthenPanel.preData.bMax)
		{
			return 1510081;
		}
		if (BeChooseItemIds.Count >= 16)
		{
			return 1000001038;
		}
		int unchosen = 0;
		int filled = 0;
		int eligible = 0;
		// Counts over the sixteen visible slots only: filled slots, eligible slots, and eligible
		// slots not yet chosen (unchosen); all eligible already chosen marks the page as
		// auto-selected.
		for (int i = 0; BeChooseItemIds.Count <= 16 && i < 16; i++)
		{
			if (BeChooseItemIds.Count >= 16)
			{
				break;
			}
			if (itemsobjs[i] == null)
			{
				continue;
			}
			filled++;
			if (strengthenPanel.equipStrengthen.m_Quality < itemsobjs[i].m_Quality || itemsobjs[i].m_Quality >= eQuality.S || strengthenPanel.equipStrengthen.m_CurLevel < ((Equip)itemsobjs[i]).m_CurLevel)
			{
				continue;
			}
			if (!BeChooseItemIds.Contains(itemsobjs[i].m_GlobalId))
			{
				unchosen++;
			}
			eligible++;
		}
		if (filled == 0)
		{
			return 1000001212;
		}
		if (eligible == 0)
		{
			return 1000001039;
		}
		// Side effect: when every eligible slot is already chosen, the page counts as
		// auto-selected, which makes AutoChooes clear instead of add.
		if (unchosen == 0)
		{
			manualSeleted = false;
			strengthenAutoSelected = true;
		}
		return 0;
	}

	/// <summary>
	/// Restores this page's auto-selected state and then runs the reason check, which may set that
	/// state. It then either clears every selection on all pages, shows the reason popup, or
	/// selects the page's eligible items.
	/// </summary>
	public void AutoChooes()
	{
		StrengthenPanel strengthenPanel = UIManager.Instance.GetPanel(ePanelType.StrengthenPanel) as StrengthenPanel;
		if (strengthenPanel == null)
		{
			return;
		}
		if (pageSelected.ContainsKey(currentPage))
		{
			strengthenAutoSelected = pageSelected[currentPage];
		}
		else
		{
			strengthenAutoSelected = false;
		}
		int reasonLangId = GetCantAutoChooseReasonLangId();
		if (!manualSeleted && strengthenAutoSelected)
		{
			strengthenAutoSelected = false;
			// Clearing empties selections and page records on all pages, but only the markers of
			// the current page's slots need hiding, because other pages redraw their markers in
			// LoadItems.
			pageSelected.Clear();
			BeChooseItemIds.Clear();
			foreach (GameObject itemGo in itemsGo)
			{
				if ((bool)itemGo)
				{
					SetBiaoJiActive(itemGo, false);
				}
			}
			strengthenPanel.GetPreData();
			strengthenAutoSelected = false;
		}
		else if (reasonLangId != 0)
		{
			pageSelected[currentPage] = false;
			MsgPopPanel.PopMsg(Language.Lang(reasonLangId));
		}
		else
		{
			for (int j = 0; BeChooseItemIds.Count <= 16 && j < 16; j++)
			{
				// GetPreData runs after each addition, so bMax reflects the growing choice and the
				// loop stops as soon as the preview reaches its maximum.
				if (BeChooseItemIds.Count >= 16 || strengthenPanel.preData.bMax)
				{
					break;
				}
				if (itemsobjs[j] != null && strengthenPanel.equipStrengthen.m_Quality >= itemsobjs[j].m_Quality && itemsobjs[j].m_Quality < eQuality.S && (strengthenPanel.equipStrengthen.m_CurLevel >= ((Equip)itemsobjs[j]).m_CurLevel))
				{
					if (!BeChooseItemIds.Contains(itemsobjs[j].m_GlobalId))
					{
						BeChooseItemIds.Add(itemsobjs[j].m_GlobalId);
					}
					SetBiaoJiActive(itemsGo[j], true);
					strengthenPanel.GetPreData();
				}
			}
			pageSelected[currentPage] = true;
			manualSeleted = false;
			strengthenAutoSelected = true;
		}
	}

	/// <summary>
	/// Maps the slot kind to a prefab name under the UI elements folder and loads it synchronously.
	/// </summary>
	public static GameObject GetItemAssets(eUIItemType type)
	{
		string assetName = string.Empty;
		switch (type)
		{
		case eUIItemType.Lock:
			assetName = "ItemLock";
			break;
		case eUIItemType.Item:
			assetName = "Item";
			break;
		case eUIItemType.Itemshow:
			assetName = "Itemshow";
			break;
		}
		return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", assetName);
	}

	/// <summary>
	/// Resets the badge and then checks active, final and passive skills in that order; any one
	/// qualifying skill turns the badge back on.
	/// </summary>
	public void SetSkillIconNew()
	{
		if (!(Account.instance.mPlayer == null))
		{
			NewSkill = false;
			Role mainRole = Account.instance.mPlayer.getMainRole();
			GetMainRoleSkill(mainRole, SkillType.Active);
			GetMainRoleSkill(mainRole, SkillType.Final);
			GetMainRoleSkill(mainRole, SkillType.Passive);
		}
	}

	private void GetMainRoleSkill(Role role, SkillType type)
	{
		for (int i = 0; i < role.GetSkillCount(type); i++)
		{
			Skill skill = role.GetSkill(type, i);
			if (skill != null)
			{
				if (type == SkillType.Active)
				{
					activeNormal[i] = skill;
				}
				else if (type == SkillType.Final)
				{
					activeFinal[i] = skill;
				}
				SetSkillNew(skill, role);
			}
		}
	}

	/// <summary>
	/// Matches the id against the final-skill slots and returns the active skill in the same slot
	/// index.
	/// </summary>
	private Skill FindActiveNormalPos(int id)
	{
		for (int i = 0; i < activeNormal.Length; i++)
		{
			if (activeFinal[i] != null && activeFinal[i].id == id)
			{
				return activeNormal[i];
			}
		}
		return null;
	}

	/// <summary>
	/// A learned skill below its level cap qualifies when its upgrade's skill point cost and role
	/// level are met. An unlearned skill qualifies through its SkillAdd entry under the same two
	/// requirements plus the state of the linked skill's level.
	/// </summary>
	private void SetSkillNew(Skill skill, Role role)
	{
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		int mSkillPoint = Account.instance.mPlayer.mSkillPoint;
		if (skill.isLearned)
		{
			if (skill.level >= skill.levelMax)
			{
				return;
			}
			SkillUpgrade skillUpgrade = SkillManager.Instance.GetSkillUpgrade(skill.id);
			if (skillUpgrade != null && mSkillPoint >= skillUpgrade.needSkillPoint && role.mLevel >= skillUpgrade.limitRoleLevel)
			{
				NewSkill = true;
			}
			return;
		}
		SkillAdd skillAdd = SkillManager.Instance.GetSkillAdd(skill.id);
		Skill skill2 = (skillAdd != null) ? SkillManager.Instance.GetSkill(skillAdd.id) : null;
		// When the added skill's base is already at its cap, this requires FindActiveNormalPos to
		// find it in activeFinal; while the final slots are still unfilled the condition is not met.
		if (skillAdd != null && skill2 != null && mSkillPoint >= skillAdd.needSkillPoint && role.mLevel >= skillAdd.limitRoleLevel && (skill2.level != skill2.levelMax || (skill2.level == skill2.levelMax && FindActiveNormalPos(skill2.id) != null && FindActiveNormalPos(skill2.id).level == FindActiveNormalPos(skill2.id).levelMax)))
		{
			NewSkill = true;
		}
	}

	public void OnClick_SkillPanel()
	{
		// Closes any open details view before the skill panel opens, with the role info panel
		// passed as its origin.
		if (UIManager.Instance.hasPanel(ePanelType.DetailsPanel))
		{
			UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
		}
		SkillPanel.OpenPanel(ePanelType.RolesInfoPanel);
	}
}
