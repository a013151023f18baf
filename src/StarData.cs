/*
 * Loads star-array configuration from tab-separated text tables and keeps running attribute totals
 * for the player's activated star points and star levels. Star points are keyed by a packed
 * integer built from graph, level and point, and the point table also builds a per graph-level
 * list of those keys in row order. Activation state comes from task values in one task group, and
 * InitAttribs rebuilds the base and extra totals from it once the tables are parsed. Server
 * activation messages then add to those same totals, and GetTotalAttrib merges both into one view.
 */
using System.Collections.Generic;
using rpc;
using UnityEngine;
using System;
using System.Globalization;


#pragma warning disable 0618

/// <summary>
/// Addresses one star point by its graph, its level and its position within that graph-level;
/// StarIndex2Id packs it into a single integer key.
/// </summary>
public struct sStarIndex
{
    public sStarGraphLevel starGraphLevel;
    public int starPoint;

    public override string ToString()
    {
        return string.Format("starGraph:{0},starLevel:{1}, starPoint:{2}", starGraphLevel.starGraph, starGraphLevel.starLevel, starPoint);
    }
}

public class sStarShowAttrib
{
    public AttrType type;
    public float value;
    public int right;
}

/// <summary>
/// One row of the star point table: the attributes granted on activation and three cost columns,
/// read in that column order.
/// </summary>
public class StarPointData
{
    public sStarProperty starProperty;
    public int activateCost1;
    public int activateCost2;
    public int activateCost3;
}

/// <summary>
/// One row of the star level table, keyed by level number; its property values are percentages
/// applied to the base totals, except fight capacity, which is added as a flat value.
/// </summary>
public class StarLevelData
{
    public sStarProperty starProperty;
    public int addSkillPoint;
    public int activateCost1;
    public int activateCost2;
    public int activateCost3;
}

/// <summary>
/// One row of the star graph table; the set of its keys decides which graphs InitAttribs and
/// IsUpgradeReady walk over.
/// </summary>
public class StarGraphData
{
    public string menuIcon;
    public int nameId;
}

public class StarZhen
{
    //星阵data
    private Dictionary<int, StarPointData> m_dicStarPointDataCfg = new Dictionary<int, StarPointData>();
    /// <summary>
    /// Level rows keyed by level number; the entry count is also the upper bound that GetStarLevel
    /// scans to.
    /// </summary>
    private Dictionary<int, StarLevelData> m_dicStarLevelDataCfg = new Dictionary<int, StarLevelData>();
    private Dictionary<int, StarGraphData> m_dicStarGraphDataCfg = new Dictionary<int, StarGraphData>();
    /// <summary>
    /// Display order per attribute type from the sort table; types absent from it get 999 from
    /// GetShowAttribRight.
    /// </summary>
    private Dictionary<AttrType, int> m_dicStarAttribSortCfg = new Dictionary<AttrType, int>();

    /// <summary>
    /// Graph-level key to the packed ids of its star points, in the order their rows appear in the
    /// point table; GetFirstUnActivateStarPoint and IsStarGraphReady depend on that order.
    /// </summary>
    private Dictionary<int, List<int>> m_dicStarGraphLevel = new Dictionary<int, List<int>>();

    /// <summary>
    /// Summed attributes of every activated star point, added to by CacheBaseAttr.
    /// </summary>
    private Dictionary<AttrType, float> m_dicBaseAttr = new Dictionary<AttrType, float>();
    /// <summary>
    /// Summed level bonuses, added to by CacheExtraAttr; percentage bonuses are derived from
    /// m_dicBaseAttr at the moment they are added.
    /// </summary>
    private Dictionary<AttrType, float> m_dicExtraAttr = new Dictionary<AttrType, float>();
    /// <summary>
    /// Per-level bonus results, filled lazily by GetStarLevelAttrib and reused until InitAttribs
    /// clears them.
    /// </summary>
    private Dictionary<int, Dictionary<AttrType, float>> m_dicStarLevelExtraAttr = new Dictionary<int, Dictionary<AttrType, float>>();

    public StarZhen()
    {

    }

    static private StarZhen instance = new StarZhen();

    /// <summary>
    /// Returns the one shared instance that the static message handlers also read and update.
    /// </summary>
    public static StarZhen Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new StarZhen();
            }
            return instance;
        }
    }

    //内部
    private string[] ParseListString(string listStr)
    {
        return listStr.Split(',');
    }

    //内部
    private PropertyType getPropertyType(string str)
    {
        // Reads the part after the colon in a "type:flag" entry: "A" maps to extra, "P" to
        // percent, and any other text to base.
        if (str.Equals("A"))
        {
            return PropertyType.PT_Extra;
        }
        else if (str.Equals("P"))
        {
            return PropertyType.PT_Percent;
        }
        else
        {
            return PropertyType.PT_Base;
        }
    }

    public static int StarIndex2Id(sStarIndex index)
    {
        // Packs the graph into bits 8 and up, the level into bits 4 to 7 and the point into bits 0
        // to 3. For graph 2, level 3, point 5 the key is 0x235 (565). Level and point must stay
        // within 0 to 15, or they spill into the neighbouring field.
        return index.starGraphLevel.starGraph << 8 | index.starGraphLevel.starLevel << 4 | index.starPoint;
    }

    public static int StarGraphLevel2Key(sStarGraphLevel index)
    {
        // Uses the same packing with the point bits left at zero, so graph 2 level 3 gives 0x230
        // (560), which all points of that graph-level share.
        return index.starGraph << 8 | index.starLevel << 4;
    }

    public static sStarIndex Id2StarIndex(int id)
    {
        sStarIndex index = new sStarIndex();
        // Reverses StarIndex2Id with a 4-bit mask on each field; 565 yields point 5, level 3,
        // graph 2. The graph is masked too, so graphs above 15 are not recovered.
        index.starPoint = 0xf & id;
        index.starGraphLevel.starLevel = 0xf & (id >> 4);
        index.starGraphLevel.starGraph = 0xf & (id >> 8);
        return index;
    }

    /// <summary>
    /// Raised only after the static handlers have updated the cached totals, so subscribers read
    /// the new values.
    /// </summary>
    public static event Action<S2C_ActivateStarPoint> onRecvActivateStarPoint;
    public static event Action<S2C_ActivateStarLevel> onRecvActivateStarLevel;

    public static void OnRecvActivateStarPoint(object o)
    {
        S2C_ActivateStarPoint msg = (S2C_ActivateStarPoint)o;
        sStarIndex index = Id2StarIndex(msg.starId);
        // Adds the point's attributes to the base totals; an id with no configured row only raises
        // the event.
        StarPointData starPointData = StarZhen.Instance.GetStarPointData(index);
        if (starPointData != null)
        {
            // Types and values are paired by index, so each type in the row needs a value at the
            // same position.
            for (int i = 0; i < starPointData.starProperty.PropertyTypeList.Count; i++)
            {
                AttrType type = starPointData.starProperty.PropertyTypeList[i];
                float value = starPointData.starProperty.PropertyValueList[i];
                StarZhen.Instance.CacheBaseAttr(type, value);
            }
        }

        if (onRecvActivateStarPoint != null)
        {
            onRecvActivateStarPoint(msg);
        }
    }

    public static void OnRecvActivateStarLevel(object o)
    {
        S2C_ActivateStarLevel msg = (S2C_ActivateStarLevel)o;
        // Gets the level's bonuses, computing and storing them on the first request from the
        // current base totals, then adds them to the extra totals.
        Dictionary<AttrType, float> dic = StarZhen.Instance.GetStarLevelAttrib(msg.starLevel);
        foreach (var pair in dic)
        {
            Instance.CacheExtraAttr(pair.Key, pair.Value);
        }

        if (onRecvActivateStarLevel != null)
        {
            onRecvActivateStarLevel(msg);
        }
    }


    public void ParseStarPointConfig(string tData)
    {
        // Both point maps are rebuilt from scratch, so parsing twice does not duplicate entries.
        m_dicStarPointDataCfg.Clear();
        m_dicStarGraphLevel.Clear();
        string[] split = tData.Split('\n');
        if (split.Length <= 0)
        {
            return;
        }

        int i = 0;
        for (int r = 0; r != split.Length; ++r)
        {
            // The first line is skipped as a header; the last segment is skipped too, and it is
            // empty when the text ends with a newline.
            if (r == 0 || r == split.Length - 1)
            {
                continue;
            }

            string[] values = split[r].Split('\t');

            // Strips a carriage return left by CRLF line endings from the final column, so that
            // int.Parse on it succeeds.
            values[values.Length - 1] = values[values.Length - 1].Replace("\r", string.Empty);
            i = 0;
            sStarIndex starIndex = new sStarIndex();
            starIndex.starGraphLevel = new sStarGraphLevel();
            starIndex.starGraphLevel.starGraph = int.Parse(values[i++]);
            starIndex.starGraphLevel.starLevel = int.Parse(values[i++]);
            starIndex.starPoint = int.Parse(values[i++]);
            StarPointData starPointData = new StarPointData();
            starPointData.starProperty = new sStarProperty();
            starPointData.starProperty.PropertyTypeList = new List<rpc.AttrType>();
            starPointData.starProperty.pTypeList = new List<PropertyType>();
            starPointData.starProperty.PropertyValueList = new List<float>();
            // The fourth and fifth columns hold comma-separated lists: "type:flag" entries and
            // matching numeric values; "-1" as the first entry means the row has none.
            string[] propertyTypes = ParseListString(values[i++]);
            string[] propertyValues = ParseListString(values[i++]);
            if (propertyTypes[0] != "-1")
            {
                foreach (string type in propertyTypes)
                {
                    string[] items = type.Split(':');
                    starPointData.starProperty.PropertyTypeList.Add((AttrType)System.Convert.ToInt32(items[0]));
                    // A "-1" flag adds no property type entry, so pTypeList can be shorter than
                    // PropertyTypeList and is then not index-aligned with it.
                    if (items[1] != "-1")
                    {
                        PropertyType ptype = getPropertyType(items[1]);
                        starPointData.starProperty.pTypeList.Add(ptype);
                    }
                }
            }
            if (propertyValues[0] != "-1")
            {
                foreach (string value in propertyValues)
                {
                    // Invariant culture makes "1.5" parse the same on machines whose locale uses a
                    // comma as the decimal separator.
                    starPointData.starProperty.PropertyValueList.Add(System.Convert.ToSingle(value, CultureInfo.InvariantCulture));
                }
            }
            starPointData.activateCost1 = int.Parse(values[i++]);
            starPointData.activateCost2 = int.Parse(values[i++]);
            starPointData.activateCost3 = int.Parse(values[i++]);

            int key = StarZhen.StarIndex2Id(starIndex);
            // Dictionary.Add throws on a repeated graph, level and point, so each such triple may
            // appear only once in the table.
            m_dicStarPointDataCfg.Add(key, starPointData);

            int graphKey = StarZhen.StarGraphLevel2Key(starIndex.starGraphLevel);
            if (!m_dicStarGraphLevel.ContainsKey(graphKey))
            {
                m_dicStarGraphLevel[graphKey] = new List<int>();
            }
            // Keys are appended in row order, which is the order GetStarPointList hands out.
            m_dicStarGraphLevel[graphKey].Add(key);//排序过
        }
    }

    public void ParseStarLevelConfig(string tData)
    {
        m_dicStarLevelDataCfg.Clear();
        string[] split = tData.Split('\n');
        if (split.Length <= 0)
        {
            return;
        }

        int i = 0;
        for (int r = 0; r != split.Length; ++r)
        {
            if (r == 0 || r == split.Length - 1)
            {
                continue;
            }

            string[] values = split[r].Split('\t');

            values[values.Length - 1] = values[values.Length - 1].Replace("\r", string.Empty);
            i = 0;
            // The first column is the level number used as the key; GetStarLevel looks levels up
            // counting from 1 upward.
            int key = int.Parse(values[i++]);
            StarLevelData starLevelData = new StarLevelData();
            starLevelData.starProperty = new sStarProperty();
            starLevelData.starProperty.PropertyTypeList = new List<rpc.AttrType>();
            starLevelData.starProperty.pTypeList = new List<PropertyType>();
            starLevelData.starProperty.PropertyValueList = new List<float>();
            string[] propertyTypes = ParseListString(values[i++]);
            string[] propertyValues = ParseListString(values[i++]);
            if (propertyTypes[0] != "-1")
            {
                foreach (string type in propertyTypes)
                {
                    string[] items = type.Split(':');
                    starLevelData.starProperty.PropertyTypeList.Add((AttrType)System.Convert.ToInt32(items[0]));
                    if (items[1] != "-1")
                    {
                        PropertyType ptype = getPropertyType(items[1]);
                        starLevelData.starProperty.pTypeList.Add(ptype);
                    }
                }
            }
            if (propertyValues[0] != "-1")
            {
                foreach (string value in propertyValues)
                {
                    starLevelData.starProperty.PropertyValueList.Add(System.Convert.ToSingle(value, CultureInfo.InvariantCulture));
                }
            }
            // After the two property lists come the skill points and then the three cost columns.
            starLevelData.addSkillPoint = int.Parse(values[i++]);
            starLevelData.activateCost1 = int.Parse(values[i++]);
            starLevelData.activateCost2 = int.Parse(values[i++]);
            starLevelData.activateCost3 = int.Parse(values[i++]);


            m_dicStarLevelDataCfg.Add(key, starLevelData);
        }
    }

    public void ParseStarGraphConfig(string tData)
    {
        m_dicStarGraphDataCfg.Clear();
        string[] split = tData.Split('\n');
        if (split.Length <= 0)
        {
            return;
        }

        int i = 0;
        for (int r = 0; r != split.Length; ++r)
        {
            if (r == 0 || r == split.Length - 1)
            {
                continue;
            }

            string[] values = split[r].Split('\t');

            values[values.Length - 1] = values[values.Length - 1].Replace("\r", string.Empty);
            i = 0;
            // Each row holds the graph key, the menu icon text and the name id.
            int key = int.Parse(values[i++]);
            StarGraphData starGraphData = new StarGraphData();
            starGraphData.menuIcon = values[i++];
            starGraphData.nameId = int.Parse(values[i++]);
            m_dicStarGraphDataCfg.Add(key, starGraphData);
        }
    }

    public void ParseStarAttribSort(string tData)
    {
        m_dicStarAttribSortCfg.Clear();
        string[] split = tData.Split('\n');
        if (split.Length <= 0)
        {
            return;
        }

        int i = 0;
        for (int r = 0; r != split.Length; ++r)
        {
            if (r == 0 || r == split.Length - 1)
            {
                continue;
            }

            string[] values = split[r].Split('\t');

            values[values.Length - 1] = values[values.Length - 1].Replace("\r", string.Empty);
            i = 0;
            // Only the part before any colon in the first column is used as the attribute type;
            // the second column is its order value.
            string entry = values[i++];
            string[] item = entry.Split(':');
            AttrType key = (AttrType)System.Convert.ToInt32(item[0]);
            int value = int.Parse(values[i++]);
            m_dicStarAttribSortCfg.Add(key, value);
        }
    }

    //计算缓存属性
    public void InitAttribs()
    {
        // Every cache is cleared first, so the totals reflect only what the task values currently
        // mark as activated.
        m_dicBaseAttr.Clear();
        m_dicExtraAttr.Clear();
        m_dicStarLevelExtraAttr.Clear();
        List<int> graphs = GetStarGraphList();
        // Levels are walked in ascending order, and each level's points across all graphs are
        // summed before that level's bonus is added. So level 2's percentage bonus sees the base
        // totals from levels 1 and 2, but not from level 3.
        for (int level = 1; level <= GetStarLevel(); level++) {
            foreach (int graph in graphs)
            {
                sStarGraphLevel castIndex = new sStarGraphLevel();
                castIndex.starGraph = graph;
                castIndex.starLevel = level;
                CacheBaseAttr(castIndex);
            }
            CacheExtraAttr(level);
        }
    }

    public void CacheBaseAttr(sStarGraphLevel starGraphLevel)
    {
        // Only points whose task value is non-zero contribute, and each of their attributes is
        // added to the base totals.
        List<int> point_ids = GetStarPointList(starGraphLevel);
        foreach (int point_id in point_ids)
        {
            sStarIndex starIndex = Id2StarIndex(point_id);
            if (IsStarPointActivate(starIndex))
            {
                StarPointData starPointData = GetStarPointData(starIndex);
                if (starPointData == null)
                {
                    continue;
                }
                for (int i = 0; i < starPointData.starProperty.PropertyTypeList.Count; i++)
                {
                    AttrType type = starPointData.starProperty.PropertyTypeList[i];
                    float value = starPointData.starProperty.PropertyValueList[i];
                    CacheBaseAttr(type, value);
                }
            }
        }
    }

    public void CacheExtraAttr(int starLevel)
    {
        // Nothing is added unless the level is activated and has a row in the level table.
        if (IsStarLevelActivate(starLevel))
        {
            StarLevelData starLevelData = GetStarLevelData(starLevel);
            if (starLevelData == null)
            {
                return;
            }
            for (int i = 0; i < starLevelData.starProperty.PropertyTypeList.Count; i++)
            {
                AttrType type = starLevelData.starProperty.PropertyTypeList[i];
                // Only types already present in the base totals get a bonus. For base attack 200
                // and a row value of 15, the bonus is 200 * 15 / 100 = 30.
                if (m_dicBaseAttr.ContainsKey(type))
                {
                    float value = m_dicBaseAttr[type] * starLevelData.starProperty.PropertyValueList[i] / 100;
                    // Fight capacity takes the row value directly instead of a percentage of the
                    // base.
                    if (type == AttrType.AT_FightCapacity)
                    {
                        CacheExtraAttr(type, starLevelData.starProperty.PropertyValueList[i]);
                    }
                    else
                    {
                        CacheExtraAttr(type, value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds to an existing total or starts a new one, so repeated calls accumulate.
    /// </summary>
    public void CacheBaseAttr(AttrType type, float value)
    {
        if (m_dicBaseAttr.ContainsKey(type))
        {
            m_dicBaseAttr[type] += value;
        }
        else
        {
            m_dicBaseAttr.Add(type, value);
        }
    }

    public void CacheExtraAttr(AttrType type, float value)
    {
        if (m_dicExtraAttr.ContainsKey(type))
        {
            m_dicExtraAttr[type] += value;
        }
        else
        {
            m_dicExtraAttr.Add(type, value);
        }
    }

    /// <summary>
    /// Accumulates into the nested map for the level, creating that map on first use.
    /// </summary>
    public void CacheStarLevelExtraAttr(int starLevel, AttrType type, float value)
    { 
        if (!m_dicStarLevelExtraAttr.ContainsKey(starLevel))
        {
            m_dicStarLevelExtraAttr[starLevel] = new Dictionary<AttrType, float>();
        }

        if (m_dicStarLevelExtraAttr[starLevel].ContainsKey(type))
        {
            m_dicStarLevelExtraAttr[starLevel][type] += value;
        }
        else
        {
            m_dicStarLevelExtraAttr[starLevel].Add(type, value);
        }
    }

    public List<int> GetStarPointList(int starGraph, int starLevel)
    {
        sStarGraphLevel index = new sStarGraphLevel();
        index.starGraph = starGraph;
        index.starLevel = starLevel;
        return GetStarPointList(index);
    }

    public List<int> GetStarPointList(sStarGraphLevel starGraphLevel)
    {
        // Returns a copy, so callers can change the list without touching the stored order; an
        // unknown graph-level yields an empty list.
        List<int> ids = new List<int>();
        int key = StarZhen.StarGraphLevel2Key(starGraphLevel);
        if (m_dicStarGraphLevel.ContainsKey(key))
        {
            foreach (int id in m_dicStarGraphLevel[key])
            {
                //这里的顺序必须保证跟客户端请求激活的顺序一致
                ids.Add(id);
            }
        }
        return ids;
    }

    public List<int> GetStarGraphList()
    {
        List<int> graphs = new List<int>();
        // The order follows enumeration of the graph table, not sorted key values.
        foreach (KeyValuePair<int, StarGraphData> pair in m_dicStarGraphDataCfg)
        {
            graphs.Add(pair.Key);
        }

        return graphs;
    }

    public Dictionary<AttrType, float> GetTotalAttrib()
    {
        // Builds a new dictionary on each call, with base and extra summed per type; base 200 plus
        // extra 30 gives 230 for that type.
        Dictionary<AttrType, float> dic = new Dictionary<AttrType, float>();
        foreach (KeyValuePair<AttrType, float> pair in m_dicBaseAttr)
        {
            if (dic.ContainsKey(pair.Key))
            {
                dic[pair.Key] += pair.Value;
            }
            else
            {
                dic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<AttrType, float> pair in m_dicExtraAttr)
        {
            if (dic.ContainsKey(pair.Key))
            {
                dic[pair.Key] += pair.Value;
            }
            else
            {
                dic[pair.Key] = pair.Value;
            }
        }
        return dic;
    }

    // 缓存值
    public Dictionary<AttrType, float> GetStarLevelAttrib(int starLevel)
    {
        // The result is computed once per level, so later changes to the base totals are not
        // reflected until InitAttribs clears the cache.
        if (!m_dicStarLevelExtraAttr.ContainsKey(starLevel)){
            StarLevelData starLevelData = GetStarLevelData(starLevel);
            for (int i = 0; i < starLevelData.starProperty.PropertyTypeList.Count; i++)
            {
                AttrType type = starLevelData.starProperty.PropertyTypeList[i];
                if (m_dicBaseAttr.ContainsKey(type))
                {
                    float value = m_dicBaseAttr[type] * starLevelData.starProperty.PropertyValueList[i] / 100;
                    if (type == AttrType.AT_FightCapacity)
                    {
                        CacheStarLevelExtraAttr( starLevel, type, starLevelData.starProperty.PropertyValueList[i]);
                    }else { 
                        CacheStarLevelExtraAttr(starLevel, type, value);
                    }
                }
            }
        }
        // If no listed type exists in the base totals, nothing is stored for the level and an
        // empty dictionary is returned.
        if (!m_dicStarLevelExtraAttr.ContainsKey(starLevel))
        {
            return new Dictionary<AttrType, float>();
        }
        return m_dicStarLevelExtraAttr[starLevel];
    }

    public StarPointData GetStarPointData(int starGraph, int starLevel, int starPoint)
    {
        sStarIndex index = new sStarIndex();
        index.starGraphLevel = new sStarGraphLevel() { starGraph = starGraph, starLevel = starLevel };
        index.starPoint = starPoint;
        return GetStarPointData(index);
    }

    public StarPointData GetStarPointData(sStarIndex index)
    {
        int key = StarZhen.StarIndex2Id(index);
        if (m_dicStarPointDataCfg.ContainsKey(key))
        {
            return m_dicStarPointDataCfg[key];
        }
        return null;
    }

    public StarLevelData GetStarLevelData(int starLevel)
    {
        if (m_dicStarLevelDataCfg.ContainsKey(starLevel))
        {
            return m_dicStarLevelDataCfg[starLevel];
        }
        return null;
    }

    public StarGraphData GetStarGraphData(int starGraph)
    {
        if (m_dicStarGraphDataCfg.ContainsKey(starGraph))
        {
            return m_dicStarGraphDataCfg[starGraph];
        }
        return null;
    }

    public int GetShowAttribRight(AttrType type)
    {
        if (m_dicStarAttribSortCfg.ContainsKey(type))
        {
            return m_dicStarAttribSortCfg[type];
        }
        // Fallback order for types missing from the sort table.
        return 999;
    }

    // 查任务播进程
    private const int StarZhenTaskGroup = 101;
    public int GetStarLevel()
    {
        // Scans levels from 1 up to the number of level rows and stops at the first one whose task
        // value is zero, returning that level. If none is zero it returns the last level, and with
        // no rows it returns 1. For values 1, 1, 0 at levels 1 to 3 the result is 3.
        int curStarLevel = 1;
        for (int level = 1; level <= m_dicStarLevelDataCfg.Count; level++)
        {
            curStarLevel = level;
            int taskVal = AccountTaskValue.GetInstance().GetTaskValue(StarZhenTaskGroup, level);
            if (taskVal == 0)
            {
                break;
            }
        }

        return curStarLevel;
    }

    public bool IsStarPointActivate(sStarIndex index)
    {
        int id = StarZhen.StarIndex2Id(index);
        // A point counts as activated when its packed id has a non-zero task value in the same
        // group that also holds the level values.
        int taskVal = AccountTaskValue.GetInstance().GetTaskValue(StarZhenTaskGroup, id);
        if (taskVal == 0)
        {
            return false;
        }
        return true;
    }

    public bool IsStarLevelActivate(int starLevel)
    {
        int taskVal = AccountTaskValue.GetInstance().GetTaskValue(StarZhenTaskGroup, starLevel);
        if (taskVal == 0){
            return false;
        }
        return true;
    }

    public bool IsUpgradeReady()
    {
        // Requires a next level to exist in the table and every graph to be ready at the current
        // level.
        if (!m_dicStarLevelDataCfg.ContainsKey(GetStarLevel() + 1))
        {
            return false;
        }

        List<int> graphs = GetStarGraphList();
        foreach (int graph in graphs)
        {
            sStarGraphLevel castIndex = new sStarGraphLevel();
            castIndex.starGraph = graph;
            castIndex.starLevel = GetStarLevel();
            if (!IsStarGraphReady(castIndex))
            {
                return false;
            }
        }
        return true;
    }

    public bool IsStarGraphReady(sStarGraphLevel starGraphLevel)
    {
        List<int> ids = GetStarPointList(starGraphLevel);
        // Readiness is judged only by the last entry of the graph-level's list; the list must be
        // non-empty, because an empty one makes this index access throw.
        int id = ids[ids.Count -1];
        sStarIndex index = new sStarIndex();
        index.starGraphLevel = starGraphLevel;
        index.starPoint = id;
        if (!IsStarPointActivate(index))
        {
            return false;
        }
        return true;
    }

    // ID
    public int GetFirstUnActivateStarPoint(sStarGraphLevel starGraphLevel)
    {
        // Returns the first id in row order that has a zero task value, or 0 when all are
        // activated or the graph-level has no points.
        List<int> ids = GetStarPointList(starGraphLevel);
        foreach (int id in ids)
        {
            int taskVal = AccountTaskValue.GetInstance().GetTaskValue(StarZhenTaskGroup, id);
            if (taskVal == 0){
                return id;
            }
        }
        return 0;
    }

}
#pragma warning restore
