/*
 * Client side of the in-box mail system, written in the same request/reply style as the friend
 * calls. Request methods send RPC messages, and On* handlers cast server replies and update
 * MailPanel or pop messages by text id. Claiming all attachments of a mail is the one stateful
 * exchange. getAttachment stores the MailData by guid along with an optional callback, and
 * OnGetAttachment reads that entry, updates the panel, invokes the callback and removes the entry.
 * MailItemInfo is a plain data holder for one attachment item.
 */
using System;
using System.Collections.Generic;
using CydaVik;
using rpc;
using UnityEngine;

/// <summary>
/// Type, subtype, id and count of one attached item.
/// </summary>
public class MailItemInfo
{
    public int itemType;
    public int itemSubType;
    public int ItemID;
    public int ItemNum;

    public MailItemInfo()
    {
    }
}
;

public class MaillCall
{
    private static  MaillCall mInstance;
    public int NewMailNum;
    public int UnReadNun;
    public int MailNum;
    public int mailGuid = -1;
    /// <summary>
    /// Holds only the callback from the most recent getAttachment call. OnGetAttachment invokes it
    /// for every reply, whatever the guid.
    /// </summary>
    private Action<MailOptResult> GetAttachmentCallback;

    /// <summary>
    /// The MailData given to getAttachment, keyed by guid, kept until the reply with that guid
    /// arrives.
    /// </summary>
    private Dictionary<long, MailData> mailDataDict = new Dictionary<long, MailData>();

    private MaillCall()
    {
    }

    public static MaillCall Instance
    {
        get
        {
			if(mInstance == null)
            {
                mInstance = new MaillCall();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Sends the test-mail protocol as raw NetData through SendData rather than SendRPC. It returns
    /// false only when sending throws, after logging the exception.
    /// </summary>
    public  bool SendMail()
    {
        bool flag;
		try
		{
			NetData sData = NetData.NewNetData(CydaVik.C2SProtocol.C2S_TestMail);
			UnityNetWork.instance.SendData(sData);
			flag = true;
		}
		catch (Exception exception)
		{
			Debug.LogException(exception);
			flag = false;
		}
        return flag;
    }

    /// <summary>
    /// Requests one page: nPerNum mails starting at nIndex.
    /// </summary>
    public  void getMailListData(int nPerNum, int nIndex)
    {
        C2S_GetInBoxMail sData = new C2S_GetInBoxMail();
        sData.mPerNum = nPerNum;
        sData.mIndex = nIndex;
        UnityNetWork.instance.SendRPC(sData);
    }

    public  void OnGetMailListData(object o)
    {
        S2C_GetInBoxMail msg = (S2C_GetInBoxMail) o;
        onGetMailListData(msg);
        // Assigned again here so the server time is stored even when the mail panel is closed. The
        // loading layer is hidden afterwards.
        MailPanel.mOpenTime = msg.mCurTime;
        ShieldingPanel.ShowLoadingLayer(false);
    }

    private  void onGetMailListData(S2C_GetInBoxMail msg)
    {
        if (UIManager.Instance.hasPanel(ePanelType.MailPanel))
        {
            MailPanel.mToltalMailNum = msg.mTotalMailNum;
            MailPanel.mOpenTime = msg.mCurTime;
            MailPanel oPanel = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;
            oPanel.display();
            // An empty page pops a message. Otherwise the incoming batch is sorted on its own,
            // then appended to mMyMailList, and then the list is rebuilt.
            if (msg.mailItem.Count == 0)
            {
                MsgPopPanel.PopMsg(Language.Lang(1000000929), 1f, true);
            }
            else
            {
                oPanel.BubbleSort(msg.mailItem);
                oPanel.mMyMailList.AddRange(msg.mailItem);
                oPanel.initListMail();
            }
        }
    }

    public  void readMail(long llGuid)
    {
        C2S_ReadMail sData = new C2S_ReadMail();
        sData.mGuid = llGuid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public  void OnReadMail(object o)
    {
        S2C_ReadMail msg = (S2C_ReadMail) o;
        if (msg.mResult == MailOptResult.MOR_OK)
        {
            if (UIManager.Instance.hasPanel(ePanelType.MailPanel))
            {
            }
        }
    }

    public  void deleteMail(long llGuid)
    {
        C2S_DeleteInBoxMail sData = new C2S_DeleteInBoxMail();
        sData.mGuid = llGuid;
        UnityNetWork.instance.SendRPC(sData);
    }

    public  void OnDeleteMail(object o)
    {
        S2C_DeleteInBoxMail msg = (S2C_DeleteInBoxMail) o;
        // An mOperator of 1 pops a message. The mail is removed from an open panel whatever
        // mOperator holds.
        if (msg.mOperator == 1)
        {
            MsgPopPanel.PopMsg(Language.Lang(1570442), 1f, true);
        }
        if (UIManager.Instance.hasPanel(ePanelType.MailPanel))
        {
            MailPanel oPanel = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;
            oPanel.deleteMail(msg.mGuid);
        }
    }

 

    public  void getAttachment(MailData mailData,Action<MailOptResult> callback = null)
    {
        C2S_GetMailReward sData = new C2S_GetMailReward();
        sData.mGuid = mailData.mGuid;
        UnityNetWork.instance.SendRPC(sData);

        // The callback and data are stored after the send, so the reply handling depends on the
        // dictionary entry written here.
        GetAttachmentCallback = callback;

        mailDataDict[mailData.mGuid] = mailData;
    }

    public  void OnGetAttachment(object o)
    {
        S2C_GetMailReward oNotice = (S2C_GetMailReward) o;

        // Falls back to an empty MailData when the guid was not tracked by getAttachment.
        MailData mailData = new MailData();
        if (mailDataDict.ContainsKey(oNotice.mGuid))
        {
            mailData = mailDataDict[oNotice.mGuid];
        }

        switch (oNotice.mResult)
        {
            case MailOptResult.MOR_OK:
            case MailOptResult.MOR_NoReward:
                if (UIManager.Instance.hasPanel(ePanelType.MailPanel))
                {
                    MailPanel oPanel = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;
                    oPanel.changeAttachmentState(mailData);
                }
                break;

            case MailOptResult.MOR_InvalidMail:
                MsgManager.Instance.ShowPopMsg(1570182, new object[0]);
                break;

            case MailOptResult.MOR_BagFreeNotEnough:
            {
                if(UIManager.Instance.hasPanel(ePanelType.MailPanel))
                {
                    MailPanel oPanel = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;
                    // The panel gets RemainMailData, computed from the cached data before
                    // CopyMailDat overwrites the local mailData with the items the server
                    // returned.
                    oPanel.changeAttachmentState(StorageMailData.RemainMailData(mailData, oNotice.mailItem));
                    StorageMailData.CopyMailDat(oNotice.mailItem, ref mailData);
                }
                MsgManager.Instance.ShowPopMsg(1570827, new object[0]);
                break;
            }
            case MailOptResult.MOR_FriendPointMax:
                MsgManager.Instance.ShowPopMsg(1570957, new object[0]);
                break;
        }
        // Every result other than MOR_OK, including NoReward, refreshes an open panel with the
        // returned mailItem list.
        if ((oNotice.mResult != MailOptResult.MOR_OK) && UIManager.Instance.hasPanel(ePanelType.MailPanel))
        {
            MailPanel oPanel2 = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;
            oPanel2.UpdataMailList(oNotice.mailItem);
        }

        if (GetAttachmentCallback != null)
            GetAttachmentCallback(oNotice.mResult);

        // The entry is removed after the callback, which ends this guid's exchange.
        mailDataDict.Remove(oNotice.mGuid);
    }

    public void getMailOneReward(long lGuid,int Index)
    {
        C2S_GetOneReward sData = new C2S_GetOneReward();
        sData.mGuid = lGuid;
        sData.index = Index;
        UnityNetWork.instance.SendRPC(sData);
    }

    /// <summary>
    /// Per-item variant keyed by guid and index. It uses no cached data or callback, and results
    /// without a case are ignored.
    /// </summary>
    public void OnGetOneAttachment(object o)
    {
        S2C_GetOneReward oNotice = (S2C_GetOneReward)o;
        switch(oNotice.mResult)
        {
            case MailOptResult.MOR_OK:
            case MailOptResult.MOR_NoReward:
                if (UIManager.Instance.hasPanel(ePanelType.MailPanel))
                {
                    MailPanel oPanel = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;
                    oPanel.changeOneAttachmentState(oNotice.mGuid, oNotice.index);
                }
                break;
            case MailOptResult.MOR_InvalidMail:
                MsgManager.Instance.ShowPopMsg(1570182);
                break;
            case MailOptResult.MOR_BagFreeNotEnough:
                MsgManager.Instance.ShowPopMsg(1570827);
                break;
        }
    }

}
