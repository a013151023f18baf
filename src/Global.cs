/*
 * Process-wide static state for the client: storage paths, layer masks, language, version strings,
 * login flags and the chosen server and package. Initial fills the path fields from Unity's
 * folders and the running platform, so it has to run before anything reads them or calls
 * GetStreamingAssetsPathByLocalDownload, which builds on mPath_Asset. The log helpers reach
 * Unity's console only while IsDebugBuild is true; the rest describe the device, map a
 * RuntimePlatform to a ClientDeviceType and test the local hour.
 */
using System;
using System.IO;
using UnityEngine;

public class Global
{
    // Debug模式
	public static bool IsDebugBuild = false;

	// Streaming目录
	public static string mPath_StreamingAssets = string.Empty;	

	// Persistent目录 down/Windows
	public static string mPath_Asset = string.Empty;

	// Temp目录 cache/Windows
	public static string mPath_Temp = string.Empty;	

	// 平台 -> 'ios','android','win32','mac'
	public static string mPath_Platfrom = string.Empty;	

	// 资源目录名称
	public static string mPath_Resource = string.Empty;	

    // 版记资源文件
	public static string mPath_Edtion = string.Empty;
	
    // 版本文件
	public static string mPath_Version = string.Empty;

	public static bool isPlaying = true;

	public static LayerMask DefaultLayer = 0;
	public static LayerMask UILayer = 8;
	public static LayerMask SceneLayer = 9;
    public static LayerMask CharacterLayer = 12;

    public static eLanguageType LanguageType = eLanguageType.zh_CN;
    public static string identifyCode = string.Empty;
   
    // 账号信息，放这里总比放在具体的类里面好找
    public static string originVersion = "0.0.1";
    /// <summary>
    /// Read by iVersion, which expects dot-separated digits such as "1.2.3"; null until assigned.
    /// </summary>
    public static string version;

    public static bool bUpdateRes = true;

    public static bool isReconnected = false;
    public static bool Relogining = false;

    public static InitState initState;
    public static string pkgVersion;
    public static ServerItem curServerItem;

    public static int pkgSize;
    public static string pkgMD5;
    public static string pkgWebUrl;

    public static string resServerUrl;

	/// <summary>
	/// Pads each part to three digits and parses them joined, so "1.2.3" gives 1002003; "1.10.0" gives
	/// 1010000, which outranks "1.9.9" (1009009) and stays below "2.0.0" (2000000). Throws if version
	/// is null or has non-digit parts.
	/// </summary>
	public static int iVersion
	{
        get {
            return int.Parse(string.Concat(Array.ConvertAll(version.Split('.'), part => part.PadLeft(3, '0'))));
        }
    }

    // 是否Debug状态
    public static bool isDebugBuild
    {
        get
        {
            return IsDebugBuild;
        }
        set
        {
            IsDebugBuild = value;
        }
    }

    /// <summary>
    /// Nothing is written when isDebugBuild is false; LogWarning and LogError use the same gate, so
    /// errors are hidden too.
    /// </summary>
    public static void Log(object message)
    {
        if (isDebugBuild)
        {
            UnityEngine.Debug.Log(message);
        }
    }

    public static void LogWarning(object message)
    {
        if (isDebugBuild)
        {
            UnityEngine.Debug.LogWarning(message);
        }
    }

    public static void LogError(object message)
    {
        if (isDebugBuild)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
    /// <summary>
    /// Colon-separated hardware summary ending in the network kind, prefixed "android_" on every
    /// platform.
    /// </summary>
    public static string GetDeviceDescription()
    {
        string network = string.Empty;
        // NotReachable matches no case and leaves network empty, so the string then ends with a
        // colon.
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                network = "Carrier";
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                network = "Wifi";
                break;
        }
        return "android_" + SystemInfo.deviceModel + ":" + SystemInfo.operatingSystem + ":" + SystemInfo.graphicsDeviceName + ":" + SystemInfo.deviceUniqueIdentifier + ":" + SystemInfo.processorType + ":"
            + SystemInfo.processorCount.ToString() + ":" + SystemInfo.systemMemorySize + ":" + SystemInfo.graphicsDeviceVersion + ":" + SystemInfo.graphicsMemorySize.ToString() + ":" + network;
    }

    public static ClientDeviceType ConvertDeviceType(RuntimePlatform platform)
    {
        // Editor and player of one OS share a value; any platform not listed falls through to
        // CDT_Unknown.
        switch (platform)
        {
            case (RuntimePlatform.OSXEditor):
            case (RuntimePlatform.OSXPlayer):
            case (RuntimePlatform.OSXDashboardPlayer):
                return ClientDeviceType.CDT_MacOS;
            case (RuntimePlatform.WindowsPlayer):
            case (RuntimePlatform.WindowsEditor):
                return ClientDeviceType.CDT_Windows;
            case (RuntimePlatform.WindowsWebPlayer):
            case (RuntimePlatform.OSXWebPlayer):
                return ClientDeviceType.CDT_WebPlayer;
            case (RuntimePlatform.IPhonePlayer):
                return ClientDeviceType.CDT_IOS;
            case (RuntimePlatform.Android):
                return ClientDeviceType.CDT_Android;
            case (RuntimePlatform.NaCl):
                return ClientDeviceType.CDT_Chrome;
            case (RuntimePlatform.FlashPlayer):
                return ClientDeviceType.CDT_Flash;
            case (RuntimePlatform.PS3):
                return ClientDeviceType.CDT_PS3;
            case (RuntimePlatform.XBOX360):
                return ClientDeviceType.CDT_XBOX360;
        }

        return ClientDeviceType.CDT_Unknown;
    }
	
	static public void Initial()
    {
		// Unity's folders, each with a trailing slash, are set first as defaults for the platform
		// branches below to override.
		mPath_Resource		= string.Empty;
		mPath_StreamingAssets= Application.streamingAssetsPath + "/"; 
		mPath_Asset			= Application.persistentDataPath	 + "/";
        mPath_Temp          = Application.temporaryCachePath + "/";
        mPath_Edtion        = "resEdition.txt";
        mPath_Version       = "resVersion.txt";
		
        // iOS keeps Unity's folders; a platform matching no branch leaves mPath_Platfrom empty.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mPath_Platfrom = "ios";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            mPath_Platfrom = "android";

            // Writes an empty probe file under Config/; if it does not exist afterwards, assets
            // move to the fixed sdcard folder, otherwise the probe is deleted. mPath_Temp is
            // unchanged either way.
            string tempPath = mPath_Asset + "Config/test.tmp";
            Util.WriteText(tempPath, string.Empty);

            // Android 更换cache地址 
            if (!File.Exists(tempPath))
            {
                mPath_Asset = "/sdcard/Northwind/";
            }
            else
            {
               Util.DeleteFile(tempPath);
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Desktop builds keep downloads and cache beside the working directory instead of
            // Unity's folders.
            mPath_Asset = Util.NormalizePath(Directory.GetCurrentDirectory() + "/down/");
            mPath_Temp = Util.NormalizePath(Directory.GetCurrentDirectory() + "/cache/");
            mPath_Platfrom = "win32";
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            mPath_Asset = Util.NormalizePath(Directory.GetCurrentDirectory() + "/down/");
            mPath_Temp = Util.NormalizePath(Directory.GetCurrentDirectory() + "/cache/");
            mPath_Platfrom = "mac";
        }
    }

    static public string GetStreamingAssetsPathByLocalDownload()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return "file://" + mPath_Asset;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (InitGame.instance.isAllPackage)
            {
                return mPath_Asset;
            }
            return "file://" + mPath_Asset;
        }
        return "file://" + mPath_Asset;
    }

    public static bool CheckDaytime()
    {
        // Device clock, not GlobalManager's server-adjusted time: true from 06:00 through 17:59,
        // false from 18:00.
        int hour = (int)System.DateTime.Now.Hour;
        return hour >= 6 && hour < 18;
    }
}
