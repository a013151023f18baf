/*
 * Shared loader for 1v1 arena configuration: robot opponents and reward tiers. A level of -1 marks
 * an entry as a robot whose jobid holds the robot id. Robot entries are turned into a displayable
 * name, level and quality through the monster configuration. Each arena RPC has a sender and a
 * receiver that forwards the reply to a UI panel. Parse must run before any robot lookup. The
 * replay handler decodes recorded messages and routes them to the manager for the current battle
 * type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using rpc;
using Game2D;

//1v1竞技场配置管理
public class ArenaManager
{
    /// <summary>
    /// Joined with "/" and a table name, for example "Config/arena/arena_robot".
    /// </summary>
    private const string RESOURCE_PATH = "Config/arena";
    private const string ROBOT_NAME = "arena_robot";
    private const string ARENA_REWARD = "arena_reward";

    private static ArenaManager _instance;

    /// <summary>
    /// Robots keyed by robot id.
    /// </summary>
    private Dictionary<int, Robot> dictRobot = new Dictionary<int, Robot>();
    public List<ArenaRewardConfig> arenaRewardList = new List<ArenaRewardConfig>();

    private ArenaManager()
    {

    }

    public static ArenaManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ArenaManager();
            }

            return _instance;
        }
    }

    /// <summary>
    /// roleId serves both as a monster-config id and as a role-data id.
    /// </summary>
    public class Robot
    {
        public int      id;
        public int      roleId;
        public List<int> partnerIds = new List<int>();
    }

    public class ArenaRewardConfig
    {
        public int      rankLimit;
        public List<int> weekRewards = new List<int>();
    }

    /// <summary>
    /// Each loop skips the header row and also the last element, so a table without a trailing
    /// newline would lose its final row. Robot columns are id, role id and comma-separated partner
    /// ids. A duplicate id makes Dictionary.Add throw, so calling Parse twice throws too. An empty
    /// partner column splits into one empty string, which Int32.Parse rejects.
    /// </summary>
    public void Parse()
    {
        string content = GlobalConfigTable.Instance.loadConfig(RESOURCE_PATH + "/" + ROBOT_NAME);
        string[] dataRows = content.Replace("\r", string.Empty).Split('\n');
        for(int i = 1; i < dataRows.Length - 1; i++)
        {
            string[] columns    = dataRows[i].Split('\t');
            int      columnIdx  = 0;
            Robot r             = new Robot();
            r.id                = Int32.Parse(columns[columnIdx++]);
            r.roleId            = Int32.Parse(columns[columnIdx++]);
            string[] pIds       = columns[columnIdx++].Split(',');
            for (int j = 0; j < pIds.Length; j++)
            {
                r.partnerIds.Add(Int32.Parse(pIds[j]));
            }
            dictRobot.Add(r.id, r);
        }

        content         = GlobalConfigTable.Instance.loadConfig(RESOURCE_PATH + "/" + ARENA_REWARD);
        dataRows        = content.Replace("\r", string.Empty).Split('\n');
        for(int i = 1; i < dataRows.Length - 1; i++)
        {
            ArenaRewardConfig arenaReward = new ArenaRewardConfig();
            arenaRewardList.Add(arenaReward);
        }
    }

    /// <summary>
    /// Returns null when no robot has this id.
    /// </summary>
    public Robot GetRobotById(int id)
    {
        Robot robot    = null;
        if (dictRobot.ContainsKey(id))
        {
            robot   = dictRobot[id];
        }
        return robot;
    }

    /// <summary>
    /// Works on a protobuf clone, so the caller's object is unchanged. For example, level -1 with
    /// jobid 7 and robot 7 holding roleId 1001 gives jobid 1001, plus the monster's level,
    /// localised name and quality. If the robot or its config is missing, the clone keeps level -1.
    /// </summary>
    public ArenaInfo adjustArenaInfo(ArenaInfo info)
    {
        ArenaInfo arenaInfo = Util.CloneProtoBuf<ArenaInfo>(info);
        if(arenaInfo.level == -1)
        {
            Robot robot = ArenaManager.Instance.GetRobotById(arenaInfo.jobid);
            if (robot != null)
            {
                MonsterManager.MonsterConfig mMonsterConfig = MonsterManager.Instance.getMonsterConfigById(robot.roleId);
                if (mMonsterConfig != null)
                {
                    arenaInfo.level = mMonsterConfig.level;
                    arenaInfo.jobid = robot.roleId;
                    arenaInfo.name  = Language.Lang(mMonsterConfig.nameId);
                    arenaInfo.quality = (int)mMonsterConfig.quality;
                }
            }

        }
        return arenaInfo;
    }

    /// <summary>
    /// For a robot, the suffix is "_" plus the last underscore-separated part of the bones name
    /// when that part is numeric: "hero_02" gives "_02" and "hero" gives an empty string. Players
    /// take their suffix from c_info instead.
    /// </summary>
    public string getArenaClothingSuffix(ArenaInfo info)
    {
        string clothingSuffix = string.Empty;
        if(info.level == -1)
        {
            Robot robot = ArenaManager.Instance.GetRobotById(info.jobid);
            if(robot != null)
            {
                RoleData roleData = RoleCache.instance.GetRoleData(robot.roleId);
                if(roleData != null)
                {
                    char splitKey = '_';
                    string[] skeletonNameArray = roleData.bonesName.Split(splitKey);
                    if(Util.isNumber(skeletonNameArray[skeletonNameArray.Length - 1]))
                    {
                        clothingSuffix = splitKey + skeletonNameArray[skeletonNameArray.Length - 1];
                    }
                }
            }
        }
        else
        {
            clothingSuffix = ArenaGameRankPanel.getClothingSuffix(info.c_info);
        }
        return clothingSuffix;
    }

    /// <summary>
    /// Builds a temporary ArenaInfo with only the fields the suffix logic reads.
    /// </summary>
    public string getArenaClothingSuffix(ArenaRecord record)
    {
        ArenaInfo info = new ArenaInfo();
        info.level     = record.level;
        info.jobid     = record.jobid;
        info.c_info    = record.c_info;
        return getArenaClothingSuffix(info);
    }

    /// <summary>
    /// Record version of adjustArenaInfo. The fields are rewritten only when both the robot and its
    /// monster config are found.
    /// </summary>
    public ArenaRecord adjustArenaRecord(ArenaRecord record)
    {
        ArenaRecord arenaRecord = Util.CloneProtoBuf<ArenaRecord>(record);
        if (arenaRecord.level == -1)
        {
            Robot robot = ArenaManager.Instance.GetRobotById(arenaRecord.jobid);
            MonsterManager.MonsterConfig mMonsterConfig = robot != null ? MonsterManager.Instance.getMonsterConfigById(robot.roleId) : null;
            if(mMonsterConfig != null)
            {
                arenaRecord.jobid = robot.roleId;
                arenaRecord.name  = Language.Lang(mMonsterConfig.nameId);
                arenaRecord.level = mMonsterConfig.level;
                arenaRecord.quality = (int)mMonsterConfig.quality;
            }
        }
        return arenaRecord;
    }

    #region 协议接口

    public void OnProtocol_c2s_arena_info()
    {
        C2S_ArenaSyncSelfInfo request = new C2S_ArenaSyncSelfInfo();
        CydaVik.UnityNetWork.instance.SendRPC<C2S_ArenaSyncSelfInfo>(request);
    }

    /// <summary>
    /// Replies in this region are handed straight to static panel handlers or to the panel that is
    /// open.
    /// </summary>
    public void OnProtocol_s2c_arena_info(object o)
    {
        S2C_ArenaSyncSelfInfo sci = (S2C_ArenaSyncSelfInfo)o;
        ArenaPanel.doOpenPanel(sci);
    }

    //是否有新的竞技场记录
    public void OnProtocol_c2s_arena_has_new_record()
    {
        C2S_ArenaSyncHasNewRecord request = new C2S_ArenaSyncHasNewRecord();
        CydaVik.UnityNetWork.instance.SendRPC<C2S_ArenaSyncHasNewRecord>(request);
    }

    //是否有新记录
    public void OnProtocol_s2c_arena_has_new_record(object o)
    {
        S2C_ArenaSyncHasNewRecord sh = (S2C_ArenaSyncHasNewRecord)o;
        ArenaGameRecordPanel.DoRequestHasNewRecord(sh);
    }

    //获取记录
    public void OnProtocol_c2s_arena_records_info()
    {
        C2S_ArenaSyncRecord request = new C2S_ArenaSyncRecord();
        CydaVik.UnityNetWork.instance.SendRPC<C2S_ArenaSyncRecord>(request);
    }

    //收到记录
    public void OnProtocol_s2c_arena_records_info(object o)
    {
        S2C_ArenaSyncRecord sb = (S2C_ArenaSyncRecord)o;
        ArenaGameRecordPanel.ReceiveRecords(sb);
    }

    //新的竞技场记录被推送
    public void OnProtocol_s2c_arena_new_record(object o)
    {
        S2C_ArenaRecordNew sn = (S2C_ArenaRecordNew)o;
        ArenaGameRecordPanel.ReceiveNewRecord(sn);
    }

    //请求阵形Info
    public void OnProtocol_c2s_arena_formations(long guid)
    {
        C2S_ArenaSyncFormations request = new C2S_ArenaSyncFormations();
        request.guid = guid;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_ArenaSyncFormations>(request);
    }

    //收阵形Info
    public void OnProtocol_s2c_arena_formations(object o)
    {
        S2C_ArenaSyncFormations sa = (S2C_ArenaSyncFormations)o;
        FormationPanel.DoResponse(sa);
    }

    //请求随机匹配
    public void OnProtocol_c2s_arena_random_match(bool bFirst)
    {
        C2S_ArenaRandomMatch  request = new C2S_ArenaRandomMatch();
        request.First = bFirst;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_ArenaRandomMatch>(request);
    }

    //收随机匹配
    public void OnProtocol_s2c_arena_random_match(object o)
    {
        S2C_ArenaRandomMatch sm = (S2C_ArenaRandomMatch)o;
        // If the arena panel is not open, the match reply is dropped.
        ArenaPanel arenaPanel   = UIManager.Instance.GetPanel(ePanelType.ArenaPanel) as ArenaPanel;
        if(arenaPanel != null)
        {
            arenaPanel.updateRoles(sm.infos);
        }
    }

    //请求挑战
    public void OnProtocol_c2s_arena_fight(long guid, int rank, bool bFirst)
    {
        C2S_ArenaFight request = new C2S_ArenaFight();
        request.guid = guid;
        request.rank = rank;
        request.First = bFirst;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_ArenaFight>(request);
    }

    //收挑战
    public void OnProtocol_s2c_arena_fight(object o)
    {
        S2C_ArenaFight sf = (S2C_ArenaFight)o;
        ArenaPanel arenaPanel = UIManager.Instance.GetPanel(ePanelType.ArenaPanel) as ArenaPanel;
        if (arenaPanel != null)
        {
            arenaPanel.DoChalleng(sf);
        }
    }

    //战斗录像
    public void OnProtocol_s2c_arena_fight_record(object o)
    {
        // Each entry holds a delay in milliseconds and a serialized payrpc.Request. The inner
        // bytes are deserialised as the type named by its method string.
        s2c_arena_fight_record response = (s2c_arena_fight_record)o;

        List<Pair<float, object>> record = new List<Pair<float, object>>();

        for (int i = 0; i < response.fightRecords.Count; i++)
        {

            // For example, an inteval of 1500 becomes 1.5 seconds.
            float interval = ((float)response.fightRecords[i].inteval) / 1000.0f;
            byte[] data = response.fightRecords[i].msgContent;

            MemoryStream stream = new MemoryStream(data);
            payrpc.Request info = ProtoBuf.Serializer.Deserialize<payrpc.Request>(stream);
            stream.Close();
            MemoryStream msgStream = new MemoryStream(info.serialized_request, 0, info.serialized_request.Length);

            object msg = ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(msgStream, null, Type.GetType(info.method));
            msgStream.Close();

            record.Add(new Pair<float, object>(interval, msg));
        }

        // For a battle type not listed here, the decoded record is discarded.
        switch(BattlePanel.battleType)
        {
            case MapScaleType.Arena:
                BattalManager.instance.updateFightRecords(record);
                break;
            case MapScaleType.SocietyBattle:
                SocietyBattleManager.Instance.UpdateBattleRecords(record);
                break;
            case MapScaleType.WorldBoss:
                WorldBossManager.instance.OnUpdateBattleRecords(record);
                break;
            case MapScaleType.CashCow:
                CashCowManager.instance.OnUpdateBattleRecords(record);
                break;
            case MapScaleType.Snowman:
                SnowmanManager.instance.OnUpdateBattleRecords(record);
                break;
        }
    }



    #endregion
}
