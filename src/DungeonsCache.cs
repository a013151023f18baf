/*
 * Loads a text table of DungeonData rows keyed by id and serves lookups by id. The single instance
 * is created lazily, and Parse fills it.
 */
using System.Collections.Generic;

/// <summary>
/// 副本数据
/// </summary>
public class DungeonsCache {

    private static DungeonsCache mInstance;
    public Dictionary<int, DungeonData> datas = new Dictionary<int, DungeonData>();

    /// <summary>
    /// 副本数据
    /// </summary>
    public static DungeonsCache instance {
        get {
            if (mInstance == null) {
                mInstance = new DungeonsCache();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Skips the header and blank lines. A repeated id keeps the last row, and the existing entries
    /// are not cleared between calls.
    /// </summary>
    public void Parse(string text) {
        string[] strs = text.Split('\n');
        bool first = true;

        foreach (string str in strs) {
            if (first) {
                first = false;
                continue;
            }
            if (string.IsNullOrEmpty(str)) {
                continue;
            }
            DungeonData data = DungeonData.NewData(str);
            if (datas.ContainsKey(data.id)) {
                datas[data.id] = data;
            }
            else {
                datas.Add(data.id, data);
            }
        }
    }

    /// <summary>
    /// Returns null when the id was never loaded.
    /// </summary>
    public DungeonData GetDungeonData(int id) {
        if (datas.ContainsKey(id)) {
            return datas[id];
        }
        return null;
    }
}
