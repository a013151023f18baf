/*
 * Loads Unity assets by path, preferring an asset bundle file under the asset folder and falling
 * back to Resources. A bundle is used only when its file exists on disk, which makes downloaded
 * bundles override built-in resources. Single-path loads use one bundle per asset, while package
 * loads take the bundle from the directory part and the asset from the file name. Each load
 * releases the bundle path after reading it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ResourceManager
{
    /// <summary>
    /// Declared as the base type but created as AssetBundleManagerEx.
    /// </summary>
    private AssetBundleManager assetBundleManager = new AssetBundleManagerEx();
    private static ResourceManager mInstance = null;
    public static ResourceManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new ResourceManager();
            }
            return mInstance;
        }
    }
    public ResourceManager()
    {

    }

    public UnityEngine.Object LoadSync(string path)
    {
        return LoadSync(path, typeof(UnityEngine.Object));
    }

    public UnityEngine.Object LoadSync(string path, Type type)
    {
        return _LoadSync(false, path, type);
    }

    public UnityEngine.Object LoadSync(string pkg, string name)
    {
        return LoadSync(pkg, name, typeof(UnityEngine.Object));
    }

    public UnityEngine.Object LoadSync(string pkg, string name, Type type)
    {
        return _LoadSync(true, pkg + "/" + name, type);
    }

    public void LoadAsync(string path, Action<UnityEngine.Object> callback = null)
    {
        LoadAsync(path, typeof(UnityEngine.Object), callback);
    }

    public void LoadAsync(string path, Type type, Action<UnityEngine.Object> callback = null)
    {
        _LoadAsync(false, path, type, callback);
    }

    public void LoadAsync(string pkg, string name, Action<UnityEngine.Object> callback = null)
    {
        LoadAsync(pkg, name, typeof(UnityEngine.Object), callback);
    }

    public void LoadAsync(string pkg, string name, Type type, Action<UnityEngine.Object> callback = null)
    {
        _LoadAsync(true, pkg + "/" + name, type, callback);
    }

    /// <summary>
    /// Retain and Release reach the bundle manager only when the bundle file exists, so paths
    /// served from Resources are ignored.
    /// </summary>
    public void Retain(string path)
    {
        var bundlePath = _GetAssetBundlePath(path);
        if (File.Exists(bundlePath))
        {
            assetBundleManager.Retain(bundlePath);
        }
    }

    public void Release(string path)
    {
        var bundlePath = _GetAssetBundlePath(path);
        if (File.Exists(bundlePath))
        {
            assetBundleManager.Release(bundlePath);
        }
    }

    /// <summary>
    /// Clears the bundle manager first so assets it held can be freed by UnloadUnusedAssets.
    /// </summary>
    public void Clear()
    {
        assetBundleManager.Clear();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// With bMutiple, "ui/icons/star" loads asset "star" from mPath_Asset + "ui/icons.unity3D".
    /// Without it, the bundle is mPath_Asset + "ui/icons/star.unity3D". The Resources fallback
    /// always uses the full path.
    /// </summary>
    private UnityEngine.Object _LoadSync(bool bMutiple, string path, Type type)
    {
        string bundlePath = _GetAssetBundlePath(!bMutiple ? path : Path.GetDirectoryName(path));
        string name = Path.GetFileName(path);
        UnityEngine.Object obj = null;
        if (File.Exists(bundlePath))
        {
            AssetBundle assetBundle = assetBundleManager.LoadSync(bundlePath);
            if (assetBundle != null)
            {
                obj = assetBundle.Load(name, type);
            }
            assetBundleManager.Release(bundlePath);
            _CheckResource(obj, path, true, "LoadSync");
        }
        else
        {
            obj = Resources.Load(path, type);
            _CheckResource(obj, path, false, "LoadSync");
        }
        return obj;
    }

    private void _LoadAsync(bool bMutiple, string path, Type type, Action<UnityEngine.Object> callback = null)
    {
        string assetPath = _GetAssetBundlePath(!bMutiple ? path : Path.GetDirectoryName(path));
        string name = Path.GetFileName(path);
        // A default callback lets later code invoke it without null checks.
        callback = callback == null ? Util.DefaultOneParamCallback<UnityEngine.Object> : callback;
        UnityEngine.Object obj = null;
        if (File.Exists(assetPath))
        {
            // The callback runs only after the bundle loads; obj is captured and filled inside the
            // lambda.
            assetBundleManager.LoadAsync(assetPath, assetBundle =>
            {
                if (assetBundle != null)
                {
                    obj = assetBundle.Load(name, type);
                }
                callback(obj); 
                _CheckResource(obj, path, true, "LoadAsync");
                assetBundleManager.Release(assetPath);
            });
        }
        else
        {
            // The Resources path calls the callback before _LoadAsync returns.
            obj = Resources.Load(path, type);
            callback(obj);
            _CheckResource(obj, path, false, "LoadAsync");
        }
    }

    private string _GetAssetBundlePath(string path)
    {
        // Bundle files are named after the logical path plus the ".unity3D" extension.
        return Global.mPath_Asset + path + ".unity3D";
    }

    /// <summary>
    /// Only logs a warning; a null result is still returned or passed to the callback.
    /// </summary>
    private void _CheckResource(UnityEngine.Object obj, string path, bool isAssetBundle, string methods)
    {
        if (obj == null)
        {
            string location = isAssetBundle ? "AssetBundle" : "Resources";
            Debug.LogWarning(methods + " " + location + " failed : " + path);
        }
    }
}
