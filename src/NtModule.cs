/*
 * Bridges the game to an Android SDK plugin through AndroidJavaObject calls for initialization,
 * account, payment, device, exit and package-update services. Most public methods return at once
 * when InitGame.instance.UseSDK is false. Otherwise they store the caller's delegate under a fresh
 * key from NewKey and pass that key with the request to a Java singleton. OnPlatformCallback later
 * takes a JSON reply, finds the delegate by its "key" field, invokes it once and drops it. The
 * Java handles are fetched only inside init, so initPlatform has to run before any other SDK call.
 */
using UnityEngine;
using System.Collections.Generic;

public class NtModule : MonoBehaviour
{
    public bool isInitialized = false;
    public bool isLogined = false;

    /// <summary>
    /// Receives the reply JSON text. One delegate type serves every keyed request callback and both
    /// standing handlers.
    /// </summary>
    public delegate void PBackCall(string jonStr);
    /// <summary>
    /// Pending request callbacks, keyed by the string from NewKey. An entry lives from its request
    /// until OnPlatformCallback consumes it, and a reply that never arrives leaves its entry in
    /// place.
    /// </summary>
    Dictionary<string, PBackCall> OnBackCallList;
    /// <summary>
    /// Standing handlers set by initPlatform. Unlike the keyed callbacks, OnLogoutCallback and
    /// OnBaiDuSwitchAccountCallback invoke them on every call and never remove them.
    /// </summary>
    PBackCall OnTokenInvalid;
    PBackCall OnBaiduSwitchAccount;

    /// <summary>
    /// Android handles filled by initializeClass: the current Unity activity and the singletons of
    /// the wrapper, user and payment plugin classes. They stay null until initPlatform has reached
    /// init.
    /// </summary>
    AndroidJavaObject joActivity;
    AndroidJavaObject jcPluginXWrapper;
    AndroidJavaObject joPluginXUser;
    AndroidJavaObject joPluginXIAP;

    #region 初始化

    /// <summary>
    /// Creates the callback table that every request method adds to. A request made before Awake
    /// would hit a null dictionary.
    /// </summary>
    void Awake()
    {
        OnBackCallList = new Dictionary<string, PBackCall>();
    }

    /// <summary>
    /// Last key handed out, in file-time ticks. NewKey keeps each new key strictly above it.
    /// </summary>
    long lastKeyTime;

    /// <summary>
    /// Reads the clock in 100-nanosecond file-time ticks. If two calls land on the same tick, or
    /// the clock steps back, it takes the previous key plus one instead. For example, lastKeyTime
    /// 500 with a clock reading of 500 or 480 gives 501, so keys from one instance never repeat.
    /// </summary>
    private string NewKey()
    {
        long t = System.DateTime.Now.ToFileTime();
        if (t <= lastKeyTime)
            t = lastKeyTime + 1;
        lastKeyTime = t;
        return t.ToString();
    }

    /// <summary>
    /// 初始化平台SDK
    /// </summary>
    /// <param name="jsonStr"></param>
    /// <param name="callback"></param>
    public void initPlatform(string jsonStr, PBackCall callback, PBackCall OnTokenInvalid, PBackCall OnBaiduSwitchAccount)
    {
        // When the SDK is off or isInitialized is already true, nothing is stored and the callback
        // is never invoked. The same holds for every UseSDK guard below.
        if (isInitialized || !InitGame.instance.UseSDK)
            return;
        // Replaces any handlers from an earlier call. Passing null makes the matching callback
        // method log and return.
        this.OnTokenInvalid = OnTokenInvalid;
        this.OnBaiduSwitchAccount = OnBaiduSwitchAccount;
        // The current time in file-time ticks, moved past the last key issued, becomes the request
        // key. The native side echoes it
        // back so OnPlatformCallback can find the caller. Add throws if that key is still pending.
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        init(jsonStr, key);
    }

    #endregion

    #region 用户

    /// <summary>
    /// 通过第三方登录，调起第三方账户登录界面
    /// </summary>
    /// <param name="jsonStr">传入一个json字符串，返回service执行结果</param>
    /// <param name="callback"></param>
    public void loginPlatform(string jsonStr, PBackCall callback)
    {
        // Uses the same request pattern as initPlatform. joPluginXUser is set only by init, so
        // calling this with the SDK on before initPlatform throws a null reference after the
        // callback has already been registered.
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        login(jsonStr, key);
    }

    /// <summary>
    /// 匿名登录
    /// </summary>
    /// <param name="jsonStr">传入一个json字符串，返回service执行结果</param>
    /// <param name="callback"></param>
    public void anonymousLoginPlatform(string jsonStr, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        anonymousLogin(jsonStr, key);
    }

    /// <summary>
    /// 登出
    /// </summary>
    /// <param name="callback"></param>
    public void logoutPlatform(PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        logout(key);
    }

    /// <summary>
    /// 显示切换账号
    /// </summary>
    public void switchPlatformAccount(string jsonStr, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        switchAccount(jsonStr, key);
    }

    /// <summary>
    /// 显示用户中心
    /// </summary>
    public void enterPlatformApp()
    {
        // Opens a screen with no reply expected, so no key is made and nothing is added to the
        // callback table.
        if (!InitGame.instance.UseSDK)
            return;
        enterApp();
    }

    /// <summary>
    /// 显示论坛
    /// </summary>
    public void enterPlatformAppBBS(PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        enterAppBBS(key);
    }

    /// <summary>
    /// 显示FAQ
    /// </summary>
    public void enterPlatformAppFAQ()
    {
        // Like enterPlatformApp, this fires without a key or callback.
        if (!InitGame.instance.UseSDK)
            return;
        enterAppFAQ();
    }

    //提交扩展数据
    public void submitPlatformExtendData(string jsonStr, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        submitExtendData(jsonStr, key);
    }

    public void addPlatformRole(string jsonStr, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        addRole(jsonStr, key);
    }

    public void upgradePlatformRole(string jsonStr, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        upgradeRole(jsonStr, key);
    }
    /// <summary>
    /// 请求查询用户信息
    /// </summary>
    /// userid
    public void getUserInfoWithUserID(string userId, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        requestUserInfoWithUserID(userId, key);
    }
    /// <summary>
    /// 请求查询用户信息
    /// </summary>
    public void getUserListWithUserIDs(string jsonStr, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        requestUserListWithUserIDs(jsonStr, key);
    }

    #endregion

    #region 支付

    /// <summary>
    /// 判断是否可以发起应用内支付请求
    /// </summary>
    /// <returns></returns>
    public bool canMakePayments()
    {
        // Answers synchronously from the payment plugin. With the SDK off, payments are reported
        // as unavailable.
        if (!InitGame.instance.UseSDK)
            return false;
        return iapCanMakePayments();
    }

    /// <summary>
    /// 请求查询商品信息
    /// </summary>
    /// <param name="jsonStr">商品ID</param>
    /// <param name="callback"></param>
    public void getProductInfo(string jsonStr, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        iapGetProductInfo(jsonStr, key);
    }
    /// <summary>
    /// 购买商品
    /// </summary>
    /// <param name="jsonStr">包含商品ID，支付金额，订单附加信息的字典</param>
    /// <param name="callback"></param>
    public void buyProduct(string jsonStr, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        iapBuyProduct(jsonStr, key);
    }

    #endregion

    #region 设备

    /// <summary>
    /// 获取当前wifi状态
    /// </summary>
    /// <returns>true:wifi状态，false:移动网络状态</returns>
    public bool getPlatformWifiState()
    {
        // Without the SDK, a local-area-network connection as Unity reports it counts as wifi.
        // Anything else, including no connection, gives false.
        if (!InitGame.instance.UseSDK)
            return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        return getWifiState();
    }

    /// <summary>
    /// 打开wifi
    /// </summary>
    /// <param name="callback"></param>
    public void openPlatformWifi(PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        openWifi(key);
    }

    #endregion

    #region 生命周期

    /// <summary>
    /// 退出游戏
    /// </summary>
    /// <param name="callback"></param>
    public void exitPlatform(PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        exitGame(key);
    }

    #endregion

    #region PkgUpdater

    /// <summary>
    /// 升级游戏安装包
    /// </summary>
    public void updateGamePkg(string jsonStr, PBackCall callback)
    {
        if (!InitGame.instance.UseSDK)
            return;
        string key = NewKey();
        OnBackCallList.Add(key, callback);
        updatePkg(jsonStr, key);
    }

    #endregion

    #region 回调

    /// <summary>
    /// 通用回调
    /// </summary>
    void OnPlatformCallback(string jsonStr)
    {
        // Rejects empty input before parsing, so JSONObject never sees an empty string.
        if (string.IsNullOrEmpty(jsonStr))
        {
            UnityEngine.Debug.LogWarning("The parameter is empty or null");
            return;
        }
        UnityEngine.Debug.Log("OnPlatformCallback:" + jsonStr);

        JSONObject temp = new JSONObject(jsonStr);
        // A reply without a non-empty "key" field cannot be matched to a request and is dropped.
        // Its callback, if any, stays in the table.
        if (!temp.keys.Contains("key") || string.IsNullOrEmpty(temp["key"].Value) )
        {
            UnityEngine.Debug.LogWarning("The key is empty or null");
            return;
        }
        if (temp.keys.Contains("method") && !string.IsNullOrEmpty(temp["method"].Value))
        {
            UnityEngine.Debug.Log(temp["method"].Value + "callback");
        }
        string key = temp["key"].Value;
        // Unknown keys, such as a second reply for an already consumed request, are logged and
        // ignored.
        if (!OnBackCallList.ContainsKey(key))
        {
            UnityEngine.Debug.Log("The PBackCall not in OnBackCallList");
            return;
        }

        // A request made with a null callback still got a key. Its reply only clears the entry.
        if (OnBackCallList[key] == null)
        {
            OnBackCallList.Remove(key);
            UnityEngine.Debug.Log("The PBackCall is null");
            return;
        }

        // Every backslash is stripped from the raw text before it is handed on, so {\"code\":0}
        // arrives as {"code":0}, and backslashes inside values are lost as well. The entry is
        // removed after the call, so a callback that throws leaves it in place.
        OnBackCallList[key](jsonStr.Replace("\\", string.Empty));
        OnBackCallList.Remove(key);
    }

    /// <summary>
    /// token失效回调
    /// </summary>
    /// <param name="jsonStr"></param>
    void OnLogoutCallback(string jsonStr)
    {
        // Logs before validating, so every call is logged even when the text is empty or no
        // handler is set.
        Debug.Log("tokenInvalid callback");
        if (string.IsNullOrEmpty(jsonStr))
        {
            UnityEngine.Debug.LogWarning("The parameter is empty or null");
            return;
        }
        if (OnTokenInvalid == null)
        {
            Debug.Log("The OnLogout is null");
            return;
        }

        OnTokenInvalid(jsonStr);
    }

    void OnBaiDuSwitchAccountCallback(string jsonStr)
    {
        if (string.IsNullOrEmpty(jsonStr))
        {
            UnityEngine.Debug.LogWarning("The parameter is empty or null");
            return;
        }
        if (OnBaiduSwitchAccount == null)
        {
            Debug.Log("The OnLogout is null");
            return;
        }

        OnBaiduSwitchAccount(jsonStr);
    }

    #endregion

    #region Utils

    /// <summary>
    /// Unlike the other public methods, this one and GetPackageChannel have no UseSDK guard. Both
    /// need jcPluginXWrapper, which exists only after init has run.
    /// </summary>
    public string GetPackageName()
    {
        string result = string.Empty;
        result = packageName();
        return result;
    }

    public string GetPackageChannel()
    {
        string result = string.Empty;
        result = packageChannel();
        return result;
    }

    #endregion

    #region java接口调用

    /// <summary>
    /// Returns early when isInitialized is true. Otherwise it reads the activity from
    /// UnityPlayer.currentActivity, fetches each plugin through its static getInstance, and reuses
    /// jc for every class lookup.
    /// </summary>
    void initializeClass()
    {
        if (isInitialized)
        {
            return;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        joActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jc = new AndroidJavaClass("com.gamesdk.plugin.PluginXWrapper");
        jcPluginXWrapper = jc.CallStatic<AndroidJavaObject>("getInstance");

        jc = new AndroidJavaClass("com.gamesdk.plugin.PluginXUser");
        joPluginXUser = jc.CallStatic<AndroidJavaObject>("getInstance");

        jc = new AndroidJavaClass("com.gamesdk.plugin.PluginXIAP");
        joPluginXIAP = jc.CallStatic<AndroidJavaObject>("getInstance");
    }

    #region PluginXWrapper

    /// <summary>
    /// 初始化paltform的sdk，在游戏启动时调用
    /// </summary>
    void init(string jsonStr, string key)
    {
        initializeClass();
        // This is the only place the handles get set, so initializeClass must run before the call.
        // The activity is passed along with the config JSON and the reply key.
        jcPluginXWrapper.Call("init", new object[] { joActivity, jsonStr, key });
    }
    #endregion

    #region PluginXUser

    /// <summary>
    /// 通过第三方登录，调起第三方账户登录界面
    /// </summary>
    void login(string jsonStr, string key)
    {
        joPluginXUser.Call("login", new object[] { jsonStr, key });
    }

    void anonymousLogin(string jsonStr, string key)
    {
        joPluginXUser.Call("anonymousLogin", new object[] { jsonStr, key });
    }

    void logout(string key)
    {
        joPluginXUser.Call("logout", new object[] { key });
    }

    /// <summary>
    /// 显示切换账号
    /// </summary>
    void switchAccount(string jsonStr, string key)
    {
        joPluginXUser.Call("switchAccount", new object[] { jsonStr, key });
    }

    void enterApp()
    {
        joPluginXUser.Call("enterApp");
    }

    void enterAppBBS(string key)
    {
        joPluginXUser.Call("enterAppBBS", new object[] { key });
    }

    void enterAppFAQ()
    {
        joPluginXUser.Call("enterAppFAQ");
    }

    void submitExtendData(string jsonStr, string key)
    {
        joPluginXUser.Call("submitExtendData", new object[] { jsonStr, key });
    }

    void addRole(string jsonStr, string key)
    {
        joPluginXUser.Call("addRole", new object[] { jsonStr, key });
    }

    void upgradeRole(string jsonStr, string key)
    {
        joPluginXUser.Call("upgradeRole", new object[] { jsonStr, key });
    }
    /// <summary>
    /// 请求查询用户信息
    /// </summary>
    void requestUserInfoWithUserID(string userId, string key)
    {
        joPluginXUser.Call("requestUserInfoWithUserID", new object[] { userId, key });
    }
    /// <summary>
    /// 请求查询用户信息
    /// </summary>
    /// <param name="jsonStr">包含userid:[user1,user2]的json字符串</param>
    void requestUserListWithUserIDs(string jsonStr, string key)
    {
        joPluginXUser.Call("requestUserListWithUserIDs", new object[] { jsonStr, key });
    }

    #endregion

    #region PluginXIAP
    /// <summary>
	/// 判断是否可以发起应用内支付请求
	/// </summary>
	/// <returns>
	/// true:可以发起支付 false:不能发起支付
    /// </returns>
    bool iapCanMakePayments()
    {
        // Blocking Java call whose boolean is returned directly. No key or callback is involved.
        return joPluginXIAP.Call<bool>("iapCanMakePayments");
    }

    /// <summary>
    /// 请求查询商品信息
    /// </summary>
    void iapGetProductInfo(string jsonStr, string key)
    {
        joPluginXIAP.Call("iapGetProductInfo", new object[] { jsonStr, key });
    }

    /// <summary>
    /// 购买商品
    /// </summary>
    /// <param name="jsonStr">包含商品ID，支付金额，订单附加信息的字典</param>
    void iapBuyProduct(string jsonStr, string key)
    {
        joPluginXIAP.Call("iapBuyProduct", new object[] { jsonStr, key });
    }
    #endregion

    #region PluginXDevice

    /// <summary>
    /// 获取当前wifi状态
    /// </summary>
    /// <returns>true:wifi状态，false:移动网络状态</returns>
    bool getWifiState()
    {
        // Device, update and utility calls go to the wrapper singleton rather than to the user or
        // payment objects.
        return jcPluginXWrapper.Call<bool>("getWifiState");
    }

    /// <summary>
    /// 打开wifi
    /// </summary>
    void openWifi(string key)
    {
        jcPluginXWrapper.Call("openWifi", new object[] { key });
    }

    #endregion

    #region PluginXWrapper Lifecycle

    /// <summary>
    /// 退出游戏
    /// </summary>
    void exitGame(string key)
    {
        // Exit goes through the user plugin object, not the wrapper.
        joPluginXUser.Call("exitGame", new object[] { key });
    }

    #endregion

    #region PluginXWrapper PkgUpdater

    /// <summary>
    /// 升级游戏安装包
    /// </summary>
    void updatePkg(string jsonStr, string key)
    {
        jcPluginXWrapper.Call("updatePkg", new object[] { jsonStr, key });
    }

    #endregion

    #region PluginXWrapper Utils

    string packageName()
    {
        return jcPluginXWrapper.Call<string>("packageName");
    }

    string packageChannel()
    {
        return jcPluginXWrapper.Call<string>("packageChannel");
    }

    #endregion
    #endregion
}
