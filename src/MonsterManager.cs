/*
 * Loads the monster table once, on first access to Instance, and answers lookups by monster id.
 * Parse reads a tab-separated text config, skips the header line and the last split element, and
 * keeps only a few columns from each row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MonsterManager
{
    #region 成员变量区
    private static MonsterManager _instance;
    private const string RESOURCE_PATH = "Config/monster";
    private const string MONSTER_NAME = "monster";
    private Dictionary<int, MonsterConfig> dictMonsterConfig = new Dictionary<int, MonsterConfig>();    //所有怪配置文件
    #endregion

    #region 公有方法区
    /// <summary>
    /// Returns null for an unknown id rather than throwing.
    /// </summary>
    public MonsterConfig getMonsterConfigById(int id)
    {
        MonsterConfig curMonsterConfig = null;
        if (dictMonsterConfig.ContainsKey(id))
        {
            curMonsterConfig = dictMonsterConfig[id];
        }
        return curMonsterConfig;
    }

    /// <summary>
    /// 怪物配置文件结构
    /// </summary>
    public class MonsterConfig
    {
        public int id;     //怪物id
        public int nameId;       //名字ID
        public int level;     //怪物等级
        public int roleId;     //角色模型id
        public eQuality quality;
    }
    #endregion

    #region 私有方法区
    private MonsterManager()
    {
        Parse();
    }

    /// <summary>
    /// Columns are read by fixed position: id 0, name id 1, level 6, role id 44, quality 46. Any
    /// change to the table layout shifts all of these.
    /// </summary>
    private void Parse()
    {
        string content = GlobalConfigTable.Instance.loadConfig(MonsterManager.RESOURCE_PATH + "/" + MONSTER_NAME);
        string[] lines = content.Split('\n');
        // Starts at 1 to skip the header and stops before the last element of the split.
        for (int i = 1; i < lines.Length - 1; ++i)
        {
            string[] items = lines[i].Split('\t');
            int item = 0;

            MonsterConfig curMonsterConfig = new MonsterConfig();
            curMonsterConfig.id = int.Parse(items[item++]);
            curMonsterConfig.nameId = int.Parse(items[item++]);
            item += 4;
            curMonsterConfig.level = int.Parse(items[item++]);
            item += 37;
            curMonsterConfig.roleId = int.Parse(items[item++]);
            item++;
            curMonsterConfig.quality = (eQuality)int.Parse(items[item++]);

            // Add throws on a repeated id and int.Parse on a non-numeric cell, so one bad row
            // stops the whole load.
            dictMonsterConfig.Add(curMonsterConfig.id, curMonsterConfig);
        }
    }
    #endregion

    #region 属性定义区
    public static MonsterManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MonsterManager();
            }
            return _instance;
        }
    }
    #endregion
}
