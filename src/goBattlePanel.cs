/*
 * Shows the helper picker that comes before a fight. The static Show stores the caller's
 * callbacks, shows a loading layer and requests the assist-fight list; doShow, given the reply,
 * opens or reuses the panel and fills it. LoadItems filters the friend and partner lists and picks
 * one of three window layouts. It then sorts both lists and binds them to two recycled table
 * views, whose cells report selection through OnDelegate_Invite and OnDelegate_Partner_Invite. One
 * friend and one partner selection are tracked; the sweep and battle buttons go through
 * startBattle, an optional notice and Battle, which sends an AssistFight request or calls a stored
 * callback.
 */
using rpc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class goBattlePanel : ViewPanel
{
    /// <summary>
    /// Layout mode chosen by initgoBattlePanel, shared by all instances: All, AidPartner or
    /// AidFriend.
    /// </summary>
    private static eGoBattleType goBattleType;

    public GameObject goNotice;
    public UILabel getFriendPoint;
    public UILabel friendCount;
    public UITableView tableView;
    public GameObject friendCell;
    public ClipPanelPlugin clipPanelPlugin;
    public UIScrollBar scrollBar;
    public UILabel txtSort;
    public UILabel Title;
    public UILabel BtnConfirmText;
    public UITableView tablePartnerView;
    public GameObject PartnerCell;
    public ClipPanelPlugin partnerClipPanelPlugin;

    //GameObject
    //----------------------------------------------
    public GameObject AidBattle;
    public GameObject BtnSweep;
    public GameObject friendWindow;
    public GameObject PartnerWindow;
    public GameObject close;

    public UILabel FriendDescribe;

    // 合作好友列表面版是否弹出
    //----------------------------------------------
    public static bool isOpened = false;
    //----------------------------------------------

    // 是否能被点击
    public static bool bclickable = true;

    // 是否能次拖拽
    public static bool bfriendable = true;

    // 选中的宿命
    public static string selectPartner = string.Empty;

    // 好友辅助类型
    private eFriendItemType aidType;

    // 扫荡回调
    private TwoParamCallback<long, long> leftHandler;


    // 战斗回调
    private goBattlePanelCallBack rightHandler;

    // 没加好友回调
    private NoAssistFightCallback noFriendFunc;

    // 战斗类型
    private BattleType battleType;

    // 好友列表
    private List<PlayerFriendInfo> listFriend = new List<PlayerFriendInfo>();

    // 角色宿命列表
    public List<Society_Partner> societyPartner = new List<Society_Partner>();

    // Key 好友GUID Value 对应的好友
    public Dictionary<long, UIItemFriendship> dictFriend = new Dictionary<long, UIItemFriendship>();

    // Key 宿命PartnerGuid Value 对应的宿命
    public Dictionary<long, ItemPartner> dictPartner = new Dictionary<long, ItemPartner>();

    /// <summary>
    /// Static copies of Show's arguments, kept until doShow hands them to Init on the panel
    /// instance; each Show call overwrites them.
    /// </summary>
    private static eFriendItemType AidType;
    private static TwoParamCallback<long, long> SweepCallback;
    private static goBattlePanelCallBack BattleCallback;
    private static NoAssistFightCallback NoFriendFunc;
    /// <summary>
    /// Does nothing when battleCallback is null. Resetting isOpened makes the next LoadItems delay
    /// its sort and draw by 0.2 s.
    /// </summary>
    public static void Show(eFriendItemType aidType, TwoParamCallback<long, long> sweepCallback, goBattlePanelCallBack battleCallback, NoAssistFightCallback noFriendFunc = null)
    {
        if (battleCallback == null)
        {
            return;
        }
        AidType = aidType;
        SweepCallback = sweepCallback;
        BattleCallback = battleCallback;
        NoFriendFunc = noFriendFunc;
        isOpened = false;

        // The loading layer stays up until doShow hides it.
        ShieldingPanel.ShowLoadingLayer(true);
        SocietyPartnerCall.Instance.GetAssistFightList();
    }

    /// <summary>
    /// Reads the static callbacks, so Show must have run first. An existing panel instance is
    /// reused, so per-instance state such as bSort and the current selections carries over from the
    /// last opening.
    /// </summary>
    public static void doShow(S2C_GetAssistFightList msg)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        goBattlePanel panel = null;
        if (UIManager.Instance.hasPanel(ePanelType.goBattlePanel))
        {
            panel = (goBattlePanel)UIManager.Instance.GetPanel(ePanelType.goBattlePanel);
        }
        else
        {
            panel = (goBattlePanel) UIManager.Instance.ShowPanel(ePanelType.goBattlePanel);
        }
        // Init must run before LoadItems, because LoadItems filters by the aidType that Init sets.
        panel.Init(AidType, SweepCallback, BattleCallback, NoFriendFunc);
        panel.SetFriendCount(msg.mMaxFriendNum, msg.mFriendNum);
        panel.LoadItems(msg.mFriendList, msg.data);
    }

    #region public 属性
    /// <summary>
    /// Editor context-menu helper that fills the anchor fields from children named BtnClosePos,
    /// BtnSweepPos, BtnAidBattlePos, PartnerWindowPos, BG 1 and BG 2. Find returns null for a
    /// missing child, and the .gameObject access on BG 1 or BG 2 then throws.
    /// </summary>
    [ContextMenu("MyReset")]
    void MyReset()
    {
        btnClosePos = transform.Find("BtnClosePos");
        btnSweepPos = transform.Find("BtnSweepPos");
        btnAidBattlePos = transform.Find("BtnAidBattlePos");
        partnerWindowPos = transform.Find("PartnerWindowPos");
        bg1 = transform.Find("BG 1").gameObject;
        bg2 = transform.Find("BG 2").gameObject;
    }
    /// <summary>
    /// Anchors whose local positions initgoBattlePanel copies onto the close, sweep and aid-battle
    /// buttons and onto the partner window when only one list is shown.
    /// </summary>
    public Transform btnClosePos;
    public Transform btnSweepPos;
    public Transform btnAidBattlePos;
    public Transform partnerWindowPos;

    /// <summary>
    /// bg2 is activated for single-list layouts; bg1 is activated for the two-list layout and for
    /// the empty case in LoadItems.
    /// </summary>
    public GameObject bg1;
    public GameObject bg2;
    #endregion public 属性

    #region private 属性

    /// <summary>
    /// Hides the notice and the friend template cell until they are needed; DrawPartnerItems hides
    /// the partner template.
    /// </summary>
    void Awake()
    {
        goNotice.SetActive(false);
        friendCell.SetActive(false);
    }

	// Use this for initialization
	void Start ()
	{
	    
	}

    // 重绘好友列表
    //------------------------------------------------//
    public void initListFriend()
    {
        // The row count is read from listFriend on each query, so sorting or reloading the list in
        // place before Init is enough to change what the table shows.
        var tableSource = new UITableView.ReturnIntDelegate(() =>
        {
            return this.listFriend.Count;
        });

        // Built once and cached in the static tv, which every panel instance shares; every row is
        // 594 by 130.
        if (tv == null)
        {
            tv = new UITableView.ReturnVector2Delegate((int index) =>
            {
                return new Vector2(594, 130);
            });
        }

        var sizeDelegate = tv;
        tableView.Init(tableSource, sizeDelegate, this.UpdateCell,null);
        tableView.ResetPosition();

        clipPanelPlugin.needReposition = true;
        // A drag start empties dictFriend, and UpdateCell refills it with the cells it binds;
        // bfriendable stays false from the first drag movement until the drag finishes.
        tableView.onDragStart = new UIScrollView.OnDragStart(this.DragStart);
        tableView.onDragging = new UIScrollView.OnDragging(this.Dragging);
        tableView.onDragFinished = new UIScrollView.OnDragFinished(this.DragFinished);
    }
    //-------------------------------------------------//
    public void DragFinished()
    {
        bfriendable = true;
    }
    public void Dragging()
    {
        bfriendable = false;
    }
    public void DragStart()
    {
        // After this, dictFriend holds only cells bound since the drag began, and startBattle
        // reads it.
        this.dictFriend.Clear();
    }
 
    //-------------------------------------------------//

    public void Init(eFriendItemType aidType, TwoParamCallback<long, long> leftHandler, goBattlePanelCallBack rightHandler, NoAssistFightCallback noFriendFunc)
    {
        this.aidType = aidType;
        this.leftHandler = leftHandler;
        this.rightHandler = rightHandler;
        this.noFriendFunc = noFriendFunc;
        // With no sweep handler, the sweep button is disabled.
        if (leftHandler == null)
        {
            BtnSweep.GetComponent<UIButton>().isEnabled = false;
        }
    }

    // 设置好友数量
    //-------------------------------------------------//
    public void SetFriendCount(int max, int value)
    {
        // Formats text 1570014 with the current count first and the maximum second.
        this.friendCount.text = Language.Lang(1570014, new object[] { value, max});
    }
    #endregion private 属性

    #region 角色宿命列表
    //-------------------------------------------------//
    public void setSociety_Partner(Society_Partner societyPartner)
    {
        // Replaces the first stored partner with the same PartnerGuid. An unknown guid changes
        // nothing, and the table is not redrawn here.
        for (int i = 0; i < this.societyPartner.Count; i++)
        {
            if (this.societyPartner[i].PartnerGuid == societyPartner.PartnerGuid)
            {
                this.societyPartner[i] = societyPartner;
                break;
            }
        }
    }

    //-------------------------------------------------//
    public void LoadItems(List<PlayerFriendInfo> listFriend, List<Society_Partner> societyPartner)
    {
        // 好友信息列表
        this.listFriend.Clear();
        // Null entries are dropped. In AidBoss mode, friends whose mFriendGuid is below 99999999
        // are also skipped.
        for (int i = 0; i < listFriend.Count; i++)
        {
            PlayerFriendInfo friend = listFriend[i];
            if (friend != null)
            {
                if (aidType == eFriendItemType.AidBoss && friend.mFriendGuid < 99999999L)
                {
                    continue;
                }
                this.listFriend.Add(friend);
            }
        }

        // 宿命信息列表

        this.societyPartner.Clear();
        for (int i = 0; i < societyPartner.Count; i++)
        {
            Society_Partner partner = societyPartner[i];
            if (partner != null)
            {
                this.societyPartner.Add(partner);
            }
        }
        // With at least one entry, the layout is set at once. On the first load after Show, the
        // sort and draw wait 0.2 s through Invoke; later loads do them straight away. Invoke finds
        // LateLoadItems by its name string.
        if (this.listFriend.Count > 0 || this.societyPartner.Count > 0)
        {
            if (isOpened)
            {
                initgoBattlePanel();
                LateLoadItems();
            }
            else
            {
                initgoBattlePanel();
                isOpened = true;
                Invoke("LateLoadItems", 0.2f);
            }
            // Tests the listFriend parameter, the list as passed in, not the filtered field.
            FriendDescribe.text = listFriend.Count > 0 ? string.Empty : Language.Lang(1571080);
            FriendDescribe.transform.localPosition = new Vector3(0, 40, 0);
        }
        else
        {
            // Both lists are empty: bg1 is shown. When the static SweepCallback is null, the panel
            // closes and noFriendFunc is called with null.
            bg1.SetActive(true);
            if (SweepCallback == null)
            {
                UIManager.Instance.ClosePanel(ePanelType.goBattlePanel);
                if (noFriendFunc != null)
                {
                    noFriendFunc(null);
                }
            }
        }
    }

    private void LateLoadItems()
    {
        // Sorting must come before drawing, because the draw methods bind cells by index into the
        // sorted lists.
        SortList();
        SortPartner();
    }

    public void initgoBattlePanel()
    { 
        // Both lists non-empty gives All, and partners only gives AidPartner. Any other case gives
        // AidFriend; since LoadItems calls this only when a list is non-empty, that means friends
        // only.
        if (listFriend.Count > 0 && societyPartner.Count > 0)
        {
            goBattleType = eGoBattleType.All;
        }
        else if (listFriend.Count <= 0 && societyPartner.Count > 0)
        {
            goBattleType = eGoBattleType.AidPartner;
        }
        else
        {
            goBattleType = eGoBattleType.AidFriend;
        }
        // bl stays true for the two single-window layouts, which move the buttons to the anchor
        // positions and show bg2. All keeps the prefab positions and shows bg1.
        bool bl = true;

        if (goBattleType == eGoBattleType.AidFriend)
        {
            friendWindow.SetActive(true);
            PartnerWindow.SetActive(false);
            friendWindow.transform.localPosition = Vector3.zero;
        }
        else if (goBattleType == eGoBattleType.AidPartner)
        {
            friendWindow.SetActive(false);
            PartnerWindow.SetActive(true);
            PartnerWindow.transform.localPosition = partnerWindowPos.localPosition;
        }
        else
        {
            bl = false;
            friendWindow.SetActive(true);
            PartnerWindow.SetActive(true);
        }
        if (bl)
        {
            close.transform.localPosition = btnClosePos.localPosition;
            BtnSweep.transform.localPosition = btnSweepPos.localPosition;
            AidBattle.transform.localPosition = btnAidBattlePos.localPosition;
            bg2.SetActive(true);
        }
        else
        {
            bg1.SetActive(true);
        } 
    }
    #endregion 角色宿命列表

    #region 发状态列表好友列表
    private void DrawPartnerItems()
    {
        // Empties dictPartner so that only freshly bound cells are tracked, and hides the partner
        // template cell.
        dictPartner.Clear();
        PartnerCell.SetActive(false);

        var tableSource = new UITableView.ReturnIntDelegate(() =>
        {
            return this.societyPartner.Count;
        });

        // Cached in the static tw like tv; partner rows are also 594 by 130.
        if (tw == null)
        {
            tw = new UITableView.ReturnVector2Delegate((int index) =>
            {
                return new Vector2(594, 130);
            });
        }
        var sizeDelegate = tw; 
        tablePartnerView.Init(tableSource, sizeDelegate, this.UpdatePartnerCell, null);
        tablePartnerView.ResetPosition();

        partnerClipPanelPlugin.needReposition = true;
        tablePartnerView.onDragStart = new UIScrollView.OnDragStart(this.DragPartnerStart);
        tablePartnerView.onDragging = new UIScrollView.OnDragging(this.DragPartnering);
        tablePartnerView.onDragFinished = new UIScrollView.OnDragFinished(this.DragPartnerFinished);

    }
    //-------------------------------------------------//
    public void DragPartnerFinished()
    {
        bclickable = true;
    }
    public void DragPartnering()
    {
        // bclickable stays false from the first partner-list drag movement until the drag
        // finishes.
        bclickable = false;
    }
    public void DragPartnerStart()
    {
        this.dictPartner.Clear();
    } 
    /// <summary>
    /// Called by tablePartnerView for each cell it binds. cell.Index indexes societyPartner, so the
    /// list must still hold that many entries when a redraw binds cells.
    /// </summary>
    public void UpdatePartnerCell(UITableViewCell cell)
    {
        var go = cell.gameObject;
        go.SetActive(true);
        var partnerItem = go.GetComponent<ItemPartner>();
        go.name = cell.Index.ToString();
        // Passes OnDelegate_Partner_Invite as the cell's callback, with the partner data.
        partnerItem.Init(this.societyPartner[cell.Index], this.OnDelegate_Partner_Invite);
        // 如果选中了，记录当前选中的宿命
        if (curPartner != null && curPartner.PartnerGuid == partnerItem.societyPartner.PartnerGuid)
        {
            // A recycled cell regains focus only if it now shows curPartner, and uifPartner then
            // points at that new cell object.
            uifPartner = partnerItem;
            partnerItem.SetFocus(true);
        }
        else
        {
            partnerItem.SetFocus(false);
        }
        // 在宿命管理类的Dictionary中更新数据
        if (!this.dictPartner.ContainsKey(partnerItem.societyPartner.PartnerGuid))
        {
            // Keeps only the first cell seen for a guid until the next drag start or redraw
            // empties the dictionary.
            this.dictPartner.Add(partnerItem.societyPartner.PartnerGuid, partnerItem);
        } 
    }
    /// <summary>
    /// uifPartner is the focused partner cell object and curPartner is its data. The cell can be
    /// recycled while curPartner stays set.
    /// </summary>
    private ItemPartner uifPartner = null;
    private Society_Partner curPartner = null;

    /// <summary>
    /// When flag is true, partner id becomes the selection: a different focused cell is unfocused,
    /// the bound cell for id is looked up and its data becomes curPartner, and any focused friend
    /// cell gets OnClick_Cancel. When flag is false, the partner selection is cleared.
    /// </summary>
    private void OnDelegate_Partner_Invite(long id, bool flag)
    {
        if (flag)
        {
            if (uifPartner != null && uifPartner.societyPartner.PartnerGuid != id)
            {
                uifPartner.SetFocus(false);
                curPartner = null;
            }
            curPartner = null;
            // getPartner looks only at cells in use, so an id with no bound cell leaves both
            // uifPartner and curPartner null.
            uifPartner = getPartner(id);
            if (uifPartner != null)
            {
                curPartner = uifPartner.societyPartner;
            }
            if (uif != null)
            {
                uif.OnClick_Cancel();
            }
        }
        else
        {
            uifPartner = null;
            curPartner = null;
        }
    }

    /// <summary>
    /// Linear search over the table's used cells; returns null when no cell shows id.
    /// </summary>
    public ItemPartner getPartner(long id)
    {
        ItemPartner itemPartner = null;
        for (int i = 0; i < this.tablePartnerView.CellsUsed.size; i++)
        {
            if (this.tablePartnerView.CellsUsed[i].gameObject.GetComponent<ItemPartner>().societyPartner.PartnerGuid == id)
            {
                itemPartner = this.tablePartnerView.CellsUsed[i].gameObject.GetComponent<ItemPartner>();
                break;
            }
        }
        return itemPartner;
    }
    #endregion 角色宿命列表


    #region 好友列表
    //-------------------------------------------------//
    private void DrawItems()
    {
        // UpdateCell rebuilds dictFriend as initListFriend rebinds cells.
        this.dictFriend.Clear(); 
        initListFriend();

        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_AidBattle, eGuideTriggerType.None);
    }
    public void UpdateCell(UITableViewCell cell)
    {
        var go = cell.gameObject;
        go.SetActive(true);

        var friendShip = go.GetComponent<UIItemFriendship>();
        // 更改按钮ID
        friendShip.btnInvite.name = friendShip.btnInvite.name + (cell.Index + 1);
        friendShip.Init(listFriend[cell.Index], aidType, OnDelegate_Invite, null);
        // 如果选中了，记录当前选中的好友
        if (curFriend != null && curFriend.mFriendGuid == friendShip.friend.mFriendGuid)
        {
            // A recycled cell regains focus only if it now shows curFriend, and uif then points at
            // that cell object.
            this.uif = friendShip;
            friendShip.SetFocus(true);
        }
        else
        {
            friendShip.SetFocus(false);
        }
        // 在好友管理类的Dictionary中更新数据
        if (!this.dictFriend.ContainsKey(friendShip.friend.mFriendGuid))
        {
            this.dictFriend.Add(friendShip.friend.mFriendGuid, friendShip);
        }

        // AidBoss replaces the invite and cancel labels with texts 1570191 and 1570192 after Init
        // has set them.
        if (aidType == eFriendItemType.AidBoss)
        {
            friendShip.InviteText.text = Language.Lang(1570191);
            friendShip.CancelInviteText.text = Language.Lang(1570192);
        }
    }

    /// <summary>
    /// uif is the focused friend cell object and curFriend is its data.
    /// </summary>
    private UIItemFriendship uif = null;
    private PlayerFriendInfo curFriend = null;

    /// <summary>
    /// Works like OnDelegate_Partner_Invite for friends. Selecting a friend unfocuses a different
    /// focused friend cell, takes curFriend from the bound cell for id, and calls OnClick_Cancel on
    /// any focused partner cell. Deselecting clears both fields.
    /// </summary>
    private void OnDelegate_Invite(long id, bool flag)
    {
        if (flag)
        {
            if (uif != null && uif.friend.mFriendGuid != id)
            {
                uif.SetFocus(false);
                uif = null;
            }
            curFriend = null;
            uif = getFriendship(id);
            if (uif != null)
            {
                curFriend = uif.friend;
            }
            if (uifPartner != null)
            {
                uifPartner.OnClick_Cancel();
            }
        }
        else
        {
            uif = null;
            curFriend = null;
        }
    }
    
    /// <summary>
    /// Linear search over the friend table's used cells; returns null when no bound cell shows id.
    /// </summary>
    public UIItemFriendship getFriendship(long id)
    {
        UIItemFriendship uif = null;
        for (int i = 0; i < this.tableView.CellsUsed.size; i++)
        {
            if (this.tableView.CellsUsed[i].gameObject.GetComponent<UIItemFriendship>().friend.mFriendGuid == id)
            {
                uif = this.tableView.CellsUsed[i].gameObject.GetComponent<UIItemFriendship>();
                break;
            }
        }
        return uif;
    } 

    #endregion 好友列表

    #region 按钮回调
    public void OnClick_SortList()
    {
        
    }

    #region 排序角色宿命
    private int svHeight;

    /// <summary>
    /// Flips bSort before sorting. The first load on a new panel therefore sorts with bSort true,
    /// and each later load on the same panel alternates the order.
    /// </summary>
    private void SortList()
    {
        bSort = !bSort;
        SortList(listFriend);

        svHeight = 0;
        DrawItems();
    }

    private void SortPartner()
    {
        SortPartnerList(societyPartner); 
        DrawPartnerItems();
    }

    /// <summary>
    /// In-place bubble sort that moves partners with ReceiveTimes below ReceiveTimesMax ahead of
    /// those at the maximum. Between two below the maximum, higher ReceiveTimes comes first, then
    /// higher FightPower, Quality, Level, StrengthenTime and RoleID. Between two at the maximum,
    /// lower nTime comes first, then the same tie-breakers. A pair with the left below and the
    /// right at the maximum is left in place, and a ReceiveTimes above ReceiveTimesMax matches no
    /// branch.
    /// </summary>
    private void SortPartnerList(List<Society_Partner> listPartner)
    {
        Society_Partner partner = null;
        for (int i = listPartner.Count - 1; i >= 1; i--)
        {
            for (int j = 0; j <= i-1; j++)
            {
                // 超过次数，没有超过次数
                if (listPartner[j].ReceiveTimes == listPartner[j].ReceiveTimesMax && listPartner[j + 1].ReceiveTimes < listPartner[j+1].ReceiveTimesMax)
                {
                    // Example: a left partner at 3/3 and a right one at 1/3 swap, giving 1/3 then
                    // 3/3.
                    partner = listPartner[j];
                    listPartner[j] = listPartner[j + 1];
                    listPartner[j + 1] = partner;
                }
                // 没有超过次数，没有超过次数
                else if (listPartner[j].ReceiveTimes < listPartner[j].ReceiveTimesMax && listPartner[j + 1].ReceiveTimes < listPartner[j + 1].ReceiveTimesMax)
                {
                    // Example: ReceiveTimes 1 then 2, both below the maximum, swap so that 2 comes
                    // first.
                    if (listPartner[j].ReceiveTimes < listPartner[j + 1].ReceiveTimes)
                    {
                        partner = listPartner[j];
                        listPartner[j] = listPartner[j + 1];
                        listPartner[j + 1] = partner;
                    }
                    else if (listPartner[j].ReceiveTimes == listPartner[j + 1].ReceiveTimes)
                    {
                        if (listPartner[j].FightPower < listPartner[j + 1].FightPower)
                        {
                            partner = listPartner[j];
                            listPartner[j] = listPartner[j + 1];
                            listPartner[j + 1] = partner;
                        }
                        else if (listPartner[j].FightPower == listPartner[j + 1].FightPower)
                        {
                            if (listPartner[j].Quality < listPartner[j + 1].Quality)
                            {
                                partner = listPartner[j];
                                listPartner[j] = listPartner[j + 1];
                                listPartner[j + 1] = partner;
                            }
                            else if (listPartner[j].Quality == listPartner[j + 1].Quality)
                            {
                                if (listPartner[j].Level < listPartner[j + 1].Level)
                                {
                                    partner = listPartner[j];
                                    listPartner[j] = listPartner[j + 1];
                                    listPartner[j + 1] = partner;
                                }
                                else if (listPartner[j].Level == listPartner[j + 1].Level)
                                {
                                    if (listPartner[j].StrengthenTime < listPartner[j + 1].StrengthenTime)
                                    {
                                        partner = listPartner[j];
                                        listPartner[j] = listPartner[j + 1];
                                        listPartner[j + 1] = partner;
                                    }
                                    else if (listPartner[j].StrengthenTime == listPartner[j + 1].StrengthenTime)
                                    {
                                        if (listPartner[j].RoleID < listPartner[j + 1].RoleID)
                                        {
                                            partner = listPartner[j];
                                            listPartner[j] = listPartner[j + 1];
                                            listPartner[j + 1] = partner;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // 已经超过次数，已经超过次数
                else if (listPartner[j].ReceiveTimes == listPartner[j].ReceiveTimesMax && listPartner[j + 1].ReceiveTimes == listPartner[j + 1].ReceiveTimesMax)
                {
                    // Example: nTime 50 then 20, both at the maximum, swap so that 20 comes first.
                    if (listPartner[j].nTime > listPartner[j + 1].nTime)
                    {
                        partner = listPartner[j];
                        listPartner[j] = listPartner[j + 1];
                        listPartner[j + 1] = partner;
                    }
                    else if (listPartner[j].nTime == listPartner[j + 1].nTime)
                    {
                        if (listPartner[j].FightPower < listPartner[j + 1].FightPower)
                        {
                            partner = listPartner[j];
                            listPartner[j] = listPartner[j + 1];
                            listPartner[j + 1] = partner;
                        }
                        else if (listPartner[j].FightPower == listPartner[j + 1].FightPower)
                        {
                            if (listPartner[j].Quality < listPartner[j + 1].Quality)
                            {
                                partner = listPartner[j];
                                listPartner[j] = listPartner[j + 1];
                                listPartner[j + 1] = partner;
                            }
                            else if (listPartner[j].Quality == listPartner[j + 1].Quality)
                            {
                                if (listPartner[j].Level < listPartner[j + 1].Level)
                                {
                                    partner = listPartner[j];
                                    listPartner[j] = listPartner[j + 1];
                                    listPartner[j + 1] = partner;
                                }
                                else if (listPartner[j].Level == listPartner[j + 1].Level)
                                {
                                    if (listPartner[j].StrengthenTime < listPartner[j + 1].StrengthenTime)
                                    {
                                        partner = listPartner[j];
                                        listPartner[j] = listPartner[j + 1];
                                        listPartner[j + 1] = partner;
                                    }
                                    else if (listPartner[j].StrengthenTime == listPartner[j + 1].StrengthenTime)
                                    {
                                        if (listPartner[j].RoleID < listPartner[j + 1].RoleID)
                                        {
                                            partner = listPartner[j];
                                            listPartner[j] = listPartner[j + 1];
                                            listPartner[j + 1] = partner;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Instance flag toggled by each SortList call. It also sets the direction used by SortInvite
    /// and SortCantInvite.
    /// </summary>
    private bool bSort = false;
    // 排序
    private void SortList(List<PlayerFriendInfo> listFriend)
    {
        // Splits friends by cooldown. Elapsed time mCurTime - mAssistTime above mAssistCd goes to
        // listI, and anything else to listC: 100 - 40 = 60 with a cd of 50 is invitable, while 60
        // with a cd of 60 is not.
        List<PlayerFriendInfo> listI = new List<PlayerFriendInfo>();
        List<PlayerFriendInfo> listC = new List<PlayerFriendInfo>();
        foreach (var friend in listFriend)
        {
            if (friend.mCurTime - friend.mAssistTime > friend.mAssistCd)
                listI.Add(friend);
            else
                listC.Add(friend);
        }

        SortInvite(listI);
        SortCantInvite(listC);

        listFriend.Clear();
        // bSort true puts invitable friends first and false puts them last. The cleared list is
        // the same object LoadItems filled, so the table sees the new order.
        if (bSort)
        {
            listFriend.AddRange(listI);
            listFriend.AddRange(listC);
        }
        else
        {
            listFriend.AddRange(listC);
            listFriend.AddRange(listI);
        }
    }

    /// <summary>
    /// Bubble sort by mFriendLevel. With bSort true, a pair swaps when the left level is lower,
    /// giving descending levels. With bSort false, it swaps when left &gt;= right, giving ascending
    /// levels, and equal neighbours trade places.
    /// </summary>
    private void SortInvite(List<rpc.PlayerFriendInfo> list)
    {
        for (int i = list.Count; i > 0; i--)

            for (int j = 0; j < i - 1; j++)
            {
                if ((bSort && list[j].mFriendLevel < list[j + 1].mFriendLevel) ||
                   (!bSort && list[j].mFriendLevel >= list[j + 1].mFriendLevel))
                {
                    rpc.PlayerFriendInfo temp = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = temp;
                }
            }
    }

    /// <summary>
    /// Bubble sort by elapsed time mCurTime - mAssistTime: bSort true gives ascending elapsed time
    /// and false gives descending. For example, elapsed 30 before 10 swaps when bSort is true.
    /// </summary>
    private void SortCantInvite(List<rpc.PlayerFriendInfo> list)
    {
        for (int i = list.Count; i > 0; i--)

            for (int j = 0; j < i - 1; j++)
            {
                if ((bSort && list[j].mCurTime - list[j].mAssistTime > list[j + 1].mCurTime - list[j + 1].mAssistTime) ||
                    (!bSort && list[j].mCurTime - list[j].mAssistTime < list[j + 1].mCurTime - list[j + 1].mAssistTime))
                {
                    rpc.PlayerFriendInfo temp = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = temp;
                }
            }
    }
    #endregion 排序

    // 扫荡按钮回调
    //-------------------------------------------------//
    public void OnClick_Sweep()
    {
        // Both buttons only set battleType; startBattle, Battle and ToBattle branch on it later.
        battleType = BattleType.Sweep;
        startBattle();
    }

    // 约战按钮回调
    //-------------------------------------------------//
    public void OnClick_Battle()
    {
        battleType = BattleType.Battle;
        startBattle();
    }

    // 开始战斗
    //-------------------------------------------------//
    private void startBattle()
    {
        // Only AidCommon goes further; any other aid type returns without action.
        if (aidType == eFriendItemType.AidCommon)
        {
            // IfOnlyInvite turns true if any tracked friend or partner cell is not counting down;
            // only cells bound since the last clear are checked. If none qualifies, Battle runs at
            // once. If some do but nothing is selected, a box with text 1570070 is shown with
            // Battle as its callback. Otherwise ShowNotice runs.
            bool IfOnlyInvite = false;
            foreach (var item in dictFriend)
            {
                if (!item.Value.isCountDown)
                {
                    IfOnlyInvite = true;
                    break;
                }
            }
            foreach (var item in dictPartner)
            {
                if (!item.Value.isCountDown)
                {
                    IfOnlyInvite = true;
                    break;
                }
            }
            if (IfOnlyInvite == false)
            {
                Battle(string.Empty);
            }
            else if (uif == null && uifPartner == null)
            {
                MsgBox.Show(Language.Lang(1570070), MsgBox.Null, Battle);
            }
            else
            {
                ShowNotice();
            }
        }
    }

    private void ShowNotice()
    {
        // When mFriendShip + 2 exceeds maxFriendShip, a box offers the shop (Delegate_ToShop) or
        // continuing (Delegate_ContinueBattle); otherwise it continues directly. For example, 99 +
        // 2 = 101 against a maximum of 100 shows the box.
        if (Account.instance.mFriendShip + 2 > GlobalConfig.Instance.maxFriendShip)
        {
            MsgBox.Show(1570460, Delegate_ToShop, Language.Lang(1570775), Delegate_ContinueBattle, Language.Lang(1560005));
        }
        else
        {
            Delegate_ContinueBattle(string.Empty);
        }
    }

    private void Delegate_ToShop(string result)
    {
        // Opens the shop on its Medicine sub-shop; this path does not start the battle.
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Medicine, 1);
    }

    private void Delegate_ContinueBattle(string result)
    {
        // The reward rate comes from the third comma-separated field of the config string for the
        // selected side. A config of -1, or a field count other than three, leaves the rate empty.
        goNotice.SetActive(true);
        if (uif != null && uifPartner == null)
        {
            string ReWardsRate = string.Empty;
            if (GlobalConfig.Instance.FriendSysAssistFight != "-1")
            {
                string[] reward = GlobalConfig.Instance.FriendSysAssistFight.Split(',');
                if (reward.Length == 3)
                {
                    ReWardsRate = reward[2];
                }
            }
            getFriendPoint.text = Language.Lang(1570073, ReWardsRate);
        }
        else if (uif == null && uifPartner != null)
        {
            string ReWardsRate = string.Empty;
            if (GlobalConfig.Instance.SocietyWarlordRewardsB != "-1")
            {
                string[] reward = GlobalConfig.Instance.SocietyWarlordRewardsB.Split(',');
                if (reward.Length == 3)
                {
                    ReWardsRate = reward[2];
                }
            }
            getFriendPoint.text = Language.Lang(1570073, ReWardsRate);
        }
        else if (uif != null && uifPartner != null)
        {
            // With both sides selected, each third field is parsed as an integer and summed: third
            // fields 5 and 3 give 8. A config that is skipped adds 0.
            int ReWardsRate = 0;
            if (GlobalConfig.Instance.FriendSysAssistFight != "-1")
            {
                string[] reward = GlobalConfig.Instance.FriendSysAssistFight.Split(',');
                if (reward.Length == 3)
                {
                    ReWardsRate = int.Parse(reward[2]);
                }
            }
            if (GlobalConfig.Instance.SocietyWarlordRewardsB != "-1")
            {
                string[] reward = GlobalConfig.Instance.SocietyWarlordRewardsB.Split(',');
                if (reward.Length == 3)
                {
                    ReWardsRate += int.Parse(reward[2]);
                }
            }
            getFriendPoint.text = Language.Lang(1570073, ReWardsRate.ToString());
        }
        // Invoke calls CloseNotice by name after 2 s; it hides the notice and runs Battle.
        Invoke("CloseNotice", 2.0f);
    }

    public void CloseNotice()
    {
        goNotice.SetActive(false);
        Battle(string.Empty);
    }

    /// <summary>
    /// Ignores result. In Battle mode with no selection, it calls ToBattle() directly. Otherwise it
    /// sends AssistFight, using 0 for a missing friend or partner guid, and stores the partner's
    /// name in selectPartner. Sweep mode passes -1 for each missing side to ToBattle.
    /// </summary>
    private void Battle(string result)
    {
        if (battleType == BattleType.Battle)
        {
            if (curFriend == null && curPartner == null)
            {
                ToBattle();
            }
            else if(curFriend != null && curPartner == null)
            {
                SocietyPartnerCall.Instance.AssistFight(curFriend.mFriendGuid, 0);
            }
            else if (curFriend == null && curPartner != null)
            {
                SocietyPartnerCall.Instance.AssistFight(0, curPartner.PartnerGuid);
                selectPartner = curPartner.PartnerName;
            }
            else
            {
                SocietyPartnerCall.Instance.AssistFight(curFriend.mFriendGuid, curPartner.PartnerGuid);
                selectPartner = curPartner.PartnerName;
            }

        }
        else if (battleType == BattleType.Sweep)
        {
            long friendGuid = curFriend == null ? -1 : curFriend.mFriendGuid;
            long partnerGuid = curPartner == null ? -1 : curPartner.PartnerGuid;
            ToBattle(friendGuid, partnerGuid);
        }
    }

    /// <summary>
    /// Sweep calls leftHandler with both guids and closes the panel, or pops text 1571081 when
    /// there is no handler. Battle closes the panel first, then calls rightHandler with curFriend,
    /// which is null when reached from Battle with no selection.
    /// </summary>
    public void ToBattle(long friendGuid = -1, long partnerGuid = -1)
    {
        if (battleType == BattleType.Sweep)
        {
            if (leftHandler != null)
            {
                leftHandler(friendGuid, partnerGuid);
                UIManager.Instance.ClosePanel(ePanelType.goBattlePanel);
            }
            else
            {
                MsgPopPanel.PopMsg(Language.Lang(1571081));
            }
        }
        else if (battleType == BattleType.Battle)
        {
            UIManager.Instance.ClosePanel(ePanelType.goBattlePanel);
            if (rightHandler != null)
            {
                rightHandler(curFriend);
            }
        }
    }

    // 关闭按钮回调
    //------------------------------------------------//
    public void OnClick_Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.goBattlePanel);
    }
    #endregion 按钮回调


    #region 委托参数实例化
    /// <summary>
    /// Static size delegates built on first use and shared by every panel instance; tv serves the
    /// friend table and tw the partner table.
    /// </summary>
    private static UITableView.ReturnVector2Delegate tv = null;
    private static UITableView.ReturnVector2Delegate tw = null;
    #endregion 委托参数实例化
}
