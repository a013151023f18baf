/*
 * Holds PlayerData rows grouped by quality, then by level, behind one lazily created shared
 * instance that Parse fills and the getters read. Parse skips the first row and empty rows, and a
 * later row with the same quality and level replaces the earlier one. Unknown keys give null or 0.
 */
using System.Collections.Generic;

/// <summary>
/// 战士显示数据
/// </summary>
public class ZhanshiCache {

    private static ZhanshiCache mInstance;
    private Dictionary<int, Dictionary<int, PlayerData>> datas = new Dictionary<int, Dictionary<int, PlayerData>>();

    /// <summary>
    /// 战士显示数据
    /// </summary>
    public static ZhanshiCache instance {
        get {
            if (mInstance == null) {
                mInstance = new ZhanshiCache();
            }
            return mInstance;
        }
    }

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
            PlayerData data = PlayerData.NewData(str);
            if (datas.ContainsKey(data.quality)) {
                datas[data.quality][data.level] = data;
            }
            else {
                Dictionary<int, PlayerData> dic = new Dictionary<int, PlayerData>();
                dic[data.level] = data;
                datas[data.quality] = dic;
            }
        }
    }


    /// <summary>
    /// quality 可能是 1 , 2, 3 (白 绿 蓝 紫 )
    /// </summary>
    public PlayerData GetPlayerData(int quality, int level) {
        if (datas.ContainsKey(quality) && datas[quality].ContainsKey(level)) {
            return datas[quality][level];
        }
        return null;
    }

    /// <summary>
    /// Returns how many distinct levels were stored for the quality, so it matches the top level
    /// only when levels run from 1 without gaps; levels 1, 2 and 5 give 3.
    /// </summary>
    public int GetMaxLevel(int quality) {
        if (datas.ContainsKey(quality)) {
            return datas[quality].Count;
        }
        return 0;
    }
}
