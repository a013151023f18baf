/*
 * Runs a chat window. It keeps a local copy of one channel's messages, with a row height for each,
 * and feeds them to a UITableView through count and size delegates. Rows are re-rendered as they
 * report their real heights. Tab clicks and Enter_Channel switch channel through InitMsg, which
 * reloads that channel's messages from ChatMsgManager and restores the shared draft text. Each
 * submit handler checks the input, the shared send cooldown flag and channel membership before
 * calling ChatMessageCall, then marks a pending send so that a later IsSendSuccess = true clears
 * the matching input.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using rpc;

/// <summary>
/// Signature of the callback that Show stores and ClosePanel invokes; it takes no arguments and
/// returns nothing.
/// </summary>
public delegate void ChatPanelCallback();

public struct IconChat
{
    public string iconId;
    public int offsetX;
    public int offsetY;
    public string text;

    /// <summary>
    /// Copies its four arguments straight into the matching fields.
    /// </summary>
    public IconChat(string iconId, int offsetX, int offsetY, string text)
    {
        this.iconId = iconId;
        this.offsetX = offsetX;
        this.offsetY = offsetY;
        this.text = text;
    }
}

public class ChatPanel : ViewPanel
{
    /// <summary>
    /// Row height in pixels assumed for a message before its cell is laid out; updateCell replaces
    /// it with the measured height.
    /// </summary>
    private const int ONE_MSG_HEIGHT = 35;

    public UIInput worldInput;
    public UIInput pmInput;
    public UIInput BossInput;
    public UIInput TongInput;
    public UIInput gmInput;
    public UIInput dmInput;

    public UITableView usv;
    public UIScrollBar scrollBar;
    public Transform tsfGrid;

    public TweenPosition tp;
    public GameObject Dm;
    public TweenPosition DmTp;

    public GameObject Frindlist;
    public GameObject Siliao;

    public UILabel mCurInput;
    public UILabel mMaxInput;
    public UILabel mCostLabel;

    public UILabel mWorldInput;
    /// <summary>
    /// Tabs and backgrounds are indexed in step. Start gives each tab its array index, and
    /// OnClick_Tab, Enter_Channel and OnClick_siliao treat a ChannelType cast to int as the index
    /// into both arrays, so the array order must match the enum values.
    /// </summary>
    public GameObject[] goTabs = new GameObject[1];
    public GameObject[] goTabBgs = new GameObject[1];
    public GameObject FriendItem;
    public GameObject mFriendGrid;

    public UILabel selectFriend;
    public string selectFriendName = string.Empty;
    /// <summary>
    /// A guid of 0 means no private-chat target is chosen, and OnPMKeyEnter_Submit refuses to send
    /// in that state.
    /// </summary>
    public long selectFriendGuid = 0; 

    /// <summary>
    /// Read by tweenfinished to decide whether Dm stays visible when its tween ends; in this code
    /// only OnClose_DM assigns it.
    /// </summary>
    private bool showDM = false;

    public UISprite newPM;
    public UISprite newTeam;
    public UISprite newTong;

    /// <summary>
    /// Static, so the unread markers outlive the panel instance; InitNewIcon copies them onto the
    /// sprites, and InitMsg clears the one for the channel being opened.
    /// </summary>
    public static bool SHOW_NEWPM = false;
    public static bool SHOW_NEWTEAM = false;
    public static bool SHOW_NEWTONG = false;

    private int cellSpacingY = 3;
    private bool bDmInput = false;
    public setTabItem tabbutton;
    public GameObject Barragelist;
    public string selectDmName = string.Empty;
    /// <summary>
    /// 0 means plain world chat; any positive value sends world input through the barrage checks,
    /// and options 1 and 2 each carry their own cost check.
    /// </summary>
    public int selectDmOption = 0;

    /// <summary>
    /// Shop entry loaded in Awake; used for the purchase prompt and by ConfirmBuyBarrage when
    /// barrage option 2 has no count left.
    /// </summary>
    private Goods goods = null;
    /// <summary>
    /// Non-null while a deferred ReloadData is pending, so updateCell schedules at most one reload
    /// at a time.
    /// </summary>
    private object reloadTimer = null;
    /// <summary>
    /// True after this panel starts a send; IsSendSuccess clears an input only while this is true,
    /// then resets it.
    /// </summary>
    private bool isISend = false;
    private bool isSendSuccess;

    /// <summary>
    /// Running y offset for stacking friend rows in ShowFriendList; it drops by 50 per row and is
    /// reset to 0 after the list is built.
    /// </summary>
    private int svHeight;
    /// <summary>
    /// Parallel lists: heightList[i] is the row height of contentList[i], and every add, trim and
    /// clear touches both so the indexes stay aligned.
    /// </summary>
    private List<S2C_SendChat> contentList = new List<S2C_SendChat>();
    private List<int> heightList = new List<int>();
    private GameObject curTabBg = null;
    private ChannelType itemType = 0;

    /// <summary>
    /// True between Show and Close; OnTweenPosition_End closes the panel only when the tween ends
    /// while this is false.
    /// </summary>
    private bool _show = false;

    private ChatPanelCallback callback = null;

    #region Tips List

    private void Awake()
    {
        // Turned off for as long as the panel exists and restored to true in OnDestroy.
        Game2D.ClickBehaviour.Flag = false;

        goods = ShopManager.Instance.GetGoods(650012);
    }

    private void OnDestroy()
    {
        Game2D.ClickBehaviour.Flag = true;
    }

    /// <summary>
    /// One draft shared by all channel inputs. Being static, it survives channel switches and panel
    /// rebuilds until CloseChat clears it. The change handlers write it, and InitMsg and pressinput
    /// copy it back into an input.
    /// </summary>
    private static string LastInputText = string.Empty;

    private void Start()
    {
        // Without a player the panel stays unwired: no tab handlers, labels or channel are set up.
        if (Account.instance.mPlayer == null)
        {
            return; 
        }
        for (int i = 0; i < goTabs.Length; ++i)
        {
            goTabs[i].GetComponent<UIEventListener>().onClick = OnClick_Tab;
            goTabs[i].GetComponent<UIItemTab>().index = i;
            // All backgrounds start hidden, so only the one chosen when a channel is entered
            // shows.
            goTabBgs[i].SetActive(false);
        }
        InitNewIcon();

        // Reopens the shared cooldown gate, so the first message after opening can be sent at
        // once.
        ChatMsgManager.Instance.canSendMessage = true;

        selectFriend.text = Language.Lang(1570564);

        Dm.SetActive(false);
        Frindlist.SetActive(false);
        Barragelist.SetActive(false);

        mMaxInput.text = Language.Lang(1570565, GlobalSetting.Instance.MaxChatInput);
        mCostLabel.text = Language.Lang(1570566, GlobalSetting.Instance.MaxDmCost);
        mCurInput.text = Language.Lang(1570570, 0);

        // The team channel is preferred when the player has one. Otherwise the manager's current
        // channel is reopened, and with CH_Null no channel is entered at all.
        if (ChatMsgManager.Instance.ChanelInfo.ContainsKey(ChannelType.CH_Team))
        {
            Enter_Channel(ChannelType.CH_Team); 
        }
        else if (ChatMsgManager.Instance.curChannelType != ChannelType.CH_Null)
        {
            Enter_Channel(ChatMsgManager.Instance.curChannelType);
        }

        tabbutton.setSprite(selectDmOption);
    }

    private void setScrollBar(float value)
    {
        // Clamps to 0..1 and reloads, then reapplies the value after a short timeout so it holds
        // once the table has recomputed its scrollbars; setScrollBar(1) pins the view to the
        // newest message.
        value = Mathf.Clamp(value, 0, 1);
        scrollBar.value = value;
        usv.ReloadData();

        MyTimer.SetTimeout(gameObject, 0.001f, (param) =>
        {
            usv.UpdateScrollbars(true);
            scrollBar.value = value;
        }, null);
    }

    private void addSendChat(S2C_SendChat msg)
    {
        contentList.Add(msg);
        heightList.Add(ONE_MSG_HEIGHT);

        // Trims one oldest entry per call. Because messages arrive one at a time this keeps the
        // list at MaxCount; with MaxCount 50, the 51st message evicts the first.
        if (contentList.Count > ChatMsgManager.Instance.MaxCount)
        {
            contentList.RemoveAt(0);
            heightList.RemoveAt(0);
        }
    }

    /// <summary>
    /// Makes ct the manager's current channel, picks the matching input, restores the shared draft,
    /// copies that channel's stored messages into the local lists and rebinds the table.
    /// </summary>
    private void InitMsg(ChannelType ct)
    {
        ChatMsgManager.Instance.curChannelType = ct;
        // The world input is the default for CH_World and any type not matched below, including
        // CH_GM.
        UIInput input = worldInput;
        if (ct == ChannelType.CH_PM)
        {
            SHOW_NEWPM = false;
            NewPMIcon = SHOW_NEWPM;
            input = pmInput;
        }
        else if (ct == ChannelType.CH_Team)
        {
            SHOW_NEWTEAM = false;
            NewTeamIcon = SHOW_NEWTEAM;
            input = BossInput;
        }
        else if (ct == ChannelType.CH_Tong)
        {
            SHOW_NEWTONG = false;
            NewTongIcon = SHOW_NEWTONG;
            input = TongInput;
        }
        input.value = LastInputText;
        if (!string.IsNullOrEmpty(LastInputText))
        {
            // Focus is given to the input only when there is a draft to continue.
            input.isSelected = true;
        }

        List<S2C_SendChat> list = ChatMsgManager.Instance.GetChatMsg(ct);
        contentList.Clear();
        heightList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            addSendChat(list[i]);
        }

        // The table pulls its count and sizes through these closures, so later changes to
        // contentList and heightList take effect on the next ReloadData without another Init.
        UITableView.ReturnIntDelegate func = () =>
        {
            return contentList.Count;
        };

        UITableView.ReturnVector2Delegate func1 = (int index) =>
        {
            // Row width is fixed at 1200; an index past heightList falls back to the default
            // height.
            return new Vector2(1200f, index >= heightList.Count ? ONE_MSG_HEIGHT : heightList[index]);
        };

        usv.Init(func, func1, updateCell, null);

        // Starts at the top and jumps to the bottom only once the summed heights reach 386: eleven
        // rows of 35 total 385 and stay at the top, while a twelfth makes 420 and scrolls to the
        // end.
        usv.ResetPosition();
        int h = 0;
        for (int i = 0; i < heightList.Count; ++i)
        {
            h += heightList[i];
            if (h >= 386)
            {
                setScrollBar(1);
                break;
            }
        }
    }

    /// <summary>
    /// Rebuilds a recycled cell for its index: it clears the children, replaces the UIItemMsg
    /// component, renders the message with the arguments given and records the measured height.
    /// Cells whose index is past contentList are left as they are.
    /// </summary>
    private void updateCell(UITableViewCell cell)
    {
        int index = cell.Index;

        GameObject c = cell.gameObject;
        if (index < contentList.Count)
        {
            c.transform.parent = tsfGrid;
            c.transform.localScale = Vector3.one;
            MyTools.ClearItems(c.transform);
            Destroy(c.GetComponent<UIItemMsg>());
            UIItemMsg v = c.AddComponent<UIItemMsg>();
            v.SetChatMsg(contentList[index], 1210, 0, 0, 0);
            MyTools.ChangeLayer(c, gameObject.layer, false);

            // A message measuring 60 stores 63 with the 3-pixel spacing; 63 exceeds 35, so a
            // deferred reload is scheduled to lay rows out again with the new size.
            heightList[index] = v.height + cellSpacingY;

            if (reloadTimer == null && heightList[index] > ONE_MSG_HEIGHT)
            {
                reloadTimer = MyTimer.SetTimeout(gameObject, 0.001f, (param) =>
                 {
                     usv.ReloadData();
                     reloadTimer = null;
                 }, null);
            }
        }
    }

    /// <summary>
    /// Setting this to true while a send from this panel is pending empties the current channel's
    /// input and clears the pending flag. Setting it to false only records the value, which is why
    /// the submit handlers assign false before they set isISend.
    /// </summary>
    public bool IsSendSuccess
    {
        get { return isSendSuccess; }
        set
        {
            isSendSuccess = value;
            if (value && isISend)
            {
                switch (ChatMsgManager.Instance.curChannelType)
                {
                    case ChannelType.CH_Team:
                        BossInput.value = string.Empty;
                        break;
                    case ChannelType.CH_GM:
                        gmInput.value = string.Empty;
                        break;
                    case ChannelType.CH_PM:
                        pmInput.value = string.Empty;
                        break;
                    case ChannelType.CH_Tong:
                        TongInput.value = string.Empty;
                        break;
                    case ChannelType.CH_World:
                        worldInput.value = string.Empty;
                        break;
                }
                isISend = false;
            }
        }    
    }

    /// <summary>
    /// Write-only; shows or hides the private-chat unread sprite.
    /// </summary>
    public bool NewPMIcon
    {
        set
        {
            newPM.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Write-only; shows or hides the team unread sprite.
    /// </summary>
    public bool NewTeamIcon
    {
        set
        {
            newTeam.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Write-only; shows or hides the tong unread sprite.
    /// </summary>
    public bool NewTongIcon
    {
        set
        {
            newTong.gameObject.SetActive(value);
        }
    }

    void InitNewIcon()
    {
        // Copies the static unread flags onto the three sprites.
        NewPMIcon = SHOW_NEWPM;
        NewTeamIcon = SHOW_NEWTEAM;
        NewTongIcon = SHOW_NEWTONG;
    }

    #endregion

    #region 聊天

    public void OnGetFriendList_Click()
    {
        // Hides Siliao and asks FriendCall for the friend list.
        Siliao.SetActive(false);
        FriendCall.Instance.GetFriendList();
    }

    /// <summary>
    /// 显示好友列表界面，最近聊天对话框。
    /// </summary>
    /// <param name="listFriend">好友列表</param>
    public void ShowFriendList(List<PlayerFriendInfo> listFriend)
    {
        Frindlist.SetActive(true);
        MyTools.ClearItems(mFriendGrid.transform);
        // Set when the current target appears among the online friends; if it does not, the
        // selection is reset after the loop.
        bool isOnline=false;
        for (int i = 0; i < listFriend.Count; i++)
        {
            if (selectFriendGuid == listFriend[i].mFriendGuid&&listFriend[i].mIsOnline>0)
            {
                isOnline = true;
            }
            // Offline friends get no row and cannot stay selected.
            if (listFriend[i].mIsOnline <= 0)
            {
                continue;
            }
            GameObject friendInfo = Instantiate(FriendItem) as GameObject;
            friendInfo.transform.parent = mFriendGrid.transform;
            // Rows are stacked downward from 0 in steps of 50, so the third row sits at -100.
            friendInfo.transform.localPosition = new Vector3(0, svHeight, 0);
            friendInfo.transform.localScale = Vector3.one;
            svHeight += (-50);
            FriendInfo script = friendInfo.GetComponent<FriendInfo>();
            script.FriendGuid = listFriend[i].mFriendGuid;
            script.FriendName = listFriend[i].mFriendName;
            script.SetFriendName();
        }
        if (!isOnline)
        {
            selectFriendGuid = 0;
            selectFriendName = string.Empty;
            selectFriend.text = Language.Lang(1570564);
        }
        svHeight = 0;
    }

    /// <summary>
    /// 显示好友Scroll,点击panel事件
    /// </summary>
    public void isShowFriendList()
    {
        Frindlist.SetActive(false);
    }

    /// <summary>
    /// 选择要发送的好友
    /// </summary>
    /// <param name="FriendName">好友名</param>
    public void SelectFriend_click(long FriendGuid,string FriendName)
    {
        // Stores the target used by OnPMKeyEnter_Submit and shows the name on the label.
        selectFriendGuid = FriendGuid;
        selectFriendName = FriendName;
        selectFriend.text = FriendName;
    }

    public void SelectBarrage_click(int DmOption,string DmName)
    {
        // Hides the barrage list, records the option, updates the tab sprite, and swaps the world
        // input label: one text for a positive option, another for 0.
        if (Barragelist.activeSelf)
        {
            Barragelist.SetActive(false);
        }
        selectDmOption = DmOption;
        selectDmName = DmName;
        tabbutton.setSprite(DmOption);

        if (DmOption > 0)
        {
            mWorldInput.text = Language.Lang(1570968);
        }
        else
        {
            mWorldInput.text = Language.Lang(1570022);
        }
    }

    /// <summary>
    /// 显示弹幕列表，点击panel事件。
    /// </summary>
    public void isShowBarrageList()
    {
        Barragelist.SetActive(false);
    } 

    /// <summary>
    /// 世界聊天/弹幕发送
    /// </summary>
    public void OnWorldKeyEnter_Submit()
    {
        // The barrage path checks cooldown, then empty text, then cost. Option 1 needs mFriendShip
        // of at least MaxDmCost; option 2 needs a remaining advanced barrage count, or else a
        // purchase is offered. Barrage messages are sent with channel id 0 and the option number.
        if (selectDmOption > 0)
        {
            if (!ChatMsgManager.Instance.canSendMessage)
            {
                // The wait shown is SendTimeInterval truncated plus one, so 2.4 appears as 3;
                // OpenTimer is also called.
                MsgManager.Instance.ShowPopMsg(1570023, (int)ChatMsgManager.Instance.SendTimeInterval + 1);
                ChatMsgManager.Instance.OpenTimer();
                return;
            }
            if (worldInput.value == string.Empty)
            {
                MsgBox.Show(1570568, MsgBox.Null);
                return;
            }
            if (selectDmOption==1&&Account.instance.mFriendShip < GlobalSetting.Instance.MaxDmCost)
            {
                MsgManager.Instance.ShowPopMsg(1570588);
                return;
            }
            if (selectDmOption == 2 && ChatMsgManager.Instance.GetAdvanceBarrageCount() <= 0)
            {
                // The prompt shows the goods' price, currency name and item name, and confirming
                // runs ConfirmBuyBarrage.
                MsgBox.Show(
                    Language.Lang(1570106,
                    goods.CurrencyNum, ShopManager.Instance.GetCurrencyTypeName(goods.currencyType), Language.Lang(goods.nameId)),
                   MsgBox.Null, ConfirmBuyBarrage);
                return;
            }
            
            ChatMessageCall.Instance.SendChatMsg(ChannelType.CH_World, 0, worldInput.value, selectDmOption);
            // A started send closes the shared cooldown gate and marks a pending send, so
            // IsSendSuccess can later clear this input.
            ChatMsgManager.Instance.canSendMessage = false;
            IsSendSuccess = false;
            isISend = true;
        }
        else
        {
            // The plain path checks empty text before cooldown, and requires a world entry in
            // ChanelInfo whose value is sent as the channel id with option 0.
            if (worldInput.value.Length <= 0)
            {
                MsgManager.Instance.ShowPopMsg(1570825);
                return;
            }
            if (!ChatMsgManager.Instance.canSendMessage)
            {
                MsgManager.Instance.ShowPopMsg(1570023, (int)ChatMsgManager.Instance.SendTimeInterval + 1);
                ChatMsgManager.Instance.OpenTimer();
                return;
            }
            if (!ChatMsgManager.Instance.ChanelInfo.ContainsKey(ChannelType.CH_World))
            {
                MsgManager.Instance.ShowPopMsg(1570590);
                return;
            }
            ChatMessageCall.Instance.SendChatMsg(ChannelType.CH_World, ChatMsgManager.Instance.ChanelInfo[ChannelType.CH_World], worldInput.value, 0);
            ChatMsgManager.Instance.canSendMessage = false;
            IsSendSuccess = false;
            isISend = true;
        }
    }

    void ConfirmBuyBarrage(string param)
    {
        // Buys the goods loaded in Awake; the dialog's string argument is ignored.
        ShopManager.Instance.BuyGoods(goods);
    }

    /// <summary>
    /// 私聊发送
    /// </summary>
    public void OnPMKeyEnter_Submit()
    {
        // Checks run in order: empty text, cooldown, then a chosen target; the friend list is
        // hidden before the target check.
        if (pmInput.value.Length <= 0)
        {
            MsgManager.Instance.ShowPopMsg(1570825);
            return;
        }
        if (!ChatMsgManager.Instance.canSendMessage) 
        {
            MsgManager.Instance.ShowPopMsg(1570023, (int)ChatMsgManager.Instance.SendTimeInterval + 1);
            ChatMsgManager.Instance.OpenTimer();
            return;
        }
        if (Frindlist.activeSelf)
        {
            Frindlist.SetActive(false);
        }
        if (selectFriendGuid == 0)
        {
            MsgBox.Show(1570567,MsgBox.Null);
            return;
        }
        
        // Guids below 99999999 are not sent to the server. The message is built here and pushed
        // into this panel only, with no cooldown or pending send set.
        if (selectFriendGuid < 99999999)//设备ID
        {
            S2C_SendChat econtents = new S2C_SendChat();
            econtents.ct = ChannelType.CH_PM;
            econtents.idx = 0;
            econtents.caption = 0;
            econtents.sys = false;
            econtents.name = selectFriendName;
            econtents.guid = selectFriendGuid;
            econtents.ex_type = 0;
            econtents.msg = pmInput.value;
            PushChatMsg(econtents);
        }
        else//玩家ID
        {
            // Other guids are sent to the server, with the guid itself passed where the other
            // channels pass a channel id.
            ChatMessageCall.Instance.SendChatMsg(ChannelType.CH_PM, selectFriendGuid, pmInput.value, 0);
            ChatMsgManager.Instance.canSendMessage = false;
            IsSendSuccess = false;
            isISend = true;
        }
    }

    /// <summary>
    /// 组队聊天发送
    /// </summary>
    public void OnBossKeyEnter_Submit()
    {
        // Same checks as world chat, but requiring a team entry in ChanelInfo; team messages go
        // out with option 1.
        if (BossInput.value.Length <= 0)
        {
            MsgManager.Instance.ShowPopMsg(1570825);
            return;
        }

        if (!ChatMsgManager.Instance.canSendMessage)
        {
            MsgManager.Instance.ShowPopMsg(1570023, (int)ChatMsgManager.Instance.SendTimeInterval + 1);
            ChatMsgManager.Instance.OpenTimer();
            return;
        }
        if (!ChatMsgManager.Instance.ChanelInfo.ContainsKey(ChannelType.CH_Team))
        {
            MsgManager.Instance.ShowPopMsg(1570592);
            return;
        }
        ChatMessageCall.Instance.SendChatMsg(ChannelType.CH_Team, ChatMsgManager.Instance.ChanelInfo[ChannelType.CH_Team], BossInput.value, 1);      
        ChatMsgManager.Instance.canSendMessage = false;
        IsSendSuccess = false;
        isISend = true;
    }

    /// <summary>
    /// 军团聊天发送
    /// </summary>
    public void OnTongKeyEnter_Submit()
    {
        // Same checks as world chat, but requiring a tong entry in ChanelInfo; sent with option 0.
        if (TongInput.value.Length <= 0)
        {
            MsgManager.Instance.ShowPopMsg(1570825);
            return;
        }

        if (!ChatMsgManager.Instance.canSendMessage)
        {
            MsgManager.Instance.ShowPopMsg(1570023, (int)ChatMsgManager.Instance.SendTimeInterval + 1);
            ChatMsgManager.Instance.OpenTimer();
            return;
        }
        if (!ChatMsgManager.Instance.ChanelInfo.ContainsKey(ChannelType.CH_Tong))
        {
            MsgManager.Instance.ShowPopMsg(1570591);
            return;
        }
        ChatMessageCall.Instance.SendChatMsg(ChannelType.CH_Tong, ChatMsgManager.Instance.ChanelInfo[ChannelType.CH_Tong], TongInput.value, 0);
        ChatMsgManager.Instance.canSendMessage = false;
        IsSendSuccess = false;
        isISend = true;
    }

    /// <summary>
    /// 系统消息发送
    /// </summary>
    public void OnGMKeyEnter_Submit()
    {
        // Checks empty text and cooldown, then sends on CH_GM using its ChanelInfo id, with option
        // 1.
        if (gmInput.value.Length <= 0)
        {
            MsgManager.Instance.ShowPopMsg(1570825);
            return;
        }

        if (!ChatMsgManager.Instance.canSendMessage)
        {
            MsgManager.Instance.ShowPopMsg(1570023, (int)ChatMsgManager.Instance.SendTimeInterval + 1);
            ChatMsgManager.Instance.OpenTimer();
            return;
        }
        ChatMessageCall.Instance.SendChatMsg(ChannelType.CH_GM, ChatMsgManager.Instance.ChanelInfo[ChannelType.CH_GM], gmInput.value, 1);
        ChatMsgManager.Instance.canSendMessage = false;
        IsSendSuccess = false;
        isISend = true;
    }

    /// <summary>
    /// 关闭世界聊天/DM界面
    /// </summary>
    public void OnClose_DM()
    {
        // Clears showDM before reversing the tween so that tweenfinished hides Dm when it ends.
        showDM = false;
        DmTp.PlayReverse();
    }

    /// <summary>
    /// 显示弹幕列表，点击标签事件。（聊天栏 弹幕信息时的状况）
    /// </summary>
    public void OnClick_DM()
    {
        Barragelist.SetActive(true);
    }

    /// <summary>
    /// DM广播界面Close的OnFinished事件
    /// </summary>
    public void tweenfinished()
    {
        // Dm ends up visible only if showDM is still true when the tween finishes.
        Dm.SetActive(showDM);
    }

   /// <summary>
   /// DM发送(DM广播界面发送)
   /// </summary>
    public void OnDMKeyEnter_Submit()
    {
        // Checks cooldown, empty text and the MaxDmCost balance, then sends on the world channel
        // with id 0 and option 1, the same as barrage option 1.
        if (!ChatMsgManager.Instance.canSendMessage)
        {
            MsgManager.Instance.ShowPopMsg(1570023, (int)ChatMsgManager.Instance.SendTimeInterval + 1);
            ChatMsgManager.Instance.OpenTimer();
            return;
        }
        if (dmInput.value == string.Empty)
        {
            MsgBox.Show(1570568, MsgBox.Null);
            return;
        }
        if (Account.instance.mFriendShip < GlobalSetting.Instance.MaxDmCost)
        {
            MsgBox.Show(1570588, MsgBox.Null);
            return;
        }
        ChatMessageCall.Instance.SendChatMsg(ChannelType.CH_World, 0, dmInput.value, 1);
        ChatMsgManager.Instance.canSendMessage = false;
        IsSendSuccess = false;
        isISend = true;
    }

    private void GotoRecharge(string result)
    {
        // Opens the shop panel on its gem sub-tab; the result string is ignored.
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Gem, 1);
    }

    /// <summary>
    /// DM文本输入形势
    /// </summary>
    public void OnDMChange_Type()
    {
        // The count shows the length before truncation: with a limit of 30, typing a 31st
        // character shows 31 and then cuts the text to 30.
        int length = dmInput.value.Length;
        mCurInput.text = Language.Lang(1570570, length);

        if (dmInput.value.Length > GlobalSetting.Instance.MaxChatInput)
        {
            MsgManager.Instance.ShowPopMsg(1570024, GlobalSetting.Instance.MaxChatInput);
            dmInput.value = dmInput.value.Substring(0, GlobalSetting.Instance.MaxChatInput);
        }
    }

    /// <summary>
    /// 世界聊天文本输入形势
    /// </summary>
    public void OnWorldChange_Type()
    {
        // Typing closes the barrage list, cuts the text to ChatMsgLimitLength and saves it as the
        // shared draft.
        if (Barragelist.activeSelf)
        {
            Barragelist.SetActive(false);
        }
        if (worldInput.value.Length > GlobalSetting.Instance.ChatMsgLimitLength)
        {
            MsgManager.Instance.ShowPopMsg(1570024, GlobalSetting.Instance.ChatMsgLimitLength);
            worldInput.value = worldInput.value.Substring(0, GlobalSetting.Instance.ChatMsgLimitLength);
        }
        LastInputText = worldInput.value;
    }

    /// <summary>
    /// 私聊文本输入形势
    /// </summary>
    public void OnPMChange_Type()
    {
        // Typing closes the friend list, cuts the text to ChatMsgLimitLength and saves it as the
        // shared draft.
        if (Frindlist.activeSelf)
        {
            Frindlist.SetActive(false);
        }
        if (pmInput.value.Length > GlobalSetting.Instance.ChatMsgLimitLength)
        {
            MsgManager.Instance.ShowPopMsg(1570024, GlobalSetting.Instance.ChatMsgLimitLength);
            pmInput.value = pmInput.value.Substring(0, GlobalSetting.Instance.ChatMsgLimitLength);
        }
        LastInputText = pmInput.value;
    }

    /// <summary>
    /// 军团聊天文本输入形势
    /// </summary>
    public void OnTongChange_Type()
    {
        // Cuts the text to ChatMsgLimitLength and saves it as the shared draft.
        if (TongInput.value.Length > GlobalSetting.Instance.ChatMsgLimitLength)
        {
            MsgManager.Instance.ShowPopMsg(1570024, GlobalSetting.Instance.ChatMsgLimitLength);
            TongInput.value = TongInput.value.Substring(0, GlobalSetting.Instance.ChatMsgLimitLength);
        }
        LastInputText = TongInput.value;
    }

    /// <summary>
    /// 组队聊天文本输入形势
    /// </summary>
    public void OnBossChange_Type()
    {
        // Cuts the text to ChatMsgLimitLength and saves it as the shared draft.
        if (BossInput.value.Length > GlobalSetting.Instance.ChatMsgLimitLength)
        {
            MsgManager.Instance.ShowPopMsg(1570024, GlobalSetting.Instance.ChatMsgLimitLength);
            BossInput.value = BossInput.value.Substring(0, GlobalSetting.Instance.ChatMsgLimitLength);
        }
        LastInputText = BossInput.value;
    }

    /// <summary>
    /// 系统聊天文本输入形势
    /// </summary>
    public void OnKeyEnter_GM()
    {

    }

    /// <summary>
    /// 切换聊天频道
    /// </summary>
    /// <param name="go">传入的按钮</param>
    private void OnClick_Tab(GameObject go)
    {
        // A tab index of -1 is ignored. Otherwise the index is cast to ChannelType: the tong tab
        // needs a nonzero mSocietyGuid and the team tab needs a team entry in ChanelInfo, and
        // failing either shows a message with no switch.
        UIItemTab tab = go.GetComponent<UIItemTab>();
        if (tab.index == -1)
        {
            return;
        }

        itemType = (ChannelType)tab.index;

        if (itemType == ChannelType.CH_Tong && Account.instance.mSocietyGuid == 0)
        {
            MsgManager.Instance.ShowPopMsg(1570546);
            return;
        }
        if (itemType == ChannelType.CH_Team && !ChatMsgManager.Instance.ChanelInfo.ContainsKey(ChannelType.CH_Team))
        {
            MsgManager.Instance.ShowPopMsg(1570547);
            return;
        }

        Siliao.SetActive(false);
        // Every tab is deactivated and tweened back before the chosen one is activated and tweened
        // forward, so only one tab stays raised.
        for (int i = 0; i < goTabs.Length; ++i)
        {
            goTabs[i].GetComponent<UIItemTab>().SetActive(false);
            goTabs[i].GetComponent<TweenPosition>().PlayReverse();
        }
        tab.SetActive(true);
        tab.GetComponent<TweenPosition>().PlayForward();

        if (curTabBg != null)
        {
            curTabBg.gameObject.SetActive(false);
        }

        // The background is looked up by the same tab index, keeping tab and background in step.
        curTabBg = goTabBgs[tab.index];
        curTabBg.gameObject.SetActive(true);

        InitMsg(itemType);
    }


    /// <summary>
    /// 关闭最近聊天对话框
    /// </summary>
    public void closesiliao()
    {
        Siliao.SetActive(false);
    }

    /// <summary>
    /// 聊天打开系统输入键盘
    /// </summary>
    public void pressinput()
    {
        // Opens the system keyboard with the shared draft, hides Siliao and copies the draft into
        // the input of the current channel.
        TouchScreenKeyboard.Open(LastInputText, TouchScreenKeyboardType.Default);
        Siliao.SetActive(false);
        switch (ChatMsgManager.Instance.curChannelType)
        {
            case ChannelType.CH_Team:
                BossInput.value = LastInputText;
                break;
            case ChannelType.CH_GM:
                gmInput.value = LastInputText;
                break;
            case ChannelType.CH_PM:
                pmInput.value = LastInputText;
                break;
            case ChannelType.CH_Tong:
                TongInput.value = LastInputText;
                break;
            case ChannelType.CH_World:
                worldInput.value = LastInputText;
                break;
        }
    }

    /// <summary>
    /// 聊天界面点击''快速进入''按钮，切换聊天频道
    /// </summary>
    public void Enter_Channel(ChannelType type)
    {
        // Same switch as OnClick_Tab but driven by the channel type directly, with no membership
        // checks; the type's int value must be a valid index into goTabs and goTabBgs.
        itemType = type;

        int i = 0;
        for (i = 0; i < goTabs.Length; ++i)
        {
            goTabs[i].GetComponent<UIItemTab>().SetActive(false);
            goTabs[i].GetComponent<TweenPosition>().PlayReverse();
        }

        int v = (int)itemType;
        goTabs[v].SetActive(true);
        goTabs[v].GetComponent<TweenPosition>().PlayForward();

        if (curTabBg != null)
        {
            curTabBg.gameObject.SetActive(false);
        }
        curTabBg = goTabBgs[(int)itemType];
        curTabBg.gameObject.SetActive(true);

        InitMsg(itemType);
    }

    /// <summary>
    /// 聊窗-最近聊天中 私聊按钮事件
    /// </summary>
    public void OnClick_siliao()
    {
        // Switches to the private channel, then makes the friend stored on Siliao's FriendInfo the
        // target; InitMsg runs first, so the restored draft is already in place.
        Siliao.SetActive(false);
        itemType = ChannelType.CH_PM;

        int i = 0;
        for (i = 0; i < goTabs.Length; ++i)
        {
            goTabs[i].GetComponent<UIItemTab>().SetActive(false);
            goTabs[i].GetComponent<TweenPosition>().PlayReverse();
        }

        int v = (int)itemType;
        goTabs[v].SetActive(true);
        goTabs[v].GetComponent<TweenPosition>().PlayForward();

        if (curTabBg != null)
        {
            curTabBg.gameObject.SetActive(false);
        }
        curTabBg = goTabBgs[(int)itemType];
        curTabBg.gameObject.SetActive(true);

        InitMsg(itemType);
        FriendInfo script = Siliao.GetComponent<FriendInfo>();
        SelectFriend_click(script.FriendGuid, script.FriendName);
    }

    /// <summary>
    /// 聊窗-最近聊天中 加好友按钮事件。
    /// </summary>
    public void OnClick_addFriend()
    {
        // Hides Siliao and sends a friend request for the guid held by its FriendInfo.
        Siliao.SetActive(false);
        FriendInfo script = Siliao.GetComponent<FriendInfo>();
        FriendCall.Instance.ApplyFriendByFriendGuid(script.FriendGuid);
    }

    /// <summary>
    /// 聊窗-最近聊天中 玩家信息按钮事件。
    /// </summary>
    public void OnClick_seeInfo()
    {
        Siliao.SetActive(false);
        // Hides Siliao and sends a player-info request for the guid held by its FriendInfo.
        C2S_GetPlayerInfo info = new C2S_GetPlayerInfo();
        FriendInfo script = Siliao.GetComponent<FriendInfo>();
        info.AccountGuid = script.FriendGuid;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_GetPlayerInfo>(info);
    }

    #endregion

    #region Open

    public void Show(ChatPanelCallback callback)
    {
        // Stores the callback for ClosePanel, marks the panel shown and plays the open tween.
        this.callback = callback;
        _show = true;
        tp.PlayForward();
    }

    public void ClosePanel()
    {
        // Runs the callback given to Show, if one was given.
        if (callback != null)
        {
            callback();
        }
    }

    public void Close()
    {
        // Clearing _show before reversing the tween makes OnTweenPosition_End close the panel when
        // the tween finishes.
        _show = false;
        tp.PlayReverse();
    }

    public void OnTweenPosition_End()
    {
        if (!_show)
        {
            UIManager.Instance.ClosePanel(ePanelType.ChatPanel);
        }
    }

    public void PushChatMsg(S2C_SendChat msg)
    {
        // Appends the message and reloads the table. On the first message the position is reset
        // after a short timeout. The view scrolls to the newest message only if the scrollbar was
        // already at 0.99 or more, so a reader who has scrolled up keeps their place.
        addSendChat(msg);

        usv.ReloadData();

        if (contentList.Count == 1)
        {
            MyTimer.SetTimeout(gameObject, 0.001f, (param) =>
            {
                usv.ResetPosition();
            }, null);
        }

        if (scrollBar.value >= 0.99)
        {
            setScrollBar(1);
        }
    }

    public void CloseChat()
    {
        // Closes the DetailsStrengthenPet panel if it is open, starts the hide tween, runs the
        // callback, then resets the current channel to world and clears the shared draft.
        if (UIManager.Instance.hasPanel(ePanelType.DetailsStrengthenPet))
        {
            UIManager.Instance.ClosePanel(ePanelType.DetailsStrengthenPet);
        }
        Close();
        ClosePanel();
        ChatMsgManager.Instance.curChannelType = ChannelType.CH_World;
        LastInputText = string.Empty;
    }
    #endregion
}
