/*
 * Keeps a static queue of boss-team invitations, plus a repeating 0.5-second MyTimer callback that
 * puts an invitation button on whichever of four panels is active and destroys every button once
 * the queue is empty. AddInvitation appends an invitation, schedules its removal after VALID_TIME
 * seconds and restarts the interval. Clicking a button shows a confirm box for the oldest
 * invitation. Declining replies no. Accepting first checks the challenge-ticket balance, then
 * requests bag data, and replies yes only when at least two bag cells are free.
 * DoReplyPlayerInvite handles the reply message by opening the boss panel for the chosen chapter
 * or showing a message.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossButton : MonoBehaviour {

    const string BUTTON_RESOURCE = "BossButton";
    const string BUTTON_NAME = "BossInvitationButton";
    const float VALID_TIME = 30.0f;

    /// <summary>
    /// Shared by every button instance. Items are cast to rpc.s2c_player_invite_team in onClick,
    /// and index 0 is the oldest. Items leave by expiry, decline or accept.
    /// </summary>
    static List<System.Object> invitationList = new List<System.Object>();
    static List<GameObject> buttonList = new List<GameObject>();
    /// <summary>
    /// Handle of the single repeating update timer, so it can be removed before a new one starts or
    /// when the queue empties.
    /// </summary>
    static System.Object updateTimer = null;
    /// <summary>
    /// Set on click. The reply callbacks act only while it is still the head of invitationList, so
    /// an invitation that expired while the box was open is not answered.
    /// </summary>
    static rpc.s2c_player_invite_team selectInvitation = null; //请求boss组队信息

    /// <summary>
    /// Panels are checked in fixed priority and the first active one wins: with MainPanel and
    /// ChapterPanel both active, the result is MainPanel. It returns UnknownPanel when none of the
    /// four is active.
    /// </summary>
    public static ePanelType getCurPanelType()
    {

        ePanelType type = ePanelType.UnknownPanel;
        if (UIManager.Instance.GetPanelActive(ePanelType.MainPanel))
        {
            type = ePanelType.MainPanel;
        }
        else if (UIManager.Instance.GetPanelActive(ePanelType.WorldMapPanel))
        {
            type = ePanelType.WorldMapPanel;
        }
        else if (UIManager.Instance.GetPanelActive(ePanelType.ChapterPanel))
        {
            type = ePanelType.ChapterPanel;
        }
        else if (UIManager.Instance.GetPanelActive(ePanelType.PartnerPanel))
        {
            type = ePanelType.PartnerPanel;
        }
        return type;
    }

    /// <summary>
    /// Matches by reference and removes only the first match. It does nothing if a click already
    /// removed the invitation.
    /// </summary>
    static void RemoveInvitation(System.Object invitation)
    {
        for (int i = 0; i < invitationList.Count; i++)
        {
            if (invitationList[i] == invitation)
            {
                invitationList.RemoveAt(i);
                break;
            }
        }
    }

    static void UpdateInvitation(System.Object param)
    {
        // With nothing queued, the interval stops and all buttons made so far are destroyed, on
        // every panel they were added to.
        if (invitationList.Count == 0)
        {
            MyTimer.Remove(updateTimer);
            for (int i = 0; i < buttonList.Count; i++)
            {
                GameObject.Destroy(buttonList[i]);
            }
            buttonList.Clear();
            return;
        }

        ePanelType type = getCurPanelType();
        Vector3 pos = new Vector3(400.0f, -100.0f, 0.0f);
        if (type != ePanelType.UnknownPanel)
        {
            GameObject panelObj = UIManager.Instance.GetPanel(type).gameObject;
            // The button is added only if the panel lacks a child named BUTTON_NAME, so ticks do
            // not stack duplicates. Each new button is tracked in buttonList for later
            // destruction.
            if (Util.getChildren(panelObj, BUTTON_NAME, 1) == null)
            {
                GameObject button = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", BUTTON_RESOURCE);
                button.name = BUTTON_NAME;
                button.transform.parent = panelObj.transform;
                button.transform.localScale = Vector3.one;
                button.transform.localPosition = pos;
                buttonList.Add(button);
            }
        }


    }

    public static void DoReplyPlayerInvite(System.Object param)
    {
        rpc.s2c_player_reply_invite_team msg = (rpc.s2c_player_reply_invite_team)param;
        if (msg.isOk)
        {
            if (selectInvitation != null)
            {
                // The panel opens on top of the currently active panel type. Clearing
                // selectInvitation keeps a second reply from reopening it.
                BossPanel.OpenPanel(getCurPanelType(), LevelManager.Instance.GetChapterById(selectInvitation.chapterID), true);
                selectInvitation = null;
            }
        }
        else
        {
            MsgBox.Show(1570162, new OneParamCallback<string>(MsgBox.Null));
        }
    }

    public static void AddInvitation(System.Object invitation)
    {
        invitationList.Add(invitation);
        // The timer hands this same object back to RemoveInvitation, which finds it by reference.
        MyTimer.SetTimeout(VALID_TIME, new OneParamCallback<object>(RemoveInvitation), invitation);
        // Removing the old interval first keeps only one UpdateInvitation loop running however
        // many invitations arrive.
        MyTimer.Remove(updateTimer);
        updateTimer = MyTimer.SetInterval(0.5f,new OneParamCallback<object>(UpdateInvitation),null);
    }

    
    public void onClick()
    {
        if (invitationList.Count > 0)
        {
            // The cast assumes every queued item is an rpc.s2c_player_invite_team.
            selectInvitation = (rpc.s2c_player_invite_team)invitationList[0];
            //询问是否组队
            string str = Language.Lang(LevelManager.Instance.GetChapterById(selectInvitation.chapterID).name_id);
            string text = Language.Lang(1570163, selectInvitation.playerName, str, selectInvitation.currencyNum);
            // cancelInvitation and chectTicket are passed as the box's two callbacks.
            MsgBox.Show(text, new OneParamCallback<string>(cancelInvitation), new OneParamCallback<string>(chectTicket));
        }
    }

    private void cancelInvitation(string param)
    {
        // Reply only if the selected invitation is still at the head, so one that expired or was
        // already handled is skipped.
        if (invitationList.Count > 0 && (System.Object)selectInvitation == invitationList[0])
        {
            TeamManager.Instance.ReplyPlayerInvite(selectInvitation.messageID, false);
            invitationList.RemoveAt(0);
        }
    }

    private void chectTicket(string param)
    {
        if (invitationList.Count > 0 && (System.Object)selectInvitation == invitationList[0])
        {
            // For example, 5 tickets against a cost of 3 goes on to the bag check, while 2 tickets
            // shows the shortage message.
            if (Account.instance.mChallengeTicket >= selectInvitation.currencyNum)
            {
                // The loading layer stays up until checkBag hides it when bag data returns.
                ShieldingPanel.ShowLoadingLayer(true);
                BagPanel.RequestBagData(new BagPanel.ResponseCallback(checkBag));
            }
            else
            {
                string str = Language.Lang(1570164);
                MsgBox.Show(str, new OneParamCallback<string>(MsgBox.Null));
            }
        }
        else
        {
            // The selected invitation is no longer at the head, for example because it expired.
            MsgBox.Show(1570165, new OneParamCallback<string>(MsgBox.Null));
        }
    }

    private void checkBag(object param)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        // Free cells are CellCount minus item count. With 50 cells and 48 items, 2 are free, so
        // the invitation is accepted; 49 items blocks it.
        if (BagManager.Instance.CellCount - BagManager.Instance.SortItemList.Count >= 2)
        {
            TeamManager.Instance.ReplyPlayerInvite(selectInvitation.messageID, true);
            // The head check is repeated because the invitation may have expired while bag data
            // was being fetched.
            if (invitationList.Count > 0 && (System.Object)selectInvitation == invitationList[0])
            {
                invitationList.RemoveAt(0);
            }
        }
        else
        {
            MsgBox.Show(1570166, new OneParamCallback<string>(MsgBox.Null));
        }
    }
}
