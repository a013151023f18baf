/*
 * Shows the depot (storage room) as pages of 16 cells in a 4x4 grid. Page and item order come from
 * StoreHouseManager. Cells past the unlocked count show a lock that offers a paid unlock, and
 * dragging an item far enough right asks the server to move it into the bag. The server is asked
 * for depot data only while the local list is empty.
 */
using UnityEngine;

public class StoragePanel : ViewPanel
{
	public BagPanel bag;
	public UILabel page2;
	public GameObject backpackerBar2;
	private int pages2;
	private int currentPage2 = 1;

	void Awake()
	{
		bag.curRole = Account.instance.mPlayer.getMainRole();
	}

	/// <summary>
	/// Data is requested before drawing, so an empty list is drawn first and is expected to be
	/// redrawn from elsewhere once the reply arrives.
	/// </summary>
	void Start()
	{
		RequestStorageData();
		InitData();
		LoadItems2(true);
	}

    /// <summary>
    /// Sends the fetch only when the sorted list is empty, so reopening with data already loaded
    /// causes no request.
    /// </summary>
    public static void RequestStorageData()
    {
        if (StoreHouseManager.Instance.SortItemList.Count == 0)
        {
            rpc.C2S_GetItemDatas get = new rpc.C2S_GetItemDatas();
            get.room = rpc.RoomType.RoomType_Depot;
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_GetItemDatas>(get);
        }
    }

	public void OnClick_SortBag()//排序
	{
		StoreHouseManager.Instance.ChangeSortType();
		LoadItems2(true);
	}
	public void OnClick_PagePre()//前一页
	{
		if (currentPage2 > 1)
		{
			currentPage2--;
			LoadItems2();
		}
	}
	
	public void OnClick_PageNext()//后一页
	{
		if (currentPage2 < pages2)
		{
			currentPage2++;
			LoadItems2();
		}
	}

	/// <summary>
	/// Page is the item's index divided by 16, plus one: index 17 lands on page 2. An id that is
	/// not in the list changes nothing.
	/// </summary>
	public void MovetoItemPage(int globalId){
		System.Collections.Generic.List<int> itemList = StoreHouseManager.Instance.SortItemList;
		for (int i = 0; i != itemList.Count; ++i) {
			if(itemList[i] == globalId){
				currentPage2 = i / 16 + 1;
				LoadItems2(false, globalId);
				break;
			}
		}
	}
	
	public void OnClick_Return()
	{
        if (UIManager.Instance.hasPanel(ePanelType.DetailsPanel))
            UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);

        if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel))
        {
            RolesInfoPanel panel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel) as RolesInfoPanel;
            panel.bag.LoadItems(true);

            panel.gameObject.SetActive(true);
        }
        else
			RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, Account.instance.mPlayer.getMainRole());
	
        UIManager.Instance.ClosePanel(ePanelType.StoragePanel);
	}

    /// <summary>
    /// Short of gold, the dialog shows the missing amount and its confirm opens the gem shop;
    /// otherwise its confirm sends the unlock request.
    /// </summary>
    public void OnClick_Unlock()
    {
        if (Account.instance.mGoldMoney < GlobalSetting.Instance.CellUnlockPrice)
            MsgBox.Show(1500006, MsgBox.Null, GotoRecharge, GlobalSetting.Instance.CellUnlockPrice - Account.instance.mGoldMoney);
        else
            MsgBox.Show(1500007, MsgBox.Null, ConfirmBuyUnlockCell, 4, GlobalSetting.Instance.CellUnlockPrice);
    }

    private void GotoRecharge(string result) 
    {
        ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        shopPanel.ShowSub(Goods.SubShopType.Gem, 1);
    }

	public void ConfirmBuyUnlockCell(string result)
	{
		rpc.C2S_UnlockSpace send = new rpc.C2S_UnlockSpace();
		send.room = rpc.RoomType.RoomType_Depot;
		send.num = GlobalSetting.Instance.CellUnlockNum;
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_UnlockSpace>(send);
	}
	
	public void SetPage2(string total, string value)
	{
		page2.text = value + "/" + total;
	}
	
	//点击查看装备详细信息
	void ItemClicked(ItemBase ib, ePositionType posType, ePositionType sidePosType, GameObject uiItem)
	{
		DetailsPanel.Show(bag.curRole, ib, posType, sidePosType);
	}

	/// <summary>
	/// Local x above 552 counts as dropped outside the depot grid. The item is sent to the bag with
	/// both positions 0 and its UI object is removed at once; any other drop redraws the page with
	/// that item animated.
	/// </summary>
	void ItemDropped(GameObject item, int globalId)
	{
		if (item.transform.localPosition.x > 552) {	// 超出背包预占范围，将被转移到背包中
			rpc.C2S_MoveItem req = new rpc.C2S_MoveItem();
			req.room_src = rpc.RoomType.RoomType_Depot;
			req.room_tar = rpc.RoomType.RoomType_Bag;
			req.pos_src = 0;
			req.pos_tar = 0;
			req.global_id = globalId;
			CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_MoveItem>(req);

			Object.Destroy(item);
		}
		else{	// 拖拽归为，顺序将可能会被打乱
			LoadItems2(false, globalId);
		}
	}
    

	//清除物品 顺便删除组件上脚本
	public void ClearItems()
	{
		for (int i = 0; i < backpackerBar2.transform.childCount; ++i)
		{
			GameObject item = backpackerBar2.transform.GetChild(i).gameObject;
			Object.Destroy(item);
		}
	}
	
	//加载物品
	public void LoadItems2(bool bAnim = false, int animId = -1)
	{
		ClearItems();
		SetPage2(pages2.ToString(), currentPage2.ToString());

		System.Collections.Generic.List<int> itemList = StoreHouseManager.Instance.SortItemList;
		for (int i = 0; i < 16; ++i)
		{
			ItemBase ib = null;
			if (i + (currentPage2 - 1) * 16 < itemList.Count) {
				ib = StoreHouseManager.Instance.GetItem(itemList[i + (currentPage2 - 1) * 16]);
			}
			if (ib == null) {
				//超出背包预占物品数量，向上取整
				if (i + (currentPage2 - 1) * 16 >= StoreHouseManager.Instance.CellCount) {
					GameObject item = GetItemAssets(eUIItemType.Lock);
					item.name = "item_lock";
					item.transform.parent = backpackerBar2.transform;
					// Columns are 130 apart and rows 129 downwards; slot 5 sits at (131,-129), as
					// lock cells are shifted by 1 on x.
					item.transform.localPosition = new Vector3(i % 4 * 130 + 1, i / 4 * -129);
					item.transform.localScale = Vector3.one;

					UIButton btnUnlock = item.GetComponent<UIButton>();
					EventDelegate.Add(btnUnlock.onClick, new EventDelegate.Callback(this.OnClick_Unlock));
				}
				continue;
			}

			GameObject obj = GetItemAssets(eUIItemType.Item);
			obj.name = "item";
			UIItem itemUI = obj.GetComponent<UIItem>();
			itemUI.m_globalId = ib.m_GlobalId;
			itemUI.handler = ItemClicked;
			itemUI.dropHandler = ItemDropped;
			itemUI.positionType = ePositionType.Storage;
			itemUI.sidePositionType = ePositionType.Bag;

			itemUI.Init(ib, bag.curRole);

			obj.transform.parent = backpackerBar2.transform;
			obj.transform.localPosition = new Vector3(i % 4 * 130, i / 4 * -129);
			obj.transform.localScale = Vector3.one;

			//放大小动画
			if (bAnim || animId == ib.m_GlobalId) {
				TweenScale t_Scale = obj.AddComponent<TweenScale>();
				t_Scale.from = new Vector3(1.2f, 1.2f, 1.2f);
				t_Scale.to = new Vector3(1, 1, 1);
				t_Scale.style = UITweener.Style.Once;
				t_Scale.duration = 0.08f;
				t_Scale.delay =  !bAnim ? 0.09f : 0.03f * i;
			}
		}
	}
	
	//初始化 赋值
	private void InitData()
	{
		// Integer division drops any remainder: a maximum of 50 cells gives 3 pages.
		pages2 = GlobalSetting.Instance.StoreHouseCellMaxCount / 16;
		SetPage2(pages2.ToString(), currentPage2.ToString());
	}
	
	private GameObject GetItemAssets(eUIItemType type)
	{
		string strName = string.Empty;
		
		if (type == eUIItemType.Lock)
			strName = "ItemLock";
		else if (type == eUIItemType.Item)
			strName = "Item";
		
		return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", strName);
	}

    /// <summary>
    /// Keeps the GameObject's active state in step with the panel's open and closed state.
    /// </summary>
    public override void Open()
    {
        base.Open();
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);
    }

    public override void Close()
    {
        base.Close();
        if (gameObject.activeSelf)
            gameObject.SetActive(false);
    }
}
