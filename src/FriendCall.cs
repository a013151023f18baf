/*
 * Client side of the friend system. Each request method fills one RPC message and sends it through
 * UnityNetWork.instance.SendRPC. Each On* method receives a server reply as an object, casts it,
 * and passes the result to whichever UIManager panel is open, or sets static "new" flags on
 * MainPanel and FriendshipPanel. Most handlers drop a reply when the panel it targets is not open.
 * The only state kept here is the lazily created singleton and the friend count and capacity.
 * These are cached from the friend-list reply and adjusted locally when a friend is removed.
 */
using System;
using System.Runtime.InteropServices;
using CydaVik;
using rpc;
using UnityEngine;

public class FriendCall
{
    /// <summary>
    /// Created on the first read of Instance. The private constructor leaves that getter as the
    /// only way to obtain an object.
    /// </summary>
    private static FriendCall mInstance;
    /// <summary>
    /// Set only by OnGetFriendList when FriendshipPanel is open. OnRemoveFriend then decrements it
    /// locally instead of fetching the list again.
    /// </summary>
    public int friendNum;
    /// <summary>
    /// Capacity from the same friend-list reply. It is passed back to SetFriendCount when a removal
    /// changes the count.
    /// </summary>
    public int maxFriendNum;

    private FriendCall()
    {
    }

    public static FriendCall Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new FriendCall();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Sends a payload-free query. The answer arrives as S2C_FriendSysHaveNew and is handled by
    /// OnFriendSysHaveNew.
    /// </summary>
    public void GetNewFriendFlagOnLogin()
    {
        C2S_FriendSysHaveNew sData = new C2S_FriendSysHaveNew();
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnFriendSysHaveNew(object o)
    {
        S2C_FriendSysHaveNew @new = (S2C_FriendSysHaveNew) o;

        if (@new == null)
        {
            return;
        }
        else
        {
            // Either flag badges the main panel, and each flag also badges its own FriendshipPanel
            // tab. The static flags are set even when no panel is open, while the instance icons
            // change only on panels that exist right now.
            if (@new.m_FriHaveNew ||@new.m_AplHaveNew)
            {
                MainPanel.NewFriend=true;
                if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
                {
                    MainPanel oPanel = (MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel);
                    oPanel.NewFriendIcon=true;
                }
                if (@new.m_FriHaveNew)
                {
                    FriendshipPanel.NewMyFriend = true;
                    if (UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
                    {
                        FriendshipPanel oPanel = (FriendshipPanel)UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
                        oPanel.NewMyFriendIcon = true;
                    }
                }
                if (@new.m_AplHaveNew)
                {
                    FriendshipPanel.NewApplyFriend = true;
                    if (UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
                    {
                        FriendshipPanel oPanel = (FriendshipPanel)UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
                        oPanel.NewApplyFriendIcon = true;
                    }
                }
               
            }
            return;
        }
    }


    public void SearchAccountByName(string mName)
    {
        C2S_SearchAccountByName sData = new C2S_SearchAccountByName();
        // The reply goes to FriendshipPanel.S2C_Search only if that panel is open when it arrives;
        // otherwise it is dropped.
        sData.mName = mName;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnSearchAccountByName(object o)
    {
        S2C_SearchAccountByName rMsg = (S2C_SearchAccountByName) o;
        if (rMsg != null)
        {
            if (UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
            {
                FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
                oPanel.S2C_Search(rMsg);
            }
        }
    }

    public void SearchAccountByGuid(long Guid)
    {
        C2S_SearchAccountByGuid sData = new C2S_SearchAccountByGuid();
        sData.mGuid = Guid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnSearchAccountByGuid(object o)
    {
        S2C_SearchAccountByGuid rMsg = (S2C_SearchAccountByGuid) o;
        // Only logs. APR_Ok does nothing, OffLine and Unknown log the same debug text, and any
        // other result passes silently.
        switch (rMsg.mResult)
        {
            case AddFriendResult.APR_Ok:
                break;

            case AddFriendResult.APR_OffLine:
                Debug.Log("玩家离线或者不存在");
                break;

            case AddFriendResult.APR_Unknown:
                Debug.Log("玩家离线或者不存在");
                break;
        }
    }

    public void GetFriendList()
    {
        C2S_GetFriendList sData = new C2S_GetFriendList();
        UnityNetWork.instance.SendRPC(sData);

        // The loading layer is shown after the send. OnGetFriendList is the method that hides it
        // again.
        ShieldingPanel.ShowLoadingLayer(true);
    }

    public void OnGetFriendList(object o)
    {
        // Hidden before the null check, so the layer goes away even when the reply casts to null.
        ShieldingPanel.ShowLoadingLayer(false);
        S2C_GetFriendList rMsg = (S2C_GetFriendList) o;
        if (rMsg != null)
        {
            // Exactly one consumer gets the list, by priority: the friendship panel first, then
            // the chat panel, otherwise AidBattlePanel.doShow with the whole reply.
            if (UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
            {
                FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);

                // Counts are cached only in this branch. A list fetched for chat or aid battle
                // leaves friendNum and maxFriendNum unchanged.
                this.friendNum = rMsg.mFriendNum;
                this.maxFriendNum = rMsg.mMaxFriendNum;

                // Capacity is passed first and current count second. OnRemoveFriend uses the same
                // order.
                oPanel.SetFriendCount(rMsg.mMaxFriendNum, rMsg.mFriendNum);
                oPanel.LoadItems(rMsg.mFriendList);
            }
            else if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
            {
                ChatPanel oPanel2 = (ChatPanel) UIManager.Instance.GetPanel(ePanelType.ChatPanel);
                oPanel2.ShowFriendList(rMsg.mFriendList);
            }
            else
            {
                AidBattlePanel.doShow(rMsg);
            }
        }
    }

    public void GetApplyFriendList()
    {
        C2S_GetApplyFriendList sData = new C2S_GetApplyFriendList();
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnGetApplyFriendList(object o)
    {
        S2C_GetApplyFriendList rMsg = (S2C_GetApplyFriendList) o;
        if ((rMsg != null) && UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
        {
            FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
            oPanel.S2C_LoadApplyFriends(rMsg.mApplyFriendList);
        }
    }

    /// <summary>
    /// The three apply methods differ only in message type and key: friend guid, player guid, or
    /// player name.
    /// </summary>
    public void ApplyFriendByFriendGuid(long FriendGuid)
    {
        C2S_ApplyFriend sData = new C2S_ApplyFriend();
        sData.mFriendGuid = FriendGuid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void ApplyFriendByGuid(long FriendGuid)
    {
        C2S_ApplyFriendByPlayerGuid sData = new C2S_ApplyFriendByPlayerGuid();
        sData.mGuid = FriendGuid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void ApplyFriendByName(string PlayerName)
    {
        C2S_ApplyFriendByPlayerName sData = new C2S_ApplyFriendByPlayerName();
        sData.mPlayerName = PlayerName;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnApplyFriend(object o)
    {
        S2C_ApplyFriend mData = (S2C_ApplyFriend) o;
        if (mData == null)
        {
            return;
        }
        // Each listed result pops its own localized text for one second. A result without a case
        // pops nothing.
        switch (mData.mResult)
        {
            case AddFriendResult.APR_Already:
                MsgPopPanel.PopMsg(Language.Lang(1570274), 1f, true);
                break;

            case AddFriendResult.APR_AlreadyApply:
                MsgPopPanel.PopMsg(Language.Lang(1570389), 1f, true);
                break;

            case AddFriendResult.APR_CantBeSelf:
                MsgPopPanel.PopMsg(Language.Lang(1570273), 1f, true);
                break;

            case AddFriendResult.APR_MaxFriendNum:
                MsgPopPanel.PopMsg(Language.Lang(1570018), 1f, true);
                break;

            case AddFriendResult.APR_MaxOtherFriendNum:
                MsgPopPanel.PopMsg(Language.Lang(1570017), 1f, true);
                break;

            case AddFriendResult.APR_NotExists:
                MsgPopPanel.PopMsg(Language.Lang(1570390), 1f, true);
                break;

            case AddFriendResult.APR_OffLine:
                MsgPopPanel.PopMsg(Language.Lang(1570391), 1f, true);
                break;

            case AddFriendResult.APR_Ok:
                MsgPopPanel.PopMsg(Language.Lang(1570272), 1f, true);
                break;

            case AddFriendResult.APR_Unknown:
                MsgPopPanel.PopMsg(Language.Lang(1570275), 1f, true);
                break;
        }
        // After every result except the two capacity-limit ones, including results with no case
        // above, an open friendship panel gets the no-argument DeleteFriend. Capacity failures
        // leave the panel untouched.
        if (((mData.mResult != AddFriendResult.APR_MaxFriendNum) && (mData.mResult != AddFriendResult.APR_MaxOtherFriendNum)) && UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
        {
            FriendshipPanel oPanel = (FriendshipPanel)UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
            oPanel.DeleteFriend();
        }
    }

    public void OnNoticeNewRequest(object o)
    {
        S2C_NoticeNewRequest appy = (S2C_NoticeNewRequest) o;
        // The notice is ignored when the reply, its list, or the list's entries are missing.
        if ((appy != null) && (appy.mRecommendFriendList != null) && (appy.mRecommendFriendList.Count > 0))
        {
            FriendshipPanel.NewApplyFriend = true;
            // With the friendship panel open, the entries are appended as Apply items and its
            // badge lit. Otherwise the static MainPanel.NewFriend flag is set instead. The main
            // panel icon below is updated in either case whenever that panel exists.
            if (UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
            {
                FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
                oPanel.NewApplyFriendIcon = true;
                oPanel.AddFriendList(appy.mRecommendFriendList, eFriendItemType.Apply);
            }
            else
            {
                MainPanel.NewFriend = true;
            }
            if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
            {
                MainPanel oPanel2 = (MainPanel) UIManager.Instance.GetPanel(ePanelType.MainPanel);
                oPanel2.NewFriendIcon = true;
            }
        }
    }

    public void AddFriend(long FriendGuid)
    {
        C2S_AddFriend sData = new C2S_AddFriend();
        sData.mFriendGuid = FriendGuid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnAddFriend(object o)
    {
        S2C_AddFriend mData = (S2C_AddFriend) o;
        if (mData == null)
        {
            return;
        }
        // Same pattern as OnApplyFriend, but Already and Ok use different text ids, and there are
        // no AlreadyApply, CantBeSelf or OffLine cases.
        switch (mData.mResult)
        {
            case AddFriendResult.APR_MaxFriendNum:
                MsgPopPanel.PopMsg(Language.Lang(1570018), 1f, true);
                break;

            case AddFriendResult.APR_MaxOtherFriendNum:
                MsgPopPanel.PopMsg(Language.Lang(1570017), 1f, true);
                break;

            case AddFriendResult.APR_Already:
                MsgPopPanel.PopMsg(Language.Lang(1570020), 1f, true);
                break;

            case AddFriendResult.APR_NotExists:
                MsgPopPanel.PopMsg(Language.Lang(1570390), 1f, true);
                break;

            case AddFriendResult.APR_Ok:
                MsgPopPanel.PopMsg(Language.Lang(1570019), 1f, true);
                break;

            case AddFriendResult.APR_Unknown:
                MsgPopPanel.PopMsg(Language.Lang(1570275), 1f, true);
                break;
        }
        // Same rule as in OnApplyFriend: skipped for the two capacity-limit results.
        if (((mData != null) && (mData.mResult != AddFriendResult.APR_MaxFriendNum)) && ((mData.mResult != AddFriendResult.APR_MaxOtherFriendNum) && UIManager.Instance.hasPanel(ePanelType.FriendshipPanel)))
        {
            FriendshipPanel oPanel = (FriendshipPanel)UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
            oPanel.DeleteFriend();//需要将请求的这个人删除
        }
    }

    public void OnNoticeNewFriend(object o)
    {
        S2C_NoticeNewFriend apply = (S2C_NoticeNewFriend) o;
        // Mirrors OnNoticeNewRequest for accepted friends. It uses the NewMyFriend flags and adds
        // the entries as All items.
        if ((apply != null) && (apply.mRecommendFriendList != null) && (apply.mRecommendFriendList.Count > 0))
        {
            FriendshipPanel.NewMyFriend = true;
            if (UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
            {
                FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
                oPanel.NewMyFriendIcon = true;
                oPanel.AddFriendList(apply.mRecommendFriendList, eFriendItemType.All);
            }
            else
            {
                MainPanel.NewFriend = true;
            }
            if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
            {
                MainPanel oPanel2 = (MainPanel) UIManager.Instance.GetPanel(ePanelType.MainPanel);
                oPanel2.NewFriendIcon = true;
            }
        }
    }

    public void RemoveFriend(long FriendGuid)
    {
        C2S_RemoveFriend sData = new C2S_RemoveFriend();
        sData.mFriendGuid = FriendGuid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnRemoveFriend(object o)
    {
        S2C_RemoveFriend mData = (S2C_RemoveFriend) o;
        if (mData == null)
        {
            return;
        }
        // The raw result code is cast to AddFriendResult. NotExists returns silently, DelMax shows
        // a modal box with MsgBox.Null as its callback, and codes with no case do nothing.
        switch (((AddFriendResult) mData.mRst))
        {

            case AddFriendResult.APR_NotExists:
                return;

            case AddFriendResult.APR_DelMax:
                MsgBox.Show(Language.Lang(1570016), new OneParamCallback<string>(MsgBox.Null));
                return;
            case AddFriendResult.APR_Ok:
                if (UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
                {
                    FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
                    oPanel.DeleteFriend(mData.mGuid);

                    // Example: a cached count of 10 with capacity 50 becomes SetFriendCount(50,
                    // 9). This runs only while the panel is open, so a removal with the panel
                    // closed leaves friendNum as it was.
                    friendNum--;
                    oPanel.SetFriendCount(maxFriendNum, friendNum);


                }
                return;
        }
    }

    public void DeleteApply(long FriendGuid)
    {
        C2S_DeleteApply sData = new C2S_DeleteApply();
        sData.mFriendGuid = FriendGuid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnDeleteApply(object o)
    {
        S2C_DeleteApply mData = (S2C_DeleteApply) o;
        // The entry named by the reply's guid is removed through the guid overload of
        // DeleteFriend, with no result check.
        if ((mData != null) && UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
        {
            FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
            oPanel.DeleteFriend(mData.mGuid);
        }
    }

    /// <summary>
    /// FriendHelp and GetFriendShip only send a request keyed by friend guid and have no reply
    /// handling of their own.
    /// </summary>
    public void FriendHelp(long FriendGuid)
    {
        C2S_FriendHelp sData = new C2S_FriendHelp();
        sData.mFriendGuid = FriendGuid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void GetFriendShip(long FriendGuid)
    {
        C2S_GetFriendShip sData = new C2S_GetFriendShip();
        sData.mFriendGuid = FriendGuid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnFriendSysAddFriPoint(object o)
    {
        S2C_FriendSysAddFriPoint rMsg = (S2C_FriendSysAddFriPoint) o;
        if ((rMsg != null) && UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
        {
            FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
            // Passes the friend guid and the point value from the reply to the panel's popup.
            oPanel.S2C_PopMsgReceiveFriendship(rMsg.m_FriGuid, rMsg.m_nValue);
        }
    }

    public void OnFriendHelp(object o)
    {
        S2C_FriendHelpInfo rMsg = (S2C_FriendHelpInfo) o;
        if ((rMsg != null) && UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
        {
            FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
            oPanel.S2C_UpdateFriendshipPointBtn(rMsg);
        }
    }

    public void GetRecommendFriend()
    {
        C2S_RecommendFriend sData = new C2S_RecommendFriend();
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnGetRecommendFriend(object o)
    {
        S2C_RecommendFriend rMsg = (S2C_RecommendFriend) o;
        if ((rMsg != null) && UIManager.Instance.hasPanel(ePanelType.FriendshipPanel))
        {
            FriendshipPanel oPanel = (FriendshipPanel) UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
            // Recommendations go through the same LoadItems call that OnGetFriendList uses for the
            // friend list.
            oPanel.LoadItems(rMsg.mRecommendFriendList);
        }
    }


    public void FriendAssistFight(long id)
    {
        C2S_FriendAssistFight sData = new C2S_FriendAssistFight();
        sData.m_FriGuid = id;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnProtocol_S2C_FriendAssistFight(object o)
    {
        S2C_FriendAssistFight data = (S2C_FriendAssistFight) o;
        // An rst of 0 is the only result that proceeds, and only when the aid battle panel is
        // open. ToBattle receives the role index from the reply.
        if ((data != null) && (data.rst == 0) && UIManager.Instance.hasPanel(ePanelType.AidBattlePanel))
        {
            AidBattlePanel oPanel = (AidBattlePanel) UIManager.Instance.GetPanel(ePanelType.AidBattlePanel);
            oPanel.ToBattle(data.roleIdx);
        }
    }

    public void AddFriendToFormation(int roleIdx)
    {
        C2S_AddFriendToFormation sData = new C2S_AddFriendToFormation();
        sData.roleIdx = roleIdx;
        UnityNetWork.instance.SendRPC(sData);
    }

    public void OnAddFriendToFormation(object o)
    {
        S2C_AddFriendToFormation rMsg = (S2C_AddFriendToFormation) o;
        // Returns unless the reply is present, isOk is true and the battle panel is open. The
        // whole reply is then handed to the panel.
        if (((rMsg == null) || !rMsg.isOk) || !UIManager.Instance.hasPanel(ePanelType.BattlePanel))
        {
            return;
        }
        BattlePanel oPanel = (BattlePanel) UIManager.Instance.GetPanel(ePanelType.BattlePanel);
        oPanel.AddFriendToFormation(rMsg);
    }

    /// <summary>
    /// Sends mail with a title and content to an account guid. No reply is handled here.
    /// </summary>
    public void SendMailToAccount(long guid,string title,string content)
    {
        C2S_SendMailToAccount sData = new C2S_SendMailToAccount();
        sData.accountGuid = guid;
        sData.sTitle = title;
        sData.sContent = content;
        UnityNetWork.instance.SendRPC(sData);
    }
}
