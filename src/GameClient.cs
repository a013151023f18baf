/*
 * Routes the client's server traffic through one lazily created singleton. Request methods build
 * an rpc protocol object and hand it to the network instance; reply handlers cast the incoming
 * object, or read raw ByteArray fields in a fixed order. Replies are written into shared
 * singletons such as Account, RoleDataManager and FriendDetails, and then refresh whichever UI
 * panels UIManager reports as present or active. Attribute-change notices are decoded in
 * OnNotifyModified and dispatched through a table filled in the constructor. PingTest and OnPing
 * rate connection quality into a status text, and three one-second timers count down values from
 * addCapacityTimeLeft.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;
using rpc;
using UnityEngine;
using System.Timers;

public class GameClient
{
    /// <summary>
    /// Maps each attribute type in a modification notice to its handler. The table is filled once
    /// in the constructor and read only by OnNotifyModified, so a type without an entry is decoded
    /// and then dropped. The two int parameters mean different things per handler: the role
    /// handlers take a role index and a new value, while onAccountAttrModified takes an added
    /// amount, or a currency type, followed by the resulting value.
    /// </summary>
    private Dictionary<EModifiedAttributeType, ModifyAttributeHandler> mModifiedProtocol = null; delegate void ModifyAttributeHandler(EModifiedAttributeType attrType, int param1, int param2);
    /// <summary>
    /// Time.time at which the last ping was sent. It starts at 0, so the first ping goes out once
    /// game time passes 3 seconds. It is the base both for the reply delay and for the wait before
    /// the next ping.
    /// </summary>
    float mPingTime = 0;
    /// <summary>
    /// True from the moment a ping is sent until a reply arrives or ResetPlayingStatus runs.
    /// PingTest uses it to choose between sending a new ping and timing the pending one.
    /// </summary>
    bool mPingSent = false;
    /// <summary>
    /// Set by OnGetAccountInfo once account data has loaded, and cleared by ResetPlayingStatus when
    /// the connection is dropped.
    /// </summary>
    public bool mIsPlaying = false;
    /// <summary>
    /// Optional platform module. The reporting paths here check it for null and skip reporting when
    /// it is unset. GetMoMoUserInfo and GetMoMoUserList call it directly.
    /// </summary>
    public NtModule ntModule;
    private static GameClient mInstance;
    /// <summary>
    /// Human-readable connection quality, written only by ShowNetStatus.
    /// </summary>
    public string mNetStatusText = string.Empty;
    /// <summary>
    /// Both server ids start at -1. The first is the id chosen from the server list; the second is
    /// the id the server reports about itself in OnServerInfo.
    /// </summary>
    private int mServerIDOfList = -1;
    private int mInternalServerID = -1;
    public Dictionary<int, int> m_RoleIdx = new Dictionary<int, int>();
    /// <summary>
    /// The constructor is private, so the instance property is the only way to get an object.
    /// Experience, level and quality changes go to role-specific handlers keyed by role index, and
    /// every other registered type shares onAccountAttrModified. The three countdown timers start
    /// disabled, because addCapacityTimeLeft enables them only when it receives a value.
    /// </summary>
    private GameClient()
    {
        mModifiedProtocol = new Dictionary<EModifiedAttributeType, ModifyAttributeHandler>();
        mModifiedProtocol[EModifiedAttributeType.MAT_RoleExperience] = this.onRoleExperienceModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_RoleLevel] = this.onRoleLevelModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_Currency] = onAccountAttrModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_SkillPoint] = onAccountAttrModified;

        mModifiedProtocol[EModifiedAttributeType.MAT_BagNum] = onAccountAttrModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_DepotNum] = onAccountAttrModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_EquipClothingNum] = onAccountAttrModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_EquipMedicineNum] = onAccountAttrModified;

        mModifiedProtocol[EModifiedAttributeType.MAT_InBoxMailNum] = onAccountAttrModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_InBoxMailUnReadNum] = onAccountAttrModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_AutoDeletedMail] = onAccountAttrModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_NewMail] = onAccountAttrModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_MysteriousEnterTimes] = onAccountAttrModified;
        mModifiedProtocol[EModifiedAttributeType.MAT_SocietyCreateNum] = onAccountAttrModified;
        
        //战斗力
        mModifiedProtocol[EModifiedAttributeType.MAT_FightCapacity] = onAccountAttrModified;
        
        mModifiedProtocol[EModifiedAttributeType.MAT_Quality] = onRoleQualityModified;
        // System.Timers.Timer raises Elapsed on a thread-pool thread rather than on Unity's main
        // thread. The three handlers wired here only decrement their own int counters.
        actionTimer = new System.Timers.Timer(1000);
        actionTimer.Elapsed += new ElapsedEventHandler(RunActionTime);
        actionTimer.Enabled = false;
        ticketTimer = new System.Timers.Timer(1000);
        ticketTimer.Elapsed += new ElapsedEventHandler(RunTicketTime);
        ticketTimer.Enabled = false;
        sweepTimer = new System.Timers.Timer(1000);
        sweepTimer.Elapsed += new ElapsedEventHandler(RunSweepTime);
        sweepTimer.Enabled = false;
    }

    public bool strengthsucss = false;
    public bool isplayeffect = false;

    public int ServerIDOfServerList
    {
        get { return mServerIDOfList; }
        set { this.mServerIDOfList = value; }
    }

    public int InternalServerID
    {
        get { return mInternalServerID; }
        set { mInternalServerID = value; }
    }

    /// <summary>
    /// Created on first access and reused afterwards; mInstance is assigned nowhere else.
    /// </summary>
    public static GameClient instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameClient();
            }

            return mInstance;
        }
    }
    public int m_AccumulateRate = 0;
    public int m_StrengthenAdd = 0;
    public bool m_dragenabled = true;
    public int m_selectRoleIdx = -1;
    public int strengthindex = -1;
    public int combineindex = -1;
    public PartnerType mPartnerType = PartnerType.Unkonw;
    public PartnerShowType mShowType = PartnerShowType.PST_UnKonw;
    public int combineIndex = -1;
    public int plotId = -1;
    #region Login
    /// <summary>
    /// One-shot callback, set by setLoginCallback and consumed by NotifyLoginEvent after a
    /// successful OnLogin.
    /// </summary>
    NoParamCallback loginCallback = null;
    public void setLoginCallback(NoParamCallback callback)
    {
        loginCallback = callback;
    }

    /// <summary>
    /// The callback is cleared after it runs, so each registration fires at most once. A callback
    /// that re-registers itself from inside its own body is wiped by the clearing line that
    /// follows.
    /// </summary>
    void NotifyLoginEvent()
    {
        if (loginCallback != null)
        {
            loginCallback();
            loginCallback = null;
        }
    }
    #endregion

    #region Ping

    /// <summary>
    /// Sends an empty ping request. Exceptions are logged, not thrown, so PingTest still marks the
    /// ping as sent and times it out if nothing was delivered.
    /// </summary>
    public void Ping()
    {
        try
        {
            NetData net_data = NetData.NewNetData(CydaVik.C2SProtocol.C2S_Ping);
            CydaVik.UnityNetWork.instance.SendData(net_data);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Handles the raw ping reply without reading its bytes. The round trip is the time since
    /// mPingTime: a ping sent at 20.0 and answered at 20.5 gives 0.5, shown as "Normal". Clearing
    /// mPingSent lets PingTest schedule the next ping.
    /// </summary>
    public void OnPing(ByteArray bytes)
    {
        InitGame.instance.internetWaitingPanel.SetActive(false);

        float curTime = Time.time;
        mPingSent = false;

        float pingValue = curTime - mPingTime;

        ShowNetStatus(pingValue);
    }

    /// <summary>
    /// Clears both flags so the next PingTest call starts a fresh cycle instead of timing a ping
    /// from the dropped connection.
    /// </summary>
    public void ResetPlayingStatus()
    {
        mPingSent = false;
        mIsPlaying = false;
    }

    /// <summary>
    /// Runs the ping cycle and does nothing while the network is disconnected. With no ping
    /// pending, a new one goes out once more than 3 seconds have passed since the previous send,
    /// not since the reply. A reply that took 1 second therefore leaves only 2 more seconds before
    /// the next ping. With a ping pending, the wait so far is shown as status, the waiting panel
    /// appears at 15 seconds, and at 30 seconds the network is stopped.
    /// </summary>
    public void PingTest()
    {
        if (!CydaVik.UnityNetWork.instance.IsNetConnect())
        {
            return;
        }

        if (!mPingSent)
        {
            if ((Time.time - mPingTime) > 3)
            {
                Ping();
                mPingTime = Time.time;
                mPingSent = true;
                // A value of 0 falls to the last branch of ShowNetStatus, so the status reads
                // "Checking" until the next PingTest call measures the wait.
                ShowNetStatus(0);
            }

        }
        else if (mPingSent)
        {
            // The wait is measured against the send time on each call, so the status worsens in
            // steps: 9 seconds without a reply shows "Very Slow", and 15 seconds shows "Cant
            // Play".
            float curPingTimeValue = Time.time - mPingTime;
            ShowNetStatus(curPingTimeValue);

            if (curPingTimeValue >= 15)
            {
                InitGame.instance.internetWaitingPanel.SetActive(true);
            }

            // Once 30 seconds is reached, the 15-second branch above has already run in the same
            // call. The panel is therefore shown and then hidden here, after the network stops and
            // the flags are reset.
            if (curPingTimeValue >= 30)
            {
                CydaVik.UnityNetWork.instance.StopNetWork();
                ResetPlayingStatus();
                InitGame.instance.internetWaitingPanel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Picks a status text from lower bounds checked from the highest down: 15 or more, 8 up to 15,
    /// 3 up to 8, above 0 up to 3, and 0 or less gives "Checking". For example, exactly 3.0 gives
    /// "Slow", 2.99 gives "Normal", and 0 gives "Checking".
    /// </summary>
    void ShowNetStatus(float timeValue)
    {
        if (timeValue >= 15)
        {
            this.mNetStatusText = "Network: Cant Play";
        }
        else if (timeValue >= 8)
        {
            this.mNetStatusText = "Network: Very Slow";
        }
        else if (timeValue >= 3)
        {
            this.mNetStatusText = "Network: Slow";
        }
        else if (timeValue > 0)
        {
            this.mNetStatusText = "Network: Normal";
        }
        else
        {
            this.mNetStatusText = "Network: Checking";
        }
    }



    /// <summary>
    /// Same handling as OnPing, for a ping reply that arrives as a decoded protocol object instead
    /// of raw bytes.
    /// </summary>
    public void OnCPing(object o)
    {
        InitGame.instance.internetWaitingPanel.SetActive(false);
        float curTime = Time.time;
        mPingSent = false;

        float pingValue = curTime - mPingTime;

        ShowNetStatus(pingValue);

    }

    #endregion

    //SERVER PROTOCOL

    #region notifyMsg
    public void OnNotifyMsg(object o)
    {
        // Decodes a message id with typed arguments and shows it through MsgPopPanel.PopMsg.
        // args_format holds one character per argument, and args holds the packed argument bytes.
        rpc.NotifyMsg nm = (rpc.NotifyMsg)o;

        // args stays null when the format string is empty, and is replaced by an empty array
        // below, so PopMsg always receives a non-null array.
        object[] args = null;
        if (nm.args_format.Length > 0)
        {
            args = new object[nm.args_format.Length];
            // The bytes are copied into a new ByteArray and Position is set back to 0. Writing
            // leaves the position at the end of the data, and reading from there would start past
            // every argument.
            ByteArray ba = new ByteArray(nm.args.Length);
            ba.WriteBytes(nm.args);
            ba.Position = 0;

            // Arguments are read in format order: 'i' is a 32-bit int, 'l' a 64-bit int, 'f' a
            // float, 'd' a double, and 's' an int length followed by that many UTF bytes. For the
            // format "is", the buffer holds an int, then a length such as 5, then 5 string bytes.
            // Any other character leaves its slot null and consumes no bytes.
            for (int i = 0; i < nm.args_format.Length; ++i)
            {
                switch (nm.args_format[i])
                {
                    case 'i':
                        args[i] = ba.ReadInt();
                        break;
                    case 'l':
                        args[i] = ba.ReadInt64();
                        break;
                    case 'f':
                        args[i] = ba.ReadFloat();
                        break;
                    case 'd':
                        args[i] = ba.ReadDouble();
                        break;
                    case 's':
                        args[i] = ba.ReadUTFBytes(ba.ReadInt());
                        break;
                }
            }
        }
        if (args == null)
        {
            args = new object[] { };
        }
        MsgPopPanel.PopMsg(nm.id, args);
    }

    public void OnNotifyMsgEx(object o)
    {
        rpc.NotifyMsgEx nme = (rpc.NotifyMsgEx)o;
        rpc.MsgChannel channel = (rpc.MsgChannel)nme.channel;

        // Only the rolling channel is handled, by adding the text to the marquee; messages on
        // other channels are ignored.
        if (channel == MsgChannel.MC_Rolling)
        {
            MarqueePanel.AddText(nme.msg, 1);
        }
    }

    /// <summary>
    /// Logs in without a platform SDK by sending a direct-login request for the selected server.
    /// nUseAccountType picks the account: 0 uses the saved username, 1 and 2 use the configured
    /// special accounts, and any other value leaves account unassigned here.
    /// </summary>
    public void LoginWithOutSDK()
    {
        rpc.C2S_DirectLogin loginProtocol = new rpc.C2S_DirectLogin();

        if (ConfigManager.Instance.nUseAccountType == 0)
        {
            loginProtocol.account = ConfigManager.Instance.Username;
            if (string.IsNullOrEmpty(loginProtocol.account))
            {
                // Random.Range with int arguments excludes its upper bound, so the name is "test_"
                // followed by a number from 0 to 999999998. Saving it to config makes later runs
                // reuse the same generated account instead of creating a new one each time.
                loginProtocol.account = string.Format("test_{0}", UnityEngine.Random.Range(0, 999999999));
                ConfigManager.Instance.Username = loginProtocol.account;
                ConfigManager.Instance.SaveConfig();
            }
        }
        else if (ConfigManager.Instance.nUseAccountType == 1)
        {
            loginProtocol.account = ConfigManager.Instance.sSpecialAccount1;
        }
        else if (ConfigManager.Instance.nUseAccountType == 2)
        {
            loginProtocol.account = ConfigManager.Instance.sSpecialAccount2;
        }

        // Global.curServerItem must already be chosen, because its Id is read without a null
        // check.
        loginProtocol.ServerID = Global.curServerItem.Id;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_DirectLogin>(loginProtocol);
    }

    /// <summary>
    /// Sends the verified login with server, account type, identify code, client version and device
    /// details; the reply is handled by OnLogin. An empty identify code only logs and sends
    /// nothing. Any exception while building or sending is logged by its message only.
    /// </summary>
    public void Login(string identifyCode)
    {
        if (string.IsNullOrEmpty(identifyCode))
        {
            Debug.Log("identifyCode is null!");
            return;
        }

        try
        {
            rpc.C2S_Login loginProtocol = new rpc.C2S_Login();
            loginProtocol.ServerID = Global.curServerItem.Id;
            loginProtocol.AccountType = InitGame.instance.accountType;
            loginProtocol.IdentifyCode = identifyCode;
            loginProtocol.Version = Global.version;
            loginProtocol.DeviceType = (int)Global.ConvertDeviceType(Application.platform);
            loginProtocol.DeviceDescription = Global.GetDeviceDescription();
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_Login>(loginProtocol);
        }
        catch (Exception e)
        {
            Global.Log(e.Message);
        }
    }

    /// <summary>
    /// Asks the server to resume a session by id, such as the mSessionId stored in
    /// OnGetAccountInfo; the reply arrives in OnLoginBySessionId.
    /// </summary>
    public void ReLogin(long sessionId)
    {
        try
        {
            rpc.C2S_LoginBySessionId loginProtocol = new rpc.C2S_LoginBySessionId();
            loginProtocol.sessionId = sessionId;
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_LoginBySessionId>(loginProtocol);
        }
        catch (Exception e)
        {
            Global.Log(e.Message);
        }
    }

    public void OnLoginBySessionId(object o)
    {
        // The loading layer is hidden before the result is checked, so it never stays up after
        // this reply. Success needs no further action in this method. A failure shows a box whose
        // callback returns to the login panel.
        ShieldingPanel.ShowLoadingLayer(false);
        rpc.S2C_LoginBySessionId retProtocol = (rpc.S2C_LoginBySessionId)o;
        if (retProtocol.result != rpc.ESessionLoginResult.ESLR_Ok)
        {
            MsgBox.Show(Language.Lang(1571094), new OneParamCallback<string>(InitGame.instance.ReturnLoginPanel));
        }
    }

    /// <summary>
    /// On success, this resets per-account singletons, copies the account fields, fills the role
    /// list, shows the create-role panel and fires the one-shot login callback. On failure, it
    /// stops the network and sets the init state back to Init_GameLogin so login can be tried
    /// again; only a version error shows a message.
    /// </summary>
    public void OnLogin(object o)
    {
        rpc.S2C_Login retProtocol = (rpc.S2C_Login)o;
        if (retProtocol.result == rpc.LoginResult.LoginOk)
        {
            // Both singletons are reset so nothing from an earlier account survives this login.
            // Account.instance is read again on the very next line to receive the new values.
            ChatMsgManager.Instance = null;
            Account.instance = null;
            Account.instance.mUserID = retProtocol.userID;
            Account.instance.mGoldMoney = retProtocol.goldmoney;
            Account.instance.mCreateRoleNum = retProtocol.createrolenum;
            Account.instance.mGuideOver = retProtocol.guideover;

            RoleDataManager.Instance.m_RoleNum = retProtocol.loginroleinfo.Count;
            RoleDataManager.Instance.m_OpenNum = retProtocol.createrolenum;
            // The role cap is fixed at 5 on the client, separately from m_OpenNum, which holds the
            // number of create slots the server reports as unlocked.
            RoleDataManager.Instance.m_MaxNum = 5;

            SocietyBattleManager.Instance.societyChairmanInfo = null;

            CreateRolePanel.ClearRoleList();
            // Keyed by role guid, so a guid repeated in the reply keeps only its last entry in the
            // dictionary, while CreateRolePanel.AddRole still receives every entry.
            Dictionary<long, rpc.LoginRetRoleInfo> DictMainRoleInfo = new Dictionary<long, rpc.LoginRetRoleInfo>();
            for (int i = 0; i < retProtocol.loginroleinfo.Count; ++i)
            {
                rpc.LoginRetRoleInfo info = retProtocol.loginroleinfo[i];
                DictMainRoleInfo[info.guid] = info;
                CreateRolePanel.AddRole(info);
            }

            Account.instance.setMainRoleList(DictMainRoleInfo);
            ShieldingPanel.ShowLoadingLayer(false);

            UIManager.Instance.ShowPanel(ePanelType.CreateRolePanel);
            // The login callback fires only after the role panel is shown and the account holds
            // the new role list.
            NotifyLoginEvent();

            ConfigManager.Instance.SaveConfig();

            AccountTaskValue.GetInstance().HandleS2CList(retProtocol.protoData);
        }
        else
        {
            // The connection is closed on every failed result, whatever the reason.
            CydaVik.UnityNetWork.instance.StopNetWork();
            Global.initState = InitState.Init_GameLogin;

            if (retProtocol.result == LoginResult.LoginVerErr)
            {
                MsgBox.Show(Language.Lang(1000000925), new OneParamCallback<string>(MsgBox.Null));
            }
        }
    }

    void OnLogoutHint(string result)
    {
        CydaVik.UnityNetWork.instance.StopNetWork();
        ResetPlayingStatus();
    }

    public void OnLogout(ByteArray bytes)
    {
        // The reply is a single result byte. Only LRT_ReLogin is acted on, with a box whose
        // callback OnLogoutHint stops the network and clears the playing flags; other results are
        // ignored.
        int result = (int)bytes.ReadByte();

        switch (result)
        {
            case (int)LogoutResultType.LRT_ReLogin:
                {
                    MsgBox.Show(1570461, new OneParamCallback<string>(OnLogoutHint));
                }
                break;
        }
    }

    public void onNtLogin(JSONObject loginResult)
    {
        // The login result is not inspected. A Frigate role with a random name from NameCache is
        // requested, and the main panel is shown straight away without waiting for OnCreateRole.
        CreateRole(NameCache.instance.GetRandomName(ERoleJob.ERJ_Frigate), ERoleJob.ERJ_Frigate);
        UIManager.Instance.ShowPanel(ePanelType.MainPanel);
    }

    /// <summary>
    /// Request only; the server's answer is decoded in OnCreateRole. Exceptions are logged by
    /// message.
    /// </summary>
    public void CreateRole(string name, rpc.ERoleJob job)
    {
        try
        {
            rpc.C2S_CreatePlayer playerProtocol = new rpc.C2S_CreatePlayer();
            playerProtocol.playerName = name;
            playerProtocol.playerJob = job;
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_CreatePlayer>(playerProtocol);
        }
        catch (Exception e)
        {
            Global.Log(e.Message);
        }
    }

    public void OnCreateRole(ByteArray bytes)
    {
        // Fixed layout, read before branching: a result byte, a job byte, 64 bytes of name text,
        // then a 64-bit guid. All four fields are read for every result, so each reply must carry
        // all of them for the reads to line up.
        ECreteRoleResult result = (ECreteRoleResult)bytes.ReadByte();
        rpc.ERoleJob roleJob = (rpc.ERoleJob)bytes.ReadByte();
        string roleName = bytes.ReadUTFBytes(64);
        long roleguid = bytes.ReadInt64();
        switch (result)
        {
            case ECreteRoleResult.ECR_Ok:
                {
                    // The role entry is built locally from the reply fields, with the level set to
                    // 1, and then added to both the account and the panel list.
                    rpc.LoginRetRoleInfo info = new rpc.LoginRetRoleInfo();
                    info.name = roleName;
                    info.job = roleJob;
                    info.level = 1;
                    info.guid = roleguid;
                    RoleDataManager.Instance.m_RoleNum += 1;
                    RoleDataManager.Instance.m_RoleName = roleName;
                    Account.instance.addMainRole(info);
                    // Reported to the platform module only when one is attached; the JSON carries
                    // the role, user and server fields.
                    if (null != GameClient.instance.ntModule)
                    {
                        JSONObject addInfo = new JSONObject();
                        addInfo.AddField("roleId", roleguid);
                        addInfo.AddField("roleName", roleName);
                        addInfo.AddField("userId", Account.instance.mUserID);
                        addInfo.AddField("zoneId", Global.curServerItem.Id);
                        addInfo.AddField("zoneName", Global.curServerItem.Name);
                        addInfo.AddField("roleLevel", Account.instance.mLevel);

                        GameClient.instance.ntModule.addPlatformRole(addInfo.ToString(), null);
                    }

                    // Puts the create-role panel into the start-game state, with the first role
                    // selected and the first page shown.
                    CreateRolePanel panel = (UIManager.Instance.GetPanel(ePanelType.CreateRolePanel) as CreateRolePanel);
                    panel.InsertRole(info);
                    panel.m_mainCreateState = CreateRoleState.CRS_StartGame;
                    panel.m_selectRoleJob = ERoleJob.ERJ_Frigate;
                    panel.m_selectIndex = 0;

                    panel.setBtn(0, CreateRoleState.CRS_StartGame);
                    panel.DisplaySurface();
                    panel.mCurrentPage = 1;
                    panel.DisplayRole();
                }
                break;
            // Each failure result shows its own message box; results not listed here are ignored
            // without feedback.
            case ECreteRoleResult.ECR_DbError:
                {
                    MsgBox.Show(1500008, new OneParamCallback<string>(MsgBox.Null));
                }
                break;
            case ECreteRoleResult.ECR_NameIsExist:
                {
                    MsgBox.Show(1500009, new OneParamCallback<string>(MsgBox.Null));
                }
                break;
            case ECreteRoleResult.ECR_Invalid:
                {
                    MsgBox.Show(1500010, new OneParamCallback<string>(MsgBox.Null));
                }
                break;
            case ECreteRoleResult.ECR_NumLimit:
                {
                    MsgBox.Show(1500012, new OneParamCallback<string>(MsgBox.Null));
                }
                break;
            case ECreteRoleResult.ECR_LentghInvalid:
                {
                    MsgBox.Show(1500011, new OneParamCallback<string>(MsgBox.Null));
                }
                break;
        }
    }

    public void SelectRole(long playerGUID)
    {
        try
        {
            rpc.C2S_SelectPlayer selPlayerProtocol = new rpc.C2S_SelectPlayer();
            selPlayerProtocol.playerGUID = playerGUID;
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SelectPlayer>(selPlayerProtocol);

            // The loading layer stays up after sending. OnSelectRole does nothing, and
            // OnGetAccountInfo is where it is hidden again.
            ShieldingPanel.ShowLoadingLayer(true);
        }
        catch (Exception e)
        {
            Global.Log(e.Message);
        }
    }

    public void OnSelectRole(ByteArray bytes)
    {
    }

    public void DeleteRole(long playerGUID)
    {
        try
        {
            rpc.C2S_DeletePlayer delPlayerProtocol = new rpc.C2S_DeletePlayer();
            delPlayerProtocol.playerGUID = playerGUID;
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_DeletePlayer>(delPlayerProtocol);
        }
        catch (Exception e)
        {
            Global.Log(e.Message);
        }
    }

    public void OnDeleteRole(ByteArray bytes)
    {
        // The reply is one result byte, where 1 means success, followed by the deleted role's
        // guid.
        bool result = bytes.ReadByte() == 1;
        long roleGUID = bytes.ReadInt64();

        if (result)
        {
            RoleDataManager.Instance.m_RoleNum -= 1;
            Account.instance.deleteMainRole(roleGUID);
            CreateRolePanel panel = (UIManager.Instance.GetPanel(ePanelType.CreateRolePanel) as CreateRolePanel);

            int size = panel.getRoleListCount();
            // Searches the panel's list for the guid and removes only the first match. If nothing
            // matches, the list is left unchanged but still redrawn.
            for (int i = 0; i < size; ++i)
            {
                if (panel.getPlayerGUID(i) == roleGUID)
                {
                    panel.ReMove(i);
                    break;
                }
            }
            panel.DisplayRole();
        }
        else
        {
            MsgBox.Show(1570404, new OneParamCallback<string>(MsgBox.Null));
        }
    }

    public void BuyCreateRoleNum()
    {
        try
        {
            rpc.C2S_UnlockCreatePlayer unlockProtocol = new rpc.C2S_UnlockCreatePlayer();
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_UnlockCreatePlayer>(unlockProtocol);
        }
        catch (Exception e)
        {
            Global.LogError(e.Message);
        }
    }

    public void OnBuyCreateRoleNum(ByteArray bytes)
    {
        // Only the success reply carries an extra int with the new number of unlocked create
        // slots, so that int is read inside the success case alone.
        EBuyCreateRoleNumResult result = (EBuyCreateRoleNumResult)bytes.ReadByte();

        CreateRolePanel panel = (UIManager.Instance.GetPanel(ePanelType.CreateRolePanel) as CreateRolePanel);

        switch (result)
        {
            // Each handled result clears panel.m_Buying so another purchase can be started. A
            // result not listed here leaves the flag as it was.
            case EBuyCreateRoleNumResult.EBCR_Ok:
                {
                    Account.instance.mCreateRoleNum = bytes.ReadInt();
                    RoleDataManager.Instance.m_OpenNum = Account.instance.mCreateRoleNum;
                    if (panel != null)
                    {
                        panel.m_Buying = false;
                        panel.DisplayRole();
                    }
                }
                break;
            case EBuyCreateRoleNumResult.EBCR_GoldMoneyNotEnough:
                {
                    // The configured gem price is passed as the message parameter, so the text
                    // shows how much is needed.
                    MsgBox.Show(Language.Lang(1510078, GlobalConfig.Instance.createRoleNeedGoldMoney), new OneParamCallback<string>(MsgBox.Null));
                    if (panel != null) { panel.m_Buying = false; }
                }
                break;
            case EBuyCreateRoleNumResult.EBCR_NumLimit:
                {
                    MsgBox.Show(1510079, new OneParamCallback<string>(MsgBox.Null));
                    if (panel != null) { panel.m_Buying = false; }
                }
                break;
        }
    }

    /// <summary>
    /// Sends the logout request; any exception is logged with a prefix rather than thrown.
    /// </summary>
    public void Logout()
    {
        try
        {
            rpc.C2S_Logout logoutProtocol = new rpc.C2S_Logout();
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_Logout>(logoutProtocol);
        }
        catch (Exception e)
        {
            Global.LogError(">>Logout err: " + e.Message);
        }
    }

    public void ReturnSelectRoles()
    {
        try
        {
            rpc.C2S_BackLogined logoutProtocol = new rpc.C2S_BackLogined();
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_BackLogined>(logoutProtocol);
        }
        catch (Exception e)
        {
            Global.LogError(">>ReturnSelectRoles err: " + e.Message);
        }

    }
    #endregion

    /// <summary>
    /// Requests bag, storage and role info data once the account is loaded, and clears
    /// IapManager.IsPayment. It is called at the end of OnGetAccountInfo.
    /// </summary>
    public void GetInitData()
    {
        BagPanel.RequestBagData(null);
        StoragePanel.RequestStorageData();
        RolesInfoPanel.RequestData();
        IapManager.Instance.IsPayment = false;
    }

    public void OnGetAccountInfo(object o)
    {
        // A reply with isValid false is ignored entirely, leaving the loading layer and init state
        // as they were.
        rpc.S2C_GetAccountInfo retProtocol = (rpc.S2C_GetAccountInfo)o;
        if (retProtocol.isValid)
        {
            if (Global.initState != InitState.Init_Complete)
            {
                Global.initState = InitState.Init_Complete;
            }

            // The account is parsed and the Player is built and stored before anything below reads
            // Account.instance.mPlayer, including UpdateActivityAttrsShow and GetInitData.
            Account.instance.Parse(retProtocol.accountInfo);

            Player player = new Player(retProtocol.accountDetailInfo);

            Account.instance.setPlayer(player);

            Account.instance.mCanSignup = retProtocol.accountInfo.CanSignUp;
            ShieldingPanel.ShowLoadingLayer(false);
            // A session relogin keeps the current scene; only a fresh login loads the home scene.
            if (!retProtocol.bReLogin)
            {
                SceneManager.instance.LoadHomeScene(true);
            }
            UpdateActivityAttrsShow();
            mIsPlaying = true;

            // Stored so ReLogin can later resume this session without a full login.
            Account.instance.mSessionId = retProtocol.sessionId;

            PlayerTaskValue.GetInstance().HandleS2CList(retProtocol.protoData);

            StarZhen.Instance.InitAttribs();

            JSONObject logInfo = new JSONObject();
            logInfo.AddField("roleId", Account.instance.mPlayerGUID.ToString());
            logInfo.AddField("roleName", Account.instance.mPlayer.mName);
            logInfo.AddField("roleLevel", Account.instance.mLevel.ToString());
            logInfo.AddField("zoneId", Global.curServerItem.Id);
            logInfo.AddField("zoneName", Global.curServerItem.Name);
            logInfo.AddField("userId", Account.instance.mUserID);
            logInfo.AddField("userName", Account.instance.mAccountName);
            // Extended role and server data goes to the platform module only when one is attached.
            if (null != GameClient.instance.ntModule)
            {
                GameClient.instance.ntModule.submitPlatformExtendData(logInfo.ToString(), null);
            }


            GetInitData();

            ConfigManager.Instance.LogName = retProtocol.accountInfo.accountName;
            ConfigManager.Instance.SaveConfig();

            // For accounts that Util.IsTXAccount accepts, a payment order saved locally for this
            // user is submitted again through the payment manager.
            if (Util.IsTXAccount())
            {
                if (IapPayForTencentManager.getInstance().hasOrder(Account.instance.mUserID))
                {
                    IapPayForTencentManager.getInstance().IapPayForTencentWithLocalOrder(Account.instance.mUserID);
                }
            }
        }
    }

    public void OnProtocol_TestMsg(object o)
    {
    }

    /// <summary>
    /// Shows activity bonuses on the main panel, and returns early while there is no player. It
    /// builds two parallel lists, with the experience bonus first and the gold bonus second, each
    /// added only when positive. Rates are truncated to int, so 12.7 becomes 12. Empty lists are
    /// still passed, and the panel is updated only while it is active.
    /// </summary>
    public void UpdateActivityAttrsShow()
    {
        if (Account.instance.mPlayer == null)
        {
            return;
        }

        Role mainRole = Account.instance.mPlayer.getMainRole();

        if (mainRole != null)
        {
            float addExp = mainRole.getActivityAdditionExperience();
            float addGold = mainRole.getActivityAdditionGold();
            List<int> attrIdList = new List<int>();
            List<int> addRateList = new List<int>();
            if (addExp > 0)
            {
                attrIdList.Add(67010001);
                addRateList.Add((int)addExp);

            }
            if (addGold > 0)
            {
                attrIdList.Add(67010101);
                addRateList.Add((int)addGold);
            }

            if (UIManager.Instance.GetPanelActive(ePanelType.MainPanel))
            {
                MainPanel panel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
                panel.updateActivityBuffs(attrIdList, addRateList);
            }

        }
    }

    /// <summary>
    /// Applies a world-map chapter update. Common chapters replace the main chapter slot; chapters
    /// of any other type are updated by id inside player.wmi.chapters.
    /// </summary>
    public void OnUpdateWorldMapInfo(object o)
    {
        rpc.UpdateWorldMapInfo retProtocol = (rpc.UpdateWorldMapInfo)o;

        if (Account.instance.mPlayer == null)
        {
            return;
        }

        Player player = Account.instance.mPlayer;
        // mainChapterEnd is copied from every update, before the chapter type is known.
        player.wmi.mainChapterEnd = retProtocol.mainChapterEnd;

        // The chapter type comes from LevelManager's table for the chapter id, not from the reply.
        Chapter cpt = LevelManager.Instance.GetChapterById(retProtocol.chapter.chapter_id);
        if (cpt.chapterType == rpc.EChapterType.ECT_Common)
        {
            if (player.wmi != null && player.wmi.chapter_main != null)
            {
                // The new-chapter flag is raised only when a stored main chapter exists and has a
                // different id. Stored 3 with incoming 4 raises it; the same id leaves the flag as
                // it is, since nothing here clears it.
                if (player.wmi.chapter_main.chapter_id != cpt.id)
                {
                    WorldMapPanel.mainChapterNew = true;
                }
            }
            player.wmi.chapter_main = retProtocol.chapter;
            WorldMapPanel.curChapter = cpt;
            // Cleared on every common-chapter update, even when the chapter id did not change.
            WorldMapPanel.MainlandPosition.Clear();
        }
        else
        {
            List<ChapterInfo> cptlist = player.wmi.chapters;
            // A chapter already listed is replaced in place, keeping the list order, and the
            // method returns. A new chapter id is appended, so an id appears once unless the list
            // already held duplicates.
            for (int i = 0; i < cptlist.Count; i++)
            {
                if (cptlist[i].chapter_id == retProtocol.chapter.chapter_id)
                {
                    cptlist[i] = retProtocol.chapter;
                    return;
                }
            }
            cptlist.Add(retProtocol.chapter);
        }
    }

    /// <summary>
    /// Request only; OnRoleDetailInfo applies the reply.
    /// </summary>
    public void GetRoleDetailInfo(int roleIdx)
    {
        rpc.C2S_GetRoleDetailInfo detailProtocol = new rpc.C2S_GetRoleDetailInfo();
        detailProtocol.roleIdx = roleIdx;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_GetRoleDetailInfo>(detailProtocol);
    }

    public void OnRoleDetailInfo(object o)
    {
        // Replies with Ok false are ignored.
        rpc.S2C_GetRoleDetailInfo retProtocol = (rpc.S2C_GetRoleDetailInfo)o;
        if (retProtocol.Ok)
        {
            Role role = new Role(retProtocol.roleinfo);
            // The aid role is matched by index and replaced with the freshly built Role. The
            // method then returns early, so the player's roles and the panels are left untouched
            // for an aid role.
            if (DungeonManager.instance.AidRole != null && DungeonManager.instance.AidRole.mIndex == retProtocol.roleinfo.Index)
            {
                DungeonManager.instance.AidRole = role;
                // Each skill is a copy of SkillManager's template, marked learned before being
                // added. An id with no template ends that loop, so later ids in the same list are
                // skipped, although the passive loop below still runs.
                foreach (int skillId in retProtocol.roleinfo.ActiveSkills)
                {
                    Skill s = SkillManager.Instance.GetSkill(skillId);
                    if (s == null)
                    {
                        break;
                    }
                    Skill skill = new Skill();
                    Skill news = skill.Copy(s);
                    news.isLearned = true;
                    role.AddSkill(news);
                }

                foreach (int skillId in retProtocol.roleinfo.PassiveSkills)
                {
                    Skill s = SkillManager.Instance.GetSkill(skillId);
                    if (s == null)
                    {
                        break;
                    }

                    Skill skill = new Skill();
                    Skill news = skill.Copy(s);

                    news.isLearned = true;
                    role.AddSkill(news);
                }
                return;
            }

            // A role the player already has is updated in place. A role waiting in the account's
            // add list is added and then removed from that list. A role in neither place is not
            // stored, yet the panels below still refresh with it.
            if (Account.instance.mPlayer.hasRoleByIdx(role.mIndex))
            {
                // Only the main role can raise the account level. Account level 10 with a reply
                // level of 11 sets mLevel to 11 and sends event 107; an equal or lower level
                // leaves both as they are.
                if (role.mRoleTye == ERoleType.ERT_MainRole
                    && retProtocol.roleinfo.Level > Account.instance.mLevel)
                {
                    Account.instance.mLevel = role.mLevel;
                    OZEventManager.Instance.notify(107);
                }
                Account.instance.mPlayer.updateRole(retProtocol.roleinfo);

            }
            else if (Account.instance.isRoleInAddList(role.mIndex))
            {
                Account.instance.mPlayer.addRole(role);
                Account.instance.removeRoleFromAddList(role.mIndex);
            }


            // The partner panel receives a PartnerData converted from this role, then reloads its
            // heads and partner display.
            if (UIManager.Instance.hasPanel(ePanelType.PartnerPanel))
            {
                PartnerPanel partnerpanel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
                PartnerData newdata = new PartnerData();
                newdata.RoleToPartner(role);
                // Information true marks the partner as in formation; otherwise setState works the state out.
                newdata.m_PState = retProtocol.roleinfo.Information ? PartnerState.PTS_InFormation : PartnerState.PTS_Unknown;
                partnerpanel.FreshPartnerData(newdata);
                partnerpanel.initPartnelhead();
                partnerpanel.refreshPartner();
            }
            if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
            {
                MainPanel mainpanel = (MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel);
                // The main panel's role info is refreshed. Only a main-role update also requests
                // the main role's skill info.
                mainpanel.rp.SetRolesInfo(null);
                if (role.mRoleTye == ERoleType.ERT_MainRole)
                {
                    SkillCall.Instance.GetMainRoleSkillInfo();
                }
            }
        }
    }

    public void OnNotifyModified(ByteArray bytes)
    {
        // Payload layout: a 16-bit attribute type, then two 32-bit ints. Both ints are read even
        // when the type has no registered handler, and the notice is then ignored.
        EModifiedAttributeType attrType = (EModifiedAttributeType)bytes.ReadShort();

        int param1 = bytes.ReadInt();

        int param2 = bytes.ReadInt();

        if (mModifiedProtocol.ContainsKey(attrType))
        {
            mModifiedProtocol[attrType](attrType, param1, param2);
        }
    }

    /// <summary>
    /// Takes three counts from dataList, in the order action, ticket and sweep, truncated to int;
    /// the list must hold at least three entries. The timers tick every 1000 ms, so each count
    /// falls by one per second. A value of -1 leaves that countdown alone. Any other value replaces
    /// the current count and starts the timer if it was stopped.
    /// </summary>
    public void addCapacityTimeLeft(string name, List<TextProtocolData> dataList)
    {
        int actionTime = (int)dataList[0].mValue;
        int ticketTime = (int)dataList[1].mValue;
        int sweepTime = (int)dataList[2].mValue;
        if (actionTime != -1)
        {
            if (!actionTimer.Enabled)
                actionTimer.Enabled = true;
            this.actionTime = actionTime;
        }

        if (ticketTime != -1)
        {
            if (!ticketTimer.Enabled)
                ticketTimer.Enabled = true;
            this.ticketTime = ticketTime;
        }

        if (sweepTime != -1)
        {
            if (!sweepTimer.Enabled)
                sweepTimer.Enabled = true;
            this.sweepTime = sweepTime;
        }

    }

    System.Timers.Timer actionTimer;
    System.Timers.Timer ticketTimer;
    System.Timers.Timer sweepTimer;
    /// <summary>
    /// A value of -1 means idle, matching both the stop condition in the Run handlers and the
    /// "leave alone" value in addCapacityTimeLeft.
    /// </summary>
    public int actionTime = -1;
    public int ticketTime = -1;
    public int sweepTime = -1;


    /// <summary>
    /// Decrements once per tick and stops the timer when the counter reaches -1. Starting at 2, it
    /// reads 1, 0 and then -1 over three seconds before going idle, so 0 stays visible for one full
    /// second.
    /// </summary>
    private void RunActionTime(object sender, System.Timers.ElapsedEventArgs e)
    {
        actionTime--;

        if (actionTime == -1)
        {
            actionTimer.Enabled = false;
        }
    }

    private void RunTicketTime(object sender, System.Timers.ElapsedEventArgs e)
    {
        ticketTime--;
        if (ticketTime == -1)
        {
            ticketTimer.Enabled = false;
        }
    }

    private void RunSweepTime(object sender, System.Timers.ElapsedEventArgs e)
    {
        sweepTime--;
        if (sweepTime == -1)
        {
            sweepTimer.Enabled = false;
        }
    }

    /// <summary>
    /// Stores the new experience value and refreshes the experience display on the main and battle
    /// panels when they exist. An unknown role index is ignored.
    /// </summary>
    void onRoleExperienceModified(EModifiedAttributeType attrType, int roleIdx, int value)
    {
        Role role = Account.instance.mPlayer.getRoleByIdx(roleIdx);
        if (null != role)
        {
            role.mCurExperience = value;
            if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
            {
                (UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel).SetExperience();
            }

            if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
            {
                (UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel).SetExperience();
            }
        }
    }

    void onRoleLevelModified(EModifiedAttributeType attrType, int roleIdx, int value)
    {
        // oldLevel stays 0 when the player has no role with this index, and that 0 is what the
        // shop update below receives.
        int oldLevel = 0;
        if (Account.instance.mPlayer.hasRoleByIdx(roleIdx))
        {
            oldLevel = Account.instance.mPlayer.getRoleByIdx(roleIdx).mLevel;
            // The level is applied locally at once, and the full role details are requested so
            // OnRoleDetailInfo can update the rest, including the account level for the main role.
            Account.instance.mPlayer.getRoleByIdx(roleIdx).mLevel = value;
            //请求获得新等级角色详细信息
            GetRoleDetailInfo(roleIdx);
        }

        // The level-up sound plays only while the battle panel is active.
        if (UIManager.Instance.GetPanelActive(ePanelType.BattlePanel))
        {
            UIMusic.Instance.PlayUISound(eMusicType.RoleLevelUp);
        }

        // Set on every level change, for any role.
        SkillPanel.NewSkill = true;

        //如果是主角的等级提升则需要更新价格状态
        if (Account.instance.mPlayer.getMainRole().mIndex == roleIdx)
        {
            // Shop items are re-flagged across the level range, for example from 9 to 10, only
            // when the changed role is the main role.
            ShopManager.Instance.UpdateNewFlagByRoleLevelUp(oldLevel, value);

            if (null != ntModule)
            {
                JSONObject addInfo = new JSONObject();
                addInfo.AddField("roleId", Account.instance.mPlayer.mIndex);
                addInfo.AddField("roleName", Account.instance.mPlayer.mName);
                addInfo.AddField("userId", Account.instance.mUserID);
                addInfo.AddField("zoneId", Global.curServerItem.Id);
                addInfo.AddField("zoneName", Global.curServerItem.Name);
                addInfo.AddField("roleLevel", Account.instance.mLevel);

                ntModule.upgradePlatformRole(addInfo.ToString(), null);
            }
        }
    }

    /// <summary>
    /// Applies nothing locally; it only requests fresh details, which OnRoleDetailInfo then
    /// applies. Unknown indexes are ignored.
    /// </summary>
    void onRoleQualityModified(EModifiedAttributeType attrType, int roleIdx, int value)
    {
        if (Account.instance.mPlayer.hasRoleByIdx(roleIdx))
        {
            GetRoleDetailInfo(roleIdx);
        }
    }

    /// <summary>
    /// Handles account-wide attributes. For currency, addValue carries the currency type. For fight
    /// capacity, it carries the amount of change. The other cases use only value.
    /// </summary>
    void onAccountAttrModified(EModifiedAttributeType attrType, int addValue, int value)
    {

        switch (attrType)
        {
            case EModifiedAttributeType.MAT_BagNum:
                {
                    // The popup shows only when capacity grows, such as from 40 to 50; a shrink or
                    // an unchanged value updates silently.
                    if (BagManager.Instance.CellCount < value)
                    {
                        MsgManager.Instance.ShowPopMsg(1510071);
                    }
                    Account.instance.mBagNum = value;
                    BagManager.Instance.CellCount = value;

                    // The bag views are reloaded in each of the three panels that currently exist,
                    // whether visible or not. Unity's bool conversion on a ViewPanel is false for
                    // both null and destroyed objects.
                    ViewPanel panel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel);
                    if (panel)
                    {
                        (panel as RolesInfoPanel).bag.LoadItems(true);
                    }

                    panel = UIManager.Instance.GetPanel(ePanelType.StoragePanel);
                    if (panel)
                    {
                        (panel as StoragePanel).gameObject.GetComponent<BagPanel>().LoadItems(true);
                    }

                    panel = UIManager.Instance.GetPanel(ePanelType.StrengthenPanel);
                    if (panel)
                    {
                        (panel as StrengthenPanel).gameObject.GetComponent<BagPanel>().LoadItems(true);
                    }
                }
                break;

            case EModifiedAttributeType.MAT_BagIsMax:
                break;
            case EModifiedAttributeType.MAT_DepotNum:
                {
                    if (StoreHouseManager.Instance.CellCount < value)
                    {
                        MsgManager.Instance.ShowPopMsg(1510071);
                    }
                    Account.instance.mDepotNum = value;
                    StoreHouseManager.Instance.CellCount = value;
                    ViewPanel panel = UIManager.Instance.GetPanel(ePanelType.StoragePanel);
                    if (panel)
                    {
                        (panel as StoragePanel).LoadItems2(true);
                    }
                }
                break;
            case EModifiedAttributeType.MAT_Currency:
                {
                    // The first parameter of the notice is reused as the currency type id.
                    CurrencyType type = (CurrencyType)addValue;

                    switch (type)
                    {
                        case CurrencyType.CT_Gold:
                            {
                                // The old gold value is kept so the partner-strength preview below
                                // is refreshed only on a gain. Going from 500 to 800 refreshes it;
                                // spending gold does not.
                                int oldGoldValue = Account.instance.mMoney;
                                Account.instance.mMoney = value;
                                PartnerComb panel = UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb) as PartnerComb;
                                if (panel)
                                {
                                    panel.UpdataBtn();
                                }
                                // FlashUICount runs for every currency type, so shared counters
                                // redraw after any balance change.
                                UIManager.Instance.FlashUICount();

                                PartnerStrengthPanel spnewpanel = (PartnerStrengthPanel)UIManager.Instance.GetPanel(ePanelType.PartnerStrengthPanel);
                                if (spnewpanel)
                                {
                                    if (oldGoldValue < Account.instance.mMoney)
                                    {
                                        spnewpanel.UpdatePreData();
                                    }
                                }
                                StrengthenPanel strnewpanel = (StrengthenPanel)UIManager.Instance.GetPanel(ePanelType.StrengthenPanel);
                                if (strnewpanel)
                                {
                                    strnewpanel.SetInfo();
                                }
                            }
                            break;
                        case CurrencyType.CT_Gem:
                            {
                                Account.instance.mGoldMoney = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                        case CurrencyType.CT_Vitality:
                            {
                                Account.instance.mVitality = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                        case CurrencyType.CT_Challenge:
                            {
                                Account.instance.mChallengeTicket = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                        case CurrencyType.CT_Friendship:
                            {
                                Account.instance.mFriendShip = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                        case CurrencyType.CT_HonorPoint:
                            {
                                Account.instance.mHonorPoint = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                        case CurrencyType.CT_SweepTicket:
                            {
                                Account.instance.mSweepTicket = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                        case CurrencyType.CT_SocietyScore:
                            {
                                Account.instance.mSocietyScore = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                        case CurrencyType.CT_SocietyMedal:
                            {
                                Account.instance.mSocietyMedal = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                        case CurrencyType.CT_StarChen:
                            {
                                Account.instance.mStarChen = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                        case CurrencyType.CT_StarDebris:
                            {
                                Account.instance.mStarDebris = value;
                                UIManager.Instance.FlashUICount();
                            }
                            break;
                    }
                }
                break;
            case EModifiedAttributeType.MAT_SkillPoint:
                {
                    // Stored with no UI refresh.
                    Account.instance.mPlayer.mSkillPoint = value;
                }
                break;
            case EModifiedAttributeType.MAT_EquipClothingNum:
                {
                    // The equipment-cell cases follow the bag pattern: a popup on an increase,
                    // both the account and player counts updated, and the equipment view redrawn
                    // if the role info panel exists.
                    if (Account.instance.mPlayer.mUnlockOrnamentsCell < value)
                    {
                        MsgManager.Instance.ShowPopMsg(1510071);
                    }
                    Account.instance.mEquipClothingNum = value;
                    Account.instance.mPlayer.mUnlockOrnamentsCell = value;
                    ViewPanel panel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel);
                    if (panel)
                    {
                        (panel as RolesInfoPanel).SetEquip();
                    }
                }
                break;
            case EModifiedAttributeType.MAT_EquipMedicineNum:
                {
                    if (Account.instance.mPlayer.mUnlockMedicineCell < value)
                    {
                        MsgManager.Instance.ShowPopMsg(1510071);
                    }
                    Account.instance.mEquipMedicineNum = value;
                    Account.instance.mPlayer.mUnlockMedicineCell = value;
                    ViewPanel panel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel);
                    if (panel)
                    {
                        (panel as RolesInfoPanel).SetEquip();
                    }

                }
                break;
            case EModifiedAttributeType.MAT_InBoxMailNum:
                {
                    // The three mail counters are each stored on MaillCall, and the main panel's
                    // mail button is redrawn to match.
                    MaillCall.Instance.MailNum = value;
                    if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
                    {
                        MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
                        mainPanel.SetMailBtn();
                    }
                }
                break;
            case EModifiedAttributeType.MAT_InBoxMailUnReadNum:
                {
                    MaillCall.Instance.UnReadNun = value;
                    if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
                    {
                        MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
                        mainPanel.SetMailBtn();
                    }
                }
                break;
            case EModifiedAttributeType.MAT_NewMail:
                {
                    MaillCall.Instance.NewMailNum = value;
                    if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
                    {
                        MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
                        mainPanel.SetMailBtn();
                    }
                }
                break;
            case EModifiedAttributeType.MAT_AutoDeletedMail:
                {
                    // For this type, value carries the id of the mail to remove from an open mail
                    // panel.
                    int mailId = value;
                    if (UIManager.Instance.hasPanel(ePanelType.MailPanel))
                    {
                        MailPanel mailPanel = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;
                        mailPanel.deleteMail(mailId);
                    }
                }
                break;
            case EModifiedAttributeType.MAT_UnReadFriendCount:
                {
                }
                break;
            case EModifiedAttributeType.MAT_UnReadFriendApplyCount:
                {
                }
                break;
            case EModifiedAttributeType.MAT_MysteriousEnterTimes:
                {
                    Account.instance.mMysteriousEnterTimes = value;
                }
                break;
            case EModifiedAttributeType.MAT_SocietyAdventureTimes:
                {
                }
                break;
            case EModifiedAttributeType.MAT_SocietyCreateNum:
                {
                    Account.instance.mSocietyCreateNum = value;
                }
                break;
            case EModifiedAttributeType.MAT_FightCapacity:
                {
                    // Skipped entirely while there is no player. Play receives the previous
                    // capacity and the change: value 1200 with addValue 50 gives Play(1150, 50).
                    // Event 109 carries the new value.
                    if(Account.instance.mPlayer != null)
                    {
                        OZEventManager.Instance.notify(109, new object[] { value });
                        Account.instance.mPlayer.mFightCapacity = value;
                        FightingCapacityPanel.Play(value - addValue, addValue);
                    }
                }
                
                break;
        }

        // Runs after every account attribute change, whatever its type, so the shop's currency
        // display stays current.
        if (UIManager.Instance.hasPanel(ePanelType.ShopPanel))
        {
            ShopPanel shopPanel = UIManager.Instance.GetPanel(ePanelType.ShopPanel) as ShopPanel;
            shopPanel.FlashCurrency();
        }
    }

    public void RoleRename(long playerGUID, string newName)
    {
        // Rename request; the server's answer goes to the create-role panel through
        // OnProtocol_s2c_role_rename.
        rpc.c2s_role_rename renameProtocol = new rpc.c2s_role_rename();
        renameProtocol.playerGUID = playerGUID;
        renameProtocol.NewRoleName = newName;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.c2s_role_rename>(renameProtocol);
    }

    public void OnProtocol_s2c_role_rename(object o)
    {
        rpc.s2c_role_rename retProtocol = (rpc.s2c_role_rename)o;
        CreateRolePanel panel = UIManager.Instance.GetPanel(ePanelType.CreateRolePanel) as CreateRolePanel;
        if (panel != null)
        {
            panel.onRename(retProtocol);
        }
    }

    public void OnProtocol_s2c_account_base(object o)
    {
        rpc.s2c_account_base retProtocol = (rpc.s2c_account_base)o;

        // Only the gem balance is taken from this message.
        Account.instance.mGoldMoney = retProtocol.GoldMoney;
    }

    public void OnSendRewardNotice(object o)
    {
        S2C_SendRewardNotice retProtocol = (S2C_SendRewardNotice)o;
    }

    // mysterious
    public List<object> MysteriousList = new List<object>();

    /// <summary>
    /// FIFO queue of mysterious-dungeon open messages, consumed one at a time by OnMysteriousOpen.
    /// </summary>
    public void AddMysterious(object o)
    {
        MysteriousList.Add(o);
    }

    public bool OnMysteriousOpen()
    {
        // Returns false when the queue is empty.
        if (MysteriousList.Count == 0)
        {
            return false;
        }

        object o = MysteriousList[0];
        // The entry is removed and the account fields are written before the dungeon and item
        // lookups. A false return caused by a missing dungeon or item has therefore still consumed
        // the entry.
        MysteriousList.RemoveAt(0);

        S2C_MysteriousOpen retProtocol = (S2C_MysteriousOpen)o;
        Account.instance.mMysteriousDungeonID = retProtocol.dungeonID;
        Account.instance.mMysteriousEnterTimes = retProtocol.enterTimes;
        Account.instance.mMysteriousLeftTime = retProtocol.leftTime;
        // The remaining time from the server is paired with Time.time at the moment of opening.
        Account.instance.mMysteriousBeginTime = Time.time;

        Dungeon dun = LevelManager.Instance.GetDungeonById(retProtocol.dungeonID);
        if (dun == null)
            return false;

        ItemBase item = ItemFactory.Instance.GetItemData(dun.showitemid);
        if (item == null)
        {
            return false;
        }

        // The first argument is a colour hex followed by the quality name; the item name is
        // followed by "[-]", which closes that colour tag.
        string tips = Language.Lang(1570111, new object[] { Util.ColorToHex(BossResultPanel.getColorByQuality(item.m_Quality)) + ConstantManager.Instance.mQulityName[(int)item.m_Quality], Language.Lang(item.m_NameId) + "[-]" });
        // The box offers two choices: onCancel, and onGotoInfite, which opens the infinite-dungeon
        // selection.
        MsgBox.Show(tips, new OneParamCallback<string>(onCancel), Language.Lang(1570038), new OneParamCallback<string>(onGotoInfite), Language.Lang(1570110));

        return true;
    }

    public void onCancel(string s)
    {
        // Returns to the home scene only when the current task is completed; otherwise closing the
        // box changes nothing.
        if (TaskCall.Instance.task.taskCompleted)
        {
            SceneManager.instance.LoadHomeScene(true);
        }
    }

    public void onGotoInfite(string s)
    {
        // From the chapter panel, that panel is closed before the infinite selection opens. From
        // the world map, the selection opens without closing anything. Otherwise, UnknownPanel is
        // passed as the first argument instead.
        if (UIManager.Instance.GetPanel(ePanelType.ChapterPanel) != null)
        {
            UIManager.Instance.ClosePanel(ePanelType.ChapterPanel);
            InfinitePanel.OpenPanel(ePanelType.InfiniteSelectPanel, null);
        }
        else if (UIManager.Instance.GetPanel(ePanelType.WorldMapPanel) != null)
        {
            InfinitePanel.OpenPanel(ePanelType.InfiniteSelectPanel, null);
        }
        else
        {
            InfinitePanel.OpenPanel(ePanelType.UnknownPanel, null);
        }
    }

    public void OnServerInfo(object o)
    {
        S2C_Server retProtocol = (S2C_Server)o;
        // The server's own id, kept apart from ServerIDOfServerList.
        InternalServerID = retProtocol.serverID;
    }

    public void GetOwnedPets()
    {
        rpc.C2S_OwnedPets petsProtocol = new rpc.C2S_OwnedPets();

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_OwnedPets>(petsProtocol);
    }

    public void OnOwnedPets(object o)
    {
        rpc.S2C_OwnedPets retProtocol = (rpc.S2C_OwnedPets)o;
        // A null reply or an empty pet list is ignored. The list is forwarded only when the
        // colleague panel exists.
        if (null != retProtocol && null != retProtocol.petsID && retProtocol.petsID.Count > 0)
        {
            if (UIManager.Instance.hasPanel(ePanelType.ColleaguePanel))
            {
                (UIManager.Instance.GetPanel(ePanelType.ColleaguePanel) as ColleaguePanel).SetOwn(retProtocol.petsID);
            }
        }
    }

    // 新手引导协议
    public void AddGuideStep(int nGuideId, int nGuideStep)
    {
        // Reports one completed guide step, as guide id plus step number.
        C2S_Guide guideProtocol = new C2S_Guide();
        guideProtocol.guideStep = new rpc.GuideData();
        guideProtocol.guideStep.id = nGuideId;
        guideProtocol.guideStep.step = nGuideStep;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_Guide>(guideProtocol);
    }

    public void OnGuide(object o)
    {
        S2C_Guide retProtocol = (S2C_Guide)o;
        // Sets the two guide flags before GuidManager receives the finished guide ids.
        InitGame.instance.OpenGuide = true;
        InitGame.instance.UnlockBtn = false;
        GuidManager.Instance.InitFinishedGuideIds(retProtocol.guides);

    }

    //account firstRecharge change
    public void OnAccountFirstRechargeChange(object o)
    {
        S2C_AccountFirstRecharge retProtocol = (S2C_AccountFirstRecharge)o;
        int value = retProtocol.FirstRecharge;
        // Stored first, so the gift button reads the new state when it redraws.
        Account.instance.isFirstRecharge = retProtocol.FirstRecharge;

        FirstRechargePanel panel = UIManager.Instance.GetPanel(ePanelType.FirstRechargePanel) as FirstRechargePanel;
        if (panel != null)
        {
            panel.FlashGetGiftBtn();
        }
    }

    //account Month Card Gift Get
    public void OnAccountMonthCardGiftGet(object o)
    {
        S2C_AccountMonthCardGiftGet retProtocol = (S2C_AccountMonthCardGiftGet)o;
        Account.instance.mMonthCardGiftGet = retProtocol.MonthCardGiftGet;
        Debug.Log("----OnAccountMonthCardGiftGet-----: GiftReceived " + retProtocol.MonthCardGiftGet);

    }

    //account Month Card Due
    public void OnAccountMonthCardDue(object o)
    {
        S2C_AccountMonthCardDue retProtocol = (S2C_AccountMonthCardDue)o;
        // Only the due time is stored; nothing is redrawn.
        Account.instance.mMonthCardDue = retProtocol.MonthCardDue;
        Debug.Log("----OnAccountMonthCardDue-----: New DueTime " + retProtocol.MonthCardDue);

    }

    //account Month Card Due Changed
    public void OnAccountMonthCardDueChange(object o)
    {
        S2C_AccountMonthCardDueChange retProtocol = (S2C_AccountMonthCardDueChange)o;
        Account.instance.mMonthCardDue = retProtocol.MonthCardDue;

        // MonthCardDue counts seconds from 1970-01-01, and the date is built by adding them with
        // no time-zone conversion. The day count is AddValue divided by 86400 and truncated, so
        // 2592000 shows 30.
        DateTime date = new DateTime(1970, 1, 1);
        date = date.AddSeconds(retProtocol.MonthCardDue);

        string confirmTxt = Language.Lang(1570625, (int)(retProtocol.AddValue / 60 / 60 / 24)) + "\n" +
                            Language.Lang(1570626) + " [FF0000]" + date.Year + "/" + date.Month + "/" + date.Day + "[-]";

        // ShowVipUpgrade2 is the box callback. It shows the buy result only when OnAccountVipInfo
        // has flagged a VIP level rise.
        MsgBox.Show(confirmTxt, ShowVipUpgrade2);

        Debug.Log("----OnAccountMonthCardDueChange-----: FirstAdd " + retProtocol.FirstAdd + " MonthCardDue " + retProtocol.MonthCardDue + " AddValue " + retProtocol.AddValue);
    }
    void ShowVipUpgrade2(string tmp)
    {
        if (ShopManager.Instance.bShowVipUpgrade == true)
        {
            ShopManager.Instance.ShowBuyResult();
        }
    }

    //account Vip Infomation
    public void OnAccountVipInfo(object o)
    {
        // The old level is read before the info is replaced. A rise such as 2 to 4 sets the
        // upgrade flag and re-flags shop items for that range; an equal or lower level does
        // neither.
        int oldValue = Account.instance.VipInfo.VipLevel;
        S2C_AccountVipInfo retProtocol = (S2C_AccountVipInfo)o;
        Account.instance.VipInfo = retProtocol.VipInfo;
        Account.instance.mMaxPetNum = retProtocol.MaxPetNum;

        if (oldValue < Account.instance.VipInfo.VipLevel)
        {
            ShopManager.Instance.bShowVipUpgrade = true;
            ShopManager.Instance.UpdateNewFlagByVipLevelUp(oldValue, Account.instance.VipInfo.VipLevel);
        }

        PartnerPanel partnerPanel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        if (partnerPanel != null)
        {
            // The partner count is refreshed on every VIP update, since mMaxPetNum may have
            // changed.
            partnerPanel.SetPartnerNum();
        }
    }

    public void ShowVipUpgrade()
    {
        UIManager.Instance.ShowPanel(ePanelType.VipResultPanel);
    }

    void VIP_ContinueBuyGem(string param)
    {
        ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        shopPanel.ShowSub(Goods.SubShopType.Gem);
    }

    void VIP_ShowVip(string param)
    {
        UIManager.Instance.ShowPanel(ePanelType.VipPanel);
    }

    public void OnVipGetGiftRequest(object o)
    {
        S2C_VipGetGiftRequest retProtocol = (S2C_VipGetGiftRequest)o;
        EVipGiftGet result = retProtocol.nResult;


        // Only a successful claim shows a message, with the VIP level as its parameter.
        if (result == EVipGiftGet.EVG_Success)
        {
            MsgManager.Instance.ShowPopMsg(1570911, new object[]{
                retProtocol.nVipLevel
        });
        }
    }

    // 首充领取结果
    public void OnGetRechargeGiftResult(object o)
    {
        S2C_GetRechargeGiftResult retProtocol = (S2C_GetRechargeGiftResult)o;
        ERechargeGiftResult result = retProtocol.result;

        // A failure is ignored. Success redraws the first-recharge gift button and hides the main
        // panel's first-recharge button.
        switch (result)
        {
            case ERechargeGiftResult.ERGR_Fail:
                break;
            case ERechargeGiftResult.ERGR_Success:
            {
                FirstRechargePanel panel = UIManager.Instance.GetPanel(ePanelType.FirstRechargePanel) as FirstRechargePanel;
                if (panel != null)
                {
                    panel.FlashGetGiftBtn();
                }

                MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
                if (mainPanel != null)
                {
                    mainPanel.Btn_FirstRecharge.SetActive(false);
                }
            }
            break;
        }
    }

    public void InstallAPK(string name)
    {
        if (null != GameClient.instance.ntModule)
        {
            JSONObject inputVal = new JSONObject();
            inputVal.AddField("Type", "InstallAPK");
            inputVal.AddField("Path", name);
        }
    }

    public void AddRoleFormation(int roleIdx, int formationPos)
    {
        // Request only; OnAddRoleFormation handles the reply.
        C2S_AddRoleFormation formationProtocol = new C2S_AddRoleFormation();

        formationProtocol.roleIdx = roleIdx;
        formationProtocol.formationIdx = formationPos;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_AddRoleFormation>(formationProtocol);
    }

    public void OnAddRoleFormation(object o)
    {
        S2C_AddRoleFormation retProtocol = (S2C_AddRoleFormation)o;
        PartnerPanel panel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        BattleFormationPanel formPanel = UIManager.Instance.GetPanel(ePanelType.BattleFormationPanel) as BattleFormationPanel;
        int rIdx = retProtocol.roleIdx;
        // On success, the role's formation state is updated before the panels redraw, so they read
        // the new slot. The failure cases set changeformationover on the partner panel;
        // EATF_PetLimit shows its message without touching that flag.
        switch (retProtocol.result)
        {
            case EAddRoleToFormationResult.EATF_Ok:
                {
                    Role role = Account.instance.mPlayer.getRoleByIdx(rIdx);
                    if (role != null)
                    {
                        role.mInFormation = true;
                        role.mFormationIdx = retProtocol.formationIdx;
                    }
                    if (panel != null)
                    {
                        panel.setSelect = true;
                        panel.s2c_CommonUp(rIdx);
                        panel.setPartnerInformation(rIdx);
                        panel.initPartnelhead();
                    }

                    // Called whether or not the partner panel exists.
                    PartnerPanel.addPetToFormation(rIdx);

                    // Event 108 is also sent by OnRoleFormationPos and by OnRoleLeaveFormation
                    // after a successful change.
                    OZEventManager.Instance.notify(108);
                    if (formPanel != null)
                    {
                        formPanel.FlashPos(retProtocol.formationIdx);
                        formPanel.PlayAddFormationEffect(retProtocol.formationIdx);
                        formPanel.LoadTableViewData();
                        UIMusic.Instance.PlayUISound(eMusicType.SwitchingFormation);
                    }

                }
                break;
            case EAddRoleToFormationResult.EATF_IsNotRoleOwner:
                {
                    if (panel != null)
                    {
                        panel.changeformationover = true;
                    }

                }
                break;
            case EAddRoleToFormationResult.EATF_RoleIsInvalid:
                {
                    MsgBox.Show(1510028, new OneParamCallback<string>(MsgBox.Null));
                    if (panel != null)
                    {
                        panel.changeformationover = true;
                    }

                }
                break;
            case EAddRoleToFormationResult.EATF_PetLimit:
                {
                    MsgManager.Instance.ShowPopMsg(1510035);
                }
                break;
            case EAddRoleToFormationResult.EATF_RoleLimit:
                {
                    MsgManager.Instance.ShowPopMsg(1510035);
                    if (panel != null)
                    {
                        panel.changeformationover = true;
                    }

                }
                break;
            case EAddRoleToFormationResult.EATF_SameRoleID:
                {
                    MsgManager.Instance.ShowPopMsg(1500020);
                    if (panel != null)
                    {
                        panel.changeformationover = true;
                    }

                }
                break;
            default:
                if (panel != null)
                {
                    panel.changeformationover = true;
                }

                break;
        }
    }

    public void RoleFormationPos(int roleIdx, int formationPos)
    {
        rpc.C2S_RoleFormationPos formationProtocol = new rpc.C2S_RoleFormationPos();

        formationProtocol.roleIdx = roleIdx;
        formationProtocol.formationIdx = formationPos;

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_RoleFormationPos>(formationProtocol);
    }

    public void OnRoleFormationPos(object o)
    {
        rpc.S2C_RoleFormationPos retProtocol = (rpc.S2C_RoleFormationPos)o;

        // Collects the slots whose occupant changed: each moved role adds both its new and its old
        // position, without duplicates. If role A moves from 1 to 3 and role B from 3 to 1, the
        // list is [3, 1]. An unmoved role adds nothing, and only the collected slots are redrawn.
        List<int> allFormIdx = new List<int>();
        for (int i = 0; i != retProtocol.roles.Count; i++)
        {
            rpc.RoleAndPosition rap = retProtocol.roles[i];

            Role role = Account.instance.mPlayer.getRoleByIdx(rap.roleIdx);
            if (role != null)
            {
                if (role.mFormationIdx != rap.position)
                {
                    if (!allFormIdx.Contains(rap.position))
                        allFormIdx.Add(rap.position);

                    if (!allFormIdx.Contains(role.mFormationIdx))
                        allFormIdx.Add(role.mFormationIdx);
                }
                // Assigned for every known role, even when the position is unchanged.
                role.mFormationIdx = rap.position;
            }
        }
        OZEventManager.Instance.notify(108);
        BattleFormationPanel formPanel = UIManager.Instance.GetPanel(ePanelType.BattleFormationPanel) as BattleFormationPanel;
        if (formPanel != null)
        {
            for (int i = 0; i != allFormIdx.Count; i++)
            {
                formPanel.FlashPos(allFormIdx[i]);
            }
        }

    }

    public void RoleLeaveFormation(int roleIdx)
    {
        rpc.C2S_RoleLeaveFormation formationProtocol = new rpc.C2S_RoleLeaveFormation();

        formationProtocol.roleIdx = roleIdx;

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_RoleLeaveFormation>(formationProtocol);
    }

    public void OnRoleLeaveFormation(object o)
    {
        rpc.S2C_RoleLeaveFormation retProtocol = (rpc.S2C_RoleLeaveFormation)o;
        PartnerPanel panel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;

        BattleFormationPanel formPanel = UIManager.Instance.GetPanel(ePanelType.BattleFormationPanel) as BattleFormationPanel;



        // Set for every result, before the result is examined.
        if (panel != null)
        {
            panel.changeformationover = true;
        }

        switch (retProtocol.result)
        {
            case rpc.ERemoveRoleFromFormationResult.ERFF_Ok:
                {
                    int newId = retProtocol.roleIdx;
                    // fp stays -1 when the role is unknown. Otherwise it records the vacated slot
                    // before mFormationIdx is reset, so the formation panel can redraw that slot.
                    int fp = -1;

                    OZEventManager.Instance.notify(108);
                    Role role = Account.instance.mPlayer.getRoleByIdx(newId);
                    if (role != null)
                    {
                        fp = role.mFormationIdx;
                        role.mInFormation = false;
                        role.mFormationIdx = -1;
                    }

                    // Removes the role from the player's formation list as well as clearing its
                    // own flags.
                    Account.instance.mPlayer.removePetFromFormation(newId);
                    if (panel != null)
                    {
                        panel.s2c_CommonDown(newId);
                    }

                    if (formPanel != null)
                    {
                        formPanel.FlashPos(fp);
                        formPanel.LoadTableViewData();
                    }

                    if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
                    {
                        MainPanel mainPanel = (MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel);
                        mainPanel.rp.SetRolesInfo(null);
                    }
                }
                break;
            case rpc.ERemoveRoleFromFormationResult.ERFF_IsNotRoleOwner:
                break;
            // The remaining results need no client action.
            case rpc.ERemoveRoleFromFormationResult.ERFF_NotOutMainRole:
                break;
            case rpc.ERemoveRoleFromFormationResult.ERFF_RoleIsInvalid:
                break;
            case rpc.ERemoveRoleFromFormationResult.ERFF_Unknown:
                break;
            default:
                break;
        }
    }

    public void OnProtocol_C2S_SocietyGetList()
    {
        // The society methods below pair C2S senders with S2C handlers. Most handlers forward the
        // reply to the matching panel only when that panel exists, and some also require it to be
        // active; otherwise the reply is dropped.
        rpc.C2S_SocietyGetList protocol = new rpc.C2S_SocietyGetList();

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyGetList>(protocol);
    }

    public void OnProtocol_S2C_SocietyGetList(object o)
    {
        rpc.S2C_SocietyGetList retProtocol = (rpc.S2C_SocietyGetList)o;

        SocietySelectPanel.DoOpenPanel(retProtocol);
    }

    public void OnProtocol_C2S_SocietyCreate(string societyName)
    {
        rpc.C2S_SocietyCreate protocol = new rpc.C2S_SocietyCreate();

        protocol.mName = societyName;

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyCreate>(protocol);
    }

    public void OnProtocol_S2C_SocietyCreate(object o)
    {
        rpc.S2C_SocietyCreate retProtocol = (rpc.S2C_SocietyCreate)o;

        SocietySelectPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietySelectPanel) as SocietySelectPanel;
        // A create reply reaches the selection panel only while it is active.
        if (panel != null && panel.gameObject.activeSelf)
        {
            panel.doSocietyCreate(retProtocol);
        }
    }

    public void OnProtocol_C2S_SocietyRequest(List<long> guidList)
    {
        rpc.C2S_SocietyRequestByGuid protocol = new rpc.C2S_SocietyRequestByGuid();

        protocol.mGuid.AddRange(guidList);

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyRequestByGuid>(protocol);
    }

    public void OnProtocol_S2C_SocietyRequest(object o)
    {
        rpc.S2C_SocietyRequest retProtocol = (rpc.S2C_SocietyRequest)o;
        // Only Em_Society_CreateMax shows a message; every other result is ignored here.
        EmSocietyResult res = (EmSocietyResult)retProtocol.mRst;
        switch (res)
        {
            case EmSocietyResult.Em_Society_CreateMax:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1570770), 1.0f, true);
                }
                break;
        }
    }

    public void OnProtocol_S2C_SocietyNoticeRequest(object o)
    {
        rpc.S2C_SocietyNoticeRequest retProtocol = (rpc.S2C_SocietyNoticeRequest)o;
        SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
        if (panel != null)
        {
            panel.addRequest(retProtocol.SocietyRequest);
        }
    }

    public void OnProtocol_C2S_SocietySearch(string name)
    {
        rpc.C2S_SocietySearch protocol = new rpc.C2S_SocietySearch();

        protocol.mName = name;

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietySearch>(protocol);
    }

    public void OnProtocol_S2C_SocietySearch(object o)
    {
        rpc.S2C_SocietySearch retProtocol = (rpc.S2C_SocietySearch)o;

        SocietySelectPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietySelectPanel) as SocietySelectPanel;
        if (panel != null && panel.gameObject.activeSelf)
        {
            panel.doSocietySearch(retProtocol);
        }
    }

    public void OnProtocol_C2S_SocietyGetInfo()
    {
        rpc.C2S_SocietyGetInfo protocol = new rpc.C2S_SocietyGetInfo();

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyGetInfo>(protocol);
    }

    public void OnProtocol_S2C_SocietyGetInfo(object o)
    {
        rpc.S2C_SocietyGetInfo retProtocol = (rpc.S2C_SocietyGetInfo)o;

        SocietyPanel.DoOpenPanel(retProtocol);
    }

    public void OnProtocol_S2C_SocietySetGuid(object o)
    {
        rpc.S2C_SocietySetGuid retProtocol = (rpc.S2C_SocietySetGuid)o;

        // Stores the society guid and binds the chat channel CH_Tong to the same guid.
        Account.instance.mSocietyGuid = retProtocol.mGuid;
        ChatMsgManager.Instance.SetChannel(ChannelType.CH_Tong, retProtocol.mGuid);
    }

    public void OnProtocol_C2S_SocietyCommentBoard(string text)
    {
        rpc.C2S_SocietyCommentBoard protocol = new rpc.C2S_SocietyCommentBoard();

        protocol.sContent = text;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyCommentBoard>(protocol);
    }

    public void OnProtocol_S2C_SocietyCommentBoard(object o)
    {
        rpc.S2C_SocietyCommentBoard retProtocol = (rpc.S2C_SocietyCommentBoard)o;

        SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
        if (panel != null && panel.gameObject.activeSelf)
        {
        }
    }

    public void OnProtocol_C2S_SocietyBoardUpdate(string text)
    {
        rpc.C2S_SocietyBoardUpdate protocol = new rpc.C2S_SocietyBoardUpdate();

        protocol.sContent = text;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyBoardUpdate>(protocol);
    }

    public void OnProtocol_S2C_SocietyBoardUpdate(object o)
    {
        rpc.S2C_SocietyBoardUpdate retProtocol = (rpc.S2C_SocietyBoardUpdate)o;

        SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
        if (panel != null && panel.gameObject.activeSelf)
        {
        }
    }

    public void OnProtocol_S2C_SocietyNoticeUpdate(object o)
    {
        rpc.S2C_SocietyNoticeUpdate retProtocol = (rpc.S2C_SocietyNoticeUpdate)o;

        SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
        if (panel != null)
        {
            panel.updateSociety(retProtocol.mSocietyInfo);
        }
    }

    public void OnProtocol_C2S_SocietyAddMemberMsg(string text)
    {
        rpc.C2S_SocietyAddMemberMsg protocol = new rpc.C2S_SocietyAddMemberMsg();

        protocol.sContent = text;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyAddMemberMsg>(protocol);
    }

    public void OnProtocol_S2C_SocietyNoticeAddMemberMsg(object o)
    {
        rpc.S2C_SocietyNoticeAddMemberMsg retProtocol = (rpc.S2C_SocietyNoticeAddMemberMsg)o;

        SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
        if (panel != null)
        {
            panel.addMsg(retProtocol.Guid, retProtocol.memberMsg);
        }
    }

    public void OnProtocol_C2S_SocietyAddMember(List<long> guidList)
    {
        rpc.C2S_SocietyAddMember protocol = new rpc.C2S_SocietyAddMember();

        protocol.mGuid.AddRange(guidList);

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyAddMember>(protocol);
        // The loading layer shows after sending, and OnProtocol_S2C_SocietyAddMember hides it
        // before anything else.
        ShieldingPanel.ShowLoadingLayer(true);
    }

    public void OnProtocol_S2C_SocietyAddMember(object o)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        rpc.S2C_SocietyAddMember retProtocol = (rpc.S2C_SocietyAddMember)o;

        SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
        if (panel != null && panel.gameObject.activeSelf)
        {
            panel.doAgreeRequest(retProtocol);
        }
    }

    public void OnProtocol_S2C_SocietyNoticeAddMember(object o)
    {
        rpc.S2C_SocietyNoticeAddMember retProtocol = (rpc.S2C_SocietyNoticeAddMember)o;
        // Set through SocietyPanel's static method even when no society panel is open; the member
        // count and list update only when the panel exists.
        SocietyPanel.SetAgreedFlag(retProtocol.SocietyMember);
        SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
        if (panel != null)
        {
            panel.setNumber(retProtocol.mCurNum, retProtocol.mMemMax);
            panel.addMember(retProtocol.SocietyMember);
        }
    }

    public void OnProtocol_S2C_SocietyNoticeMemberInfo(object o)
    {
        rpc.S2C_SocietyNoticeMemberInfo retProtocol = (rpc.S2C_SocietyNoticeMemberInfo)o;

        SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
        if (panel != null)
        {
            panel.updateMember(retProtocol.SocietyMember);
        }
    }

    public void OnProtocol_C2S_SocietyDeleRequest(List<long> guidList)
    {
        rpc.C2S_SocietyDeleRequest protocol = new rpc.C2S_SocietyDeleRequest();

        protocol.mGuid.AddRange(guidList);

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyDeleRequest>(protocol);
    }

    public void OnProtocol_C2S_SocietyExist()
    {
        rpc.C2S_SocietyExist protocol = new rpc.C2S_SocietyExist();

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyExist>(protocol);
    }

    public void OnProtocol_S2C_SocietyExist(object o)
    {
        rpc.S2C_SocietyExist retProtocol = (rpc.S2C_SocietyExist)o;
        // Results are compared as ints against the enum values.
        int res = retProtocol.mRst;
        switch (res)
        {
            case (int)EmSocietyResult.Em_Society_InSociety:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1000000761), 1.0f, true);
                }
                break;
        }
    }

    public void OnProtocol_S2C_SocietyNoticeExist(object o)
    {
        rpc.S2C_SocietyNoticeExist retProtocol = (rpc.S2C_SocietyNoticeExist)o;

        // The whole reply object is passed on, not the cast copy.
        SocietyPanel.DoSocietyExist(o);
    }

    public void OnProtocol_C2S_SocietyRelease()
    {
        rpc.C2S_SocietyRelease protocol = new rpc.C2S_SocietyRelease();

        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyRelease>(protocol);
    }

    public void OnProtocol_S2C_SocietyRelease(object o)
    {
        rpc.S2C_SocietyRelease retProtocol = (rpc.S2C_SocietyRelease)o;
        int res = retProtocol.mRst;
        switch (res)
        {
            case (int)EmSocietyResult.Em_Society_InSociety:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1000000761), 1.0f, true);
                }
                break;
        }
    }

    public void OnProtocol_C2S_SocietyDelMem(long guid)
    {
        rpc.C2S_SocietyDelMem protocol = new rpc.C2S_SocietyDelMem();

        protocol.Guid = guid;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyDelMem>(protocol);
    }

    public void OnProtocol_C2S_SocietyAddElder(long guid)
    {
        rpc.C2S_SocietyAddElder protocol = new rpc.C2S_SocietyAddElder();

        protocol.Guid = guid;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyAddElder>(protocol);
    }
    public void OnProtocol_C2S_SocietyDelElder(long guid)
    {
        rpc.C2S_SocietyDelElder protocol = new rpc.C2S_SocietyDelElder();

        protocol.Guid = guid;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyDelElder>(protocol);
    }

    public void OnProtocol_S2C_SocietyDelMem(object o)
    {
        rpc.S2C_SocietyDelMem retProtocol = (rpc.S2C_SocietyDelMem)o;
        int res = retProtocol.mRst;
        // Any result other than Em_Society_InSociety counts as the kick outcome. ShowPanel opens
        // the friend details panel, and the reply goes to the SocietyMemberPanel component on the
        // same object.
        switch (res)
        {
            case (int)EmSocietyResult.Em_Society_InSociety:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1000000761), 1.0f, true);
                }
                break;
            default:
                {
                    FriendDetailsPanel panel = (FriendDetailsPanel)UIManager.Instance.ShowPanel(ePanelType.FriendDetailsPanel);
                    if (panel != null)
                    {
                        SocietyMemberPanel spanel = panel.GetComponent<SocietyMemberPanel>();
                        spanel.doKickMember(retProtocol);
                    }
                }
                break;
        }
    }

    public void OnProtocol_C2S_SocietyTransfer(long guid)
    {
        rpc.C2S_SocietyTransfer protocol = new rpc.C2S_SocietyTransfer();

        protocol.Guid = guid;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyTransfer>(protocol);
    }

    public void OnProtocol_S2C_SocietyTransfer(object o)
    {
        rpc.S2C_SocietyTransfer retProtocol = (rpc.S2C_SocietyTransfer)o;
        int res = retProtocol.mRst;
        // Same split as the kick handler, with the reply passed to the chairman-switch handling.
        switch (res)
        {
            case (int)EmSocietyResult.Em_Society_InSociety:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1000000761), 1.0f, true);
                }
                break;
            default:
            {
                FriendDetailsPanel panel = (FriendDetailsPanel)UIManager.Instance.ShowPanel(ePanelType.FriendDetailsPanel);
                if (panel != null)
                {
                    SocietyMemberPanel spanel = panel.GetComponent<SocietyMemberPanel>();
                    spanel.doSwitchChairman(retProtocol);
                }
            }
            break;
        }
    }

    public void OnProtocol_S2C_GetPlayerInfo(object o)
    {
        rpc.S2C_GetPlayerInfo retProtocol = (rpc.S2C_GetPlayerInfo)o;

        // A failed lookup shows popup 0 and nothing else.
        if (retProtocol.bRst == false)
        {
            MsgManager.Instance.ShowPopMsg(0);
            return;
        }

        // The panel is shown before FriendDetails is filled; Init runs only after every field is
        // stored.
        FriendDetailsPanel fdp = (FriendDetailsPanel)UIManager.Instance.ShowPanel(ePanelType.FriendDetailsPanel);

        FriendDetails.Instance.Account = retProtocol.Account;
        FriendDetails.Instance.mAccountGuid = retProtocol.AccountGuid;
        FriendDetails.Instance.mAccountName = retProtocol.AccountName;
        FriendDetails.Instance.mJob = retProtocol.Job;
        FriendDetails.Instance.mLevel = retProtocol.mLevel;
        FriendDetails.Instance.mIsOnline = retProtocol.IsOnline;
        FriendDetails.Instance.mClothInfo = retProtocol.c_Info;
        FriendDetails.Instance.mQuality = retProtocol.quality;
        FriendDetails.Instance.mVipLevel = retProtocol.VipLevel;

        if (fdp  != null)
        {
            // For the accounts this Util check flags, the account prefix is stripped and user info
            // is fetched through ntModule under a loading layer. Init runs at once below with the
            // stored info, and runs again inside the callback when the lookup succeeds.
            if (Util.IsMoMoAccount(retProtocol.Account))
            {
                ShieldingPanel.ShowLoadingLayer(true);
                string momoID = Util.TrimBegin(FriendDetails.Instance.Account, "momo_");
                GameClient.instance.GetMoMoUserInfo(momoID, delegate(string jsonStr)
                    {
                        ShieldingPanel.ShowLoadingLayer(false);
                        JSONObject retJson = new JSONObject(jsonStr);
                        // The lookup counts as successful only when an "error" key is present with
                        // an empty value and the entry under the id is non-empty. Otherwise only
                        // the loading layer is hidden, and the earlier Init stands.
                        if (retJson.keys.Contains("error") && string.IsNullOrEmpty(retJson["error"].Value))
                        {
                            if (retJson.keys.Contains(momoID) && !string.IsNullOrEmpty(retJson[momoID].Value))
                            {
                                FriendDetails.Instance.MomoInfo = retJson[momoID];
                                fdp.Init(FriendDetails.Instance.MomoInfo, FriendDetails.Instance.mLevel, FriendDetails.Instance.mAccountName, FriendDetails.Instance.mJob, FriendDetails.Instance.mQuality, FriendDetails.Instance.mClothInfo, FriendDetails.Instance.mIsOnline, FriendDtlType.Friendship, FriendDetails.Instance.mVipLevel);
                            }
                        }
                    });
            }
            fdp.Init(FriendDetails.Instance.MomoInfo, FriendDetails.Instance.mLevel, FriendDetails.Instance.mAccountName, FriendDetails.Instance.mJob, FriendDetails.Instance.mQuality, FriendDetails.Instance.mClothInfo, FriendDetails.Instance.mIsOnline, FriendDtlType.Friendship, FriendDetails.Instance.mVipLevel);
        }
    }

    public void OnProtocol_S2C_SocietyNoticeHaveRequest(object o)
    {
        rpc.S2C_SocietyNoticeHaveRequest retProtocol = (rpc.S2C_SocietyNoticeHaveRequest)o;

        // The request flag is stored statically, and the society icon is updated from it.
        SocietyPanel.HaveRequestFlag = retProtocol.mRequest;
        SocietyPanel.SetNewIconOfSociety();
    }

    public void OnProtocol_S2C_SocietyAddElder(object o)
    {
        rpc.S2C_SocietyAddElder retProtocol = (rpc.S2C_SocietyAddElder)o;

        FriendDetailsPanel fdp = (FriendDetailsPanel)UIManager.Instance.GetPanel(ePanelType.FriendDetailsPanel);

        // The result is compared against values from two enums. ESR_ElderLimit shows a box with
        // mparam1 as its parameter.
        switch (retProtocol.mRst)
        {
            case (int)EmSocietyResult.Em_Society_InSociety:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1000000761), 1.0f, true);
                }
                break;
            case (int)EmSocietyResult.Em_Society_Success:
                {
                    if (fdp)
                    {
                        fdp.OnClick_SetDelElderBtn();
                    }
                }
                break;
            case (int)rpc.ESocietyResult.ESR_ElderLimit:
                {
                    MsgBox.Show(Language.Lang(1571251, retProtocol.mparam1), new OneParamCallback<string>(MsgBox.Null));
                }
                break;
        }
    }

    public void OnProtocol_S2C_SocietyDelElder(object o)
    {
        rpc.S2C_SocietyDelElder retProtocol = (rpc.S2C_SocietyDelElder)o;

        FriendDetailsPanel fdp = (FriendDetailsPanel)UIManager.Instance.GetPanel(ePanelType.FriendDetailsPanel);

        switch (retProtocol.mRst)
        {
            case (int)EmSocietyResult.Em_Society_InSociety:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1000000761), 1.0f, true);
                }
                break;
            case (int)EmSocietyResult.Em_Society_Success:
                {
                    if (fdp)
                    {
                        fdp.OnClick_SetAddElderBtn();
                    }
                }
                break;
        }
    }

    public void OnProtocol_S2C_SetCurTime(object o)
    {
        rpc.S2C_SetCurTime protocol = (rpc.S2C_SetCurTime)o;

        // The server time is forwarded to GlobalManager only when the reply is non-null.
        if (protocol != null)
        {
            GlobalManager.Instance.SetTime(protocol.curTime);
        }
    }

    #region 公会冒险
    // 接收活动时间
    public void OnSocAdOpenTime(object o)
    {
        S2C_SocAdOpenTime retProtocol = (S2C_SocAdOpenTime)o;
        // Passes the adventure opening time to the room panel's static setter.
        SocietyRoomPanel.SetActivityTime(retProtocol.openTime);
    }

    /// <summary>
    /// 发送请求进入公会冒险大厅
    /// </summary>
    public void EnterSocietyAdHall()
    {
        C2S_EnterSocietyAdHall protocol = new C2S_EnterSocietyAdHall();

        CydaVik.UnityNetWork.instance.SendRPC<C2S_EnterSocietyAdHall>(protocol);
    }

    public void OnEnterSocietyAdHall(object o)
    {
        S2C_EnterSocietyAdHall retProtocol = (S2C_EnterSocietyAdHall)o;
        SocietyRoomPanel.DoOpenPanel(retProtocol);
    }

    /// <summary>
    /// 收到推送的创建更新房间的信息
    /// </summary>
    /// <param name="o"></param>
    public void OnSocietyAdUpdate(object o)
    {
        S2C_SocietyAdUpdate retProtocol = (S2C_SocietyAdUpdate)o;
        SocietyRoomPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyRoomPanel) as SocietyRoomPanel;
        // If the room panel exists but is hidden, the handler and its payload are queued with
        // addEvent so they can run again later. With no panel at all, the update is dropped.
        if (panel != null)
        {
            if(panel.gameObject.activeSelf)
            {
                panel.updateRecommendPanel(retProtocol);
            }
            else
            {
                panel.addEvent(OnSocietyAdUpdate, o);
            }
        }
    }

    /// <summary>
    /// 发送请求离开公会冒险大厅
    /// </summary>
    public void LeaveSocietyAdHall()
    {
        C2S_LeaveSocietyAdHall protocol = new C2S_LeaveSocietyAdHall();

        CydaVik.UnityNetWork.instance.SendRPC<C2S_LeaveSocietyAdHall>(protocol);
    }

    /// <summary>
    /// 发送请求创建公会冒险房间
    /// </summary>
    public void CreateSocietyAdRoom(int nDungeonID)
    {
        // Asks the server to create a society adventure room for the given dungeon.
        // OnCreateSocietyAdRoom passes the reply to the room panel only while it is active.
        C2S_SocietyCreateAdRoom protocol = new C2S_SocietyCreateAdRoom();

        protocol.dungeonID = nDungeonID;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_SocietyCreateAdRoom>(protocol);
    }

    public void OnCreateSocietyAdRoom(object o)
    {
        S2C_SocietyCreateAdRoom retProtocol = (S2C_SocietyCreateAdRoom)o;
        SocietyRoomPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyRoomPanel) as SocietyRoomPanel;
        if(panel != null && panel.gameObject.activeSelf)
        {
            panel.doCreateRoom(retProtocol);
        }
    }

    /// <summary>
    /// 发送请求加入公会冒险房间
    /// </summary>
    public void SocietyEnterAdRoom(int nRoomID)
    {
        // Asks to join a room by id; the answer comes back through OnSocietyEnterAdRoom.
        C2S_SocietyEnterAdRoom protocol = new C2S_SocietyEnterAdRoom();

        protocol.roomID = nRoomID;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_SocietyEnterAdRoom>(protocol);
    }

    public void OnSocietyEnterAdRoom(object o)
    {
        // Hidden for every result, before the result is examined.
        ShieldingPanel.ShowLoadingLayer(false);
        S2C_SocietyEnterAdRoom retProtocol = (S2C_SocietyEnterAdRoom)o;
        Debug.Log("进入公会： " + retProtocol.result);
        switch (retProtocol.result)
        {
            // After a successful entry, the reply goes to the room panel if it is active;
            // otherwise the adventure panel is opened directly.
            case ESocietyEnterAdRoom.ESER_Ok:
                {
                    SocietyRoomPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyRoomPanel) as SocietyRoomPanel;
                    if(panel != null && panel.gameObject.activeSelf)
                    {
                        panel.onEnterRoom(retProtocol);
                    }
                    else
                    {
                        SocietyAdventurePanel.OpenPanelFromOther();
                    }
                    
                    break;
                }

            // Some results share a message: an invalid id and a room in a fight show the same
            // text, as do an uncleared previous dungeon and a level limit.
            case ESocietyEnterAdRoom.ESER_IdInvalid:
            case ESocietyEnterAdRoom.ESER_InFighting:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1570666), 1.0f, true);
                    break;
                }

            case ESocietyEnterAdRoom.ESER_MemberLimit:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1570635), 1.0f, true);
                    break;
                }

            case ESocietyEnterAdRoom.ESER_AdTimesLimit:
                {
                    // Running out of attempts leads to the purchase offer in onClick_Buy.
                    onClick_Buy();
                    break;
                }

            case ESocietyEnterAdRoom.ESER_AlreadyInAdRoom:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1570669), 1.0f, true);
                    break;
                }
            case ESocietyEnterAdRoom.ESER_NotSocietyMember:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1570969), 1.0f, true);
                    break;
                }

            case ESocietyEnterAdRoom.ESER_CurrencyNotEnough:
                {
                    // The message takes no parameters, so an empty array is passed.
                    MsgManager.Instance.ShowPopMsg(1570931, new object[]{
                    });
                    break;
                }

            case ESocietyEnterAdRoom.ESER_PreDungeonNotPass:
            case ESocietyEnterAdRoom.ESER_LevelLimit:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1571001), 1.0f, true);
                    break;
                }

            // Other results are only logged.
            default:
                Debug.Log("EnterRoom Error : " + retProtocol.result);
                break;
        }
    }

    public void onClick_Buy()
    {
        // At the highest VIP level only a message is shown. Otherwise, a box offers a confirm
        // button whose callback doBuy opens the shop on the gem tab.
        if (VipConfig.Instance.IsMax(Account.instance.VipInfo.VipLevel))
        {
            MsgPopPanel.PopMsg(Language.Lang(1570667), 1.0f, true);
        }
        else
        {
            MsgBox.Show(Language.Lang(1570663), new OneParamCallback<string>(MsgBox.Null), Language.Lang(1570664), new OneParamCallback<string>(doBuy), Language.Lang(1570665));
        }
    }

    void doBuy(string id)
    {
        ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        shopPanel.ShowSub(Goods.SubShopType.Gem);
    }

    public void SocietyAdSelectRole(int nRoleIdx)
    {
        C2S_SocAdSelectRole protocol = new C2S_SocAdSelectRole();

        protocol.roleIdx = nRoleIdx;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_SocAdSelectRole>(protocol);
    }

    public void OnSocietyAdSelectRole(object o)
    {
        // The selection is passed to the adventure panel only while that panel is active.
        S2C_SocAdSelectRole retProtocol = (S2C_SocAdSelectRole)o;

        SocietyAdventurePanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyAdventurePanel) as SocietyAdventurePanel;
        if (panel != null && panel.gameObject.activeSelf)
        {
            panel.doSelectPartner(retProtocol);
        }
    }

    public void OnSocietyAdRoomMembers(object o)
    {
        S2C_SocAdRoomMembers retProtocol = (S2C_SocAdRoomMembers)o;
        
        // Member lists go to a static method, so they are applied even when no panel is open.
        SocietyAdventurePanel.UpdateMembers(retProtocol);
    }

    public void SocietyLeaveAdRoom()
    {
        C2S_SocietyLeaveAdRoom protocol = new C2S_SocietyLeaveAdRoom();

        CydaVik.UnityNetWork.instance.SendRPC<C2S_SocietyLeaveAdRoom>(protocol);
    }

    public void KickAdRoomMember(int nMemberPlayerIdx)
    {
        C2S_KickSocAdRoomMember protocol = new C2S_KickSocAdRoomMember();
        protocol.playerIdx = nMemberPlayerIdx;

        CydaVik.UnityNetWork.instance.SendRPC<C2S_KickSocAdRoomMember>(protocol);
    }

    public void OnKickAdRoomMember(object o)
    {
        S2C_KickSocAdRoomMember retProtocol = (S2C_KickSocAdRoomMember)o;
        SocietyAdventurePanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyAdventurePanel) as SocietyAdventurePanel;
        if (panel != null && panel.gameObject.activeSelf)
        {
            panel.doKickPartner(retProtocol);
        }
    }

    public void OnByKickSocAdRoom(object o)
    {
        S2C_ByKickSocAdRoom retProtocol = (S2C_ByKickSocAdRoom)o;
        SocietyAdventurePanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyAdventurePanel) as SocietyAdventurePanel;
        if (panel != null && panel.gameObject.activeSelf)
        {
            panel.doByKickPartner(retProtocol);
        }
    }

    public void SocietyAdRecruit()
    {
        C2S_SocAdRecruit protocol = new C2S_SocAdRecruit();

        CydaVik.UnityNetWork.instance.SendRPC<C2S_SocAdRecruit>(protocol);
    }
    public void OnSocAdTimes(object o)
    {
        // Uses the same queue-when-hidden pattern as OnSocietyAdUpdate.
        S2C_SocAdTimes retProtocol = (S2C_SocAdTimes)o;
        SocietyRoomPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyRoomPanel) as SocietyRoomPanel;
        if (panel != null)
        {
            if (panel.gameObject.activeSelf)
            {
                panel.updateCommon(retProtocol.typeTimes);
            }
            else
            {
                panel.addEvent(OnSocAdTimes, o);
            }
        }
    }
    #endregion

    public void OnDungeonWinWave(object o)
    {
        S2C_DungeonWinWave retProtocol = (S2C_DungeonWinWave)o;
        // Stored statically for the infinite selection panel to read.
        InfiniteSelectPanel.DungeonWinWave = retProtocol;
    }

    public void OnDungeonSkipWaveTimes(object o)
    {
        S2C_DungeonSkipWaveTimes retProtocol = (S2C_DungeonSkipWaveTimes)o;

        // Stored statically first, then the VIP info is redrawn if the infinite panel exists.
        InfinitePanel.SkipWaveTimes = retProtocol;

        InfinitePanel stage = UIManager.Instance.GetPanel(ePanelType.InfinitePanel) as InfinitePanel;
        if(stage)
        {
            stage.updateVipInfo();
        }
    }

    //公会boss相关
    public void OnTeamBossTimes(object o)
    {
        rpc.S2C_TeamBossTimes retProtocol = (rpc.S2C_TeamBossTimes)o;
        // Free attempts are the limit minus the used attempts: a limit of 5 with 2 used leaves 3.
        Account.instance.mBossFreeTimes = retProtocol.timesLimit - retProtocol.usedTimes;
        Account.instance.mBossTimesLimit = retProtocol.timesLimit;
        
    }

    // 掉落推送
    public void OnShowObjects(object o)
    {
        rpc.S2C_ShowObjects retProtocol = (rpc.S2C_ShowObjects)o;

        // Each reward is queued with its converted type, id and amount. All of them are then shown
        // in one call after the loop.
        for (int i = 0; i < retProtocol.showObjects.Count; i++)
        {
            rpc.RewardObject item = retProtocol.showObjects[i];
            RewardPopManager.Instance.AddPopReward((int)RewardPopManager.convertType(item.RewardType), item.Id, item.Num);
        }

        RewardPopManager.Instance.ShowPopReward();
    }

    public void GetMoMoUserInfo(string id, OneParamCallback<string> handler)
    {
        // Needs both a non-empty id and a handler. ntModule is called directly, so it must be
        // attached. Each missing input gets its own log line.
        if (!string.IsNullOrEmpty(id) && handler != null)
        {
            ntModule.getUserInfoWithUserID(id, handler.Invoke);
        }
        else if (!string.IsNullOrEmpty(id) && handler == null)
        {
            Debug.Log("GetMoMoUserInfo handler is null");
        }
        else
        {
            Debug.Log("GetMoMoUserInfo momo id is null or empty");
        }
    }

    public void GetMoMoUserList(List<string> listId, OneParamCallback<string> handler)
    {
        // listId must not be null. An empty list or a missing handler only logs; otherwise the ids
        // are sent as the JSON built by GetMoMoIdsString.
        if (listId.Count > 0 && handler != null)
        {
            ntModule.getUserListWithUserIDs(GetMoMoIdsString(listId), handler.Invoke);
        }
        else
        {
            Debug.Log("GetMoMoUserInfo handler is null or listId.Count <= 0");
        }
    }

    #region 开服有礼

    // 等级奖励
    public void OnProtocol_C2S_OpenServiceActivities()
    {
        // Requests the opening-event data; the reply opens PrizePanel through
        // OnProtocol_S2C_OpenServiceActivities.
        C2S_OpenServiceActivities protocol = new C2S_OpenServiceActivities();
        CydaVik.UnityNetWork.instance.SendRPC<C2S_OpenServiceActivities>(protocol);
    }

    public void OnProtocol_S2C_OpenServiceActivities(object o)
    {
        S2C_OpenServiceActivities protocol = (S2C_OpenServiceActivities)o;
        PrizePanel.DoOpenPanel(protocol.achievement);
    }

    public void OnProtocol_S2C_ModifyOpenServiceActivities(object o)
    {
        S2C_ModifyOpenServiceActivities protocol = (S2C_ModifyOpenServiceActivities)o;
        PrizePanel.ModifyPrize(protocol.achievement);
    }

    public void OnProtocol_C2S_GetActivitieRewards(int activitieID)
    {
        // Claims the reward for one activity id; the reply is passed to PrizePanel if it exists.
        C2S_GetActivitieRewards protocol = new C2S_GetActivitieRewards();
        protocol.ActivitieID = activitieID;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_GetActivitieRewards>(protocol);
    }


    public void OnProtocol_S2C_GetActivitieRewards(object o)
    {
        S2C_GetActivitieRewards protocol = (S2C_GetActivitieRewards)o;

        PrizePanel panel = UIManager.Instance.GetPanel(ePanelType.PrizePanel) as PrizePanel;
        if (panel != null)
        {
            panel.DoGetPrize(protocol);
        }
    }

    #endregion

    public void OnProtocol_S2C_FeedInfo(object o)
    {
        ShieldingPanel.ShowLoadingLayer(false);

        rpc.S2C_FeedInfo protocol = (rpc.S2C_FeedInfo)o;
        // The feed info is stored before the panel is shown, because Init reads it from the
        // player.
        Account.instance.mPlayer.feedInfo = protocol;

        PartnerUpgradePanel panel = UIManager.Instance.ShowPanel(ePanelType.PartnerUpgradePanel) as PartnerUpgradePanel;
        panel.Init();
    }

    public string GetMoMoIdsString(List<string> listId)
    {
        // Builds the id list as JSON: ["a","b"] becomes {"users":["a","b"]}, and an empty list
        // becomes {"users":[]}. Ids are inserted without escaping.
        string result = "{\"users\":[";

        // The trailing comma is removed only when at least one id was written; with no ids, the
        // cut would remove the "[" instead.
        if (listId.Count > 0)
        {
            foreach (string id in listId)
            {
                result += "\"" + id + "\",";
            }
            // 去掉最后一个逗号
            result = result.Substring(0, result.Length - 1);
        }

        result += "]}";
        return result;
    }

    #region smelt

    public void SmeltPet(int roleId)
    {
        // Sends the role index to smelt; OnSmeltPet handles the reply.
        C2S_SmeltPet proto = new C2S_SmeltPet();
        proto.RoleIdx = roleId;

        CydaVik.UnityNetWork.instance.SendRPC<C2S_SmeltPet>(proto);
    }

    public void OnSmeltPet(object o)
    {
        S2C_SmeltPet proto = (S2C_SmeltPet)o;
        // Success closes the smelt panel and redraws only the smelted role's entry in the partner
        // panel. Three failure results share popup 0, a full bag has its own message, and any
        // other result is ignored.
        switch (proto.result)
        {
            case ESmeltPetResult.ESmeltPet_Ok:
                {
                    UIManager.Instance.ClosePanel(ePanelType.SmeltPanel);

                    if (UIManager.Instance.hasPanel(ePanelType.PartnerPanel))
                    {
                        PartnerPanel panel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;

                        Role targetRole = Account.instance.mPlayer.getRoleByIdx(proto.RoleIdx);
                        PartnerData newdata = new PartnerData();

                        // 更新当前列表
                        newdata.RoleToPartner(targetRole);
                        panel.freshOneItem(newdata);
                    }
                }
                break;
            case ESmeltPetResult.ESmeltPet_Unknown:
                {
                    MsgManager.Instance.ShowPopMsg(0);
                }
                break;
            case ESmeltPetResult.ESmeltPet_PetInvalid:
                {
                    MsgManager.Instance.ShowPopMsg(0);
                }
                break;
            case ESmeltPetResult.ESmeltPet_LevelTooLow:
                {
                    MsgManager.Instance.ShowPopMsg(0);
                }
                break;
            case ESmeltPetResult.ESmeltPet_BagSpaceNotNotEnough:
                {
                    MsgManager.Instance.ShowPopMsg(1571070);
                }
                break;
        }
    }
    #endregion

    #region Activity Protocol

    public void OnProtocol_C2S_ActivityDaily()
    {
        // The daily-welfare requests use the rpc_script protocol types, not the rpc ones.
        rpc_script.C2S_DayWelfareInfo protocol = new rpc_script.C2S_DayWelfareInfo();

        CydaVik.UnityNetWork.instance.SendRPC<rpc_script.C2S_DayWelfareInfo>(protocol);
    }

    public void OnProtocol_C2S_GetActivityDaily(rpc_script.EDayWelfareType type)
    {
        rpc_script.C2S_GetDayWelfare protocol = new rpc_script.C2S_GetDayWelfare();

        protocol.WelfareType = type;

        CydaVik.UnityNetWork.instance.SendRPC<rpc_script.C2S_GetDayWelfare>(protocol);
    }

    #endregion

    public void OnProtocol_S2C_UseItem(object o)
    {
        rpc.S2C_UseItem retProtocol = (rpc.S2C_UseItem)o;
        RolesInfoPanel panel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel) as RolesInfoPanel;
        // The item-use result is passed on only while the role info panel is active.
        if (panel != null && panel.gameObject.activeSelf)
        {
            panel.handleUseItem(retProtocol);
        }
    }
}
