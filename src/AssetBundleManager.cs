/*
 * Caches asset bundles by path with reference counts, loading them either at once from file bytes
 * or in the background through MyWWW. LoadSync, LoadAsync and Retain all go through _Initialize,
 * which creates the entry and takes a reference; Release gives one back and then runs GC. Async
 * requests for a path that is already loading only queue their callback, and _Finish later stores
 * the bundle, size and status and calls every queued callback. AssetBundleManagerEx replaces GC so
 * that eviction waits for size thresholds and drops the lowest-weighted bundles first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AssetBundleManager
{
    #region AssetBundleInfo

    /// <summary>
    /// Null means the entry exists but no load has started; Failed entries are retried by the next
    /// LoadAsync.
    /// </summary>
    protected enum AssetBundleStatus
    {
        Null,
        Loading,
        Completed,
        Failed,
    }

    protected class AssetBundleInfo
    {
        public AssetBundleStatus status;
        public AssetBundle assetBundle;
        public int size;
        /// <summary>
        /// Reference count: each _Initialize call adds one and each Release removes one. Finished
        /// entries at zero or below are freed by GC.
        /// </summary>
        public int count;
        /// <summary>
        /// Counts every _Initialize call and never goes down; the weight in AssetBundleManagerEx.GC
        /// uses it.
        /// </summary>
        public int frequence;
        public long lastTime;
        /// <summary>
        /// Callbacks wait here while the entry is Loading and are cleared after _Finish calls them.
        /// </summary>
        public List<System.Action<AssetBundle>> callbacks = new List<System.Action<AssetBundle>>();
        public object www;
    }

    #endregion

    #region 维护方法

    /// <summary>
    /// Sum of the sizes stored by _Finish, minus those taken away by Remove; AssetBundleManagerEx
    /// compares it with its capacities.
    /// </summary>
    protected long totalSize;
    protected Dictionary<string, AssetBundleInfo> assetBundleInfoDict = new Dictionary<string, AssetBundleInfo>();

    public AssetBundleManager()
    {

    }

    /// <summary>
    /// Builds the bundle on the calling thread unless it is already Completed. Either way it takes
    /// a reference, so each call needs a matching Release.
    /// </summary>
    public AssetBundle LoadSync(string path)
    {
        AssetBundleInfo info = _Initialize(path);

        if (info.status != AssetBundleStatus.Completed)
        {
            info.status = AssetBundleStatus.Loading;

            byte[] data = Util.LoadFile(path);
            AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(data);

            // _Finish also calls any callbacks that earlier LoadAsync calls queued on this path.
            _Finish(path, assetBundle, data.Length);
        }

        return info.assetBundle;      
    }

    public void LoadAsync(string path, System.Action<AssetBundle> callback = null)
    {
        AssetBundleInfo info = _Initialize(path);

        switch (info.status)
        {
            case AssetBundleStatus.Null:
            case AssetBundleStatus.Failed:
                info.status = AssetBundleStatus.Loading;

                info.callbacks.Add(callback);

                // A null bundle is passed to _Finish on a download error, which marks the entry
                // Failed and gives the callbacks null.
                info.www = MyWWW.Download(MyWWW.AdjustLocalPath(path), (www) =>
                { 
                    if(www.error == null)
                        _Finish(path, www.assetBundle, www.size);
                    else
                        _Finish(path, null, 0);
                });

                break;
            case AssetBundleStatus.Loading:
                info.callbacks.Add(callback);
                break;
            case AssetBundleStatus.Completed:
                // A finished bundle reaches the callback at once, during this call.
                if (callback != null)
                    callback(info.assetBundle);
                break;
        }
    }

    public void Retain(string path)
    {
        _Initialize(path);
    }

    /// <summary>
    /// A path with no entry is skipped, but GC still runs.
    /// </summary>
    public void Release(string path)
    {
        if (assetBundleInfoDict.ContainsKey(path))
        {
            AssetBundleInfo info = assetBundleInfoDict[path];

            info.count--;
        }

        GC();
    }

    public void Remove(string path)
    {
        if (assetBundleInfoDict.ContainsKey(path))
        {
            AssetBundleInfo info = assetBundleInfoDict[path];

            MyWWW.Remove(info.www);

            if (info.assetBundle != null)
            {
                // Unload(false) frees the bundle but keeps objects that were already loaded from
                // it.
                info.assetBundle.Unload(false);
            }

            assetBundleInfoDict.Remove(path);

            totalSize -= info.size;
        }
    }

    public void Clear()
    {
        List<string> pathList = new List<string>(assetBundleInfoDict.Keys);

        foreach (var path in pathList)
        {
            Remove(path);
        }
    }

    /// <summary>
    /// Removes every entry that GetFreeList returns, so the last Release of a finished bundle
    /// unloads it at once.
    /// </summary>
    protected virtual void GC()
    {
        List<string> pathList = GetFreeList();

        foreach (var path in pathList)
        {
            Remove(path);
        }
    }

    /// <summary>
    /// Entries still Null or Loading are never listed, so a pending download is not removed from
    /// under its callbacks.
    /// </summary>
    protected List<string> GetFreeList()
    {
        List<string> list = new List<string>();

        foreach (var path in assetBundleInfoDict.Keys)
        {
            AssetBundleInfo info = assetBundleInfoDict[path];

            if (info.status != AssetBundleStatus.Completed
                && info.status != AssetBundleStatus.Failed)
                continue;

            if (info.count > 0)
                continue;

            list.Add(path);
        }

        return list;
    }

    private AssetBundleInfo _Initialize(string path)
    {
        if (!assetBundleInfoDict.ContainsKey(path))
        {
            assetBundleInfoDict[path] = new AssetBundleInfo();
        }

        AssetBundleInfo info = assetBundleInfoDict[path];

        info.count++;
        info.frequence++;
        // Time.time is cut to whole seconds; the idle times in AssetBundleManagerEx are whole
        // seconds as well.
        info.lastTime = (long)Time.time;

        return info;
    }

    private void _Finish(string path, AssetBundle assetBundle, int size)
    {
        // The entry may have been removed while a download was in flight. A bundle that arrives
        // then has no owner and is unloaded below.
        if (assetBundleInfoDict.ContainsKey(path))
        {
            totalSize += size;

            AssetBundleInfo info = assetBundleInfoDict[path];

            info.status = assetBundle == null ? AssetBundleStatus.Failed : AssetBundleStatus.Completed;
            info.assetBundle = assetBundle;
            info.size = size;

            MyWWW.Remove(info.www);
            info.www = null;

            for (int i = 0; i < info.callbacks.Count; i++)
            {
                if (info.callbacks[i] != null)
                {
                    info.callbacks[i](info.assetBundle);
                }
                    
            }

            info.callbacks.Clear();
        }
        else if (assetBundle != null)
        {
            assetBundle.Unload(false);
        }
    }

    #endregion
}

/// <summary>
/// Evicts by size: no eviction below 13,000,000, eviction down to 10,000,000 once that is reached,
/// and eviction of bundles idle for any length of time above 16,000,000.
/// </summary>
public class AssetBundleManagerEx : AssetBundleManager
{
    private const long CLEAR_UP_INTERVAL = 2;                           // GC 间隔时间(s)
    private const long ASSET_CACHE_CAPACITY = 10000000;                 // GC 达到该容量时停止
    private const long ASSET_CHECK_CAPACITY = 13000000;                 // GC 达到该容量时开始
    private const long ASSET_LIMIT_CAPACITY = 16000000;                 // GC 达到这个容量时强制释放

    protected override void GC()
    {
        if (totalSize < ASSET_CHECK_CAPACITY)
            return;

        List<string> freeList = GetFreeList();
        List<Info> removeList = new List<Info>();

        long now = (long)Time.time;

        foreach (var path in freeList)
        {
            AssetBundleInfo info = assetBundleInfoDict[path];

            // Under the hard limit, only bundles idle more than 2 whole seconds (3 or more) can be
            // chosen.
            if (totalSize > ASSET_LIMIT_CAPACITY
                || now - info.lastTime > CLEAR_UP_INTERVAL)
            {
                Info _info = new Info();
                _info.key = path;
                // Weight is uses per idle second, scaled by 1000. For example, frequence 5 idle
                // for 10 s gives 500, while an idle time of 0 is raised to 0.1, so the same bundle
                // scores 50000.
                _info.weight = (long)((1000f * info.frequence) / Mathf.Max(now - info.lastTime, 0.1f));
                removeList.Add(_info);
            }
        }

        // Ascending order, so bundles that are rarely used or long idle are removed first.
        removeList.Sort(delegate(Info A, Info B)
        {
            return (int)(A.weight - B.weight);
        });

        foreach (var info in removeList)
        {
            // Stops as soon as the cache is at or under 10,000,000, so some chosen bundles can
            // stay.
            if (totalSize <= ASSET_CACHE_CAPACITY)
                break;

            Remove(info.key);
        }
    }

    private class Info
    {
        public string key;
        public long weight;
    }
}
