/*
 * Drives the client from launch to game-server login as a per-frame state machine on
 * Global.initState. Awake and ClientConfigInit read the bundled key=value config and set the
 * account type, SDK use and network URLs. Start waits for name resolution and for that config,
 * then, for SDK builds, downloads the remote version file. Update runs one InitState case per
 * frame and also watches for dropped connections and draws touch effects. SDK callbacks (OnLogin,
 * OnLogout, OnPlatformInit) and the reconnect helpers feed back into the same state.
 */
using System;
using System.Text;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SyviZo;
using CydaVik;

/// <summary>
/// Keeps the single live instance in mInstance, which Awake and each reset set; other code reaches
/// it through instance.
/// </summary>
public class InitGame : MonoBehaviour
{
	/// <summary>
	/// States for the package update driven by CheckAndDownUpdate; numbering starts at 1.
	/// </summary>
	public enum PackageState
	{
		PackageState_None = 1, //初始状态
		PackageState_CheckVersion, //比较版本
		PackageState_ConfirmDownload, //用户确认下载状态
		PackageState_DownLoadFiles, //开始下载
		PackageState_DownLoading, //下载中
		PackageState_DownLoadFailed, //下载完成失败
		PackageState_Install, //开始安装
		PackageState_Finished, //下载完成
	}
	
    public MyDebug Executor = new MyDebug();
    private static InitGame mInstance;
    /// <summary>
    /// When true, the resource copy and the resource download are both skipped, and
    /// ClientConfigInit never wipes the asset folder.
    /// </summary>
    public bool isAllPackage = true;
    public bool ShowOP = true;
    public bool OpenBGM = true;
    public bool OpenSE = true;
    public bool OpenVoice = true;
    /// <summary>
    /// While true, CheckStep and CheckBtnUnlock let everything through; ResetGameState sets it back
    /// to true.
    /// </summary>
    public bool UnlockBtn = true;
    public bool UseSwitchAccount;//切换账号
    public bool OpenGuide;
    public eLanguageType LanguageType = eLanguageType.zh_CN;

    public string account;
    public string password;
    public string serverUrl;
    public ResourceLoadType mUIRLT = ResourceLoadType.RLT_AssetBundle;

    /// <summary>
    /// 0 means no login bundle load is pending. 1 makes LoadLoginUIBundle move to Init_SelectServer
    /// when the bundle arrives. 2 makes it reset the game and move to Init_GameLogin.
    /// </summary>
    private int loadLoginUI = 0;
    private WWW downUpdateFile;
    private int downUpdateCount = 0;
    /// <summary>
    /// Local path of the downloaded package, set by CheckAndDownUpdate or SaveFile and later passed
    /// to InstallAPK.
    /// </summary>
    private string downUpdatePath = "";
    /// <summary>
    /// Request for the bundled Language.txt, started in Awake; Init_DownloadPackage waits until it
    /// finishes or fails.
    /// </summary>
    private WWW LanguageWWW;
    /// <summary>
    /// Set by Start after the remote version file is parsed; SDK builds hold Init_DownloadPackage
    /// until it is true.
    /// </summary>
    private bool hasPackageVersion;
    public string mCanAccessUrl = "http://www.163.com/";


    /// <summary>
    /// Starts true, so being offline before the first connection does not raise the reconnect
    /// dialog; CheckNetWork reacts only to a change from connected to dropped.
    /// </summary>
    private bool m_bNetDropped = true;
    /// <summary>
    /// World position where the current press began; the trail effect appears only after the
    /// pointer moves more than 0.1 units from it.
    /// </summary>
    private Vector3 touchEffectBeginPos = Vector3.zero;
    private GameObject touchEffect;
    public Camera touchEffectCamera;
    public GameObject internetWaitingPanel;
    /// <summary>
    /// Queue of items whose time limit needs handling; FixedUpdate removes one item from the front
    /// each step.
    /// </summary>
    public  List<ItemBase> timeLimitItemList = new List<ItemBase>();

    public bool isShowGMBtn
    {
        get
        {
            return _isShowGMBtn;
        }
    }
    /// <summary>
    /// Set by ClientConfigInit when the config has an OpenGMBtn key.
    /// </summary>
    private bool _isShowGMBtn;

    /// <summary>
    /// Counts connection attempts made in Init_ConnectGameServer; reset on success and in
    /// ReturnLoginPanel.
    /// </summary>
    private int reconnectCount;

    public static InitGame instance
    {
        get
        {
            return mInstance;
        }
    }
    /// <summary>
    /// Set at the end of ClientConfigInit after every config key has been parsed; Start waits on it
    /// before using UseSDK or the URLs.
    /// </summary>
    private bool _clientInitStated;
    public bool ClientInitStated
    {
        get
        {
            return _clientInitStated;
        }
    }
    private payrpc.EAccountType _accountType;
    public payrpc.EAccountType accountType
    {
        get
        {
            return _accountType;
        }
    }
    private payrpc.IAPSystemType _iapType;
    public payrpc.IAPSystemType iapType
    {
        get
        {
            return _iapType;
        }
    }
    /// <summary>
    /// From the UseSDK config key; chooses between the platform SDK login path and the built-in one
    /// throughout this class.
    /// </summary>
    private bool _useSDK;
    public bool UseSDK
    {
        get
        {
            return _useSDK;
        }
    }
    private bool _switchAccountBtnStatus = true;
    public bool SwitchAccountBtnStatus
    {
        get
        {
            return _switchAccountBtnStatus;
        }
    }

    public string LogListUrl = "";

    /// <summary>
    /// Distribution channel. It stays "0" without the SDK and is read from the SDK in
    /// OnPlatformInit.
    /// </summary>
    private string mChannel = "0";

    /// <summary>
    /// Runs before Start. It sets the instance, starts the config read and the optional GameUI
    /// bundle load, and begins the state machine at Init_Logo.
    /// </summary>
    void Awake()
    {
        mInstance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
        
        Application.LoadLevel("Scene");
        StartCoroutine(ClientConfigInit());
        Global.Initial();
        // The GameUI bundle is loaded only in asset-bundle mode and only while UIManager holds
        // none yet.
        if (mUIRLT == ResourceLoadType.RLT_AssetBundle && UIManager.Instance.GameUIBundle == null)
        {
			StartCoroutine(LoadGameUIBundle());
        }

        Global.initState = InitState.Init_Logo;
		// The request runs in the background; Update reads its result later in
		// Init_DownloadPackage.
		LanguageWWW = new WWW(MyWWW.AdjustLocalPath(Global.mPath_StreamingAssets) + "Config/Language.txt");
        LogManager.Instance.init();

		// Reads a text file named after this type plus .cs from the asset folder and passes its
		// contents to MyBehaviour.AddComponent on this object.
		string script_name = Util.ReadText(Global.mPath_Asset + this.GetType() + ".cs");
		MyBehaviour.AddComponent(this.gameObject,script_name);
    }


    /// <summary>
    /// ConfirmDownload is a resting state: CheckAndDownUpdate does nothing until another caller
    /// sets packageState to DownLoadFiles.
    /// </summary>
    public PackageState packageState = PackageState.PackageState_ConfirmDownload;
    /// <summary>
    /// Pending transition, applied at the start of the next CheckAndDownUpdate call; None means no
    /// change.
    /// </summary>
    private PackageState nextPackageState = PackageState.PackageState_None;
    public Speeder speeder = new Speeder();
    public MyDownload myDownload;
    /// <summary>
    /// Advances the package download by one step per call and is meant to be called repeatedly.
    /// Transitions found while downloading go through nextPackageState, so they take effect one
    /// call later. For example, a finished download sets Install; the next call applies it, queues
    /// Finished and calls InstallAPK with the saved path; the call after that rests in Finished.
    /// </summary>
    public void CheckAndDownUpdate()
    {
        if (nextPackageState != PackageState.PackageState_None)
        {
            packageState = nextPackageState;
            nextPackageState = PackageState.PackageState_None;
        }
        switch(packageState)
        {
            
        case PackageState.PackageState_ConfirmDownload:
            break;
        case PackageState.PackageState_DownLoadFiles:
            // The file goes to /sdcard/Download/ under the second element of Util.splitPath for
            // the package URL, and the same path is later handed to InstallAPK.
            downUpdatePath = "/sdcard/Download/" + Util.splitPath(Global.pkgWebUrl)[1];
            // Starts the download with the URL, the target path and Global.pkgMD5, then clears
            // speeder so its reading starts from this download.
            myDownload = MyDownload.Start(Global.pkgWebUrl, downUpdatePath, Global.pkgMD5);
            speeder.Clear();
            packageState = PackageState.PackageState_DownLoading;
            break;

        case PackageState.PackageState_DownLoading:
            if (myDownload != null)
            {
                // Feeds the downloaded byte count to speeder on each call; while the download is
                // neither Successful nor Failed, the machine stays in DownLoading.
                speeder.update(myDownload.downloadSize);
                if (myDownload.state == MyDownload.State.Successful)       //下载完成
                {
                    nextPackageState = PackageState.PackageState_Install;
                }
                else if (myDownload.state == MyDownload.State.Failed)       //下载中遇到错误
                {
                    nextPackageState = PackageState.PackageState_DownLoadFailed;
                }
            }
            break;
        // DownLoadFailed and Finished are end states; leaving them requires setting packageState
        // from outside.
        case PackageState.PackageState_DownLoadFailed:
            break;
        case PackageState.PackageState_Install:
            nextPackageState = PackageState.PackageState_Finished;
            GameClient.instance.InstallAPK(downUpdatePath);
            break;

        case PackageState.PackageState_Finished:
            break;
        }
    }
    
    /// <summary>
    /// Callback for the no-connection message box. It re-arms the check after 0.1 s, so Start's
    /// loop retries name resolution on a later frame instead of showing the box again at once.
    /// </summary>
    public void OnCanAccess(string result) {
        MyTimer.SetTimeout(gameObject, 0.1f /* 100毫秒 */, delegate(object param) {            
            bNeedCheckNet = true;
        });
    }

    /// <summary>
    /// Guards the network check in Start. It is cleared while the message box is up, so the box is
    /// shown once per failure.
    /// </summary>
    bool bNeedCheckNet = true;
    string sCheckNetUrl = "127.0.0.1";
    /// <summary>
    /// Coroutine that waits in order: until sCheckNetUrl resolves to at least one address, until
    /// ClientConfigInit has finished, and, for SDK builds, until the remote version file is
    /// fetched. It then loads the log list.
    /// </summary>
    IEnumerator Start()
    {
    	SettingData.Instance.Load();
		// OpenVoice is taken from the sound setting, the same as OpenSE.
		OpenBGM = (SettingData.Instance.status.music == 1); 
		OpenSE = (SettingData.Instance.status.sound == 1); 
		OpenVoice = (SettingData.Instance.status.sound == 1);

        BlockManager.Instance.Init();

        UIManager.Instance.ShowPanel(ePanelType.UpdatePanel);

        if (Util.checkScaleOnWidth())
            UIManager.Instance.ShowPanel(ePanelType.LacePanel);

        // Both kinds of failed lookup, an empty result and an exception, clear bNeedCheckNet and
        // show the retry box; OnCanAccess sets the flag again.
        while (true) {
            if (bNeedCheckNet)
            {
                try
                {
                    System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(sCheckNetUrl);
                    if (ips.Length > 0)
                    {
                        break;
                    }
                    else
                    {
                        bNeedCheckNet = false;                       
                        MsgBox.Show(1570874, OnCanAccess, Language.Lang(1510099)); //与服务器无法连接，请重试
                    }                    
                }
                catch (System.Exception err)
                {
                    bNeedCheckNet = false;
                    MsgBox.Show(1570874, OnCanAccess, Language.Lang(1510099));
                    UnityEngine.Debug.Log(err.Message); 
                }
            }
            yield return null;
        }
        // ClientConfigInit sets this flag; UseSDK and UpdateUrl below are not yet filled in before
        // it.
        while (true)
        {
            if (instance.ClientInitStated)
            {
                break;
            }
            yield return null;
        }
        if (UseSDK)
        {
            string updateUrl = UnityNetWork.instance.UpdateUrl;
            string pkgName = GameClient.instance.ntModule.GetPackageName();
            // Inserts the package name into the file name, so each package reads its own version
            // file. Example: an UpdateUrl ending in cfg/version.txt with package name a.b.c gives
            // cfg/version_a_b_c.txt. When the file name has no dot, the suffix goes at the end; an
            // empty package name leaves the URL unchanged.
            if (pkgName != string.Empty)
            {
                int index = updateUrl.LastIndexOf("/");
                if (index != -1)
                {
                    string dir = updateUrl.Substring(0, index + 1);
                    string name = updateUrl.Substring(index + 1);
                    pkgName = "_" + pkgName.Replace(".", "_");
                    index = name.LastIndexOf(".");
                    if (index != -1)
                    {
                        name = name.Substring(0, index) + pkgName + name.Substring(index);
                    }
                    else
                    {
                        name = name + pkgName;
                    }
                    updateUrl = dir + name;
                }
            }
            // The timestamp query makes each request distinct, so the file is fetched fresh on
            // every launch instead of being served from a cache.
            WWW www = new WWW(updateUrl + "?" + "timestamp=" + System.DateTime.Now.ToFileTime().ToString());
            yield return www; //下载UpdateURL内容 配置文件每次都要重新下载一次
            if (string.IsNullOrEmpty(www.error))
            {
                Dictionary<string, string> configDic = new Dictionary<string, string>();
                // Each non-blank line must be key=value, split at the first '=' so a value may
                // itself contain '='. A line without '=' and a repeated key both throw, and so
                // does reading a required key that is missing.
                string[] rows = www.text.Replace("\r", string.Empty).Split('\n');
                foreach (string str in rows)
                {
                    string row = str.Trim();
                    if (!string.IsNullOrEmpty(row))
                    {
                        int firstEQSignIndex = row.IndexOf('=');
                        if (firstEQSignIndex != -1)
                        {
                            String attr = row.Substring(0, firstEQSignIndex);
                            String attrValue = row.Substring(firstEQSignIndex + 1);
                            configDic.Add(attr, attrValue);
                        }
                        else
                        {
                            throw new SystemException("parse pkg version.txt fail");
                        }
                    }
                }
                Global.originVersion = configDic["OrginPkgVersion"];
                Global.pkgWebUrl = configDic["PkgWebUrl"];
                // bool.Parse accepts only True or False, ignoring case and surrounding whitespace;
                // anything else throws.
                Global.bUpdateRes = bool.Parse(configDic["bUpdateRes"]);
                hasPackageVersion = true;
                www.Dispose();
            }
            else
            {
                // A failed fetch ends the coroutine with an exception, so hasPackageVersion stays
                // false and Init_DownloadPackage keeps waiting in SDK builds.
                throw new SystemException(www.error); //下载失败
            }
        }
        // Runs for every build once the checks above pass; a failed log-list fetch is ignored.
        WWW logWWW = new WWW(Util.GetNewUrl(LogListUrl));
        yield return logWWW;
        if (string.IsNullOrEmpty(logWWW.error)) {
            LogManager.Instance.parse(logWWW.text);
        }
        yield return 0;
    }

    /// <summary>
    /// Unboxes the parameter into an InitState; a boxed InitState or int works, and any other type
    /// throws InvalidCastException.
    /// </summary>
    public void switchInitState(object param)
    {
        Global.initState = (InitState)param;
    }

    void OnDestroy()
    {
        UnityNetWork.instance.StopNetWork();
    }

    /// <summary>
    /// Runs the network check first, then at most one InitState step per frame, then platform
    /// input. Each case sets Global.initState to None before any branch that may choose a new
    /// state. A state set here or by a callback therefore runs on a later frame, and no case
    /// repeats by accident.
    /// </summary>
    void Update()
    {
        CheckNetWork();
       

        switch (Global.initState)
        {
            case InitState.Init_Logo:
                Global.initState = InitState.None;//防止进入此步骤两次
                Debug.Log("InitState :InitState.Init_Logo");
                Logo.show(OP.PreLoad);
                break; 
            case InitState.Init_DownloadPackage://下载资源板
                // Waits while the request is still running without error, and continues once it is
                // done or has failed. The state is not cleared before this point, so this case is
                // entered again every frame until then.
                if (string.IsNullOrEmpty(LanguageWWW.error) && !LanguageWWW.isDone)
                {
                    break;
                }
                //检查是否有 “Asset/Config/Language.txt”，更新 Language
				if (!File.Exists(Global.mPath_Asset + "Config/Language.txt") && LanguageWWW.error == null)
				{
					Util.WriteText(Global.mPath_Asset + "Config/Language.txt", LanguageWWW.text);
					Language.Clear();
				}
                // SDK builds also wait for Start to fetch the remote version file.
                if (UseSDK && !hasPackageVersion)
                {
                    break;
                }

                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_DownloadPackage");
                // When the remote original package version compares above the running version, the
                // player is sent to a full package update through RedirectUpdateView. The state
                // stays None until that update's callback sets it.
                if (UseSDK && Util.CompareVersion(Global.originVersion, Global.version) > 0)
                {
                    MsgBox.Show(1570952, RedirectUpdateView, Language.Lang(1570953));
                }
                else
                {
                    Global.initState = InitState.Init_CopyResource;
                }
                break;

            case InitState.Init_CopyResource://解压资源包
                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_CopyResource");
                // Full packages skip the copy step; otherwise UpdatePanel is set to copy
                // resources, and the state stays None here.
                if (isAllPackage)
                {
                    Global.initState = InitState.Init_UpdateResource;
                }
                else
                {
                    UpdatePanel panel = UIManager.Instance.GetPanel(ePanelType.UpdatePanel) as UpdatePanel;
                    if (panel != null)
                    {
                        panel.Initial(UpdateType.Copy_Resource);
                    }
                }
                break;

            case InitState.Init_UpdateResource:
                Global.initState = InitState.None; //不再回到前面的状态（也不需要给它赋值）
                Debug.Log("InitState :InitState.Init_UpdateResource");
                // Resources are downloaded only for split packages whose remote file has
                // bUpdateRes true. Otherwise this goes straight to Init_LoadUI, and the panel
                // shows the up-to-date text.
                if (isAllPackage || !Global.bUpdateRes)
                {
                   Global.initState = InitState.Init_LoadUI;
                    UpdatePanel panel = UIManager.Instance.GetPanel(ePanelType.UpdatePanel) as UpdatePanel;
                    if (panel != null)
                    {
                        panel.Description.text = Language.Lang(1570413); // 资源包已经是最新的，可直接进入游戏。
                    }
                }
                else
                {
                    UpdatePanel panel = UIManager.Instance.GetPanel(ePanelType.UpdatePanel) as UpdatePanel;
                    if (panel != null)
                    {
                        panel.Initial(UpdateType.Download_Resource);
                    }
                }
                break;
            case InitState.Init_LoadUI:
                // Language.Clear and the config table load run before the Lua files start loading
                // in the coroutine below.
                Language.Clear();
                GlobalConfigTable.Instance.Initial();
                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_LoadUI");
                // In asset-bundle mode, the move to Init_SelectServer waits for LoadLoginUIBundle,
                // signalled by loadLoginUI = 1; otherwise it happens on the next frame.
                if (mUIRLT == ResourceLoadType.RLT_AssetBundle)
                {
                    loadLoginUI = 1;
                }
                else
                {
                    Global.initState = InitState.Init_SelectServer;
                }
                StartCoroutine(LuaScriptBehaviour.instance.startLoadLuaFile(true));
                break;
            case InitState.Init_SelectServer:
                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_SelectServer");
                UIManager.Instance.ShowPanel(ePanelType.AnnouncementPanel,0);
                SelectServerPanel.OpenPanel(ServerListPanelState.InitServerItem);
                break;
            case InitState.Init_CheckLogin:
                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_CheckLogin");
                // autoLogin either starts an SDK login whose result arrives in OnLogin, or goes
                // straight to Init_PlayOP.
                autoLogin();
                break;
            case InitState.Init_PlayOP:
                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_PlayOP");

                OP.Play();
                UIManager.Instance.ClosePanel(ePanelType.UpdatePanel,0.5f);
                break;
            case InitState.Init_GameLogin:
                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_GameLogin");
                // Closes any existing login panel and clears the scene before showing a fresh
                // panel, so this state can be entered again after a logout or reset.
                UIManager.Instance.ClosePanel(ePanelType.UpdatePanel,0);
                UIManager.Instance.ClosePanel(ePanelType.LoginInternalPanel,0);
                SceneManager.instance.Clear();
                LoginInternalPanel lip = UIManager.Instance.ShowPanel(ePanelType.LoginInternalPanel) as LoginInternalPanel;//调用登录界面
                if (lip != null)
                {
                    lip.updateLoginBtnText();
                }
                break;
            case InitState.Init_ConnectGameServer:
                // The loading layer stays up until the connect outcome; it is hidden in the
                // failure state or when login cannot proceed.
                ShieldingPanel.ShowLoadingLayer(true);
                reconnectCount++;
                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_ConnectGameServer");
                ConnectGameServer();
                break;
            case InitState.Init_ConnectGameServerFailed:
                ShieldingPanel.ShowLoadingLayer(false);
                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_ConnectGameServerFailed");
                // The box offers two choices. ReturnLoginPanel drops the session and goes back to
                // login; the other choice sets Init_ConnectGameServer to try again.
                MsgBox.Show(Language.Lang(1571091) /*连接服务器失败*/, ReturnLoginPanel, Language.Lang(1571092) /*返回登录*/, (param) =>
                    {
                        Global.initState = InitState.Init_ConnectGameServer;
                    }, Language.Lang(1571093) /* 重新连接 */);
                Util.ChangeMsgBoxDepth();
                break;
            case InitState.Init_ConnectGameServerSuccess:
                reconnectCount = 0;
                Global.initState = InitState.None;
                Debug.Log("InitState :InitState.Init_ConnectGameServerSuccess");
                // A positive session id means an earlier session exists, and it is resumed with
                // ReLogin. Otherwise the id is forced to -1 before a fresh login.
                if (Account.instance.mSessionId > 0)
                {
                    ReLoginGame();
                }
                else
                {
                    Account.instance.mSessionId = -1;
                    LoginGame();
                }
                break;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Non-internal accounts let the SDK handle the back-button exit and report to
                // ExitGameWithSDK. Internal accounts get this class's own confirm box, which quits
                // through ExitGame.
                if (accountType != payrpc.EAccountType.EAT_Internal)
                {
                    GameClient.instance.ntModule.exitPlatform(ExitGameWithSDK);
                }
                else
                {
                    MsgBox.Show(Language.Lang(1000000954), MsgBox.Null, ExitGame);
                }
            }

        }

		// for Touch particle
		switch (Application.platform)
		{
		// Only the first touch is tracked. A press that moves more than 0.1 units creates a trail
		// effect that follows it and fades out over 3 s after release. A press released without
		// that movement spawns a one-shot effect that is removed after 1.1 s.
		case RuntimePlatform.Android:
		case RuntimePlatform.IPhonePlayer:
			if(Input.touchCount>0)
			{
				Touch touch=Input.GetTouch(0);
				switch (touch.phase)
				{
				case TouchPhase.Began:
					Vector3 worldpos = touchEffectCamera.ScreenToWorldPoint(touch.position);
					touchEffectBeginPos.Set(worldpos.x,worldpos.y,worldpos.z);
					break;
				case TouchPhase.Moved:
					Vector3 worldpos1 = touchEffectCamera.ScreenToWorldPoint(touch.position);
					if (touchEffect==null)
					{
						// Below the threshold the press still counts as a tap, so no trail is
						// created yet.
						if (Vector3.Distance(worldpos1, touchEffectBeginPos) <= 0.1f)
							break;
						touchEffect=Instantiate(Resources.Load("Effects/Effect_UI_015/Effect2",typeof(GameObject))) as GameObject;

						touchEffect.transform.parent = touchEffectCamera.transform;
						touchEffect.transform.localScale=Vector3.one;
					}	
					// Once the trail exists, it follows every later move with no distance check.
					touchEffect.transform.position=worldpos1;
					break;
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					if (touchEffect!=null)
					{
						ParticleSystem effect=touchEffect.GetComponentInChildren<ParticleSystem>();
						// Turning off looping and lowering emission lets existing particles finish
						// before Destroy removes the object 3 s later. Clearing the field lets the
						// next press create a new trail.
						effect.loop=false;
						effect.emissionRate=1;
						Destroy(touchEffect,3);
						touchEffect=null;
					
					}
					else
					{
						GameObject Effect=Instantiate(Resources.Load("Effects/Effect_UI_015/Effect",typeof(GameObject))) as GameObject;
						Effect.transform.parent = touchEffectCamera.transform;
						Effect.transform.localScale=Vector3.one;
						Effect.transform.position=touchEffectCamera.ScreenToWorldPoint(touch.position);
						Destroy(Effect,1.1f);
					}
					break;
				}

			}
			break;

		// Desktop and editor builds repeat the touch logic with the left mouse button: pressing
		// records the start, holding moves the trail, and releasing ends it.
		default:
			if (Input.GetMouseButtonDown((int)MouseButton.Left))
			{
				var worldpos= touchEffectCamera.ScreenToWorldPoint(Input.mousePosition);
				touchEffectBeginPos.Set(worldpos.x,worldpos.y,worldpos.z);	
			}
			else if (Input.GetMouseButton((int)MouseButton.Left))
			{
				var worldpos=touchEffectCamera.ScreenToWorldPoint(Input.mousePosition);
				if (touchEffect==null)
				{
					if (Vector3.Distance(worldpos,touchEffectBeginPos)<=0.1f)
						break;
					touchEffect=Instantiate(Resources.Load("Effects/Effect_UI_015/Effect2",typeof(GameObject))) as GameObject;

					touchEffect.transform.parent = touchEffectCamera.transform;
					touchEffect.transform.localScale=Vector3.one;
				}				
					touchEffect.transform.position=worldpos;		
			}
			else if (Input.GetMouseButtonUp((int)MouseButton.Left))
			{
				if (touchEffect!=null)
				{
					ParticleSystem effect=touchEffect.GetComponentInChildren<ParticleSystem>();
					effect.loop=false;
					effect.emissionRate=1;
					Destroy(touchEffect,3);
					touchEffect=null;
					
				}
				else
				{
					GameObject Effect=Instantiate(Resources.Load("Effects/Effect_UI_015/Effect",typeof(GameObject))) as GameObject;
					Effect.transform.parent = touchEffectCamera.transform;
					Effect.transform.localScale=Vector3.one;
					Effect.transform.position=touchEffectCamera.ScreenToWorldPoint(Input.mousePosition);
					Destroy(Effect,1.1f);
				}
			}
			break;
		}

    }
    
    private void ExitGame(string result)
    {
        Application.Quit();
    }

    /// <summary>
    /// Parses the SDK exit reply. If the SDK offers its own exit (provide is true), the game quits
    /// only when exit is also true and otherwise keeps running. If the SDK does not offer one, this
    /// class shows its own confirm box instead.
    /// </summary>
    private void ExitGameWithSDK(string jsonStr)
    {
        JSONObject o = new JSONObject(jsonStr);
        if (o.keys.Contains("provide") && o["provide"].b == true)
        {
            bool res = false;
            o.GetField(ref res, "exit", null);
            if (o.keys.Contains("exit") && o["exit"].b == true)
            {
                Application.Quit();
            }
        }
        else
        {
            MsgBox.Show(Language.Lang(1000000954), MsgBox.Null, ExitGame);
        }
    }

	/// <summary>
	/// Handles at most one queued item per physics step, taking it from the front; null entries are
	/// dropped. Only equipment worn in the cloth, weapon or cloak slot is acted on, and only while
	/// a player exists. The owning role redraws that slot, and a C2S_RefreshItemDue request goes to
	/// the server.
	/// </summary>
	private void FixedUpdate()
	{
        if (timeLimitItemList.Count > 0)
        {
            ItemBase item = timeLimitItemList[0];
            timeLimitItemList.RemoveAt(0);
            if (item == null)
            {
                return;
            }
            if (item.m_ItemType == eItemType.Equip)
            {
                Equip equip = item as Equip;
                if (equip.m_CurWearPos == eEquipWearPos.Clothing_Cloth || equip.m_CurWearPos == eEquipWearPos.Clothing_Weapons || equip.m_CurWearPos == eEquipWearPos.Clothing_Cloak)
                {
                    if (Account.instance.mPlayer != null)
                    {
                        Role role = Account.instance.mPlayer.getRoleByIdx(item.m_RoleGlobalId);
                        if (role != null)
                        {
                            role.FlashCloth(equip.m_CurWearPos);
                        }
                        rpc.C2S_RefreshItemDue req = new rpc.C2S_RefreshItemDue();
                        UnityNetWork.instance.SendRPC<rpc.C2S_RefreshItemDue>(req);
                    }
                }
            }
          
        }
	}

    /// <summary>
    /// Creates the NtModule object once, keeps it on GameClient, then initialises it. With the SDK,
    /// the module type and order serial go as JSON, and OnPlatformInit, OnLogout and OnLogin are
    /// registered as callbacks. Without it, the module is marked initialised at once, and internal
    /// accounts are also marked logged in.
    /// </summary>
    private void InitNtModule()
    {
        if (null == GameClient.instance.ntModule)
        {
            GameObject go = new GameObject();
            GameClient.instance.ntModule = go.AddComponent("NtModule") as NtModule;
            go.name = "NtModule";
        }

        if (UseSDK)
        {
            JSONObject o = new JSONObject();
            o.AddField("ModuleType", accountType.ToString());
            o.AddField("OrderSerial", ConfigManager.Instance.OrderSerial);
            GameClient.instance.ntModule.initPlatform(o.ToString(), OnPlatformInit, OnLogout, OnLogin);
        }
        else
        {
            mChannel = "0";
            GameClient.instance.ntModule.isInitialized = true;
            if (accountType == payrpc.EAccountType.EAT_Internal)
            {
                GameClient.instance.ntModule.isLogined = true;
            }
        }
    }
    public string channel
    {
        get
        {
            return mChannel;
        }
    }
    /// <summary>
    /// Reacts only to the change from connected to dropped: it resets the playing status and,
    /// unless this client started the drop, offers reconnection through ReconectServer.
    /// IsInitiativeDrop is cleared after every check, so setting it suppresses the dialog only for
    /// the next check.
    /// </summary>
    private void CheckNetWork()
    {
        #region 检测网络
        if (UnityNetWork.instance.IsNetDropped())
        {
            if (!m_bNetDropped)
            {
                m_bNetDropped = true;
                GameClient.instance.ResetPlayingStatus();
                if (!UnityNetWork.instance.IsInitiativeDrop)
                {
                   MsgBox.Show(1570344, ReconectServer, Language.Lang(1570345));
                   Util.ChangeMsgBoxDepth();
                }
            }
        }
        else
        {
            if (m_bNetDropped)
            {
                m_bNetDropped = false;
            }
        }
        UnityNetWork.instance.IsInitiativeDrop = false;
        #endregion
    }

    /// <summary>
    /// Passes the package URL to the SDK update; its callback puts the state back to
    /// Init_DownloadPackage, which repeats the version comparison.
    /// </summary>
    private void RedirectUpdateView(string result)
    {
        JSONObject o = new JSONObject();
        o.AddField("UpdateUrl", Global.pkgWebUrl);
        GameClient.instance.ntModule.updateGamePkg(o.ToString(), (string jo) =>
        {
            Global.initState = InitState.Init_DownloadPackage;
        });
    }

    /// <summary>
    /// Resolves the selected server's host and connects to its first address. A lookup that throws,
    /// or returns no addresses so that ips[0] throws, leads to Init_ConnectGameServerFailed. When
    /// already connected, the step goes straight to success.
    /// </summary>
    private void ConnectGameServer()
    {
        if (!UnityNetWork.instance.IsNetConnect())
        {
            UnityNetWork.instance.Port = Global.curServerItem.Port;
            try
            {
                System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(Global.curServerItem.Ip);
                UnityNetWork.instance.IPAddress = ips[0].ToString();
            }
            catch (System.Exception err)
            {
                Debug.Log(err.Message);
                Global.initState = InitState.Init_ConnectGameServerFailed;
                return;
            }
            UnityNetWork.instance.StartNetWork();
        }
        else
        {
            Global.initState = InitState.Init_ConnectGameServerSuccess;
        }
    }

    /// <summary>
    /// Login needs a live connection. SDK builds log in with the identify code from OnLogin, and
    /// other builds use GameClient's built-in login. If the connection is gone, the loading layer
    /// is hidden, a message is shown, the network is stopped and the flow returns to
    /// Init_GameLogin.
    /// </summary>
    private void LoginGame()
    {
        if (UnityNetWork.instance.IsNetConnect())
        {
            if (UseSDK)
            {
                GameClient.instance.Login(Global.identifyCode);
            }
            else
            {
                GameClient.instance.LoginWithOutSDK();
            }
        }
        else
        {
            ShieldingPanel.ShowLoadingLayer(false);
            MsgBox.Show(Language.Lang(1570826), MsgBox.Null);
            UnityNetWork.instance.StopNetWork();
            Global.initState = InitState.Init_GameLogin;
        }
    }

    /// <summary>
    /// Same fallback as LoginGame, but resumes the existing session id instead of starting a fresh
    /// login.
    /// </summary>
    private void ReLoginGame()
    {
        if (UnityNetWork.instance.IsNetConnect())
        {
            GameClient.instance.ReLogin(Account.instance.mSessionId);
        }
        else
        {
            ShieldingPanel.ShowLoadingLayer(false);
            MsgBox.Show(Language.Lang(1570826), MsgBox.Null);
            UnityNetWork.instance.StopNetWork();
            Global.initState = InitState.Init_GameLogin;
        }
    }

    /// <summary>
    /// Clears the retry count and the session, and marks the coming disconnect as started by this
    /// client, so CheckNetWork shows no reconnect dialog. With the session now -1, ReconectServer
    /// either reloads the login bundle or resets to the login screen.
    /// </summary>
    public void ReturnLoginPanel(string result = "")
    {
        reconnectCount = 0;
        Account.instance.mSessionId = -1;
        UnityNetWork.instance.IsInitiativeDrop = true;
        ReconectServer();
    }

    /// <summary>
    /// First cancels a pending ShowInternetWaiting call and hides its panel. If the login bundle is
    /// needed and missing, it is loaded with loadLoginUI = 2, and LoadLoginUIBundle performs the
    /// reset. Otherwise a live session reconnects, and without one the network is stopped and the
    /// game reset.
    /// </summary>
    public void ReconectServer(string result = "")
    {
        CancelInvoke("ShowInternetWaiting");
        internetWaitingPanel.SetActive(false);
        if (UIManager.Instance.LoginUIBundle == null && mUIRLT == ResourceLoadType.RLT_AssetBundle)
        {
            loadLoginUI = 2;
            StartCoroutine(LoadLoginUIBundle());
        }
        else if (Account.instance.mSessionId > 0)
        {
            Global.initState = InitState.Init_ConnectGameServer;
        }
        else
        {
            UnityNetWork.instance.StopNetWork();
            ResetGameState();
        }
    }

    /// <summary>
    /// Returns the client to the login screen. It ends guides, plots, timers, scenes and panels,
    /// clears bag, storage and world-map data, resets the first-open flags of several panels, and
    /// sets Init_GameLogin for the next Update.
    /// </summary>
    public void ResetGameState()
    {
        OpenGuide = false;
        UnlockBtn = true;
		PreloadingPanel.StopPreload();
        PlotManager.Instance.ClosePlot(0);
        MyTimer.Clear();
        Game2D.SceneController.instance.Clear();
        SceneManager.instance.Clear();
        UIManager.Instance.CloseAll(true); //close All Panel
        if (GuidManager.Instance.IsGuid)
        {
            GuidManager.Instance.EndGuid();
        }
        GuidManager.Instance.ClearAll();
        SyviZo.PartnerShowManager.Instance.msPartnerShowInfoList.Clear();
		BagManager.Instance.RemoveAllItem();		//clear BagManager
		StoreHouseManager.Instance.RemoveAllItem();	//clear StoreHouseManager
        WorldMapPanel.Clear();      //clear WorldMapPanel

        mInstance = this;
        Global.initState = InitState.Init_GameLogin;

        ColleaguePanel.isFirstOpen = true;
        RolesInfoPanel.isFirstOpen = true;
        BagPanel.bFirstOpen = true;
        MainPanel.isfirstOpen = true;
    }

    /// <summary>
    /// With UnlockBtn true every guide step passes; otherwise GuidManager decides.
    /// </summary>
    public bool CheckStep(int guidId, int stepId)
    {
        if (instance.UnlockBtn)
        {
            return true;
        }
        return GuidManager.Instance.CheckStep(guidId, stepId);
    }

    /// <summary>
    /// Checks in order: task 0 is always unlocked, then the global UnlockBtn, then a saved
    /// PlayerPrefs value, then whether the task is finished. Example: taskId 12 reads the key
    /// BtnLock12 and passes if it holds Unlock.
    /// </summary>
    public bool CheckBtnUnlock(int taskId)
    {
        if (taskId == 0)
        {
            return true;
        }
        if (instance.UnlockBtn)
        {
            return true;
        }
        if (PlayerPrefs.GetString("BtnLock" + taskId) == "Unlock")//本地存储解锁状态
        {
            return true;
        }
        bool result =  TaskCall.Instance.checkTaskIsOver(taskId);
        return result;
    }

    public void GuideBtnClick(GameObject go)
    {
        GuidManager.Instance.GuideBtnClick(go);
    }

    void GuideStepEnd()
    {
        GuidManager.Instance.EndStep();
    }

    /// <summary>
    /// Shows the waiting panel only if it is not already active; ReconectServer cancels a pending
    /// call to this method by name with CancelInvoke.
    /// </summary>
    public void ShowInternetWaiting()
    {
        if (!internetWaitingPanel.activeInHierarchy)
        {
            internetWaitingPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Writes the bytes of a finished WWW to /sdcard/Download/, named after the last segment of the
    /// package URL; for example, x/y/game.apk gives /sdcard/Download/game.apk. The folder is
    /// created when missing, and errors are only logged.
    /// </summary>
    void SaveFile(object param)  
    {
        WWW w = (WWW)param;
        int length = Mathf.CeilToInt((float)w.bytes.Length / 1024f / 1000f);
        // 写文件  
        try
        {
            string[] ss = Global.pkgWebUrl.Split('/');
            string fileName = ss[ss.Length - 1];
            string strPath = "/sdcard/Download/" + fileName;
            downUpdatePath = strPath;

            string dir = Path.GetDirectoryName(strPath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            FileStream so = new FileStream(strPath, FileMode.Create);
            so.BeginWrite(w.bytes, 0, w.bytes.Length, WriteOkCallback, so);
            so.Flush();
            so.Close();
        }
        catch (Exception ex)
        {
            Debug.LogWarning(ex.Message);
        }
    }

    /// <summary>
    /// Completes the asynchronous write started in SaveFile and releases downUpdateFile whether or
    /// not EndWrite failed.
    /// </summary>
    void WriteOkCallback(IAsyncResult result)
    {
        try
        {
            FileStream so = (FileStream)result.AsyncState;
            so.EndWrite(result);
        }
        catch (Exception ex)
        {
            Debug.LogWarning(ex.Message);
        }
        downUpdateFile.Dispose();
        downUpdateFile = null;
    }

    void OnApplicationQuit()
    {
        Global.isPlaying = false;
    }


    /// <summary>
    /// Loads the login UI bundle from the local path, then loadLoginUI decides the next step. 1
    /// goes to server selection; 2 ends guides, plots, timers, scenes and panels, stops the network
    /// and goes to Init_GameLogin. A load error is only logged, and the state is left unchanged.
    /// </summary>
    public IEnumerator LoadLoginUIBundle()
    {
		WWW www = new WWW(Global.GetStreamingAssetsPathByLocalDownload() + Assets.GetAssetsPath("UI/LoginUI"));
        www.threadPriority = ThreadPriority.High;
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            UIManager.Instance.LoginUIBundle = www.assetBundle;
            if (loadLoginUI == 1)
            {
                Global.initState = InitState.Init_SelectServer;
            }
            else if (loadLoginUI == 2)
            {
                OpenGuide = false;
                UnlockBtn = true;
                UnityNetWork.instance.StopNetWork();
                PlotManager.Instance.ClosePlot(0);
                MyTimer.Clear();
                Game2D.SceneController.instance.Clear();    //clear CSmainScene
                SceneManager.instance.Clear();      //clear Scene
                UIManager.Instance.CloseAll();      //close All Panel
                GuidManager.Instance.ClearAll();

                mInstance = this;
                ColleaguePanel.isFirstOpen = true;
                BagPanel.bFirstOpen = true;
                RolesInfoPanel.isFirstOpen = true;
                MainPanel.isfirstOpen = true;
                Global.initState = InitState.Init_GameLogin;
            }
        }
        else
        {
            Debug.Log(www.error);
        }
        www.Dispose();
    }

    /// <summary>
    /// Same pattern for the game UI bundle, stored on UIManager.GameUIBundle; a failure is only
    /// logged and leaves the slot unset.
    /// </summary>
    public IEnumerator LoadGameUIBundle()
    {
        WWW www = new WWW(Global.GetStreamingAssetsPathByLocalDownload() + Assets.GetAssetsPath("UI/GameUI"));
        www.threadPriority = ThreadPriority.High;
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            UIManager.Instance.GameUIBundle = www.assetBundle;
        }
        else
        {
            Debug.Log(www.error);
        }
        www.Dispose();
    }

    /// <summary>
    /// Same pattern for the common UI bundle, stored on UIManager.CommonUIBundle.
    /// </summary>
    public IEnumerator LoadCommonUIBundle()
    {
        WWW www = new WWW(Global.GetStreamingAssetsPathByLocalDownload() + Assets.GetAssetsPath("UI/CommonUI"));
        www.threadPriority = ThreadPriority.High;
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            UIManager.Instance.CommonUIBundle = www.assetBundle;
        }
        else
        {
            Debug.Log(www.error);
        }
        www.Dispose();
    }

    /// <summary>
    /// Same pattern for the world-map UI bundle, stored on UIManager.WorldMapBundle.
    /// </summary>
    public IEnumerator LoadWorldMapUIBundle()
    {
        WWW www = new WWW(Global.GetStreamingAssetsPathByLocalDownload() + Assets.GetAssetsPath("UI/WorldMapUI"));
        www.threadPriority = ThreadPriority.High;
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            UIManager.Instance.WorldMapBundle = www.assetBundle;
        }
        else
        {
            Debug.Log(www.error);
        }
        www.Dispose();
    }

    /// <summary>
    /// Same pattern for the battle UI bundle, stored on UIManager.BattleUIBundle.
    /// </summary>
    public IEnumerator LoadBattleUIBundle()
    {
        WWW www = new WWW(Global.GetStreamingAssetsPathByLocalDownload() + Assets.GetAssetsPath("UI/BattleUI"));
        www.threadPriority = ThreadPriority.High;
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            UIManager.Instance.BattleUIBundle = www.assetBundle;
        }
        else
        {
            Debug.Log(www.error);
        }
        www.Dispose();
    }

    IEnumerator ClientConfigInit()
    {
        string path = Application.streamingAssetsPath + "/ClientConfig.txt";
        if (Application.platform != RuntimePlatform.Android)
        {
            path = "file://" + path;
        }
        WWW ccWWW = new WWW(path);
        yield return ccWWW;
        if (string.IsNullOrEmpty(ccWWW.error))
		{
            Dictionary<string, string> configDic = new Dictionary<string, string>();
            string[] rows = ccWWW.text.Replace("\r", string.Empty).Split('\n');
            foreach (string str in rows)
            {
                string row = str.Trim();
                if (!string.IsNullOrEmpty(row))
                {
                    int firstEQSignIndex = row.IndexOf('=');
                    if (firstEQSignIndex != -1)
                    {
                        String attr = row.Substring(0, firstEQSignIndex);
                        String attrValue = row.Substring(firstEQSignIndex + 1);
                        configDic.Add(attr, attrValue);
                    }
                    else
                    {
                        throw new SystemException("parse ClientConfig.txt fail");
                    }
                }
            }
            Global.pkgVersion = configDic["Version"];
            string newVersion = Util.ReadText(Global.mPath_Asset + Global.mPath_Version);
            // Chooses the running version. When the bundled Version compares above the one
            // recorded in the asset folder, the bundled one wins. For split packages with a
            // recorded version, the downloaded assets are also deleted and the version file
            // emptied. Otherwise the recorded version is used.
            if (Util.CompareVersion(Global.pkgVersion, newVersion) > 0)
            {
                Global.version = Global.pkgVersion;
                if (!isAllPackage && !string.IsNullOrEmpty(newVersion))
                {
                    Util.DeleteDir(Global.mPath_Asset, true);
                    Util.WriteText(Global.mPath_Asset + Global.mPath_Version, string.Empty);
                }
            }
            else
            {
                Global.version = newVersion;
            }

            // Enum.Parse needs the text to match a member name exactly, case included, or to be a
            // number; other values throw.
            object eObject = Enum.Parse(typeof(payrpc.EAccountType), configDic["AccountType"]);
            _accountType = (payrpc.EAccountType)eObject;
            eObject = Enum.Parse(typeof(payrpc.IAPSystemType), configDic["IapType"]);
            _iapType = (payrpc.IAPSystemType)eObject;
            _useSDK = bool.Parse(configDic["UseSDK"]);
            _switchAccountBtnStatus = bool.Parse(configDic["SwitchAccountBtn"]);

            UnityNetWork.instance.ServerListUrl = configDic["ServerListUrl"];
            UnityNetWork.instance.AnnouncementUrl = configDic["AnnouncementUrl"];
            UnityNetWork.instance.UpdateUrl = configDic["VersionUrl"];
            UnityNetWork.instance.ResAddress = configDic["ResourceUrl"];
            LogListUrl = configDic["LogListUrl"];

            // Only the presence of the key matters, so OpenGMBtn=false still turns the button on.
            if (configDic.ContainsKey("OpenGMBtn"))
            {
                _isShowGMBtn = true;
            }
            else
            {
                _isShowGMBtn = false;
            }

            // Set only after every required key has been parsed; a missing key throws before this
            // point and leaves Start waiting.
            _clientInitStated = true;
            
            gameObject.AddComponent("AnnouncementUpdate");

            // InitNtModule comes last because it reads UseSDK and accountType, which are set
            // above.
            InitNtModule();
            
        }
    }

    /// <summary>
    /// With the SDK, the selected server id and the platform name go to loginPlatform, and the
    /// answer arrives in OnLogin. Without it, identifyCode is set to NoSDK and the flow goes
    /// straight to Init_PlayOP.
    /// </summary>
    public void autoLogin(string platform = "")
    {
        if (instance.UseSDK)
        {
            JSONObject o = new JSONObject();
            o.AddField("ServerID", Global.curServerItem.Id);
            o.AddField("platform", platform);
            GameClient.instance.ntModule.loginPlatform(o.ToString(), OnLogin);
        }
        else
        {
            Global.identifyCode = "NoSDK";
            Global.initState = InitState.Init_PlayOP;
        }
    }

    /// <summary>
    /// Handles the SDK login reply, where success means an ErrorMsgID key with an empty value.
    /// During startup, while the update panel is shown, success moves to Init_PlayOP and failure
    /// shows the login buttons again. Outside startup, a SwitchAccount key with the login panel
    /// hidden logs out and returns to login on either outcome. The login panel's button text is
    /// refreshed last in every case.
    /// </summary>
    public void OnLogin(string jsonStr)
    {
        UnityEngine.Debug.Log("account type is " + accountType.ToString());
        JSONObject o = new JSONObject(jsonStr);
        if (o.keys.Contains("ErrorMsgID") && string.IsNullOrEmpty(o["ErrorMsgID"].str))
        {
            UnityEngine.Debug.Log("login success");

            GameClient.instance.ntModule.isLogined = true;
            Global.identifyCode = o["SessionID"].str;

            if (Util.IsTXAccount())
            {
                IapPayForTencentManager.getInstance().tencentLoginInfo = new TencentSDKLoginInfo(o);
            }

            if (UIManager.Instance.GetPanelActive(ePanelType.UpdatePanel))
            {
                Global.initState = InitState.Init_PlayOP;
            }
            else if (o.keys.Contains("SwitchAccount") && !UIManager.Instance.GetPanelActive(ePanelType.LoginInternalPanel))
            {
                Debug.Log("SwitchAccount success");
                UnityNetWork.instance.IsInitiativeDrop = true;
                GameClient.instance.Logout();
                instance.ReturnLoginPanel();
                Global.initState = InitState.Init_GameLogin;
            }
            
        }
        else
        {
            Debug.Log("login fail or cancel");
            GameClient.instance.ntModule.isLogined = false;
            Global.identifyCode = string.Empty;
            if (UIManager.Instance.GetPanelActive(ePanelType.UpdatePanel))
            {
                UpdatePanel panel = UIManager.Instance.GetPanel(ePanelType.UpdatePanel) as UpdatePanel;
                // EAT_TX accounts get two separate login buttons; other accounts get a single one.
                if (_accountType == payrpc.EAccountType.EAT_TX)
                {
                    panel.qqLoginBtn.SetActive(true);
                    panel.weixinLoginBtn.SetActive(true);
                }
                else
                {
                    panel.loginBtn.SetActive(true);
                }
            }
            else if (o.keys.Contains("SwitchAccount") && !UIManager.Instance.GetPanelActive(ePanelType.LoginInternalPanel))
            {
                UnityNetWork.instance.IsInitiativeDrop = true;
                GameClient.instance.Logout();
                instance.ReturnLoginPanel();
                Global.initState = InitState.Init_GameLogin;
            }
            // For accounts where Util.IsTXAccount is true, a non-empty ErrorMsg from the SDK is
            // shown as it is.
            if (Util.IsTXAccount() && o.keys.Contains("ErrorMsg") && !string.IsNullOrEmpty(o["ErrorMsg"].str))
            {
                MsgBox.Show(o["ErrorMsg"].str, MsgBox.Null);
            }
        }
        if (UIManager.Instance.GetPanelActive(ePanelType.LoginInternalPanel))
        {
            LoginInternalPanel panel = UIManager.Instance.GetPanel(ePanelType.LoginInternalPanel) as LoginInternalPanel;
            panel.updateLoginBtnText();
        }
    } 
    /// <summary>
    /// Handles the SDK logout reply with the same success test as OnLogin. On success it treats the
    /// disconnect as started by this client, returns to login and shows the expiry message when
    /// ErrorMsg is tokenInvalid. For accounts matching the check below, the login flag and identify
    /// code are kept. On failure only a failure message is shown.
    /// </summary>
    public void OnLogout(string jsonStr)
    {
        JSONObject o = new JSONObject(jsonStr);
        if (o.keys.Contains("ErrorMsgID") && string.IsNullOrEmpty(o["ErrorMsgID"].Value))//当登出接口成功才跳回到登录游戏界面，否则提示失败
        {
            
            if (!Util.IsXiaoMiAccount())
            {
                GameClient.instance.ntModule.isLogined = false;
                Global.identifyCode = string.Empty;
            }
            UnityNetWork.instance.IsInitiativeDrop = true;
            GameClient.instance.Logout();
            instance.ReturnLoginPanel();
            if (o.keys.Contains("ErrorMsg") && "tokenInvalid" == o["ErrorMsg"].Value)
            {
                MsgBox.Show("账号授权已过期，请重新登录", MsgBox.Null);
            }
            Global.initState = InitState.Init_GameLogin;
        }
        else
        {
            MsgBox.Show(Language.Instance.Get(1570819), MsgBox.Null);
        }

    }

    /// <summary>
    /// Reads the channel from the SDK before checking the reply, so the channel is updated even
    /// when initialisation failed; isInitialized follows the same ErrorMsgID test as the login
    /// replies.
    /// </summary>
    public void OnPlatformInit(string jsonStr)
    {
        mChannel = GameClient.instance.ntModule.GetPackageChannel();
        Debug.Log("channel is " + mChannel);
        JSONObject o = new JSONObject(jsonStr);
        if (o.keys.Contains("ErrorMsgID") && string.IsNullOrEmpty(o["ErrorMsgID"].Value))
        {
            GameClient.instance.ntModule.isInitialized = true;
        }
        else
        {
            GameClient.instance.ntModule.isInitialized = false;
        }
    }
} 
