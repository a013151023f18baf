/*
 * Sends partner-leveling requests through the network singleton's SendRPC and handles the server's
 * replies, using one lazily created shared instance. List replies replace the lists and slot
 * counts in PartnerLevelingData, and refresh sections of PartnerLevelingPanel when it is open.
 * Most other replies and notices react by requesting the system info again with a type number.
 * Resetting a cooldown slot takes two round trips. SocietyResetRoomNeedGem asks for the price, and
 * its reply stores the price and guid in fields and shows a dialog. Confirming sends
 * SocietyResetRoom with the stored guid, and that reply uses the stored price for the shortfall
 * message.
 */
using UnityEngine;
using rpc;

public class PartnerLevelingControl
{
    private static PartnerLevelingControl _instance;

    public PartnerLevelingControl()
    {
    }
    public static PartnerLevelingControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PartnerLevelingControl();
            }
            return _instance;
        }
    }
    //获取伙伴天梯数据
    public void SocietyGetPartnerSysinfo(int type)
    {
        // The type is passed to the server unchanged; callers here use 1, 6 and 7.
        C2S_SocietyGetPartnerSysInfo socgetData = new C2S_SocietyGetPartnerSysInfo();
        socgetData.mType = type;
        CydaVik.UnityNetWork.instance.SendRPC(socgetData);
    }

    //发布伙伴进行天梯培养
    public void SocietyPublishPartner(long partnerguid)
    {
        C2S_SocietyPublishPartner publishData = new C2S_SocietyPublishPartner();
        publishData.mPartnerGuid = partnerguid;
        CydaVik.UnityNetWork.instance.SendRPC(publishData);
    }

    //领取伙伴进行天梯培养
    public void SocietyReceivePartner(long partnerguid)
    {
        C2S_SocietyReceivePartner receiveData = new C2S_SocietyReceivePartner();
        receiveData.mPartnerGuid = partnerguid;
        CydaVik.UnityNetWork.instance.SendRPC(receiveData);
    }
    /// <summary>
    /// 伙伴成长发布成功返回
    /// </summary>
    /// <param name="o"></param>
    public void OnSocietyPublishPartner(System.Object o)
    {
        // Only a zero result triggers the refresh; other results are ignored.
        S2C_SocietyPublishPartner data = (S2C_SocietyPublishPartner)o;
        if (data.mRst == 0)      //回应 0 表示刷新军团王国伙伴成长界面
        {
            SocietyGetPartnerSysinfo(1);
        }
    }
    /// <summary>
    /// 伙伴成长领取成功返回
    /// </summary>
    /// <param name="o"></param>
    public void OnSocietyReceivePartner(System.Object o)
    {
        // On success, refreshes with type 6 and offers a dialog whose callback opens the partner
        // panels. On failure, pops a message and refreshes with type 7.
        S2C_SocietyReceivePartner data = (S2C_SocietyReceivePartner)o;
        if (data.mRst == 0)  //回应 0 表示刷新军团王国伙伴成长界面
        {
            SocietyGetPartnerSysinfo(6);
            MsgBox.Show(Language.Lang(1570701), new OneParamCallback<string>(onGotoInfite),
                    Language.Lang(1570472), new OneParamCallback<string>(onCancel), Language.Lang(1510099));
        }
        else
        {
            MsgManager.Instance.ShowPopMsg(1570802);
            SocietyGetPartnerSysinfo(7);
        }
    }
    
    public void onCancel(string s)
    {

    }

    public void onGotoInfite(string s)
    {
        // Opens PartnerPanel first, then the formation panel with the leveling panel type passed
        // in.
        UIManager.Instance.ShowPanel(ePanelType.PartnerPanel);
        BattleFormationPanel.OpenPanel(ePanelType.PartnerLevelingPanel);
    }
    private void setPanelActive(bool flag)
    {
        UIManager.Instance.SetPanelActive(ePanelType.PartnerLevelingPanel, flag);
    }
    //获取伙伴天梯数据的六条共通返回
    public void OnSocietyGetPublishPartner(System.Object o)
    {
        S2C_SocietyGetPublishPartner data = (S2C_SocietyGetPublishPartner)o;
        PartnerLevelingData.Instance.PublishPosMax = data.posMax;
        PartnerLevelingData.Instance.PublishEmptyPos = data.emptyPos;
        // Clear then add replaces the whole list with the reply's records, so an empty reply
        // leaves an empty list. The panel is refreshed only when it exists.
        PartnerLevelingData.Instance.publishPartnerInfo.Clear();
        for (int i = 0; i < data.data.Count; i++)
            PartnerLevelingData.Instance.publishPartnerInfo.Add(data.data[i]);
        if (UIManager.Instance.hasPanel(ePanelType.PartnerLevelingPanel))
        {
            PartnerLevelingPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerLevelingPanel) as PartnerLevelingPanel;
            pp.partnerleveling.initPartnerPublish(data.posMax, data.emptyPos);
            pp.setLalbel();
            pp.roleinfo.LoadScrollViewData();
        }
    }
    public void OnSocietyGetReceivePartner(System.Object o)
    {
        // Receive-side counterpart; it reloads roleinfo but does not call setLalbel.
        S2C_SocietyGetReceivePartner data = (S2C_SocietyGetReceivePartner)o;
        PartnerLevelingData.Instance.ReceivePosMax = data.posMax;
        PartnerLevelingData.Instance.ReceiveEmptyPos = data.emptyPos;
        PartnerLevelingData.Instance.receivePartnerInfo.Clear();
        for (int i = 0; i < data.data.Count; i++)
            PartnerLevelingData.Instance.receivePartnerInfo.Add(data.data[i]);
        if (UIManager.Instance.hasPanel(ePanelType.PartnerLevelingPanel))
        {
            PartnerLevelingPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerLevelingPanel) as PartnerLevelingPanel;
            pp.partnerUndertake.initPartnerReceive(data.posMax, data.emptyPos);
            pp.roleinfo.LoadScrollViewData();
        }
    }
    public void OnSocietyGetSocietyPartner(System.Object o)
    {
        // Society-side counterpart: stores the member count, replaces society_partner, and
        // refreshes that section and the labels.
        S2C_SocietyGetSocietyPartner data = (S2C_SocietyGetSocietyPartner)o;
        PartnerLevelingData.Instance.SocietyPartnerNumber = data.number;
        PartnerLevelingData.Instance.society_partner.Clear();
        for (int i = 0; i < data.data.Count; i++)
            PartnerLevelingData.Instance.society_partner.Add(data.data[i]);
        if (UIManager.Instance.hasPanel(ePanelType.PartnerLevelingPanel))
        {
            PartnerLevelingPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerLevelingPanel) as PartnerLevelingPanel;
            pp.societypartner.initSocietyPartner();
            pp.setLalbel();
        }
    }
    /// <summary>
    /// 强烈召回
    /// </summary>
    public void SocietyPowerBackPartner(long partnerguid)
    {
        C2S_SocietyPowerBackPartner poceivePartner = new C2S_SocietyPowerBackPartner();
        poceivePartner.mPartnerGuid = partnerguid;
        CydaVik.UnityNetWork.instance.SendRPC(poceivePartner);
    }
    /// <summary>
    /// 强烈召回返回
    /// </summary>
    /// <param name="o"></param>
    public void OnSocietyPowerBackPartner(System.Object o)
    {
        S2C_SocietyPowerBackPartner data = (S2C_SocietyPowerBackPartner)o;
        if (data.mRst == 0)      //回应 0 表示刷新军团王国伙伴成长界面
        {
            SocietyGetPartnerSysinfo(1);
        }
    }

    public void OnSocietyNoticeDelPartner(System.Object o)
    {
        SocietyGetPartnerSysinfo(7);
    }
    public void OnSocietyNoticeAddPartner(System.Object o)
    {
        S2C_SocietyNoticeAddPartner data = (S2C_SocietyNoticeAddPartner)o;
        // Records published by the current account are not added locally; in both cases the info
        // is requested again with type 7.
        if (data.PublishGuid != Account.instance.mAccountGUID)
            for (int i = 0; i < data.data.Count; i++)
                PartnerLevelingData.Instance.society_partner.Add(data.data[i]);
        SocietyGetPartnerSysinfo(7);
    }
    public bool SocietyNoticeCallBackPartner = false;
    public void OnSocietyNoticeCallBackPartner1(System.Object o)
    {
        // Sets the flag on SocietyPanel, then requests a type 7 refresh.
        SocietyPanel.SetNoticeCallBackPartner(true);
        SocietyGetPartnerSysinfo(7);
    }
    /// <summary>
    /// 被通知帮忙
    /// </summary>
    /// <param name="o"></param>
    public void OnSocietyNoticeCallBackPartner(System.Object o)
    {
        //当前在战斗里 不弹出 在战斗结束弹出
        if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
        {
            // During a battle the message is deferred by setting SocietyNoticeCallBackPartner,
            // which this class only sets; outside a battle it pops up at once.
            SocietyNoticeCallBackPartner = true;
        }
        else
            MsgManager.Instance.ShowPopMsg(1570702);
        SocietyGetPartnerSysinfo(7);
        // The partner panel, if open, is reinitialized right away, before the refresh reply
        // arrives.
        if (UIManager.Instance.hasPanel(ePanelType.PartnerPanel))
        {
            PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
            pp.initPartner();
        }
    }
    public bool showPartnerNotice = false;
    public void ShowPartnerLevelingNotice()
    {
        MsgBox.Show(Language.Lang(1570702), new OneParamCallback<string>(onGotoInfite),
                    Language.Lang(1570472), new OneParamCallback<string>(onCancel), Language.Lang(1510099));
    }
    /// <summary>
    /// These hold the last successful price reply between the two reset round trips; the parameters
    /// named guid in the methods below shadow the field.
    /// </summary>
    private long guid;
    private int SocietyResetRoomNeedMoney;
    public void SocietyResetRoomNeedGem(long guid)
    {
        C2S_SocietyResetRoomNeedGem scpsReset = new C2S_SocietyResetRoomNeedGem();
        scpsReset.mGuid = guid;
        CydaVik.UnityNetWork.instance.SendRPC(scpsReset);
    }

    /// <summary>
    /// 元宝重置硬币重置
    /// </summary>
    /// <param name="o"></param>
    public void OnSocietyResetRoomNeedGem(System.Object o)
    {
        // Only success stores the price and guid and shows the confirmation dialog. Every other
        // result, including the two named ones, requests a type 7 refresh.
        S2C_SocietyResetRoomNeedGem data = (S2C_SocietyResetRoomNeedGem)o;
        EmSocietyResult rst = (EmSocietyResult)data.mRst;
        switch (rst)
        {
            case EmSocietyResult.Em_Society_Success:
                SocietyResetRoomNeedMoney = data.mMoney;
                guid = data.mGuid;
                //实际花费SocietyResetRoomNeedMoney  价格返回
                MsgBox.Show(Language.Lang(1570605, SocietyResetRoomNeedMoney), new OneParamCallback<string>(MsgBox.Null),
                    Language.Lang(1510091), new OneParamCallback<string>(OnResetPartner), Language.Lang(1570737));
                break;
            case EmSocietyResult.Em_Society_NoSociety:
                SocietyGetPartnerSysinfo(7);
                break;
            case EmSocietyResult.Em_Society_RoomError:
                SocietyGetPartnerSysinfo(7);
                break;
            default:
                SocietyGetPartnerSysinfo(7);
                break;
        }
    }
    public void OnResetPartner(string ok)
    {
        // Uses the guid from the latest successful price reply, so a later price reply replaces
        // the target.
        Instance.SocietyResetRoom(guid);
    }
    public void SocietyResetRoom(long guid)
    {
        C2S_SocietyResetRoom scpsReset = new C2S_SocietyResetRoom();
        scpsReset.mGuid = guid;
        CydaVik.UnityNetWork.instance.SendRPC(scpsReset);
    }

    /// <summary>
    /// 元宝重置硬币重置
    /// </summary>
    /// <param name="o"></param>
    public void OnSocietyResetRoom(System.Object o)
    {
        S2C_SocietyResetRoom data = (S2C_SocietyResetRoom)o;
        EmSocietyResult rst = (EmSocietyResult)data.mRst;
        switch (rst)
        {
            case EmSocietyResult.Em_Society_Success:
                SocietyGetPartnerSysinfo(7);
                break;
            case EmSocietyResult.Em_Society_UnEnoughGem:
                // The shortfall is the stored price minus current money; for example, a price of
                // 200 with 150 gives 50. GoGemShop is passed as a dialog callback. Results other
                // than these two cases are ignored.
                MsgBox.Show(Language.Lang(1570104, (SocietyResetRoomNeedMoney - Account.instance.mMoney)), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(GoGemShop));
                break;
        }
    }
    private void GoGemShop(string param)
    {
        // Opens the shop panel and switches it to the gem sub-shop with argument 1.
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Gem, 1);
    }
}
