/*
 * Loads the level configuration tables once, on first access to the singleton, and answers lookups
 * over them. The constructor runs Parse, which reads seven tab-separated tables in a fixed order.
 * It decodes each row into mainland, area, chapter, dungeon, endless-cost or guild-batch records
 * and fills the private dictionaries, then a final pass stamps each dungeon with the chapter that
 * lists it. After loading, the public getters only read those dictionaries, except GetLastChapter
 * and GetLastDungeon, which cache their first non-null result. Chapter also offers static helpers
 * that turn a difficulty into localized text or a color-tagged string.
 */
using System;
using System.Collections.Generic;
using rpc;

/// <summary>
/// 章节
/// </summary>
public class Chapter
{
    public int id = 0;                                              // 章节ID
    public int mainland_id = 0;                                     // 大陆ID
    public eDifficulty difficulty;                                  // 章节难度
    public int name_id = 0;                                         // 章节名字variable
    public EChapterType chapterType;									// 章节类型
    public int area_id = 0;                                         // 区域ID
    public int unlockId;                                            // 前置章节
    public int map_id = 0;                                          // 章节关卡map_id
    public int descrip1_id = 0;                                     // 简介1
    public int descrip2_id = 0;                                     // 简介2
    public int BossAvatarId = 0;                                    // boss头像
    /// <summary>
    /// Keyed by dungeon id, valued by the board position that GetPosById decodes from the chapter
    /// table's id:pos list; listing the same dungeon twice in one chapter throws during load.
    /// </summary>
    public Dictionary<int, Pos> dungeons = new Dictionary<int, Pos>();       // 章节中包含的副本

    public List<int> showItems = new List<int>();                   // 章节所产出的道具

    /// <summary>
    /// Item id to count, parsed from the chapter table's semicolon-separated id,count pairs.
    /// </summary>
    public Dictionary<int, int> NewresultItems = new Dictionary<int, int>();       // 章节产出道具

    /// <summary>
    /// Maps each of the five difficulties to a localized string; any other value yields an empty
    /// string.
    /// </summary>
    public static string GetDifficultyText(eDifficulty difficulty)
    {
        switch (difficulty)
        {
            case eDifficulty.Normal:
                return Language.Lang(1570167);
            case eDifficulty.Elite:
                return Language.Lang(1570168);
            case eDifficulty.Hero:
                return Language.Lang(1570169);
            case eDifficulty.Legend:
                return Language.Lang(1570170);
            case eDifficulty.Myth:
                return Language.Lang(1570171);
        }
        return string.Empty;
    }

    /// <summary>
    /// Wraps txt in an opening color tag chosen by difficulty and the closing [-] tag; values
    /// outside the five listed fall back to a fixed default tag.
    /// </summary>
    public static string DifficultyColorFormat(string txt, eDifficulty difficulty)
    {
        switch (difficulty)
        {
            case eDifficulty.Normal:
                return "[00FF84]" + txt + "[-]";
            case eDifficulty.Elite:
                return "[125EB4]" + txt + "[-]";
            case eDifficulty.Hero:
                return "[7536B0]" + txt + "[-]";
            case eDifficulty.Legend:
                return "[FFA800]" + txt + "[-]";
            case eDifficulty.Myth:
                return "[C80000]" + txt + "[-]";
        }
        return "[FFFFFF]" + txt + "[-]";
    }
}

/// <summary>
/// 副本
/// </summary>
public class Dungeon
{
    public int id = 0;                                              // 副本ID 预留ID为1作为出发点 教学副本
    public int limitLevel = 0;                                      // 进入副本的等级限制
    public ELevelType levelType;                                    // 副本类型
    public CurrencyType currencyType;                               // 副本消耗资源类型
    public int needCurrency = 0;                                    // 消耗量
    public int plotDungeonId = 0;                                   // 剧情副本id
    public int map_id = 0;                                          // 关卡地图id
    public string plotInfo;                                         // 剧情信息
    public string bgmName;                                          // 背景音乐
    /// <summary>
    /// Filled only for rows of the endless-challenge table.
    /// </summary>
    public int showitemid = 0;			                            // 展示掉落包id
    /// <summary>
    /// Set by the pass at the end of Parse; stays 0 for dungeons that no chapter lists.
    /// </summary>
    public int chapterId = 0;                                       // 章节ID
    public string bgImage;
    public int nameId;
    /// <summary>
    /// Values of -1 in the configured list are dropped during load, so a column holding only -1
    /// leaves this empty.
    /// </summary>
    public List<int> passArrivalArr = new List<int>();              // 通关特殊条件数组
    public List<int> showItemList = new List<int>();                // 展示掉落包中的道具
    public Dictionary<int, int> NewresultItems = new Dictionary<int, int>();       // 章节产出道具
}

/// <summary>
/// One row of the guild dungeon table; rows sharing an id become successive batches of that
/// dungeon, stored in row order.
/// </summary>
public class SocietyDungeon
{
    public int id;
    public int nameId;
    public string smallBg;
    public string bigBg;
    public List<int> showProps = new List<int>();           // 展示掉落包中的道具
    public int levelLimit;
}

/// <summary>
/// 关卡管理器
/// </summary>
public class LevelManager
{
    private static LevelManager _instance = null;
    /// <summary>
    /// Parse branches on the index into this array, so the order decides which decoder handles each
    /// table; the endless and guild tables also come after the main level table so ids it already
    /// defined can be detected and skipped.
    /// </summary>
    private string[] paths = { "level_continent", "level_area", "level_chapter", "level", "level_wujinmigong", "wjmg_consume", "level_society" };
	private Dictionary<int, Mainland> dictMainland = new Dictionary<int, Mainland>();
    private Dictionary<int, Area> dictArea = new Dictionary<int, Area>();
	private Dictionary<int, Chapter> dictChapter = new Dictionary<int, Chapter>();
    private Dictionary<int, Dungeon> dictDungeon = new Dictionary<int, Dungeon>();
    /// <summary>
    /// Endless-challenge count to cost, from the sixth table.
    /// </summary>
    private Dictionary<int, int> dictEndlessConsume = new Dictionary<int, int>();
    /// <summary>
    /// Guild dungeon id to its batches in row order; batch n lives at index n - 1.
    /// </summary>
    private Dictionary<int, System.Collections.Generic.List<SocietyDungeon>> dictSocietyDungeon = new Dictionary<int, List<SocietyDungeon>>();
    /// <summary>
    /// Caches for GetLastChapter and GetLastDungeon; set on the first non-null result and never
    /// reset.
    /// </summary>
    private Chapter lastChapter = null;
    private Dungeon lastDungeon = null;
    /// <summary>
    /// Dungeon id to chapter id, built while parsing chapters; when several chapters list one
    /// dungeon, the row read last wins.
    /// </summary>
    private Dictionary<int, int> DungeonChapter = new Dictionary<int, int>();

    private LevelManager()
    {
        Parse();
    }

    /// <summary>
    /// First access constructs the instance and so loads every table; nothing is parsed before
    /// that.
    /// </summary>
    public static LevelManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LevelManager();
            }
            return _instance;
        }
    }

    private void Parse()
    {
        for (int i = 0; i < paths.Length; ++i)
        {
            string s = GlobalConfigTable.Instance.loadConfig("Config/level/" + paths[i]);
            string[] lines = s.Split('\n');
            if (lines.Length <= 0)
            {
                continue;
            }
            // Row 0 is treated as a header, and the final element of the split is not read, which
            // drops the empty piece left after a trailing newline.
            for (int j = 0; j < lines.Length - 1; ++j)
            {
                if (j == 0)
                {
                    continue;
                }
                string[] words = lines[j].Split('\t');
                // Strips the carriage return that Windows line endings leave on the last column.
                words[words.Length - 1] = words[words.Length - 1].Replace("\r", string.Empty);
                int index = 0;
                if (i == 0)
                {
                    Mainland md = new Mainland();
                    md.id = int.Parse(words[index++]);
                    md.name_id = int.Parse(words[index++]);
                    md.asset_prefab_id = int.Parse(words[index++]);
                    dictMainland.Add(md.id, md);
                }
                else if (i == 1)
                {
                    Area area = new Area();
                    area.id = int.Parse(words[index++]);
                    // Area ids encode the mainland and difficulty: for 2305, mainland is 2305 /
                    // 1000 = 2 and difficulty is 305 / 100 = 3.
                    area.mainland_id = area.id / 1000;
                    area.difficulty = (eDifficulty)(area.id % 1000 / 100);
                    area.name_id = int.Parse(words[index++]);
                    area.minLevel = int.Parse(words[index++]);
                    area.maxLevel = int.Parse(words[index++]);
                    dictArea.Add(area.id, area);
                }
                else if (i == 2)
                {
                    Chapter ct = new Chapter();
                    ct.id = int.Parse(words[index++]);
                    // Chapter ids encode three fields: for 312345, mainland is 3, difficulty is
                    // 12345 / 10000 = 1 and chapter type is 2345 / 1000 = 2.
                    ct.mainland_id = ct.id / 100000;
                    ct.difficulty = (eDifficulty)(ct.id % 100000 / 10000);
                    ct.chapterType = (EChapterType)(ct.id % 100000 % 10000 / 1000);
                    ct.area_id = int.Parse(words[index++]);
                    // The column holds comma-separated id:position pairs, so "101:1,102:2" puts
                    // dungeon 101 at Pos(0,0) and 102 at Pos(0,1); a position id outside 1 to 12
                    // makes GetPosById throw and aborts loading.
                    string[] dungeonArr = words[index++].Split(',');
                    foreach (string dungeonStr in dungeonArr)
                    {
                        string[] idPos = dungeonStr.Split(':');
                        int id = int.Parse(idPos[0]);
                        ct.dungeons.Add(id, GetPosById(int.Parse(idPos[1])));
                        if (DungeonChapter.ContainsKey(id))
                            DungeonChapter[id] = ct.id;
                        else
                            DungeonChapter.Add(id, ct.id);
                    }
                    ct.unlockId = int.Parse(words[index++]);
                    ct.map_id = int.Parse(words[index++]);
                    ct.name_id = int.Parse(words[index++]);
                    ct.descrip1_id = int.Parse(words[index++]);
                    ct.descrip2_id = int.Parse(words[index++]);

                    // Entries that are not integers, including the empty string from an empty
                    // column, are skipped by TryParse.
                    string[] showItemArr = words[index++].Split(',');
                    foreach (string itemIdStr in showItemArr)
                    {
                        int itemId = 0;
                        if (int.TryParse(itemIdStr, out itemId))
                        {
                            ct.showItems.Add(itemId);
                        }
                    }

                    // Semicolon-separated id,count pairs; empty pieces such as the one after a
                    // trailing semicolon are skipped, so "1001,5;1002,1;" yields {1001:5, 1002:1}.
                    // A repeated item id throws.
                    string[] resultitems = words[index++].Split(';');
                    for (int k = 0; k < resultitems.Length; ++k)
                    {
                        if (resultitems[k].Equals(string.Empty))
                            continue;

                        string[] temp = resultitems[k].Split(',');
                        ct.NewresultItems.Add(int.Parse(temp[0]), int.Parse(temp[1]));
                    }
                    // An empty column leaves BossAvatarId at 0.
                    string bossAvatarID = words[index++];
                    if (!bossAvatarID.Equals(string.Empty))
                    {
                        ct.BossAvatarId = int.Parse(bossAvatarID);
                    }

                    dictChapter.Add(ct.id, ct);
                }
                else if (i == 3)
                {
                    Dungeon dg = new Dungeon();
                    dg.id = int.Parse(words[index++]);
                    dg.limitLevel = int.Parse(words[index++]);
                    dg.levelType = (ELevelType)int.Parse(words[index++]);
                    dg.currencyType = (CurrencyType)int.Parse(words[index++]);
                    dg.needCurrency = int.Parse(words[index++]);
                    dg.plotDungeonId = int.Parse(words[index++]);
                    dg.map_id = int.Parse(words[index++]);
                    // Columns 7 to 13 are not read; plot info comes from column 14.
                    index += 7;
                    dg.plotInfo = words[index++];
                    // Column 15 may be the last column, so its carriage return is stripped here
                    // before splitting.
                    words[index] = words[index].Replace("\r", string.Empty);
                    string[] pArr = words[index++].Split(',');
                    for (int j2 = 0; j2 != pArr.Length; ++j2)
                    {
                        if (pArr[j2] == "-1")
                        {
                            continue;
                        }
                        dg.passArrivalArr.Add(int.Parse(pArr[j2]));
                    }
                    // Column 16 is skipped; the music name is read from column 17.
                    index++;
                    dg.bgmName = words[index++];
                    dictDungeon.Add(dg.id, dg);
                }
                else if (i == 4)
                {
                    int id = int.Parse(words[0]);
                    // Ids already defined by the main level table keep that definition, and this
                    // row is ignored.
                    if (dictDungeon.ContainsKey(id))
                        continue;
                    Dungeon dg = new Dungeon();
                    dg.id = int.Parse(words[index++]);
                    dg.limitLevel = 0;
                    dg.plotDungeonId = -1;
                    dg.plotInfo = string.Empty;
                    dg.levelType = ELevelType.ELT_EndlessChallenge;
                    dg.currencyType = CurrencyType.CT_Challenge;
                    // Endless rows are read by fixed column positions rather than by the running
                    // index.
                    dg.needCurrency = int.Parse(words[7]);
                    dg.showitemid = int.Parse(words[8]);
                    dg.map_id = int.Parse(words[9]);
                    dg.bgmName = words[10];
                    dg.bgImage = words[14];
                    // Every semicolon-separated piece must be an integer; an empty piece makes
                    // int.Parse throw.
                    string[] itemIdArr = words[15].Split(';');
                    dg.nameId = int.Parse(words[16]);
                    for (int k = 0; k < itemIdArr.Length; ++k)
                    {
                        dg.showItemList.Add(int.Parse(itemIdArr[k]));
                    }
                    // Replaces the 0 set above, so the entry level comes from column 17.
                    dg.limitLevel = int.Parse(words[17]);

                    dictDungeon.Add(dg.id, dg);
                }
                else if (i == 5)
                {
                    // A repeated count in this table throws on Add.
                    dictEndlessConsume.Add(int.Parse(words[0]), int.Parse(words[1]));
                }
                else if (i == 6)
                {
                    // Guild rows whose id is already a dungeon from another table do not create a
                    // dungeon and also add no batch entry.
                    int id = int.Parse(words[0]);
                    // The second test lets later rows for an id already seen in this table
                    // through, so each extra row becomes another batch.
                    if (dictDungeon.ContainsKey(id) && !dictSocietyDungeon.ContainsKey(id))
                        continue;
                    Dungeon dg = new Dungeon();
                    dg.id = int.Parse(words[index++]);
                    dg.plotDungeonId = -1;
                    dg.plotInfo = string.Empty;
                    dg.levelType = ELevelType.ELT_SocietyAdVenture;
                    dg.currencyType = CurrencyType.CT_SocietyScore;
                    dg.bgmName = words[13];
                    dg.map_id = int.Parse(words[14]);
                    // Only the first row of an id registers a dungeon; later rows build a Dungeon
                    // that is dropped, and they contribute only a batch.
                    if (!dictDungeon.ContainsKey(dg.id))
                        dictDungeon.Add(dg.id, dg);

                    if (!dictSocietyDungeon.ContainsKey(id))
                    {
                        dictSocietyDungeon[id] = new List<SocietyDungeon>();
                    }
                    List<SocietyDungeon> lstBatches = dictSocietyDungeon[id];
                    SocietyDungeon con = new SocietyDungeon();
                    con.id = id;
                    con.nameId = int.Parse(words[1]);
                    con.smallBg = words[10];
                    con.bigBg = words[11];
                    // Accepts both commas and semicolons as separators and drops empty pieces, so
                    // an empty column gives no props.
                    string[] showPropIds = words[12].Split(new char[] { ',', ';' },StringSplitOptions.RemoveEmptyEntries);
                    for (int k = 0; k < showPropIds.Length; k++)
                    {
                        con.showProps.Add(int.Parse(showPropIds[k]));
                    }
                    con.levelLimit = int.Parse(words[15]);
                    lstBatches.Add(con);
                }
            }
        }
        // Runs after all tables are loaded so dungeons from every table can be stamped; if a
        // dungeon appears in several chapters, the chapter enumerated last wins.
        foreach (Chapter item in dictChapter.Values)
        {
            foreach (int dungeonId in item.dungeons.Keys)
            {
                if (dictDungeon.ContainsKey(dungeonId))
                {
                    dictDungeon[dungeonId].chapterId = item.id;
                }
            }
        }
    }

    /// <summary>
    /// Maps position ids 1 to 12 to a zigzag: the first coordinate is (id - 1) / 2 and the second
    /// cycles 0, 1, 1, 0, so 7 gives (3, 1). Any other id throws.
    /// </summary>
    private Pos GetPosById(int id)
    {
        switch (id)
        {
            case 1:
                return new Pos(0, 0);
            case 2:
                return new Pos(0, 1);
            case 3:
                return new Pos(1, 1);
            case 4:
                return new Pos(1, 0);
            case 5:
                return new Pos(2, 0);
            case 6:
                return new Pos(2, 1);
            case 7:
                return new Pos(3, 1);
            case 8:
                return new Pos(3, 0);
            case 9:
                return new Pos(4, 0);
            case 10:
                return new Pos(4, 1);
            case 11:
                return new Pos(5, 1);
            case 12:
                return new Pos(5, 0);
        }
        throw new Exception("副本坐标配置错误！");
    }

    public Mainland GetMainlandById(int id)
    {
        if (dictMainland.ContainsKey(id))
        {
            return dictMainland[id];
        }
        return null;
    }

    public Mainland GetMainlandByChapterId(int id)
    {
        if (dictChapter.ContainsKey(id))
        {
            return GetMainlandById(dictChapter[id].mainland_id);
        }
        return null;
    }

    /// <summary>
    /// Scans chapters and uses the first one whose dungeon list contains the id; returns null when
    /// none does or when that chapter's mainland is not configured.
    /// </summary>
    public Mainland GetMainladByDungeonId(int id)
    {
        foreach (KeyValuePair<int, Chapter> pair in dictChapter)
        {
            if (pair.Value.dungeons.ContainsKey(id))
            {
                return GetMainlandById(pair.Value.mainland_id);
            }
        }
        return null;
    }

    public Area GetAreaById(int id)
    {
        if (dictArea.ContainsKey(id))
        {
            return dictArea[id];
        }
        return null;
    }

    /// <summary>
    /// Null if either the chapter or its area_id is missing from the tables.
    /// </summary>
    public Area GetAreaByChapterId(int id)
    {
        if (dictChapter.ContainsKey(id) && dictArea.ContainsKey(dictChapter[id].area_id))
        {
            return dictArea[dictChapter[id].area_id];
        }
        return null;
    }

    /// <summary>
    /// Uses the same linear scan as GetMainladByDungeonId, so it shares its first-match rule.
    /// </summary>
    public Area GetAreaByDungeonId(int id)
    {
        foreach (KeyValuePair<int, Chapter> pair in dictChapter)
        {
            if (pair.Value.dungeons.ContainsKey(id))
            {
                return GetAreaById(pair.Value.area_id);
            }
        }
        return null;
    }

    public Chapter GetChapterById(int id)
    {
        if (dictChapter.ContainsKey(id))
        {
            return dictChapter[id];
        }
        return null;
    }

    /// <summary>
    /// Returns the first chapter whose unlockId equals id, that is, a chapter naming the given
    /// chapter as its prerequisite, or null.
    /// </summary>
    public Chapter GetPrecedingChapter(int id)
    {
        foreach (Chapter chapter in dictChapter.Values)
        {
            if (chapter.unlockId == id)
            {
                return chapter;
            }
        }
        return null;
    }

    /// <summary>
    /// Always returns a list, which is empty for an unknown chapter.
    /// </summary>
    public List<int> GetDungeonIdsByChapterId(int id)
    {
        List<int> ret = new List<int>();
        Chapter chapter = GetChapterById(id);
        if (chapter != null)
        {
            foreach (int key in chapter.dungeons.Keys)
            {
                ret.Add(key);
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns the first chapter in enumeration order. GetChapterId answers from the map built at
    /// load, where the last listing row wins, so the two can differ for a dungeon shared by
    /// chapters.
    /// </summary>
    public Chapter GetChapterByDungeonId(int id)
    {
        foreach (KeyValuePair<int, Chapter> pair in dictChapter)
        {
            if (pair.Value.dungeons.ContainsKey(id))
            {
                return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps overwriting, so the result is the last match in dictionary enumeration, not the
    /// highest id; null if no chapter matches.
    /// </summary>
    public Chapter GetLastChapterByDifficulty(int mainlandID, eDifficulty difficulty)
    {
        Chapter lastC = null;
        foreach (KeyValuePair<int, Chapter> pair in dictChapter)
        {
			if (pair.Value.mainland_id == mainlandID && pair.Value.difficulty == difficulty)
            {
                lastC = pair.Value;
            }
        }
        return lastC;
    }

    /// <summary>
    /// Picks the final entry in dictionary enumeration and caches it; with no chapters it returns
    /// null and rescans on each call.
    /// </summary>
    public Chapter GetLastChapter()
    {
        if (lastChapter != null)
        {
            return lastChapter;
        }
        int i = 0;
        foreach (KeyValuePair<int, Chapter> valuePair in dictChapter)
        {
            if (i == dictChapter.Count - 1)
            {
                lastChapter = valuePair.Value;
                return lastChapter;
            }
            i++;
        }

        return null;
    }

    public Dungeon GetDungeonById(int id)
    {
        if (dictDungeon.ContainsKey(id))
        {
            return dictDungeon[id];
        }
        return null;
    }

    /// <summary>
    /// Takes the final dungeon listed in the last chapter; if that id has no dungeon record, the
    /// result is null and is recomputed on the next call.
    /// </summary>
    public Dungeon GetLastDungeon()
    {
        if (lastDungeon != null)
        {
            return lastDungeon;
        }
        Chapter lastChapter = GetLastChapter();
        if (lastChapter == null)
        {
            return null;
        }
        int i = 0;
        foreach (KeyValuePair<int, Pos> valuePair in lastChapter.dungeons)
        {
            if (i == lastChapter.dungeons.Count - 1)
            {
                lastDungeon = GetDungeonById(valuePair.Key);
                return lastDungeon;
            }
            i++;
        }
        return null;
    }

    /// <summary>
    /// Counts missing from the table cost 0.
    /// </summary>
    public int GetEndlessConsume(int nCount)
    {
        if (dictEndlessConsume.ContainsKey(nCount))
        {
            return dictEndlessConsume[nCount];
        }
        return 0;
    }

    /// <summary>
    /// Expects a 1-based batch of at least 1: batch 1 reads index 0, and a batch beyond the
    /// recorded rows returns null.
    /// </summary>
    public SocietyDungeon getSocietyDungeonById(int dungeonId,int batch=1)
    {
        
        SocietyDungeon society=null;
        int actIndex = batch- 1;
        if (dictSocietyDungeon.ContainsKey(dungeonId) && dictSocietyDungeon[dungeonId].Count>actIndex)
        {
            society = dictSocietyDungeon[dungeonId][actIndex];
        }
        return society;

    }
    /// <summary>
    /// 获得实力副本详情
    /// </summary>
    /// <param name="batch">实力副本批次,0为全部，批次数为batch-1</param>
    /// <returns></returns>
    public List<SocietyDungeon> getSocietyDungeons(int batch = 0)
    {
        List<SocietyDungeon> lstBatches = new List<SocietyDungeon>();
        // With batch 0, every row of every id is returned; otherwise each id contributes at most
        // its row at index batch - 1, and ids with fewer rows contribute nothing.
        foreach(int dungeonId in dictSocietyDungeon.Keys)
        {
            for (int i = 0; i < dictSocietyDungeon[dungeonId].Count; i++)
            {
                if(batch==0||batch-1==i)
                    lstBatches.Add(dictSocietyDungeon[dungeonId][i]);
            }
        }
        return lstBatches;
    }
    /// <summary>
    /// Returns -1 for dungeons that no chapter lists.
    /// </summary>
    public int GetChapterId(int dungeonId)
    {
        if (DungeonChapter.ContainsKey(dungeonId))
        {
            return DungeonChapter[dungeonId];
        }
        return -1;
    }
}
/// <summary>
/// 大陆
/// </summary>
public class Mainland
{
    public int id = 0;                                              // 大陆ID
    public int name_id = 0;                                         // 大陆名字ID
    public int asset_prefab_id = 0;                                 // 素材ID
}
