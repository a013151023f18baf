/*
 * Turns tab-separated config text into in-memory data: the first-recharge gift list, the per-level
 * VIP table and single achievement rows, alongside Colleague, a plain holder of per-character
 * stats. FirstRechargeGift and VipConfig split their text into lines on '\n' and skip the first
 * line as a header. Both strip a trailing '\r' from the last column, so text with Windows line
 * endings parses the same way. Both are lazily created singletons whose parse methods clear
 * earlier contents first, so a second call reloads rather than appends. VipConfig passes each row
 * to the VipData constructor and answers lookups by level.
 */
using System;
using System.Collections.Generic;
using rpc;

public class FirstRechargeGift
{
    /// <summary>
    /// One reward entry, read from a "type,id,num" triple.
    /// </summary>
    public struct FRGift
    {
        public int type;
        public int id;
        public int num;
    };
    /// <summary>
    /// Created on first access to Instance. The public constructor also allows separate instances,
    /// which do not share GiftList.
    /// </summary>
    private static FirstRechargeGift instance;
    public List<FRGift> GiftList = new List<FRGift>();

    public FirstRechargeGift()
    {
    }

    public static FirstRechargeGift Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new FirstRechargeGift();
            }
            return instance;
        }
    }

    
    /// <summary>
    /// Reads only the first non-empty line after the header. Its first tab column must hold at
    /// least four ';'-separated "type,id,num" entries, and exactly the first four become GiftList,
    /// in order. Fewer entries or a non-numeric part throws, leaving GiftList with whatever was
    /// added before the failure.
    /// </summary>
    public void ParseData(string tData)
    {
        GiftList.Clear();

        string[] m_LineString = tData.Split(new Char[] { '\n' });
        if (m_LineString.Length <= 0)
        {
            return;
        }

        int tIndex = 0;

        for (int i = 0; i != m_LineString.Length; ++i)
        {
            if (i == 0 || m_LineString[i].Length == 0)
            {
                continue;
            }
            //去掉换行符            
            string[] splits = m_LineString[i].Split(new Char[] { '\t' });
            // Strips a '\r' left by Windows line endings. When the row has only one column, that
            // column is the gift column itself.
            splits[splits.Length - 1] = splits[splits.Length - 1].Replace("\r", string.Empty);

            tIndex = 0;
            string[] tAttach = splits[tIndex++].Split(new Char[] { ';' });            
            for(int j = 0; j != 4; ++j)
            {
                // For example, the entry "1,2,3" gives type 1, id 2 and num 3; any parts after the
                // third are ignored.
                string[] tItems = tAttach[j].Split(new Char[] { ',' });
                FRGift tGift = new FRGift();
                tGift.type = int.Parse(tItems[0]);
                tGift.id = int.Parse(tItems[1]);
                tGift.num = int.Parse(tItems[2]);
                GiftList.Add(tGift);
            }
            // Stops after the first data row, so later rows are never read.
            break;
        }               
    }    
}

public class VipConfig
{
    private static VipConfig instance;
    /// <summary>
    /// 所有vip数据
    /// </summary>
    private Dictionary<int, VipData> m_VipDic = new Dictionary<int, VipData>();

    public VipConfig()
    {
    }

    public static VipConfig Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new VipConfig();
            }
            return instance;
        }
    }

    /// <summary>
    /// Rebuilds the table from text. It skips the header and any blank or lone "\r" lines, strips
    /// the trailing '\r', and turns each row into a VipData. Two rows with the same level make
    /// Dictionary.Add throw, as does a row the VipData constructor cannot parse; rows added before
    /// the failure stay in the table.
    /// </summary>
    public void ParseVipConfig(string tData)
    {
        m_VipDic.Clear();
        
        string[] m_LineString = tData.Split(new Char[] { '\n' });
        if (m_LineString.Length <= 0)
        {
            return;
        }
        for (int i = 0; i != m_LineString.Length; ++i)
        {
            if (i == 0 || m_LineString[i].Length == 0 || m_LineString[i] == "\r")
            {
                continue;
            }
            //去掉换行符            
            string[] splits = m_LineString[i].Split(new Char[] { '\t' });
            splits[splits.Length - 1] = splits[splits.Length - 1].Replace("\r", string.Empty);
            if (splits.Length == 0)
            {
                continue;
            }
            VipData vipData = new VipData(splits);
            m_VipDic.Add(vipData.level, vipData);
        }
    }

    public VipData GetVipData(int level)
    {
        // A level that is not in the table gives null rather than an exception.
        if (!m_VipDic.ContainsKey(level))
        {
            return null;
        }
        return m_VipDic[level];
    }

    /// <summary>
    /// The order follows Dictionary enumeration; nothing here sorts by level.
    /// </summary>
    public VipData[] GetAllVipData()
    {
        VipData[] vipDataArr = new VipData[m_VipDic.Count];
        m_VipDic.Values.CopyTo(vipDataArr, 0);
        return vipDataArr;
    }

    public bool IsMax(int level)
    {
        // Derives the top level from the row count, assuming levels run from 0 to Count-1. With 16
        // rows, level 15 and above count as max.
        return level >= m_VipDic.Count - 1;
    }

    //获取开启免费饰品栏的最低vip等级
    public VipData GetVipData_MinOpenFreeOrnamentCell()
    {
        // 10000 serves as a start value above the levels being compared. If no row sets
        // open_FreeOrnamentCell, the lookup of 10000 returns null unless a row with that level
        // exists.
        int minVipLevel = 10000;
        VipData[] vipDataArr = GetAllVipData();
        for (int i = 0; i != vipDataArr.Length; ++i)
        {
            if (vipDataArr[i].open_FreeOrnamentCell)
            {
                if (minVipLevel > vipDataArr[i].level)
                {
                    minVipLevel = vipDataArr[i].level;
                }
            }
        }
        return GetVipData(minVipLevel);
    }

    //获取开启免费药栏的最低vip等级
    public VipData GetVipData_MinOpenFreeMedicineCell()
    {
        // Same lowest-level search as the ornament version, keyed on open_FreeMedicineCell; it
        // returns null when no row sets the flag.
        int minVipLevel = 10000;
        VipData[] vipDataArr = GetAllVipData();
        for (int i = 0; i != vipDataArr.Length; ++i)
        {
            if (vipDataArr[i].open_FreeMedicineCell)
            {
                if (minVipLevel > vipDataArr[i].level)
                {
                    minVipLevel = vipDataArr[i].level;
                }
            }
        }
        return GetVipData(minVipLevel);
    }

    //获取开启免费自动战斗的最低vip等级
    public VipData GetVipData_MinOpenAutoFight()
    {
        // Same lowest-level search, keyed on open_AutoFight; it returns null when no row sets the
        // flag.
        int minVipLevel = 10000;
        VipData[] vipDataArr = GetAllVipData();
        for (int i = 0; i != vipDataArr.Length; ++i)
        {
            if (vipDataArr[i].open_AutoFight)
            {
                if (minVipLevel > vipDataArr[i].level)
                {
                    minVipLevel = vipDataArr[i].level;
                }
            }
        }
        return GetVipData(minVipLevel);
    }

    /// <summary>
    /// Returns the lowest level, counting up by key from 0, whose publish count exceeds count. For
    /// example, counts 0, 0, 1, 2 for levels 0 to 3 with count 1 give 3. When no level exceeds
    /// count, the result is 0, the same as a match at level 0. Looking up keys 0 to Count-1 needs
    /// contiguous levels from 0; a missing key throws KeyNotFoundException.
    /// </summary>
    public int GetVipLevel_LevelingPublish(int count)
    {
        for (int i = 0; i < m_VipDic.Count; ++i)
        {
            if (m_VipDic[i].addSociatyLeveling_PublishCellCount > count)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Same search as GetVipLevel_LevelingPublish, applied to
    /// addSociatyLeveling_UndertakeCellCount.
    /// </summary>
    public int GetVipLevel_LevelingUndertake(int count)
    {
        for (int i = 0; i < m_VipDic.Count; ++i)
        {
            if (m_VipDic[i].addSociatyLeveling_UndertakeCellCount > count)
            {
                return i;
            }
        }
        return 0;
    }
}

/// <summary>
/// One VIP table row, filled by position from 19 columns in the order the fields are declared. A
/// shorter row throws IndexOutOfRangeException, and a non-numeric field throws FormatException.
/// </summary>
public class VipData
{
    /// <summary>
    /// EVASC_NoAdd is never added to addBuyCountDic, so indexing the dictionary with it throws.
    /// </summary>
    public enum EVipAddShopBuyCount
    {
        EVASC_NoAdd = 0,
        EVASC_AddBuyMove = 1,
        EVASC_AddBuyChallenge = 2,
        EVASC_AddBuyGold = 3,
    }
    public int level;                       //vip等级
    public int needGem;                     //需要的钻石数
    public Dictionary<EVipAddShopBuyCount, int> addBuyCountDic = new Dictionary<EVipAddShopBuyCount, int>(); //增加购买次数在商店中的上限
    public List<AttachmentData> giftItemIds = new List<AttachmentData>();          //vip礼包的商品id
    public int addInfiniteTime;             //增加无限制挑战次数
    public int decAidfriendColdTime;        //减少助战好友冷却时间(小时)
    public List<int> signInDoubleGiftDays = new List<int>();       //签到双倍领取的天数
    public int addArenaChanllengeCount;     //增加竞技场挑战次数
    public bool open_FreeResetSkill;        //开启免费重置技能
    public bool open_FreeOrnamentCell;      //开启免费饰品栏
    public bool open_FreeMedicineCell;      //开启免费药栏
    public bool open_AutoFight;             //开启免费自动战斗
    public int addEndlessFightCount;        //增加无限副本挑战次数
    public int addSociatyAdventure_BuyCount;//增加公会冒险购买次数
    public int addSociatyLeveling_PublishCellCount; //增加发布任务数
    public int addSociatyLeveling_UndertakeCellCount;//增加接取任务数
    public int addPartnerCount_TopLimit;        //可拥有的伙伴数量

    public VipData(string[] data)
    {
        int idx = 0;
        level = int.Parse(data[idx++]);
        needGem = int.Parse(data[idx++]);
        addBuyCountDic.Add(EVipAddShopBuyCount.EVASC_AddBuyMove, int.Parse(data[idx++]));
        addBuyCountDic.Add(EVipAddShopBuyCount.EVASC_AddBuyChallenge, int.Parse(data[idx++]));
        addBuyCountDic.Add(EVipAddShopBuyCount.EVASC_AddBuyGold, int.Parse(data[idx++]));
        //giftItemIds
        {
            // An empty column means no gifts. Otherwise, entries are ';'-separated "type,id,num"
            // triples, and entries without exactly three parts are skipped: "1,2,3;4,5" yields one
            // attachment.
            if (data[idx].Length > 0)
            {
                string[] itemArr = data[idx].Split(new char[] { ';' });
                for (int i = 0; i != itemArr.Length; ++i)
                {
                    string[] itemDataArr = itemArr[i].Split(new char[] { ',' });
                    if (itemDataArr.Length == 3)
                    {
                        AttachmentData attach = new AttachmentData();
                        attach.mType = int.Parse(itemDataArr[0]);
                        attach.mId = int.Parse(itemDataArr[1]);
                        attach.mNum = int.Parse(itemDataArr[2]);
                        giftItemIds.Add(attach);
                    }
                }
            }
            // Advances past the gift column whether or not it was empty, keeping the later columns
            // aligned.
            idx++;
        }
        addInfiniteTime = int.Parse(data[idx++]);
        decAidfriendColdTime = int.Parse(data[idx++]);
        //signInDoubleGiftDays
        {
            // Comma-separated day numbers: "7,14" adds days 7 and 14. An empty column leaves the
            // list empty.
            if (data[idx].Length > 0)
            {
                string[] doubleDayArr = data[idx].Split(new char[] { ',' });
                for (int i = 0; i != doubleDayArr.Length; ++i)
                {
                    signInDoubleGiftDays.Add(int.Parse(doubleDayArr[i]));
                }
            }
            idx++;
        }
        addArenaChanllengeCount = int.Parse(data[idx++]);
        // Flag columns are true only for exactly 1; 0, 2 or any other number gives false.
        open_FreeResetSkill = int.Parse(data[idx++]) == 1;
        open_FreeOrnamentCell = int.Parse(data[idx++]) == 1;
        open_FreeMedicineCell = int.Parse(data[idx++]) == 1;
        open_AutoFight = int.Parse(data[idx++]) == 1;
        addEndlessFightCount = int.Parse(data[idx++]);
        addSociatyAdventure_BuyCount = int.Parse(data[idx++]);
        addSociatyLeveling_PublishCellCount = int.Parse(data[idx++]);
        addSociatyLeveling_UndertakeCellCount = int.Parse(data[idx++]);
        addPartnerCount_TopLimit = int.Parse(data[idx++]);
    }
}

/// <summary>
/// Holds one achievement's definition, plus progress fields that NewData resets.
/// </summary>
public class AchieveData
{
    public int m_AchieveID;
    public AchievementSpecies m_AchieveSpecies;
    public AchievementType m_AchieveCategory;
    public AchieveType m_AchieveType;
    public int m_AchieveGroup;
    public string m_AchieveConditions;
    public int m_AchieveTarget;
    public int m_AchieveValue;
    public string m_ItemReward;
    public int m_Experience;
    public int m_AchievePoints;
    public int m_isshow;
    public int m_isOvershow;
    public string m_AchieveTypeIcon;
    public int m_AchieveName;
    public int m_AchieveDescription;
    public bool m_AchieveState;
    public RewardState m_RewardState;
    public int m_Sort;
    public float m_rate;
    public int m_AchieveGroupSubId;

    /// <summary>
    /// Builds one achievement from a single row of 17 tab-separated columns, with no header or
    /// blank-line handling. The progress fields m_AchieveValue, m_AchieveState, m_RewardState and
    /// m_rate start at their not-achieved values, for the caller to update.
    /// </summary>
    public static AchieveData NewData(string data)
    {
        AchieveData achieve = new AchieveData();
        string[] columns = data.Split(new Char[] { '\t' });
        int i = 0;
        achieve.m_AchieveID = int.Parse(columns[i++]);
        achieve.m_AchieveSpecies = (AchievementSpecies)int.Parse(columns[i++]);
        achieve.m_AchieveCategory = (AchievementType)int.Parse(columns[i++]);
        achieve.m_AchieveType = (AchieveType)int.Parse(columns[i++]);
        achieve.m_AchieveGroup = int.Parse(columns[i++]);
        achieve.m_AchieveConditions = columns[i++];

        //读取成就比分
        string[] AchieveTargetSplit = columns[i++].Split(new Char[] { ';' });
        // The target is the sum of all ';'-separated parts, so "3;4" gives 7. Every part must be
        // an integer, or parsing throws.
        for (int j = 0; j < AchieveTargetSplit.Length; j++)
        {
            achieve.m_AchieveTarget += int.Parse(AchieveTargetSplit[j]);
        }
        achieve.m_AchieveValue = 0;

        achieve.m_ItemReward = columns[i++];
        achieve.m_Experience = int.Parse(columns[i++]);
        // Skips the column at index 9 without storing it.
        ++i;
        achieve.m_AchievePoints = int.Parse(columns[i++]);
        achieve.m_isshow = int.Parse(columns[i++]);
        achieve.m_isOvershow = int.Parse(columns[i++]);
        achieve.m_AchieveTypeIcon = columns[i++];
        achieve.m_AchieveName = int.Parse(columns[i++]);
        achieve.m_AchieveDescription = int.Parse(columns[i++]);
        achieve.m_AchieveState = false;
        achieve.m_RewardState = RewardState.RS_CanotGot;
        achieve.m_Sort = int.Parse(columns[i++]);
        achieve.m_rate = 0;
        return achieve;
    }
}

/// <summary>
/// 守护神，静态数据
/// </summary>
public class Colleague
{
    /// <summary>
    /// Holds the stats for one character type behind plain get/set properties. Level is the only
    /// property that validates its input.
    /// </summary>
    private int _id;//ID
    private int _typeId;//类型id;
    private int _name;//名称

    private int _occupationNameID;

    private ERoleDuty _dutyType = ERoleDuty.ERD_Tank;//定位
    private int _occupationId;
    private eQuality _quality = eQuality.C;//品质
    private int _level = 1;//等级
    private int _upgradeExp;//升级所需经验
    private eSellType _sellType = eSellType.Gold;//出售类型
    private int _sellPrice;//出售价格
    private int _maxUpgrade;//最大升限
    private int _maxBreak;//最大突破

    private int _strength;
    private int _agility;
    private int _intelligence;
    private int _physical;
    private int _minAttack;
    private int _maxAttack;
    private int _defense;
    private float _attackSpeed;
    private int _maxHealth;
    private int _maxEnergy;

    private int _critPlus;
    private float _critRate;
    private float _defenseRate;
    private float _avoidRate;
    private float _hitRate;

    private int _fireResistance;
    private int _iceResistance;
    private int _thunderResistance;
    private int _darkResistance;
    private int _lightResistance;

    private int _normalSkill;
    private int _activeSkill1;
    private int _activeSkill2;
    private int _activeSkill3;
    private int _passiveSkill1;
    private int _passiveSkill2;
    private int _passiveSkill3;
    private int _passiveSkill4;

    private int _mainhand;
    private int _offhand;
    private int _country;

    private bool _isOpen;//是否开放

    private int _racial;//种族

    private int _racialID;

    private int _background;

    private int _debrisId;//碎片id
    private int _needCount;//所需碎片个数
    private int _needGold;//所需金币

    private bool _isOwn;//是否拥有

    private eMark _mark = eMark.Debris;//可否招募

    public int Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public int TypeId
    {
        get { return _typeId; }
        set { _typeId = value; }
    }

    public int Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public int OccupationNameID
    {
        get { return _occupationNameID; }
        set { _occupationNameID = value; }
    }
    
    public int OccupationId
    {
        get { return _occupationId; }
        set { _occupationId = value; }
    }

    public ERoleDuty DutyType
    {
        get { return _dutyType; }
        set { _dutyType = value; }
    }

    public eQuality Quality
    {
        get { return _quality; }
        set { _quality = value; }
    }

    public int Level
    {
        get { return _level; }
        set
        {
            // Rejects 0 and negative values with an exception, so the level stays at least 1 from
            // its default onward. No upper bound, such as _maxUpgrade, is checked here.
            if (value <= 0)
            {
                throw new System.Exception("设置等级出错，等级必须大于0");
            }
            _level = value;
        }
    }

    public int UpgradeExp
    {
        get { return _upgradeExp; }
        set { _upgradeExp = value; }
    }

    public eSellType SellType
    {
        get { return _sellType; }
        set { _sellType = value; }
    }

    public int SellPrice
    {
        get { return _sellPrice; }
        set { _sellPrice = value; }
    }

    public int MaxUpgrade
    {
        get { return _maxUpgrade; }
        set { _maxUpgrade = value; }
    }

    public int MaxBreak
    {
        get { return _maxBreak; }
        set { _maxBreak = value; }
    }

    public int Strength
    {
        get { return _strength; }
        set { _strength = value; }
    }

    public int Agility
    {
        get { return _agility; }
        set { _agility = value; }
    }

    public int Intelligence
    {
        get { return _intelligence; }
        set { _intelligence = value; }
    }

    public int Physical
    {
        get { return _physical; }
        set { _physical = value; }
    }

    public int MinAttack
    {
        get { return _minAttack; }
        set { _minAttack = value; }
    }

    public int MaxAttack
    {
        get { return _maxAttack; }
        set { _maxAttack = value; }
    }

    public int Defense
    {
        get { return _defense; }
        set { _defense = value; }
    }

    public float AttackSpeed
    {
        get { return _attackSpeed; }
        set { _attackSpeed = value; }
    }

    public int MaxHealth
    {
        get { return _maxHealth; }
        set { _maxHealth = value; }
    }

    public int MaxEnergy
    {
        get { return _maxEnergy; }
        set { _maxEnergy = value; }
    }

    public int CritPlus
    {
        get { return _critPlus; }
        set { _critPlus = value; }
    }

    public float CritRate
    {
        get { return _critRate; }
        set { _critRate = value; }
    }

    public float DefenseRate
    {
        get { return _defenseRate; }
        set { _defenseRate = value; }
    }

    public float AvoidRate
    {
        get { return _avoidRate; }
        set { _avoidRate = value; }
    }

    public float HitRate
    {
        get { return _hitRate; }
        set { _hitRate = value; }
    }

    public int FireResistance
    {
        get { return _fireResistance; }
        set { _fireResistance = value; }
    }

    public int IceResistance
    {
        get { return _iceResistance; }
        set { _iceResistance = value; }
    }

    public int ThunderResistance
    {
        get { return _thunderResistance; }
        set { _thunderResistance = value; }
    }

    public int DarkResistance
    {
        get { return _darkResistance; }
        set { _darkResistance = value; }
    }

    public int LightResistance
    {
        get { return _lightResistance; }
        set { _lightResistance = value; }
    }

    public int NormalSkill
    {
        get { return _normalSkill; }
        set { _normalSkill = value; }
    }

    public int ActiveSkill1
    {
        get { return _activeSkill1; }
        set { _activeSkill1 = value; }
    }

    public int ActiveSkill2
    {
        get { return _activeSkill2; }
        set { _activeSkill2 = value; }
    }

    public int ActiveSkill3
    {
        get { return _activeSkill3; }
        set { _activeSkill3 = value; }
    }

    public int PassiveSkill1
    {
        get { return _passiveSkill1; }
        set { _passiveSkill1 = value; }
    }

    public int PassiveSkill2
    {
        get { return _passiveSkill2; }
        set { _passiveSkill2 = value; }
    }

    public int PassiveSkill3
    {
        get { return _passiveSkill3; }
        set { _passiveSkill3 = value; }
    }

    public int PassiveSkill4
    {
        get { return _passiveSkill4; }
        set { _passiveSkill4 = value; }
    }

    public int Mainhand
    {
        get { return _mainhand; }
        set { _mainhand = value; }
    }

    public int Offhand
    {
        get { return _offhand; }
        set { _offhand = value; }
    }

    public int Country
    {
        get { return _country; }
        set { _country = value; }
    }

    public bool IsOpen
    {
        get { return _isOpen; }
        set { _isOpen = value; }
    }

    public int Racial
    {
        get { return _racial; }
        set { _racial = value; }
    }

    public int RacialID
    {
        get { return _racialID; }
        set { _racialID = value; }
    }

    public int Background
    {
        get { return _background; }
        set { _background = value; }
    }

    public int DebrisId
    {
        get { return _debrisId; }
        set { _debrisId = value; }
    }

    public int NeedCount
    {
        get { return _needCount; }
        set { _needCount = value; }
    }

    public int NeedGold
    {
        get { return _needGold; }
        set { _needGold = value; }
    }

    public bool IsOwn
    {
        get { return _isOwn; }
        set { _isOwn = value; }
    }

    public eMark Mark
    {
        get { return _mark; }
        set { _mark = value; }
    }
}
