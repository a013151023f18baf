/*
 * Lets the player pick one friend as an assist and reports the choice through a caller-supplied
 * callback. Show stores its arguments in static fields and requests the friend list. doShow takes
 * the reply, finds or opens the panel, copies the statics in with Init and passes the list to
 * LoadItems. LoadItems filters the friends, SortList orders them by assist cooldown and level and
 * redraws the table through UpdateCell, and invite toggles on the cells keep one selected friend.
 * The battle button ends in ToBattle, which closes the panel and calls the handler with that
 * friend or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AidBattlePanel : ViewPanel
{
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

    /// <summary>
    /// Maps a guid to the cell last drawn for it and is rebuilt as rows are drawn, so it covers
    /// drawn cells rather than the whole list.
    /// </summary>
    public Dictionary<long, UIItemFriendship> dictFriend = new Dictionary<long, UIItemFriendship>();
    private List<rpc.PlayerFriendInfo> listFriend = new List<rpc.PlayerFriendInfo>();
    private eFriendItemType aidType;
    private AidBattlePanelCallBack handler;
    private SelectFriendFunc selectFunc;
    private NoFriendCallback noFriendFunc;
    /// <summary>
    /// These hold Show's arguments until doShow copies them into the instance fields; a later Show
    /// overwrites them.
    /// </summary>
    private static eFriendItemType AidType;
    private static AidBattlePanelCallBack Callback;
    private static SelectFriendFunc SelectFunc;
    private static NoFriendCallback NoFriendFunc;
    private int svHeight;
    /// <summary>
    /// False after Show. The first non-empty load sets it and draws after 0.2, and later loads draw
    /// at once.
    /// </summary>
    public static bool isOpened;

    private UIItemFriendship uif;
    private rpc.PlayerFriendInfo curFriend;

    public static int AidRoleId = -1;
    public static Role AidRole;

    /// <summary>
    /// Flipped on each SortList, so every reload of the list reverses the order; the first load on
    /// a new panel gives true.
    /// </summary>
    private bool bSort;

    /// <summary>
    /// A null callback returns before anything is stored or requested, so no panel opens.
    /// </summary>
    public static void Show(eFriendItemType aidType, AidBattlePanelCallBack callback, NoFriendCallback noFriendFunc = null, SelectFriendFunc selectFunc = null)
    {
        if (callback == null)
        {
            return;
        }
        AidType = aidType;
        Callback = callback;
        NoFriendFunc = noFriendFunc;
        SelectFunc = selectFunc;
        isOpened = false;
        FriendCall.Instance.GetFriendList();
    }

    /// <summary>
    /// Init must run before LoadItems, which reads aidType, selectFunc and noFriendFunc from the
    /// instance.
    /// </summary>
    public static void doShow(rpc.S2C_GetFriendList msg)
    {
        AidBattlePanel panel = null;
        if (UIManager.Instance.hasPanel(ePanelType.AidBattlePanel))
        {
            panel = UIManager.Instance.GetPanel(ePanelType.AidBattlePanel) as AidBattlePanel;
        }
        else
        {          
            panel = UIManager.Instance.ShowPanel(ePanelType.AidBattlePanel) as AidBattlePanel;
        }
        panel.Init(AidType, Callback, NoFriendFunc, SelectFunc);

        panel.SetFriendCount(msg.mMaxFriendNum, msg.mFriendNum);
        panel.LoadItems(msg.mFriendList);
    }

    private void Awake()
    {
        goNotice.SetActive(false);
    }

    /// <summary>
    /// Start runs once per panel object, after doShow's Init, so a reused panel keeps the texts
    /// from its first showing.
    /// </summary>
    void Start()
    {
        if (aidType == eFriendItemType.AidBoss)
        {
            Title.text = Language.Lang(1570189);
            BtnConfirmText.text = Language.Lang(1570190);
        }
    }

    /// <summary>
    /// The count delegate reads listFriend.Count on each call. The size delegate, built once into
    /// the static oo, gives every row 594 by 127.
    /// </summary>
    public void initListFriend()
    {
        friendCell.SetActive(false);
        UITableView.ReturnIntDelegate ret = delegate() { return listFriend.Count; };
        if (oo == null)
        {
            oo = delegate(int index) { return new Vector2(594, 127); };
        }
        UITableView.ReturnVector2Delegate ret1 = oo;

        tableView.Init(ret, ret1, UpdateCell);
        tableView.ResetPosition();
        clipPanelPlugin.needReposition = true;
    }

    public void Init(eFriendItemType aidType, AidBattlePanelCallBack handler, NoFriendCallback noFriendFunc, SelectFriendFunc selectFunc)
    {
        this.aidType = aidType;
        this.handler = handler;
        this.noFriendFunc = noFriendFunc;
        this.selectFunc = selectFunc;
    }

    public void SetFriendCount(int max, int value)
    {
        friendCount.text = Language.Lang(1570014, value, max);
    }

    /// <summary>
    /// Skips nulls, rows selectFunc rejects and, for AidBoss, any guid below 99999999: guids 5 and
    /// 100000000 keep only the second. With nothing left and a noFriendFunc set, the panel closes
    /// and noFriendFunc gets null; with nothing left and no noFriendFunc, nothing more happens.
    /// </summary>
    public void LoadItems(List<rpc.PlayerFriendInfo> listFriend)
    {
        this.listFriend.Clear();
        for (int i = 0; i < listFriend.Count; i++ )
        {
            rpc.PlayerFriendInfo f = listFriend[i];
            if (f != null)
            {
                if (selectFunc != null && !selectFunc(f))
                {
                    continue;
                }

                if (aidType == eFriendItemType.AidBoss && f.mFriendGuid < 99999999L)
                {
                    continue;
                }
                this.listFriend.Add(f);
            }
        }
        if (this.listFriend.Count > 0)
        {
            if (isOpened)
            {
                LateLoadItems();
            }
            else
            {
                isOpened = true;
                Invoke("LateLoadItems", 0.2f);
            }
        }
        else if (noFriendFunc != null)
        {
            //关闭本界面，打开碎片战斗界面 		
            UIManager.Instance.ClosePanel(ePanelType.AidBattlePanel);
            noFriendFunc(null);
        }
    }

    void LateLoadItems()
    {
        SortList();
    }

    /// <summary>
    /// dictFriend is emptied before rebinding so guids from the previous order do not point at
    /// reused cells.
    /// </summary>
    void DrawItems()
    {
        dictFriend.Clear();
        initListFriend();
        clipPanelPlugin.needReposition = true;

        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_AidBattle, eGuideTriggerType.None);
    }

    static UITableView.ReturnVector2Delegate oo;
    /// <summary>
    /// Cells are recycled. Focus is restored from curFriend by guid rather than by index, so the
    /// selection survives a redraw. The latest cell drawn for a guid is kept in dictFriend.
    /// </summary>
    public void UpdateCell(UITableViewCell cell)
    {
        GameObject go = cell.gameObject;
        go.SetActive(true);

        UIItemFriendship item = go.GetComponent<UIItemFriendship>();
        item.btnInvite.name += (cell.Index + 1);
        item.Init(listFriend[cell.Index], aidType, OnDelegate_Invite, null);

        if (curFriend != null && curFriend.mFriendGuid == item.friend.mFriendGuid)
        {
            uif = item;
            item.SetFocus(true);
        }
        dictFriend[item.friend.mFriendGuid] = item;

        if (aidType == eFriendItemType.AidBoss)
        {
            item.InviteText.text = Language.Lang(1570191);
            item.CancelInviteText.text = Language.Lang(1570192);
        }
    }

    /// <summary>
    /// flag true unfocuses the old cell and selects id only if a drawn cell has it, else nothing
    /// stays selected. flag false clears the selection without calling SetFocus.
    /// </summary>
    void OnDelegate_Invite(long id, bool flag)
    {
        if (flag)
        {
            if (uif != null)
            {
                uif.SetFocus(false);
                uif = null;
            }
            curFriend = null;
            if (dictFriend.ContainsKey(id))
            {
                uif = dictFriend[id];
                curFriend = uif.friend;
            }
        }
        else
        {
            uif = null;
            curFriend = null;
        }
    }

    public void OnClick_SortList()
    {
        FriendCall.Instance.GetFriendList();
    }

    private void SortList()
    {
        bSort = !bSort;
        SortList(listFriend);
        svHeight = 0;

        DrawItems();
    }

    /// <summary>
    /// A friend is invitable when more than mAssistCd has passed since mAssistTime: 1000 minus 900
    /// is 100, which is over a cooldown of 60, so invitable; an elapsed time of exactly 60 is not.
    /// bSort true puts invitable friends first.
    /// </summary>
    private void SortList(List<rpc.PlayerFriendInfo> listFriend)
    {
        List<rpc.PlayerFriendInfo> listCanInvite = new List<rpc.PlayerFriendInfo>();
        List<rpc.PlayerFriendInfo> listCantInvite = new List<rpc.PlayerFriendInfo>();
        foreach (rpc.PlayerFriendInfo item in listFriend)
        {
            if (item.mCurTime - item.mAssistTime > item.mAssistCd)
            {
                listCanInvite.Add(item);
            }
            else
            {
                listCantInvite.Add(item);
            }
        }
        SortInvite(listCanInvite);
        SortCantInvite(listCantInvite);

        listFriend.Clear();
        if (bSort)
        {
            listFriend.AddRange(listCanInvite);
            listFriend.AddRange(listCantInvite);
        }
        else
        {
            listFriend.AddRange(listCantInvite);
            listFriend.AddRange(listCanInvite);
        }
    }

    /// <summary>
    /// bSort true gives the highest mFriendLevel first, false the lowest first. In the false
    /// direction equal levels are swapped as well, so their relative order is not kept.
    /// </summary>
    private void SortInvite(List<rpc.PlayerFriendInfo> list)
    {
        int cnt = list.Count;
        for (int i = cnt; i > 0; i--)
        {
            for (int j = 0; j < i - 1; j++)
            {
                if (bSort && list[j].mFriendLevel < list[j + 1].mFriendLevel 
                    || !bSort && list[j].mFriendLevel >= list[j + 1].mFriendLevel)
                {
                    rpc.PlayerFriendInfo t = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = t;
                }
            }
        }
    }

    /// <summary>
    /// Orders by time since the last assist: bSort true puts the smallest first and false the
    /// largest, so elapsed 40 and 10 become 10, 40 when true.
    /// </summary>
    private void SortCantInvite(List<rpc.PlayerFriendInfo> list)
    {
        int cnt = list.Count;
        for (int i = cnt; i > 0; i--)
        {
            for (int j = 0; j < i - 1; j++)
            {
                if (bSort && list[j].mCurTime - list[j].mAssistTime > list[j + 1].mCurTime - list[j + 1].mAssistTime 
                    || !bSort && list[j].mCurTime - list[j].mAssistTime < list[j + 1].mCurTime - list[j + 1].mAssistTime)
                {
                    rpc.PlayerFriendInfo t = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = t;
                }
            }
        }
    }

    /// <summary>
    /// For AidCommon, bNotice is true when any drawn cell has isCountDown false. If no cell
    /// qualifies, Battle runs at once. If some do but nothing is selected, a message box asks and
    /// runs Battle on confirm. A selection goes to ShowNotice. AidBoss calls ToBattle(-1) at once,
    /// and other types do nothing.
    /// </summary>
    public void OnClick_Battle()
    {
        if (aidType == eFriendItemType.AidCommon)
        {
            // 检测友情点数
            bool bNotice = false;
            foreach (var item in dictFriend)
            {
                if (!item.Value.isCountDown)
                {
                    bNotice = true;
                    break;
                }
            }
            if (!bNotice)
            {
                Battle(string.Empty);
            }
            else
            {
                if (uif == null)
                {
                    MsgBox.Show(Language.Lang(1570070), MsgBox.Null, Battle);
                }
                else
                {
                    ShowNotice();
                }
            }
        }
        else if (aidType == eFriendItemType.AidBoss)
        {
            ToBattle(-1);
        }
    }

    void ShowNotice()
    {
        // mFriendShip 99 with maxFriendShip 100 gives 101 > 100 and a dialog offering the shop or
        // continuing; 98 gives exactly 100 and continues directly.
        if (Account.instance.mFriendShip + 2 > GlobalConfig.Instance.maxFriendShip)
        {
            MsgBox.Show(1570460, Delegate_ToShop,
                Language.Lang(1570775), Delegate_ContinueBattle, Language.Lang(1560005));
        }
        else
        {
            Delegate_ContinueBattle(string.Empty);
        }
    }

    void Delegate_ToShop(string result)
    {
        ShopPanel shop = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        shop.ShowSub(Goods.SubShopType.Medicine,1);
    }

    void Delegate_ContinueBattle(string result)
    {
        goNotice.SetActive(true);
        getFriendPoint.text = Language.Lang(1570073, GlobalConfig.Instance.FriendSysAssistFight);
        // Battle waits for CloseNotice, which Invoke runs by name after 2.0 and which hides the
        // notice first.
        Invoke("CloseNotice", 2.0f);
    }

    public void CloseNotice()
    {
        goNotice.SetActive(false);
        Battle(string.Empty);
    }

    /// <summary>
    /// With a selected friend this only sends the assist request and leaves the panel open; without
    /// one, ToBattle closes it and the handler gets null.
    /// </summary>
    void Battle(string result)
    {
        if (curFriend == null)
        {
            ToBattle(-1);
        }
        else
        {
            FriendCall.Instance.FriendAssistFight(curFriend.mFriendGuid);
        }
    }

    /// <summary>
    /// The panel closes before the handler runs; a null handler only closes it.
    /// </summary>
    public void ToBattle(int roleIdx = -1)
    {
        // No aid role (null, as leaving a dungeon leaves it) has no index to mark.
        if (DungeonManager.instance.AidRole != null)
            DungeonManager.instance.AidRole.mIndex = roleIdx;

        UIManager.Instance.ClosePanel(ePanelType.AidBattlePanel);
        if (handler == null)
        {
            return;
        }
        handler(curFriend);
    }

    public void OnClick_Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.AidBattlePanel);
    }
}
