/*
 * Boots the Lua scripting layer and then drives it every frame. startLoadLuaFile picks bundle or
 * loose-file loading, and both paths run preload, then the Get3rdScript scripts, start
 * LuaScriptMgr, run the GetLoadScript entries after DoFileBegin, call ForbidGlobal and load each
 * bundle GetLoadBundle lists. finished is set once that path returns, and the per-frame callbacks
 * forward to LuaScriptMgr.
 */
using System.Collections;
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;

public class LuaScriptBehaviour : MonoBehaviour
{
	public bool testBundle = false;
	public UIFont defaultFont;

	public bool finished = false;

	void Awake()
	{
		// The static instance is set here, so it stays null until this component's Awake has run.
		instance = this;
	}

	void Start()
	{
	}

    public static LuaScriptBehaviour instance
    {
        get; private set;
    }
	/// <summary>
	/// 启动LuaFramework
	/// </summary>
	public IEnumerator startLoadLuaFile(bool isInner)
	{
        Debug.Log("startLoadLuaFile");
        if (LuaScriptMgr.IsUseBundle())
        {
            yield return StartCoroutine(startLoadBundle());
        }
        else
        {
            yield return StartCoroutine(startLoadLuaFileNoBundle());
        }
        finished = true;
        yield return null;
	}

	IEnumerator startLoadLuaFileNoBundle()
	{
		bool isInner = true;
		if (isInner)
		{
			string url = "file://" + LuaUtil.inPakPath + "/lua/preload.lua";
			WWW www = new WWW(url);
			yield return www;
			if (www.error != null)
			{
				Debug.LogError(www.error);
			}
			LuaScriptMgr.Instance.DoString(www.text,"preload.lua");
		}
		else
		{
			LuaScriptMgr.Instance.DoFile("preload");
		}
		LuaTable tb3rdScript = LuaScriptMgr.Instance.CallFunction<LuaTable>("Get3rdScript");
		// The scripts Get3rdScript returns run before LuaScriptMgr.Start; the GetLoadScript ones
		// run after it.
		foreach(string filePath in tb3rdScript.ToArray<string>())
		{
			LuaScriptMgr.Instance.DoFile(filePath);
		}
		LuaScriptMgr.Instance.Start();
		LuaTable tbLoadScript = LuaScriptMgr.Instance.CallFunction<LuaTable>("GetLoadScript");
		bool doFileBegin = false;
		// Entries before the DoFileBegin marker are skipped and the marker itself is not run: for
		// {a, DoFileBegin, b, c} only b and c are loaded, and a list without the marker loads
		// nothing.
		foreach (string filePath in tbLoadScript.ToArray<string>())
		{
			if (filePath == "DoFileBegin")
			{
				doFileBegin = true;
				continue;
			}
			if (doFileBegin)
			{
				LuaScriptMgr.Instance.DoFile(filePath);
			}
		}
		// Called only after every listed script has been run.
		LuaScriptMgr.Instance.ForbidGlobal();
        LuaTable GetLoadBundle = LuaScriptMgr.Instance.CallFunction<LuaTable>("GetLoadBundle");
		foreach (string filePath in GetLoadBundle.ToArray<string>())
		{
            // Bundles are fetched one after another from Bundle/<name>.unity3D under
            // Global.mPath_Asset; a failed one is logged and the loop moves on, and the WWW is
            // disposed in either case.
            WWW www = new WWW(MyWWW.AdjustLocalPath(Global.mPath_Asset + "Bundle/" + filePath + ".unity3D"));
			www.threadPriority = ThreadPriority.High;
			yield return www;
			if (string.IsNullOrEmpty(www.error))
			{
				AssetBundle assetBundle = www.assetBundle;
				Debug.Log("Load Bundle : "+ filePath);
			}
			else
			{
				Debug.LogError(www.error);
			}
			www.Dispose();
		}
	}

	/// <summary>
	/// 用资源打包的方式初始化所有资源文件
	/// </summary>
	IEnumerator startLoadBundle()
	{
		string scriptPath = MyWWW.AdjustLocalPath(Global.mPath_Asset + "Bundle/Script.unity3D");
		WWW wwwScript = new WWW(scriptPath);
		yield return wwwScript;
		// A load error ends this coroutine before any script runs; otherwise the script bundle is
		// handed to LuaScriptMgr before the first DoFile.
		if (!string.IsNullOrEmpty(wwwScript.error))
		{
			Debug.LogError(wwwScript.error);
			yield break;
		}
		LuaScriptMgr.Instance.scriptAsset = wwwScript.assetBundle;
		LuaScriptMgr.Instance.DoFile("preload");
		LuaTable tb3rdScript = LuaScriptMgr.Instance.CallFunction<LuaTable>("Get3rdScript");
		foreach(string filePath in tb3rdScript.ToArray<string>())
		{
			LuaScriptMgr.Instance.DoFile(filePath);
		}
		LuaScriptMgr.Instance.Start();
		LuaTable tbLoadScript = LuaScriptMgr.Instance.CallFunction<LuaTable>("GetLoadScript");
		bool doFileBegin = false;
		foreach (string filePath in tbLoadScript.ToArray<string>())
		{
			if (filePath == "DoFileBegin")
			{
				doFileBegin = true;
				continue;
			}
			if (doFileBegin)
			{
				LuaScriptMgr.Instance.DoFile(filePath);
			}
		}
				LuaScriptMgr.Instance.ForbidGlobal();

        LuaTable GetLoadBundle = LuaScriptMgr.Instance.CallFunction<LuaTable>("GetLoadBundle");
		foreach (string filePath in GetLoadBundle.ToArray<string>())
		{
            WWW www = new WWW(MyWWW.AdjustLocalPath(Global.mPath_Asset + "Bundle/" + filePath + ".unity3D"));
			www.threadPriority = ThreadPriority.High;
			yield return www;
			if (string.IsNullOrEmpty(www.error))
			{
				AssetBundle assetBundle = www.assetBundle;
				Debug.Log("Load Bundle : "+ filePath);
			}
			else
			{
				Debug.LogError(www.error);
			}
			www.Dispose();
		}
	}

	IEnumerator startLoadLuaFileBundle()
	{
		yield return null;
	}


	void Update()
	{
		LuaScriptMgr.Instance.Update();
	}

	void LateUpdate()
	{
		LuaScriptMgr.Instance.LateUpate();
	}

	void FixedUpdate()
	{
		LuaScriptMgr.Instance.FixedUpdate();
	}
}
