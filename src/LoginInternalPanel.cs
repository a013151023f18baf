/*
 * Login screen. Awake sets localized labels, version and server, and hides the input groups. On
 * later visits it fades the shield, and it keeps a loading layer up until the Lua script reports
 * finished. Start creates a UI actor, reads the saved credentials and picks a status: with
 * UseSwitchAccount, it is NewGame or ContinueGame depending on the saved name; otherwise it is
 * Normal, which shows the account buttons and loads a random login map. The start paths save the
 * config and set Global.initState to Init_ConnectGameServer; LoginCallback then closes the panel
 * and removes the map.
 */
using UnityEngine;
using System;

public class LoginInternalPanel : ViewPanel
{
    public const string NAME = "LoginInternalPanel";

    public UIEventListener m_startEvent;
    public UILabel namelabel, passwordlabel;
    public GameObject
        m_nameobj,
        m_passwordobj,
        m_startobj,
        m_newaccountobj,
        m_background,
        m_border,
        m_frontBg,
        m_logo,
        m_prompt,
        m_copyright,
        m_accounts,
        m_normal_accounts,
        m_normal_switch_account,
        m_multy_accounts,
        m_MainFrame,
        m_LoginWithQQ,
        m_LoginWithWeiXin;

    private LoginInternalStatus mStatus;
    /// <summary>
    /// Credentials kept in sync from the labels by OnChangeName and OnChangePassword;
    /// OnStartHandler validates and stores them.
    /// </summary>
    private string _name,
        _password;
    /// <summary>
    /// Created in Start; SwitchToNormal and SwitchToSwitchAccount hide it, so they need Start to
    /// have run.
    /// </summary>
    private Game2D.Actor _Actor = null;

    public UILabel m_Account;
    public UILabel m_Password;
    public UILabel m_Start;
    public UILabel m_login_game;
    public UILabel ServerLabel;
    public UILabel VersionLabel;
    public UILabel IPLabel;
    public GameObject SwitchAccountPanel;
    public UIInput newAccount;
    public UIInput newPassword;

    /// <summary>
    /// Makes delayStart act only once per panel instance.
    /// </summary>
    bool delayStartFlag;

    /// <summary>
    /// One entry per pool, so the random pick always returns the same map for a given time of day.
    /// </summary>
    string[] dayMapIdPool = new string[] { "Login1" };
    string[] nightMapIdPool = new string[] { "Login2" };
    string mapId = string.Empty;

    /// <summary>
    /// Static across instances: the first Awake skips the fade, and later Awakes run it.
    /// </summary>
    static private bool isFirst = true;

    public LoginInternalPanel() { }
   

    string getRandomMap()
    {
        // Hours 8 through 17 use the day pool. For example, hour 18 falls to night.
        int nowhour = System.DateTime.Now.Hour;
        string[] mapPool;
        if (nowhour >= 8 && nowhour < 18)
        {
            mapPool = dayMapIdPool;
        }
        else
        {
            mapPool = nightMapIdPool;
        }
        // The integer Random.Range excludes its maximum, so the index is always within the pool.
        return mapPool[UnityEngine.Random.Range(0, mapPool.Length)];
    }
    public void updateServerButton()
    {
        if (Global.curServerItem != null)
        {
            ServerLabel.text = Global.curServerItem.Name;
        }
    }

    public void updateLoginBtnText()
    {
        // When logged in, a TX account shows the login and server buttons and hides QQ and WeiXin;
        // when not logged in, the reverse applies.
        if (GameClient.instance.ntModule.isLogined)
        {
            m_login_game.text = Language.Lang(1510050);
            if (InitGame.instance.accountType == payrpc.EAccountType.EAT_TX)
            {
                m_login_game.transform.parent.gameObject.SetActive(true);
                ServerLabel.transform.parent.gameObject.SetActive(true);
                m_LoginWithQQ.gameObject.SetActive(false);
                m_LoginWithWeiXin.gameObject.SetActive(false);
                MovePanelIn(m_normal_switch_account);
            }
        }
        else
        {
            m_login_game.text = Language.Lang(1570908);
            if (InitGame.instance.accountType == payrpc.EAccountType.EAT_TX)
            {
                m_login_game.transform.parent.gameObject.SetActive(false);
                ServerLabel.transform.parent.gameObject.SetActive(false);
                m_LoginWithQQ.gameObject.SetActive(true);
                m_LoginWithWeiXin.gameObject.SetActive(true);
                MovePanelOut(m_normal_switch_account);
            }
        }
    }
    private bool IsOk()
    {
        // Polled by the MyTimer condition set up in Awake.
        return LuaScriptBehaviour.instance.finished;
    }

    void Awake()
    {
        MusicManager.Instance.PlayBGM("BGM_Title", true);
        m_Account.text = Language.Lang(1510052);
        m_Password.text = Language.Lang(1510053);
        m_Start.text = Language.Lang(1510051);
        VersionLabel.text = Language.Lang(1570280) + " " + Global.version;
        updateServerButton();


        // The status stays Unknown until Start assigns it.
        mStatus = LoginInternalStatus.LS_Unknown;
        SwitchToNothing();

        if (!isFirst)
        {
            // The shield fades in from 0 to 1 over 0.1s, then out from 1 to 0 over 0.2s after a
            // 0.15s delay.
            ShieldingPanel.FadeShielding(0, 1, 0.1f, 0);
            ShieldingPanel.FadeShielding(1, 0, 0.2f, 0.15f);
        }
        isFirst = false;


        IPLabel.text = "IP: " + Global.curServerItem.Ip;
        // The loading layer shows only while the Lua script is unfinished; MyTimer hides it once
        // IsOk returns true.
        ShieldingPanel.ShowLoadingLayerEx(!this.IsOk(), 0.0f, 0.85f, false);
        MyTimer.SetCondition(base.gameObject, new System.Func<bool>(this.IsOk), new OneParamCallback<object>((System.Object param) => {
            ShieldingPanel.ShowLoadingLayer(false);
        }), null);
    }

    public override void Open()
    {
        base.Open();
        // Open and Close also toggle the GameObject's active state, besides the base behavior.
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
    }

    public override void Close()
    {
        base.Close();
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// No animation: MovePanelIn and MovePanelOut only set the object active or inactive.
    /// </summary>
    public void MovePanelIn(GameObject obj)
    {
        obj.SetActive(true);       
    }

    public void MovePanelOut(GameObject obj)
    {
        obj.SetActive(false);       
    }

    public void SwitchToNothing()
    {
        MovePanelOut(m_nameobj);
        MovePanelOut(m_passwordobj);
        MovePanelOut(m_startobj);
        MovePanelOut(m_newaccountobj);
    }

    public void SwitchToNewGame()
    {
        MovePanelIn(m_nameobj);
        MovePanelIn(m_passwordobj);
        MovePanelIn(m_startobj);
        MovePanelOut(m_newaccountobj);
    }

    public void SwitchToContinueGame()
    {
        // Fills the labels with the saved credentials before showing the input groups.
        namelabel.text = _name;
        passwordlabel.text = _password;
        MovePanelIn(m_startobj);
        MovePanelIn(m_passwordobj);
        MovePanelIn(m_nameobj);
        MovePanelOut(m_newaccountobj);
        IPLabel.gameObject.SetActive(true);
    }

    public void SwitchToNormal()
    {
        // The switch-account button follows InitGame's SwitchAccountBtnStatus.
        if (!InitGame.instance.SwitchAccountBtnStatus)
        {
            MovePanelOut(m_normal_switch_account);
        }
        else
            MovePanelIn(m_normal_switch_account);
        MovePanelIn(m_startobj);

        MovePanelOut(m_passwordobj);
        MovePanelOut(m_nameobj);
        MovePanelOut(m_newaccountobj);
        MovePanelOut(m_startobj);
        MovePanelOut(m_background);
        MovePanelOut(m_frontBg);       
        MovePanelOut(_Actor.gameObject);
        MovePanelOut(m_copyright);
        MovePanelOut(m_prompt);
        MovePanelIn(m_logo);
        MovePanelIn(m_accounts);
        MovePanelIn(m_normal_accounts);
        SceneManager.instance.scene.gameObject.SetActive(true);
        m_MainFrame.SetActive(false);

        // A new random login map is added; LoginCallback removes it by mapId.
        mapId = getRandomMap();
        SceneManager.instance.AddMap(mapId, true);
    }

    public void SwitchToSwitchAccount()
    {
        MovePanelIn(m_startobj);

        MovePanelOut(m_passwordobj);
        MovePanelOut(m_nameobj);
        MovePanelOut(m_newaccountobj);
        MovePanelOut(m_startobj);
        MovePanelOut(m_background);
        MovePanelOut(m_frontBg);
        MovePanelOut(_Actor.gameObject);
        MovePanelOut(m_copyright);
        MovePanelOut(m_prompt);
        MovePanelIn(m_logo);
        MovePanelIn(m_accounts);
        MovePanelIn(m_multy_accounts);
        SceneManager.instance.scene.gameObject.SetActive(true);
        m_MainFrame.SetActive(false);

        mapId = getRandomMap();
        SceneManager.instance.AddMap(mapId, true);

        IPLabel.gameObject.SetActive(true);
    }

    void Start()
    {
        // Actor data for the login-screen figure, created at a fixed UI position.
        Game2D.ActorVo vo = new Game2D.ActorVo();
        vo.id = 1;
        vo.level = 2;
        vo.position = 2;       
        Vector3 pos = new Vector3(-362,-112,0);
        _Actor = Game2D.SceneController.instance.CreateActorUI(vo, gameObject, pos, true, true);
        m_startEvent.onClick += OnStartHandler;

        _name = ConfigManager.Instance.Username;
        _password = ConfigManager.Instance.Password;
        // With UseSwitchAccount, a null or empty saved name leads to NewGame, otherwise
        // ContinueGame; without it, the status is Normal.
        if (InitGame.instance.UseSwitchAccount)
        {
            if (_name == null || _name == string.Empty)
            {
                mStatus = LoginInternalStatus.LS_NewGame;
            }
            else
            {
                mStatus = LoginInternalStatus.LS_ContinueGame;
            }
        }
        else
        {
            mStatus = LoginInternalStatus.LS_Normal;
        }

        switch (mStatus)
        {
            case LoginInternalStatus.LS_NewGame:
                SwitchToNewGame();
                break;
            case LoginInternalStatus.LS_ContinueGame:
                SwitchToContinueGame();
                break;
            case LoginInternalStatus.LS_SwitchAccount:
                SwitchToSwitchAccount();
                break;
            case LoginInternalStatus.LS_Normal: 
                SwitchToNormal();
                break;
        }     
    }

    /// <summary>
    /// Registered by OnStartHandler on the non-switch path; clears mapId after removing the map.
    /// </summary>
    void LoginCallback()
    {
        UIManager.Instance.ClosePanel(ePanelType.LoginInternalPanel);
        SceneManager.instance.RemoveMap(mapId);
        mapId = string.Empty;
    }

    void OnStartHandler(GameObject obj)
    {
        // Saves the config before either path.
        ConfigManager.Instance.SaveConfig();
        if (InitGame.instance.UseSwitchAccount == false)
        {
            // The non-switch path skips name and password checks, registers LoginCallback and then
            // moves the init state.
            ShieldingPanel.ShowLoadingLayerEx(true, 0, 0.4f, true); ;
            GameClient.instance.setLoginCallback(LoginCallback);          
            Global.initState = InitState.Init_ConnectGameServer;
            return;
        }

        // The name must be 1 to 8 characters long. For example, "abcdefghi" (9 characters) is
        // rejected.
        if (string.IsNullOrEmpty(_name) || _name.Length > 8)
        {
            MsgManager.Instance.ShowMsg(0, obj);
            Debug.Log("用户名不能为空或名字过长");
            return;
        }
        if (string.IsNullOrEmpty(_password))
        {
            MsgManager.Instance.ShowMsg(0, obj);
            Debug.Log("密码不能为空");
            return;
        }
        InitGame.instance.account = _name;
        InitGame.instance.password = _password;
        // The server URL comes from the current server's IP.
        InitGame.instance.serverUrl = Global.curServerItem.Ip;

        ConfigManager.Instance.Username = _name;
        ConfigManager.Instance.Password = _password;
        ConfigManager.Instance.SaveConfig();

        ShieldingPanel.ShowLoadingLayer(true);
   
        // Setting initState hands control to the connection flow.
        Global.initState = InitState.Init_ConnectGameServer;
    }

    void OnStart(object param = null)
    {
        OnStartHandler(m_startobj);
    }

    public void OnNewAccount()
    {
        // Without the SDK, a random test name is stored, from test_0 to test_999999998, and the
        // panel closes with a 0.6s animation.
        if (InitGame.instance.UseSDK == false)
        {
            Global.initState = InitState.Init_ConnectGameServer;
            UIManager.Instance.ClosePanelByAnim(ePanelType.LoginInternalPanel, 0.6f);
            ConfigManager.Instance.Username = string.Format("test_{0}", UnityEngine.Random.Range(0, 999999999));
            ConfigManager.Instance.SaveConfig();
            return;
        }
    }

    public void OnChangeName()
    {
        _name = namelabel.text;
    }
    public void OnChangePassword()
    {
        _password = passwordlabel.text;
    }

    void delayStart(float delay = 0.4f)
    {
        // The first call hides the account buttons and the panel, then starts; later calls return
        // at once.
        if (delayStartFlag) { return; }
        delayStartFlag = true;
        m_accounts.SetActive(false);
  
        UIManager.Instance.SetPanelActive(ePanelType.LoginInternalPanel, false);
     
        OnStart();
    }
    public void OnClick_Account1()
    {
        // Each account button stores a type of 0, 1 or 2. Button 1 auto-logs in when the client is
        // not yet logged in.
        ConfigManager.Instance.nUseAccountType = 0;
        if (GameClient.instance.ntModule.isLogined)
            delayStart();
        else
            InitGame.instance.autoLogin();
    }
    public void OnClick_Account2()
    {
        ConfigManager.Instance.nUseAccountType = 1;
        delayStart();
    }
    public void OnClick_Account3()
    {
        ConfigManager.Instance.nUseAccountType = 2;
        delayStart();
    }

    public void OnClick_Server()
    {
        // The loading layer is shown before the server list opens.
        ShieldingPanel.ShowLoadingLayer(true);
        SelectServerPanel.OpenPanel(ServerListPanelState.ChangeServerItem);
    }

    public void switchAccount()
    {
        // With the SDK, the current server id is sent as JSON to the platform account switch, with
        // InitGame.OnLogin as the callback; otherwise the switch dialog opens, prefilled with the
        // saved credentials.
        if (InitGame.instance.UseSDK)
        {
            JSONObject serverData = new JSONObject();
            serverData.AddField("ServerID", Global.curServerItem.Id);
            GameClient.instance.ntModule.switchPlatformAccount(serverData.ToString(),
                new NtModule.PBackCall(InitGame.instance.OnLogin));
        }
        else
        {
            SwitchAccountPanel.SetActive(true);
            newAccount.value = ConfigManager.Instance.Username;
            newPassword.value = ConfigManager.Instance.Password;
        }
    }

    public void cancelSwitchAccount()
    {
        SwitchAccountPanel.SetActive(false);
    }

    public void confirmSwitchAccount()
    {
        SwitchAccountPanel.SetActive(false);
        // Written to the config without saving; OnStartHandler saves it later.
        ConfigManager.Instance.Username = newAccount.value;
        ConfigManager.Instance.Password = newPassword.value;
    }


    public void OnClick_LoginWithQQ()
    {
        // Both platform buttons hand off to autoLogin with their platform name.
        InitGame.instance.autoLogin("QQ");
    }

    public void OnClick_LoginWithWeiXin()
    {
        InitGame.instance.autoLogin("WeiXin");
    }
}
