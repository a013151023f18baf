/*
 * Adds guild-member actions to the friend details panel. OpenPanel shows and fills a
 * FriendDetailsPanel, then attaches this component to the same GameObject and points its transfer,
 * kick, add-friend and elder buttons at the handlers below. Transfer, kick and elder changes first
 * open a confirmation box, and confirming sends a request carrying the target member's GUID.
 * doSwitchChairman and doKickMember react to the server's reply: success closes the details panel,
 * a member error shows a localized popup, and any other result is only logged.
 */
using UnityEngine;
using rpc;

public class SocietyMemberPanel : ViewPanel
{
    /// <summary>
    /// Compared with memberInfo.MemGuid so that no action can target the chairman.
    /// </summary>
    long chairmanGuid;
    Society_Member memberInfo;

    public static void OpenPanel(JSONObject json, long chairmanGuid, Society_Member memberInfo, Society_Member selfInfo, bool bRequest = false)
    {
        // The two flags passed near the end tell the panel whether the viewer is looking at
        // themself and whether the viewer is the chairman.
        FriendDetailsPanel fdp = (FriendDetailsPanel)UIManager.Instance.ShowPanel(ePanelType.FriendDetailsPanel, 0);
        fdp.Init(json, memberInfo.mLevel, memberInfo.MemName, memberInfo.Job, memberInfo.quality, memberInfo.c_Info, memberInfo.IsOnline, FriendDtlType.Society, memberInfo.VipLevel, Account.instance.mAccountGUID == memberInfo.MemGuid, chairmanGuid == Account.instance.mAccountGUID, memberInfo.Profession, false, selfInfo.Profession, bRequest);

        // Added to the details panel's own GameObject, so it lives and is destroyed along with
        // that panel.
        SocietyMemberPanel memberPanel = fdp.gameObject.AddComponent<SocietyMemberPanel>();
        memberPanel.init(chairmanGuid, memberInfo, fdp);
    }

    /// <summary>
    /// Clear() runs before each Add so that each button fires only the handler here and drops any
    /// delegate already attached to it.
    /// </summary>
    void init(long chairmanGuid, Society_Member memberInfo, FriendDetailsPanel fdp)
    {
        this.chairmanGuid = chairmanGuid;
        this.memberInfo = memberInfo;

        fdp.goTransfer.GetComponent<UIEventTrigger>().onClick.Clear();
        fdp.goTransfer.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(onClick_Switch));

        fdp.goKickout.GetComponent<UIEventTrigger>().onClick.Clear();
        fdp.goKickout.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(onClick_Kick));

        fdp.goAdd.GetComponent<UIEventTrigger>().onClick.Clear();
        fdp.goAdd.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(onClick_AddFriend));

        fdp.goAddElder.GetComponent<UIButton>().onClick.Clear();
        fdp.goAddElder.GetComponent<UIButton>().onClick.Add(new EventDelegate(onClick_AddElder));

        fdp.goDelElder.GetComponent<UIButton>().onClick.Clear();
        fdp.goDelElder.GetComponent<UIButton>().onClick.Add(new EventDelegate(onClick_DelElder));
    }

    public void onClick_Switch()
    {
        if (chairmanGuid == memberInfo.MemGuid)
        {
            // The chairman cannot be transferred to or kicked, so only a message box with a single
            // callback is shown.
            MsgBox.Show(Language.Lang(1570524), new OneParamCallback<string>(MsgBox.Null));
        }
        else
        {
            // Only the confirm callback sends the request; switchChairman ignores its string
            // argument.
            MsgBox.Show(Language.Lang(1570526, memberInfo.MemName), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(switchChairman));
        }
    }
    void switchChairman(string param)
    {
        GameClient.instance.OnProtocol_C2S_SocietyTransfer(memberInfo.MemGuid);
    }

    public void doSwitchChairman(S2C_SocietyTransfer msg)
    {
        // mRst arrives as a raw number and is cast to EmSocietyResult; unknown values fall to
        // default and are only logged.
        switch ((EmSocietyResult)msg.mRst)
        {
            case EmSocietyResult.Em_Society_Success:
                UIManager.Instance.ClosePanel(ePanelType.FriendDetailsPanel, 0f);
                break;
            case EmSocietyResult.Em_Society_MemberError:
                MsgPopPanel.PopMsg(Language.Lang(1570741), 1, true);
                break;
            default:
                Debug.Log("switchChairman error : " + (EmSocietyResult)msg.mRst);
                break;
        }
    }

    public void onClick_Kick()
    {
        if (chairmanGuid == memberInfo.MemGuid)
        {
            MsgBox.Show(Language.Lang(1570524), new OneParamCallback<string>(MsgBox.Null));
        }
        else
        {
            MsgBox.Show(Language.Lang(1570525, memberInfo.MemName), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(kickMember));
        }
    }
    void kickMember(string param)
    {
        GameClient.instance.OnProtocol_C2S_SocietyDelMem(memberInfo.MemGuid);
    }

    /// <summary>
    /// Handles the kick reply the same way as a transfer reply.
    /// </summary>
    public void doKickMember(S2C_SocietyDelMem msg)
    {
        switch ((EmSocietyResult)msg.mRst)
        {
            case EmSocietyResult.Em_Society_Success:
                UIManager.Instance.ClosePanel(ePanelType.FriendDetailsPanel, 0f);
                break;
            case EmSocietyResult.Em_Society_MemberError:
                MsgPopPanel.PopMsg(Language.Lang(1570741), 1, true);
                break;
            default:
                Debug.Log("kickMember error : " + (EmSocietyResult)msg.mRst);
                break;
        }
    }

    public void onClick_AddFriend()
    {
        FriendCall.Instance.ApplyFriendByFriendGuid(memberInfo.MemGuid);
    }

    public void onClick_AddElder()
    {
        // For the chairman the elder buttons do nothing, not even show a message.
        if (chairmanGuid == memberInfo.MemGuid)
        {
            return;
        }
        MsgBox.Show(Language.Lang(1000000002, memberInfo.MemName), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(AddElder)); 
    }

    public void onClick_DelElder()
    {
        if (chairmanGuid == memberInfo.MemGuid)
        {
            return;
        }
        MsgBox.Show(Language.Lang(1000000003, memberInfo.MemName), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(DelElder)); 
    }

    void AddElder(string param)
    {
        GameClient.instance.OnProtocol_C2S_SocietyAddElder(memberInfo.MemGuid);
    }

    void DelElder(string param)
    {
        GameClient.instance.OnProtocol_C2S_SocietyDelElder(memberInfo.MemGuid);
    }
}
