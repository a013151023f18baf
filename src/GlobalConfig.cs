/*
 * Lazily built singleton holding game tuning values read through QtIniFile from
 * "Config/global_conf", all from the "Main" section. The first Instance access runs the private
 * constructor, which calls LoadAsset; later accesses return the same object. When Load fails every
 * field keeps its initializer, so numbers are 0, strings null, both dungeon lists empty and
 * maxPetQuality 6. The values are public fields, so other code can overwrite them after loading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using QtUtilities;

public class GlobalConfig
{
    /// <summary>
    /// Null until the first Instance access creates and loads the config.
    /// </summary>
    private static GlobalConfig globalConf;

    // 最大体力
    public int maxVitality;

    // 最大挑战券
    public int maxChallengeTicket;

    // 最大好友度
    public int maxFriendShip;

    // 创建角色的花费
    public int createRoleNeedGoldMoney;

    // 最大带走个数
    public int maxPetNum;

    // 最大亲密值
    public int maxPetIntimacy;

    // 式神每日最大强化次数
    public int maxPetStrengthenTime;

    // 角色体力恢复到1点的时间 (单位:分钟)
    public int playerAddVitalityTime;
    
    // 每隔N分钟恢复M点体力  (M)
    public int addVitalityPerTime;

    // (M)
    public int playerAddChallengeTicketTime;
    public int addChallengeTicketPerTime;
    public int addIntimacyLevelUp;
    public int winDungeonAddIntimacy;

    // (重置技能需要的魔钻数)
    public int skillResetNeedGoldMoney;

    // (回复体力溢出的最大值)
    public int MaxEnergyOverflow;

    // (改名消耗魔钻数)
    public int renameRoleNeedGemNumber;

    // 竞技场超时时间
    public int ArenaFightTimeout;

    // 神秘副本-普通副本
    public List<int> NormalMysteriousDungeonIDs = new List<int>();

    // 最小扫荡的波数
    public int NormalMysteriousMinSkipWave;

    // 每波扫荡所需消耗的体力
    public int NormalMysteriousSkipWaveConsume;

    // 神秘副本-特殊副本
    public List<int> SpecialMysteriousDungeonIDs = new List<int>();

    // 最小扫荡的波数
    public int SpecialMysteriousMinSkipWave;

    // 每波扫荡所需消耗的挑战券
    public int SpecialMysteriousSkipWaveConsume;

    // 每日可进行的次数
    public int SpecialMysteriousMaxTimes;

    // 协助战斗持续时间(s)
    public int FriendAssistFightTime;

    // 协助战的冷却时间(s)
    public int FriendAssistFightCoolDownTime;

    // BOSS奖励倒计时
    public int BossRewardCountdown;

    // 购买BOSS额外奖励所需的魔钻数
    public int BossExtraRewardNeedGemNum;

    // 仓库和内存都能存放的邮件数量的最大值
    public int MaxMailNum;

    // (邮件内容通让的最大长度)
    public int MaxMailContentLength;

    // 最大好友数量
    public int MaxFriend;

    // 好友申请的最大数量
    public int MaxFriendApplyNum;

    // (创建公会所需的铜钱数)
    public int SocietyCreateNeedMoney;

    // (创建公会的需要角色达到的等级)
    public int SocietyCreateNeedLevel;

    // (公会冒险每日最大免费多少次，超过则开始消耗)
    public int SocietyAdventureFreeTimes;

    // (公会最大创建数量)
    public int SocietyCreateMaxNum;

    // (公会名字的长度限制)
    public int SocietyNameLengthLimit;

    // 公会重置房间所需的铜钱
    public int SocietyResetRoomNeedMoney;

    // 机器人平均战斗力的差值百分比
    public int FriendSysRobot1;
    /// <summary>
    /// FriendSysRobot2 to 5 are read from keys of the same names, each falling back to 0.
    /// </summary>
    public int FriendSysRobot2;
    public int FriendSysRobot3;
    public int FriendSysRobot4;
    public int FriendSysRobot5;

    // 经验转换铜钱的比例
    public float ExpToGold;
    public float ExpToGold2;

    // 同意协助战阵容的每日次数
    public int FriendSysGiveHelp;

    // 可获得请求协助战阵容的每日次数
    public int FriendSysGetHelp;

    // 多少个好友以上出现请求协助战的邮件
    public string FriendSysAssistFight;

    // 战神奖励
    public string SocietyWarlordRewardsB;

    // 战神CD时间
    public int SocietyWarlordCollDown;

    // (式神炼化获取经验的比例)
    public float PetSmeltExpPercent;

    // 每一张扫荡券抵扣多少挑战券
    public int SweepUseTicket;
    public int MaxSweepTicket;

    // 升至多少级或经多少次提升解锁家室
    public int StarStoneLevel;
    public int StarZhenLevel;

    // 角色名字的格式
    public string RoleNameFormat;

    /// <summary>
    /// Not read from the file; stays 6 unless other code assigns it.
    /// </summary>
    public int maxPetQuality = 6;

    /// <summary>
    /// Private, so the config is obtained through Instance; loading happens during construction.
    /// </summary>
    private GlobalConfig()
    {
        LoadAsset();
    }

    /// <summary>
    /// Created on first read; every later read returns the same object without reloading the file.
    /// </summary>
    public static GlobalConfig Instance
    {
        get
        {
            if (globalConf == null)
                globalConf = new GlobalConfig();

            return globalConf;
        }
    }

    /// <summary>
    /// Each GetInteger, GetFloat or GetString call takes section, key and the value used when the
    /// key is absent; most fall back to 0 or an empty string, with the exceptions noted below.
    /// </summary>
    void LoadAsset()
    {
        QtIniFile file = new QtIniFile();
        // A false result skips every assignment, leaving the field initializers in place.
        if (file.Load("Config/global_conf"))
        {
            maxVitality = file.GetInteger("Main", "MaxVitality", 0);
            maxChallengeTicket = file.GetInteger("Main", "MaxChallengeTicket", 0);
            maxFriendShip = file.GetInteger("Main", "MaxFriendShip", 0);
            createRoleNeedGoldMoney = file.GetInteger("Main", "CreateRoleNeedGoldMoney", 0);
            maxPetNum = file.GetInteger("Main", "MaxPetNum", 0);
            maxPetIntimacy = file.GetInteger("Main", "MaxPetIntimacy", 0);
            maxPetStrengthenTime = file.GetInteger("Main", "MaxPetStrengthenTime", 0);
            playerAddVitalityTime = file.GetInteger("Main", "PlayerAddVitalityTime", 0);
            addVitalityPerTime = file.GetInteger("Main", "AddVitalityPerTime", 0);
            playerAddChallengeTicketTime = file.GetInteger("Main", "PlayerAddChallengeTicketTime", 0);
            addChallengeTicketPerTime = file.GetInteger("Main", "AddChallengeTicketPerTime", 0);
            addIntimacyLevelUp = file.GetInteger("Main", "AddIntimacyLevelUp", 0);
            winDungeonAddIntimacy = file.GetInteger("Main", "WinDungeonAddIntimacy", 0);
            skillResetNeedGoldMoney = file.GetInteger("Main", "SkillResetNeedGoldMoney", 0);
            MaxEnergyOverflow = file.GetInteger("Main", "MaxEnergyOverflow", 0);
            renameRoleNeedGemNumber = file.GetInteger("Main", "RenameRoleNeedGemNumber", 0);
            ArenaFightTimeout = file.GetInteger("Main", "ArenaFightTimeout", 0);
            // Integer division by 1000 truncates: a file value of 90500 leaves 90.
            ArenaFightTimeout /= 1000;
            MaxFriend = file.GetInteger("Main", "MaxFriend", 0);
            // The key name differs from the field: MaxMailCountInMem fills MaxMailNum.
            MaxMailNum = file.GetInteger("Main", "MaxMailCountInMem", 0);
            MaxMailContentLength = file.GetInteger("Main", "MaxMailContentLength", 0);

            // The value is a comma-separated list such as "101,102", giving 101 and 102. A missing
            // or empty key splits into one empty element, which int.Parse rejects with
            // FormatException, so the constructor and the Instance access throw.
            string[] data1 = file.GetString("Main", "NormalMysteriousDungeonID", string.Empty).Split(',');
            for (int i = 0; i < data1.Length; i++)
            {
                // Entries are appended to the list created by the field initializer.
                NormalMysteriousDungeonIDs.Add(int.Parse(data1[i]));
            }
            // Falls back to 1 instead of 0, as does SpecialMysteriousMinSkipWave.
            NormalMysteriousMinSkipWave = file.GetInteger("Main", "NormalMysteriousMinSkipWave", 1);
            NormalMysteriousSkipWaveConsume = file.GetInteger("Main", "NormalMysteriousSkipWaveConsume", 0);

            // Parsed like the normal list, with the same throw on a missing or empty key.
            string[] data2 = file.GetString("Main", "SpecialMysteriousDungeonID", string.Empty).Split(',');
            for (int i = 0; i < data2.Length; i++)
            {
                SpecialMysteriousDungeonIDs.Add(int.Parse(data2[i]));
            }
            SpecialMysteriousMinSkipWave = file.GetInteger("Main", "SpecialMysteriousMinSkipWave", 1);
            SpecialMysteriousSkipWaveConsume = file.GetInteger("Main", "SpecialMysteriousSkipWaveConsume", 0);
            SpecialMysteriousMaxTimes = file.GetInteger("Main", "SpecialMysteriousMaxTimes", 0);

            FriendAssistFightTime = file.GetInteger("Main", "FriendAssistFightTime", 0);
            FriendAssistFightCoolDownTime = file.GetInteger("Main", "FriendAssistFightCoolDownTime", 0);
            MaxFriendApplyNum = file.GetInteger("Main", "MaxFriendApplyNum", 0);
            BossRewardCountdown = file.GetInteger("Main", "BossRewardCountdown", 0);
            BossExtraRewardNeedGemNum = file.GetInteger("Main", "BossExtraRewardNeedGemNum", 0);
            
            SocietyCreateNeedMoney = file.GetInteger("Main", "SocietyCreateNeedMoney", 0);
            SocietyCreateNeedLevel = file.GetInteger("Main", "SocietyCreateNeedLevel", 0);
            // Two keys differ from their fields here: FreeSocietyAdventureTimes and
            // SocietyCreateNum.
            SocietyAdventureFreeTimes = file.GetInteger("Main", "FreeSocietyAdventureTimes", 0);
            SocietyCreateMaxNum = file.GetInteger("Main", "SocietyCreateNum", 0);
            SocietyNameLengthLimit = file.GetInteger("Main", "SocietyNameLengthLimit", 0);
            // Falls back to 20 when the key is absent.
            SocietyResetRoomNeedMoney = file.GetInteger("Main", "SocietyResetRoomNeedMoney", 20);

            FriendSysRobot1 = file.GetInteger("Main", "FriendSysRobot1", 0);
            FriendSysRobot2 = file.GetInteger("Main", "FriendSysRobot2", 0);
            FriendSysRobot3 = file.GetInteger("Main", "FriendSysRobot3", 0);
            FriendSysRobot4 = file.GetInteger("Main", "FriendSysRobot4", 0);
            FriendSysRobot5 = file.GetInteger("Main", "FriendSysRobot5", 0);
            ExpToGold = file.GetFloat("Main", "ExpToGold", 0f);
            ExpToGold2 = file.GetFloat("Main", "ExpToGold2", 0f);
            FriendSysGiveHelp = file.GetInteger("Main", "FriendSysGiveHelp", 0);
            FriendSysGetHelp = file.GetInteger("Main", "FriendSysGetHelp", 0);
            // Kept as the raw string; nothing here turns it into a number.
            FriendSysAssistFight = file.GetString("Main", "FriendSysAssistFight", string.Empty);
            SocietyWarlordRewardsB = file.GetString("Main", "SocietyWarlordRewardsB", string.Empty);
            SocietyWarlordCollDown = file.GetInteger("Main", "SocietyWarlordCollDown", 0);
            PetSmeltExpPercent = file.GetFloat("Main", "PetSmeltExpPercent", 0f);
            SweepUseTicket = file.GetInteger("Main", "SweepUseTicket", 0);
            MaxSweepTicket = file.GetInteger("Main", "MaxSweepTicket", 0);

            // Fallbacks of 60 and 40 apply when these keys are absent.
            StarStoneLevel = file.GetInteger("Main", "StarStoneLevel", 60);
            StarZhenLevel = file.GetInteger("Main", "StarZhenLevel", 40);
            // The default is a composite format string with argument 1 before argument 0, so
            // string.Format with "A" and "B" gives "BA".
            RoleNameFormat = file.GetString("Main", "RoleNameFormat", "{1}{0}");
        }
    }
}
