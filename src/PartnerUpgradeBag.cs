/*
 * Shows the bag's experience-medicine items on pages of 16 slots and lets the player pick units to
 * feed into the partner upgrade panel held in pup. Each stack is expanded into one slot per unit,
 * so a stack of 3 fills three slots. LoadItems rebuilds the current page from BagManager.
 * ItemClicked and OnClick_SelectAll toggle selections in BeChooseItemDict, which is keyed by page
 * and slot, and then ask pup to refresh its preview. beSelectAllPageNum records which pages count
 * as fully chosen, and pup is looked up in Start, after Awake's first load, so that load runs
 * without it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PartnerUpgradeBag : ViewPanel
{
	/// <summary>
	/// Editor context-menu action that sets accountRoot from the child path Bag/AccountRoot.
	/// </summary>
	[ContextMenu("MyReset")]
	private void MyReset()
	{
		this.accountRoot = base.transform.Find("Bag/AccountRoot");
	}

    private void Awake()
	{
        UICount.Show(accountRoot, UICountType.Friendship, UICountType.Gem, UICountType.Gold);
        // At this point the field list is still empty, so this sets one page; LoadItems then fills
        // the list and counts the pages again.
        this.FlashPagesNum();
		this.LoadItems(true, -1);
	}


	private void Start()
	{
		GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_RoleUpgrade, eGuideTriggerType.None);
		// Until this runs pup is null, which is why LoadItems checks it before spawning the guide
		// effect.
		this.pup = (UIManager.Instance.GetPanel(ePanelType.PartnerUpgradePanel) as PartnerUpgradePanel);
	}

	/// <summary>
	/// Computes the page count as total units over all stacks divided by 16, rounded up with a
	/// minimum of one: 0 or 16 units give 1 page, 17 give 2. It then clamps currentPage so a
	/// shrinking bag never leaves the view past the last page, and writes the label as
	/// current/total.
	/// </summary>
	public void FlashPagesNum()
	{
		int itemCount = 0;
		using (List<int>.Enumerator enumerator = this.ExpMedicineList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int globId = enumerator.Current;
				itemCount += BagManager.Instance.GetItem(globId).m_OverlayNumber;
			}
		}
		if (itemCount / 16 == 0)
		{
			this.pages = 1;
		}
		else
		{
			this.pages = ((itemCount % 16 != 0) ? (itemCount / 16 + 1) : (itemCount / 16));
		}
		if (this.currentPage > this.pages)
		{
			this.currentPage = this.pages;
		}
		this.page.text = this.currentPage.ToString() + "/" + this.pages.ToString();
	}

	public void OnClick_SortBag()
	{
		BagManager.Instance.ChangeSortType();
		// Sorting reorders the slots, so every page-and-slot key would point at a different unit;
		// all selections are dropped and pup is refreshed before the reload.
		this.BeChooseItemDict.Clear();
		this.beSelectAllPageNum.Remove(this.currentPage);
		this.pup.FlashPreUpgradeData();
		this.LoadItems(true, -1);
	}

	/// <summary>
	/// Paging keeps currentPage within 1..pages and reloads without the staggered animation.
	/// </summary>
	public void OnClick_PagePre()
	{
		if (this.currentPage > 1)
		{
			this.currentPage--;
			this.LoadItems(false, -1);
		}
	}

	public void OnClick_PageNext()
	{
		if (this.currentPage < this.pages)
		{
			this.currentPage++;
			this.LoadItems(false, -1);
		}
	}

	public void OnClick_SelectAll()
	{
		UIItem uiItem;
		this.pup.StopOverUpgradeAnim();
		// Whether the page is in beSelectAllPageNum decides the toggle: if absent, every
		// unselected slot is chosen; if present, the page's chosen slots are cleared.
		if (!this.beSelectAllPageNum.Contains(this.currentPage))
		{
			this.beSelectAllPageNum.Add(this.currentPage);
			for (int i = 0; i < this.uiItemList.Count; i++)
			{
				uiItem = this.uiItemList[i].GetComponent<UIItem>();
				if (!this.BeChooseItemDict.ContainsKey(uiItem.beChooseItemKey))
				{
					// bMax is checked before each addition and FlashPreUpgradeData runs after it,
					// so the cap counts units already added in this loop; reaching the cap shows
					// the popup and stops the loop.
					if (this.pup.preUpgradeData.bMax)
					{
						MsgManager.Instance.ShowPopMsg(1571122, new object[0]);
						break;
					}
					this.pup.ProcessLine.GetComponent<TweenProcess>().stopPlay();
					BeChooseItemInfo beChooseItemInfo = new BeChooseItemInfo(uiItem.ib.m_GlobalId, uiItem.ib.m_Id, uiItem.m_page, uiItem.m_position);
					// The selection key is page number and slot index as text joined by an
					// underscore, taken from beChooseItemKey set in LoadItems, so selections
					// survive paging and are restored when a page is rebuilt.
					this.BeChooseItemDict.Add(uiItem.beChooseItemKey, beChooseItemInfo);
					UISprite uisprite = NGUITools.AddSprite(this.uiItemList[i], this.BottomCommonAtlas, "UI_common_biaoji");
					uisprite.name = "choosePic";
					uisprite.transform.localPosition = Vector3.zero;
					uisprite.transform.localScale = Vector3.one;
					uisprite.MakePixelPerfect();
					this.pup.FlashPreUpgradeData();
				}
			}
		}
		else
		{
			this.beSelectAllPageNum.Remove(this.currentPage);
			for (int j = 0; j < this.uiItemList.Count; j++)
			{
				uiItem = this.uiItemList[j].GetComponent<UIItem>();
				if (this.BeChooseItemDict.ContainsKey(uiItem.beChooseItemKey))
				{
					this.BeChooseItemDict.Remove(uiItem.beChooseItemKey);
					// choosePic is the mark sprite added on selection; removing the key and
					// destroying the mark together keeps the marks matching the dictionary.
					UnityEngine.Object.Destroy(uiItem.transform.FindChild("choosePic").gameObject);
				}
				this.pup.FlashPreUpgradeData();
			}
		}
	}

	public void MovetoItemPage(int globalId)
	{
		// Running total of units in the stacks before the matching one; if globalId is not in the
		// list, the page and slots stay unchanged.
		int itemIndex = 0;
		for (int i = 0; i != this.ExpMedicineList.Count; i++)
		{
			if (this.ExpMedicineList[i] == globalId)
			{
				// Converts the item's index among expanded items to a 1-based page of 16, e.g. index
				// 17 gives page 2; this counts expanded items, not stacks.
				this.currentPage = itemIndex / 16 + 1;
				// Passing globalId animates every slot of that item on the new page.
				this.LoadItems(false, globalId);
				break;
			}
			itemIndex += BagManager.Instance.GetItem(this.ExpMedicineList[i]).m_OverlayNumber;
		}
	}

	private void ItemClicked(ItemBase ib, ePositionType posType, ePositionType sidePosType, GameObject uiItem)
	{
		// Selection is locked while an upgrade is in progress.
		if (this.pup.bUpgradeing)
		{
			return;
		}
		UIItem component = uiItem.GetComponent<UIItem>();
		this.pup.StopOverUpgradeAnim();
		if (this.BeChooseItemDict.ContainsKey(component.beChooseItemKey))
		{
			this.BeChooseItemDict.Remove(component.beChooseItemKey);
			UnityEngine.Object.Destroy(uiItem.transform.FindChild("choosePic").gameObject);
		}
		else
		{
			// Only adding is capped by bMax; deselecting is always allowed.
			if (this.pup.preUpgradeData.bMax)
			{
				MsgManager.Instance.ShowPopMsg(1571122, new object[0]);
				return;
			}
			BeChooseItemInfo beChooseItemInfo = new BeChooseItemInfo(ib.m_GlobalId, ib.m_Id, component.m_page, component.m_position);
			this.BeChooseItemDict.Add(component.beChooseItemKey, beChooseItemInfo);
			UISprite uisprite = NGUITools.AddSprite(uiItem, this.BottomCommonAtlas, "UI_common_biaoji");
			uisprite.name = "choosePic";
			uisprite.transform.localPosition = Vector3.zero;
			uisprite.transform.localScale = Vector3.one;
			uisprite.MakePixelPerfect();
		}
		// Rechecks the whole current page: a missing slot or any unchosen key clears the page's
		// fully-chosen flag, and a page with no slots counts as fully chosen.
		bool allChosen = true;
		for (int i = 0; i < this.uiItemList.Count; i++)
		{
			if (this.uiItemList[i] == null)
			{
				allChosen = false;
				break;
			}
			component = this.uiItemList[i].GetComponent<UIItem>();
			if (!this.BeChooseItemDict.ContainsKey(component.beChooseItemKey))
			{
				allChosen = false;
				break;
			}
		}
		if (allChosen)
		{
			this.beSelectAllPageNum.Add(this.currentPage);
		}
		else
		{
			this.beSelectAllPageNum.Remove(this.currentPage);
		}
		this.pup.FlashPreUpgradeData();
	}

	private void ItemDropped(GameObject item, int globalId)
	{
		// Reloads the same page and animates only the slots holding the dropped item.
		this.LoadItems(false, globalId);
	}

	private void ClearItems()
	{
		this.uiItemList.Clear();
		int childCount = this.backpackerBar.transform.childCount;
		// The count is taken first and child 0 is removed each time because DestroyImmediate
		// detaches it at once, shifting the remaining children down.
		for (int i = 0; i != childCount; i++)
		{
			GameObject child = this.backpackerBar.transform.GetChild(0).gameObject;
			UnityEngine.Object.DestroyImmediate(child);
		}
	}

	public void LoadItems(bool bAnim = false, int animItemId = -1)
	{
		this.ExpMedicineList.Clear();
		this.ExpMedicineList = BagManager.Instance.ExpMedicineList;
		this.ClearItems();
		// Pages are recounted after the list is replaced, so currentPage is clamped before slot
		// indexes are derived from it.
		this.FlashPagesNum();
		// One entry per unit, in list order; stacks of 2 and 3 give five ids.
		List<int> expandedIds = new List<int>();
		foreach (int globalId in this.ExpMedicineList)
		{
			ItemBase item = BagManager.Instance.GetItem(globalId);
			for (int i = 0; i < item.m_OverlayNumber; i++)
			{
				expandedIds.Add(globalId);
			}
		}
		GameObject slot = null;
		for (int j = 0; j != 16; j++)
		{
			// Slot j shows expanded index j + (currentPage - 1) * 16, so on page 2 slot 0 is index
			// 16; slots past the end are left empty.
			if (j + (this.currentPage - 1) * 16 < expandedIds.Count)
			{
				slot = this.GetItemAssets(eUIItemType.Item);
				slot.name = "Guide_RoleUpgrade_Item_" + j;
				slot.transform.parent = this.backpackerBar.transform;
				// Four columns 130 apart and rows 129 down: slot 5 sits at (130, -129).
				slot.transform.localPosition = new Vector3((float)(j % 4 * 130), (float)(j / 4 * -129), 0f);
				slot.transform.localScale = Vector3.one;
				ItemBase itemData = BagManager.Instance.GetItem(expandedIds[j + (this.currentPage - 1) * 16]);

				UIItem uiItem = slot.GetComponent<UIItem>();
				uiItem.textCount.gameObject.SetActive(false);
				uiItem.m_globalId = itemData.m_GlobalId;
				uiItem.handler = new ItemClickedHandler(this.ItemClicked);
				uiItem.dropHandler = new ItemDropHandler(this.ItemDropped);
				uiItem.Init(itemData, this.curRole, false);
				uiItem.positionType = ePositionType.Strengthen;
				uiItem.sidePositionType = ePositionType.Strengthen;
				// Same key format the selection handlers use; it is what restores the marks below.
				uiItem.beChooseItemKey = this.currentPage.ToString() + "_" + j;
				uiItem.m_page = this.currentPage;
				uiItem.m_position = j;
				// Dragging is disabled so slots respond only to clicks.
				slot.GetComponent<UIDragObject>().enabled = false;
				uiItem.btnItem.onDrag = null;
				if (bAnim || animItemId == itemData.m_GlobalId)
				{
					TweenScale tweenScale = slot.AddComponent<TweenScale>();
					tweenScale.from = new Vector3(1.2f, 1.2f, 1.2f);
					tweenScale.to = new Vector3(1f, 1f, 1f);
					tweenScale.style = UITweener.Style.Once;
					tweenScale.duration = 0.08f;
					// A full reload staggers slots by 0.03 s each, so slot 15 starts at 0.45 s; a
					// single-item animation waits 0.09 s.
					tweenScale.delay = ((!bAnim) ? 0.09f : (0.03f * (float)j));
				}
				if (this.BeChooseItemDict.ContainsKey(uiItem.beChooseItemKey))
				{
					UISprite uisprite = NGUITools.AddSprite(slot, this.BottomCommonAtlas, "UI_common_biaoji");
					uisprite.name = "choosePic";
					uisprite.transform.localPosition = Vector3.zero;
					uisprite.transform.localScale = Vector3.one;
					uisprite.MakePixelPerfect();
				}
				this.uiItemList.Add(slot);
				// During guide step 10, each slot gets its own copy of pup's head-icon effect.
				if (GuidManager.Instance.IsGuid && GuidManager.Instance.GuideID == 10 && this.pup != null)
				{
					GameObject effect = UnityEngine.Object.Instantiate(this.pup.HeadIconEffect) as GameObject;
					effect.transform.parent = slot.transform;
					effect.transform.localPosition = Vector3.zero;
					effect.transform.localScale = Vector3.one;
					effect.SetActive(false);
					effect.SetActive(true);
				}
			}
		}
	}

	private GameObject GetItemAssets(eUIItemType type)
	{
		string assetName = string.Empty;
		// An unlisted type leaves the name empty and still calls LoadSync.
		if (type == eUIItemType.Lock)
		{
			assetName = "ItemLock";
		}
		else if (type == eUIItemType.Item)
		{
			assetName = "Item";
		}
		else if (type == eUIItemType.Itemshow)
		{
			assetName = "Itemshow";
		}
		return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", assetName);
	}

	public UILabel page;

	public GameObject backpackerBar;

	public Transform tsfAccount;

	public Role curRole;

	/// <summary>
	/// Set only by FlashPagesNum, and always at least 1.
	/// </summary>
	private int pages;

	public UIAtlas BottomCommonAtlas;

	private ItemBase beChooseStrengthItem;

	private GameObject beChooseStrengthGo;

	/// <summary>
	/// Keyed by page_slot strings; holds choices across all pages, not just the one shown.
	/// </summary>
	public Dictionary<string, BeChooseItemInfo> BeChooseItemDict = new Dictionary<string, BeChooseItemInfo>();

	/// <summary>
	/// Slot objects on the current page, in slot order; rebuilt by LoadItems.
	/// </summary>
	public List<GameObject> uiItemList = new List<GameObject>();

	/// <summary>
	/// Pages treated as fully chosen; OnClick_SelectAll reads it to decide the toggle direction.
	/// </summary>
	public List<int> beSelectAllPageNum = new List<int>();

	public PartnerUpgradePanel pup;

	/// <summary>
	/// 1-based; clamped to pages by FlashPagesNum.
	/// </summary>
	private int currentPage = 1;

	/// <summary>
	/// Global ids of medicine stacks; replaced by BagManager's list on each load.
	/// </summary>
	private List<int> ExpMedicineList = new List<int>();

	public Transform accountRoot;

	public delegate void ResponseCallback(object param = null);
}
