/*
 * Loads three tab-separated game tables (skills, skill-add costs, skill upgrades) into
 * dictionaries keyed by id and answers id lookups from them. ParseSkill reads its rows through
 * QtTabFile by fixed column index. The other two parsers split the raw text themselves on newlines
 * and tabs, skipping the first and last lines. Each parse call replaces its dictionary, so
 * reparsing drops every older entry, and a lookup made before parsing returns null. One shared
 * object is reached through Instance, and the global cool time is fixed at one second.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillManager {
    /// <summary>
    /// 唯一实例对象
    /// </summary>
    private static SkillManager m_Instance;

    /// <summary>
    /// 全局CD时间
    /// </summary>
    private float _globalCoolTime = 1f;

    /// <summary>
    /// 技能列表
    /// </summary>
    private Dictionary<int, Skill> m_SkillDic = new Dictionary<int, Skill>();

    /// <summary>
    /// 技能增加列表
    /// </summary>
    private Dictionary<int, SkillAdd> m_SkillAddDic = new Dictionary<int, SkillAdd>();

    /// <summary>
    /// 技能升级列表
    /// </summary>
    private Dictionary<int, SkillUpgrade> m_SkillUpgradeDic = new Dictionary<int, SkillUpgrade>();

    /// <summary>
    /// 构造函数
    /// </summary>
    public SkillManager() {
    }

    /// <summary>
    /// 获取唯一实例对象
    /// </summary>
    /// <value>SkillManger实例</value>
    public static SkillManager Instance {
        // Creates the shared object on first read; every later read returns that same object.
        get {
            if (SkillManager.m_Instance == null) {
                SkillManager.m_Instance = new SkillManager();
            }
            return SkillManager.m_Instance;
        }
    }

    /// <summary>
    /// 全局CD时间
    /// </summary>
    /// <value>全局CD时间</value>
    public float GlobalCoolTime {
        get { return this._globalCoolTime; }
    }

    /// <summary>
    /// 解析技能表
    /// </summary>
    /// <param name="tData">表数据</param>
    public void ParseSkill(string tData) {
        QtUtilities.QtTabFile tTabFile = new QtUtilities.QtTabFile();
        tTabFile.ParseContent(tData);
        int tRowNum = tTabFile.GetRowNum();

        // The dictionary is replaced before the loop, so skills from an earlier call are
        // discarded; if a row throws, the dictionary keeps only the rows added before it.
        this.m_SkillDic = new Dictionary<int, Skill>();
        for (int tI = 0; tI < tRowNum; tI++) {
            Skill tSkill = new Skill();
            // Each field comes from a fixed column index of the row, so the table's column order
            // must match these indices.
            tSkill.id = tTabFile.GetInteger (tI, 0);
            tSkill.level = tTabFile.GetInteger (tI, 3); // level
            tSkill.levelMax = tTabFile.GetInteger (tI, 4); // levelmax
            tSkill.type = (SkillType)tTabFile.GetInteger (tI, 5); // type
            // The column holds milliseconds and is cast to float before dividing so fractions
            // survive, e.g. 1500 becomes 1.5 seconds.
            tSkill.coolTime = (float)tTabFile.GetInteger(tI, 16) / 1000f; // ColdTime
            tSkill.needThreshold = tTabFile.GetInteger(tI, 18);
            tSkill.nameId = tTabFile.GetInteger(tI, 26); // nameId
            tSkill.describeId = tTabFile.GetInteger(tI, 27); // describeId
            tSkill.buffSingId = tTabFile.GetInteger(tI, 12); // buffSingId
            tSkill.singTime = tTabFile.GetInteger(tI, 13); // singTime

            string tBuffReleaseIdFriend = tTabFile.GetString(tI, 22);
            string tBuffReleaseId = tTabFile.GetString(tI, 23);
            // "-1" means the skill has no friendly buffs; otherwise the text is split on ',' or
            // ';' and only ids greater than zero are kept, so 0 or negative entries are dropped.
            if (tBuffReleaseIdFriend != "-1") {
                List<int> tBuffFriendIds = new List<int>();
                Helper.SplitString(tBuffReleaseIdFriend, ref tBuffFriendIds, ",;");
                for (int tJ = 0; tJ < tBuffFriendIds.Count; tJ++) {
                    int tBuffId = tBuffFriendIds[tJ];
                    if (tBuffId > 0) {
                        tSkill.buffReleaseIdFriendArr.Add(tBuffId);
                    }
                }
            }
            // Same rule as the friendly list: "-1" leaves the list empty and only positive ids are
            // added.
            if (tBuffReleaseId != "-1") {
                List<int> tBuffIds = new List<int>();
                Helper.SplitString(tBuffReleaseId, ref tBuffIds, ",;");
                for (int tJ = 0; tJ < tBuffIds.Count; tJ++) {
                    int tBuffId = tBuffIds[tJ];
                    if (tBuffId > 0) {
                        tSkill.buffReleaseIdArr.Add(tBuffId);
                    }
                }
            }

            // Only a value of exactly 2 marks the skill as a cure; every other value gives false.
            tSkill.isCure = tTabFile.GetInteger (tI, 21) == 2;

            string icon = tTabFile.GetString (tI, 28);
            if (icon != "-1") {
                List<string> iconList = new List<string> ();
                Helper.SplitString (icon, ref iconList, ",;",true);
                // The normal and pressed icons need at least two entries; with one entry both icon
                // fields keep their defaults, and entries after the second are ignored.
                if (iconList.Count >= 2) {
                    tSkill.iconNormal = iconList [0];
                    tSkill.iconPress = iconList [1];
                }
            }
            tSkill.detailId = tTabFile.GetInteger(tI, 29);
            tSkill.fightDetailId = tTabFile.GetInteger (tI, 30);
            // Dictionary.Add throws on a repeated id, so each skill id may appear on only one row.
            this.m_SkillDic.Add(tSkill.id, tSkill);
        }
    }

    /// <summary>
    /// 获取技能信息
    /// </summary>
    /// <param name="id">技能ID</param>
    /// <returns>技能信息</returns>
    public Skill GetSkill(int id) {
        // Returns null for unknown ids, and for every id before ParseSkill has filled the
        // dictionary.
        if (!this.m_SkillDic.ContainsKey(id)) {
            return null;
        } else {
            return this.m_SkillDic[id];
        }
    }

    /// <summary>
    /// 解析技能（增加资源）
    /// </summary>
    /// <param name="tData">表数据</param>
    public void ParseSkillAdd(string tData) {
        string[] tLines = tData.Split(new char[] { '\n' });
        if (tLines.Length <= 0) {
            return;
        }

        m_SkillAddDic = new Dictionary<int, SkillAdd>();
        // The first line is treated as a header and the last line is skipped, e.g. "h\na\nb\n"
        // splits into "h", "a", "b", "" and only rows a and b are parsed.
        for (int tI = 0; tI != tLines.Length; tI++) {
            if (tI == 0 ||
                tI == tLines.Length - 1) {
                continue;
            }

            // Columns are read by index, so a row with fewer than four tab-separated fields or a
            // non-numeric value makes int.Parse or the indexer throw and stops the parse.
            string[] tInfos = tLines[tI].Split(new char[] { '\t' });

            SkillAdd tSkillAdd = new SkillAdd();
            tSkillAdd.id = int.Parse(tInfos[0]);
            // The skill point cost comes from column 3 and the level limit from column 2; column 1
            // is not read.
            tSkillAdd.needSkillPoint = int.Parse(tInfos[3]);
            tSkillAdd.limitRoleLevel = int.Parse(tInfos[2]);

            // A repeated id throws from Dictionary.Add.
            m_SkillAddDic.Add(tSkillAdd.id, tSkillAdd);
        }
    }

    /// <summary>
    /// 获取技能（增加资源）信息
    /// </summary>
    /// <param name="id">技能ID</param>
    /// <returns>技能信息</returns>
    public SkillAdd GetSkillAdd(int id) {
        // Returns null for unknown ids or before ParseSkillAdd has run.
        if (!m_SkillAddDic.ContainsKey(id)) {
            return null;
        } else {
            return m_SkillAddDic[id];
        }
    }

    /// <summary>
    /// 解析技能升级特效表
    /// </summary>
    /// <param name="tData">表数据</param>
    public void ParseSkillUpgrade(string tData) {
        string[] tLines = tData.Split(new char[] { '\n' });
        if (tLines.Length <= 0) {
            return;
        }

        m_SkillUpgradeDic = new Dictionary<int, SkillUpgrade>();
        // The header and last lines are skipped in the same way as in ParseSkillAdd.
        for (int tI = 0; tI != tLines.Length; tI++) {
            if (tI == 0 ||
                tI == tLines.Length - 1) {
                continue;
            }

            // A row needs at least six tab-separated numeric fields; column 2 is not read.
            string[] tInfos = tLines[tI].Split(new char[] { '\t' });

            SkillUpgrade tSkillUpgrade = new SkillUpgrade();
            tSkillUpgrade.id = int.Parse(tInfos[0]);
            tSkillUpgrade.nextLevelId = int.Parse(tInfos[1]);
            tSkillUpgrade.finalSkillId = int.Parse(tInfos[3]);
            tSkillUpgrade.needSkillPoint = int.Parse(tInfos[4]);
            tSkillUpgrade.limitRoleLevel = int.Parse(tInfos[5]);

            // A repeated id throws from Dictionary.Add.
            m_SkillUpgradeDic.Add(tSkillUpgrade.id, tSkillUpgrade);
        }
    }

    /// <summary>
    /// 获取技能升级特效信息
    /// </summary>
    /// <param name="id">技能ID</param>
    /// <returns>技能信息</returns>
    public SkillUpgrade GetSkillUpgrade(int id) {
        // Returns null for unknown ids or before ParseSkillUpgrade has run.
        if (!m_SkillUpgradeDic.ContainsKey(id)) {
            return null;
        } else {
            return m_SkillUpgradeDic[id];
        }
    }
}
