/*
 * Builds an in-memory catalogue of colleagues from pet CSV rows. AddPetRecord turns each PetData
 * into a Colleague and files it five ways: all records by Id, open records by Id, a per-type list
 * indexed by level, a level-one map by type, and a list of distinct countries. The lookup methods
 * only read these structures, so every row must be added before the lookups give complete answers.
 * The getters hand out the live collections, so changes made by callers show up in the manager.
 */
using rpc;
using System;
using System.Collections.Generic;

public class ColleagueManager
{
    #region 私有变量
    //最大等级
    private const int MaxLevel = 120;
    //图鉴单例
    private static ColleagueManager mInstance = null;

    //存储图鉴所有数据
    private Dictionary<int, Colleague> dictColleague = new Dictionary<int, Colleague>();
    //存储图鉴已经开发的数据
    private Dictionary<int, Colleague> dictOpenedColleague = new Dictionary<int, Colleague>();
    //国家列表
    private List<int> listCountry = new List<int>();

    // 外面通过ID访问同事，ID只是TypeID，其实对应的是多个实例
    // local[typeID][level]可以获取特定类型和等级的同事
    private Dictionary<int, List<Colleague>> typeLevelColleagues = new Dictionary<int, List<Colleague>>();
    //1级的同事实例
    private Dictionary<int, Colleague> levelOneColleagues = new Dictionary<int, Colleague>();
    #endregion

    #region 方法
    /// <summary>
    /// 图鉴单例
    /// </summary>
    public static ColleagueManager Instance
    {
        // The single instance is created on first read and then reused.
        get
        {
            if (mInstance == null)
            {
                mInstance = new ColleagueManager();
            }

            return mInstance;
        }
    }

    /// <summary>
    /// 从Csv的宠物加载数据创建一个图鉴数据，该方法仅在宠物加载程序时调用
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public Colleague AddPetRecord(int id,PetData data)
    {
        //创建一个临时记录
        Colleague record = new Colleague();

        //id
        record.Id = id;
        // Id is the unique key; TypeId groups records of one kind across levels. Dictionary.Add at
        // the end throws if an Id repeats.
        record.TypeId = data.typeID;
        //名称
        record.Name = int.Parse(data.name);
        //职业名称
        record.OccupationNameID = int.Parse(data.jobName);
        //职业类型
        record.OccupationId = data.jobID;
        //职能类型
        record.DutyType =     GetDutyType(data.duty);
        //品质
        record.Quality =  GetQuality(data.quality);
        //等级
        record.Level = data.level;
        //升级所需经验
        record.UpgradeExp = data.levelExperience;
        //贩卖类型
        record.SellType = (eSellType)data.sellType;
        //贩卖价格
        record.SellPrice = data.sellMoney;
        //强化上限
        record.MaxUpgrade = data.strengthenLimit;
        //突破强化上限
        record.MaxBreak = data.breakstrengthenLimit;
        //力量
        record.Strength = data.mStrength;
        //敏捷
        record.Agility = data.mAgility;
        //智慧
        record.Intelligence = data.mWit;
        //体质
        record.Physical = data.mVit;
        //最小物攻
        record.MinAttack = data.mMinAttack;
        //最大物攻
        record.MaxAttack = data.mMaxAttack;
        //物防
        record.Defense = data.mDefense;
        //攻击速度
        record.AttackSpeed = data.mAttackSpeed;
        //生命上限
        record.MaxHealth = data.mMaxLife;
        //魔法值上限
        record.MaxEnergy = data.mSkillPoint;

        // Crit, defense, dodge and hit rates are copied unchanged from the CSV row.
        record.CritPlus = data.mCritical;
        record.CritRate = data.mCriticalRate;
        record.DefenseRate = data.mDefenseRate;
        record.AvoidRate = data.mDodgeRate;
        record.HitRate = data.mHitrate;

        //火属性抗性
        record.FireResistance = data.mAntiFire;
        //冰属性抗性
        record.IceResistance = data.mAntiIce;
        //雷属性抗性
        record.ThunderResistance = data.mAntiLightning;
        //暗属性抗性
        record.DarkResistance = data.mAntiDarkness;
        //光属性抗性
        record.LightResistance = data.mAntiBright;

        //普攻技能
        record.NormalSkill = data.mPtSkill;
        //技能1
        record.ActiveSkill1 = data.mainSkill1;
        //技能2
        record.ActiveSkill2 = data.mainSkill2;
        //技能3
        record.ActiveSkill3 = data.mainSkill3;
        //附魔1
        record.PassiveSkill1 = data.fuSkill1;
        //附魔2
        record.PassiveSkill2 = data.fuSkill2;
        //附魔3
        record.PassiveSkill3 = data.fuSkill3;
        //附魔4
        record.PassiveSkill4 = data.fuSkill4;

        //碎片ID
        record.DebrisId = data.debrisID;
        //需求数量
        record.NeedCount = data.debrisNum;
        //需求金币
        record.NeedGold = data.debrisMoney;

        //主手类型
        record.Mainhand = data.mainWeaponType;
        //副手类型
        record.Offhand = data.fuWeaponType;

        //国家类型
        record.Country = data.country;
        // 是否开发（图鉴标记为1、达到最大等级 且 品质不超过6）
        record.IsOpen = data.handbook == 1 && data.level == MaxLevel && record.Quality <= (eQuality)6;

        record.Racial = data.RaceWordID;
        record.RacialID = data.RaceID;
        record.Background = data.PetBg;
        // Every record added through this method gets the Debris mark.
        record.Mark = eMark.Debris;
        
        //如果有新的国家则添加
        AddCountry(record.Country);

        // A record is open only with handbook 1, level 120 and a quality whose enum value is at
        // most 6; a handbook value of 0 leaves it closed at any level.
        if (record.IsOpen) // 开发
        {
            dictOpenedColleague.Add(record.Id, record);
        }
        dictColleague.Add(record.Id, record); // 所有同事记录

        // local[typeID][level]同事，下标即等级，等级为0的位置仅用于占位
        // 根据type、lv将其他等级对应的同事（按等级排序），不只是当前等级的同事，也存储了其他等级的同事，等级不同而已
        List<Colleague> lvColleague;
        // The first record of a type creates a list of 121 nulls, so the level can be used
        // directly as the index.
        if (!typeLevelColleagues.TryGetValue(record.TypeId, out lvColleague))
        {
            lvColleague = new List<Colleague>();
            for(int index = 0; index <= MaxLevel; index++)
                lvColleague.Add(null);
            typeLevelColleagues[record.TypeId] = lvColleague;
        }
        // A later record with the same type and level overwrites this slot; a level outside 0 to
        // 120 throws ArgumentOutOfRangeException.
        lvColleague[record.Level] = record; 
        
        if (record.Level == 1)
        {
            // Level-one records are kept separately so GetColleagueByDebrisId can search one entry
            // per type.
            levelOneColleagues[record.TypeId] = record;
        }

        return record;
    }
    /// <summary>
    /// 转换品质类型
    /// </summary>
    /// <param name="v"></param>
    /// <returns></returns>
    eQuality GetQuality(int v)
    {
        // Config values 1 to 13 map to the quality tiers in order; any other value throws, which
        // stops AddPetRecord before the record is stored.
        switch (v)
        {
            case 1: return eQuality.C;
            case 2: return eQuality.B;
            case 3: return eQuality.A;
            case 4: return eQuality.S;
            case 5: return eQuality.SS;
            case 6: return eQuality.SSS;
            case 7: return eQuality.SSS1;
            case 8: return eQuality.SSS2;
            case 9: return eQuality.SSS3;
            case 10: return eQuality.SSS4;
            case 11: return eQuality.SSS5;
            case 12: return eQuality.SSS6;
            case 13: return eQuality.SSS7;
        }

        throw new System.Exception("品质数据配置错误：" + v + "");
    }
    /// <summary>
    /// 转换贩卖类型
    /// </summary>
    eSellType GetSellType(int v)
    {
        // Only 1 (gold) and 2 (gem) are accepted; any other value throws.
        switch (v)
        {
            case 1: return eSellType.Gold;
            case 2: return eSellType.Gem;
        }

        throw new System.Exception("贩卖类型数据配置错误：" + v + "");
    }
    /// <summary>
    /// 获取职能类型
    /// </summary>
    rpc.ERoleDuty GetDutyType(int v)
    {
        // Duty 1 to 3 maps to tank, heals and dps; any other value throws, which aborts loading of
        // that row.
        switch (v)
        {
            case 1: return rpc.ERoleDuty.ERD_Tank;
            case 2: return rpc.ERoleDuty.ERD_Heals;
            case 3: return rpc.ERoleDuty.ERD_Dps;
        }
        throw new System.Exception("职能数据配置错误：" + v + "");
    }
    /// <summary>
    /// 添加国家类型
    /// </summary>
    void AddCountry(int c)
    {
        // A linear scan keeps the list distinct and in first-seen order; for example, countries 3,
        // 1, 3 leave [3, 1].
        foreach (var co in listCountry)
        {
            if (co == c)
            {
                return;
            }
        }

        listCountry.Add(c);
    }

    /// <summary>
    /// 获得整个图鉴
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, Colleague> GetAllColleague()
    {
        // Returns the live dictionary rather than a copy.
        return dictColleague;
    }
    /// <summary>
    /// 根据ID获得图鉴映射
    /// </summary>
    /// <param name="typeId"></param>
    /// <returns></returns>
    public Colleague GetColleagueById(int typeId)
    {
        // 获取1级的记录
        List<Colleague> lvColleague;
        // Returns the level-1 slot of the type, which is null if the type is unknown or no level-1
        // row was loaded.
        if (typeLevelColleagues.TryGetValue(typeId, out lvColleague))
        {
            // 0级仅占位
            return lvColleague.Count <= 1 ? null : lvColleague[1];
        }
        return null;
    }
    /// <summary>
    /// 获得某ID的当前状态映射
    /// </summary>
    /// <returns></returns>
    public Colleague GetCurrentLevelColleagueById(int id)
    {
        List<Colleague> lvColleague;
        if (typeLevelColleagues.TryGetValue(id, out lvColleague))
        {
            // Levels are scanned upward, and the first open record wins; under AddPetRecord's rule
            // only a level-120 record can be open.
            foreach (Colleague c in lvColleague)
            {
                if (c != null && c.IsOpen)
                {
                    return c;
                }
            }
            return null;
        }
        return null;
    }
    /// <summary>
    /// 根据碎片ID获取记录
    /// </summary>
    public Colleague GetColleagueByDebrisId(int id)
    {
        // Returns the first level-one record whose DebrisId matches, in dictionary enumeration
        // order, or null if none does.
        foreach (var item in levelOneColleagues)
        {
            if ( item.Value.DebrisId == id)
            {
                return item.Value;
            }
        }

        return null;
    }
    /// <summary>
    /// 获得国家列表
    /// </summary>
    /// <returns></returns>
    public List<int> GetAllCountry()
    {
        // The live list, in the order countries were first seen.
        return listCountry;
    }
    /// <summary>
    /// 获得图鉴已经开发的信息
    /// </summary>
    /// <returns></returns>
    public Dictionary<int,Colleague> GetOpenedColleagues()
    {
        // The live dictionary of records that met the open rule in AddPetRecord.
        return dictOpenedColleague;
    }
    #endregion
}
