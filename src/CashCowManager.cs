/*
 * Runs a client battle mode from request to result. RequestOpenInfo fetches the mode's state and
 * shows its panel, and RequestFight clears the previous run before asking the server for a fight.
 * Records gathered by OnUpdateBattleRecords are used by OnCashCowPlayFight to load the map and
 * both sides' roles. LoadCompleted then hooks damage display and starts a 3-second countdown,
 * after which PlayRecord replays the records on a timer. A fight timeout or a dungeon-result
 * record opens the result panel, and Quit leaves the dungeon and returns to the main panel. One
 * shared instance holds the records, role maps and timer handles across these calls.
 */
using System;
using System.Collections.Generic;
using Game2D;
using Object = System.Object;
using Random = UnityEngine.Random;

using CydaVik;
using rpc;
using System.Linq;

public class CashCowManager
{
    public const int minLevel = 1;
    public const int updateRate = 5;
    public const int updateNewFlagRate = 1;

    public const int CashCow_Rule_New_Flag_Task_Id = 102;
    public const int CashCow_Attack_Times_Task_Id = 103;
    public const int CashCow_Now_Is_Best_Period_New_Flag_Task_Id = 104;
    public const int CashCow_Historical_Highest_Hurt0_Task_Id = 106;
    public const int CashCow_Historical_Highest_Hurt1_Task_Id = 107;

    public const int CashCow_Formation_Max_Num = 4;

    public List<long> guids;
    private S2C_CashCowPlayFight m_CashCowPlayFightResult;
    private arena_fighter m_FigherInfos;

    private List<Pair<float, Object>> m_BattleRecords = new List<Pair<float, Object>>();
    private Dictionary<int, Role> m_LeftRoles = new Dictionary<int, Role>();
    private Dictionary<int, Role> m_RightRoles = new Dictionary<int, Role>();

    private Object m_BattleOutTimeTimer;
    private Object m_PlayRecordTimer;
    private Object m_ShowHomeButtonTimer;
    private Object m_RecordFinishTimer;

    private S2C_CashCowOpenInfo m_OpenInfo;
    public S2C_CashCowOpenInfo openInfo { get { return m_OpenInfo; } }

    public CashCowManager()
    {
    }

    private static CashCowManager m_Instance = new CashCowManager();

    public static CashCowManager instance
    {
        get { return m_Instance; }
    }

    /// <summary>
    /// Cleared when a check request is sent and set again by OnCashCowCheckData, so only one check
    /// request is outstanding at a time.
    /// </summary>
    private bool m_RecvCheckData = true;
    /// <summary>
    /// 检查数据
    /// </summary>
    public void RequestCheckData()
    {
        // Players below minLevel (1) send no check request at all.
        if (Account.instance.mPlayer.getMainRole().mLevel < minLevel)
        {
            return;
        }

        if (m_RecvCheckData == false)
        { 
            return;
        }
        m_RecvCheckData = false;
        
        var req = new C2S_CashCowCheckData();
        UnityNetWork.instance.SendRPC(req);
    }
    /// <summary>
    /// 返回检查数据
    /// </summary>
    public void OnCashCowCheckData(Object o)
    {
        m_RecvCheckData = true;
    }
    /// <summary>
    /// 请求开启信息
    /// </summary>
    public void RequestOpenInfo()
    {
        ShieldingPanel.ShowLoadingLayer(true);
        var req = new C2S_CashCowOpenInfo();
        UnityNetWork.instance.SendRPC(req);
    }
    /// <summary>
    /// 开启信息返回
    /// </summary>
    public void OnCashCowOpenInfo(Object o)
    {
        var result = (S2C_CashCowOpenInfo)o;

        m_OpenInfo = result;
        // guids now refers to the server's own list object, so Clear later empties that same list.
        guids = result.roleGuid;

        ShieldingPanel.ShowLoadingLayer(false);

        var cashCowPanel = UIManager.Instance.ShowPanel(ePanelType.CashCowPanel) as CashCowPanel;
        // The panel is refreshed only if its instance exists after ShowPanel.
        if (CashCowPanel.instance)
        {
            CashCowPanel.instance.OnCashCowOpenInfo(m_OpenInfo);
        }
    }
    /// <summary>
    /// 请求战斗
    /// </summary>
    public void RequestFight()
    {
        // Empties records and role maps from any earlier fight so the new records are not appended
        // to old ones.
        Clear();

        BattlePanel.battleType = MapScaleType.CashCow;
        var req = new C2S_CashCowFight();
        UnityNetWork.instance.SendRPC(req);
    }
    /// <summary>
    /// 战报
    /// </summary>
    public void OnUpdateBattleRecords(List<Pair<float, Object>> records)
    {
        // Records accumulate here: replay reads the fighters from the first record and its length
        // from the last record's time.
        m_BattleRecords.AddRange(records);
    }
    /// <summary>
    /// 广播的战斗结果
    /// </summary>
    public void OnCashCowPlayFight(Object o)
    {
        // Without records there are no fighter details at index 0, so the broadcast is ignored.
        if (m_BattleRecords.Count <= 0)
        {
            return;
        }

        m_CashCowPlayFightResult = (S2C_CashCowPlayFight)o;

        var preloadingPanel = UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel) as PreloadingPanel;

        // The first record's payload is cast to arena_fighter; any other type makes the cast
        // throw.
        m_FigherInfos = (arena_fighter)m_BattleRecords[0].second;
        // The map id comes from the open info, so RequestOpenInfo must have completed first;
        // int.Parse throws if the string is not a number.
        SceneManager.instance.LoadSceneByMapId(int.Parse(openInfo.map), true);

        // 装载战斗双方
        DungeonManager.instance.createRoles(m_FigherInfos.attacker, true);
        DungeonManager.instance.createRoles(m_FigherInfos.defender, false);

        SceneController.instance.myActorsEnter();
        SceneController.instance.RivalArrival(false);

        BattalManager.initBattlePanel(m_FigherInfos, m_LeftRoles, m_RightRoles);

        preloadingPanel.registerCallback(LoadCompleted);
    }

    private void LoadCompleted()
    {
        var battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        if (battlePanel == null)
        {
            return;
        }

        // The damage counter restarts at 0 for each fight, and if TryGen fails the countdown and
        // replay never begin.
        AttackPointBattleUI.battleDamage = 0;
        if (!AttackPointBattleUI.TryGen())
        {
            return;
        }

        // Each right-side actor has its name mesh hidden, and its hp changes are routed to OnAddHp
        // for the damage display.
        foreach (var roleIndex in m_RightRoles.Keys)
        {
            var actor = SceneController.instance.actors[roleIndex];
            var role = m_RightRoles[roleIndex];
            actor.actorBehaviour.nameMesh.gameObject.SetActive(false);
            actor.onAddHp += OnAddHp;
        }

        battlePanel.startCountDown(3, delegate(Object o) { 
            PlayRecord(); 
        });
        // fightOutTime is in milliseconds, so 60000 shows 60 seconds.
        int time = m_CashCowPlayFightResult.fightOutTime/1000;
        battlePanel.setShowtime(time);
    }

    private void OnAddHp(float addHp)
    {
        if (AttackPointBattleUI.instance)
        {
            // The cast drops the fraction, so 12.7 adds 12.
            AttackPointBattleUI.instance.AddDamage((int)addHp);
        }
    }

    private void PlayRecord()
    {
        var battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        if (battlePanel == null)
        {
            return;
        }

        battlePanel.setCountDown(false, 0);
        int time = m_CashCowPlayFightResult.fightOutTime / 1000;
        // When this countdown runs out, the battle ends through OnBattleFinish even if records
        // remain.
        m_BattleOutTimeTimer = battlePanel.startShowTime(time, delegate(Object o) { OnBattleFinish(); });

        m_ShowHomeButtonTimer = MyTimer.SetTimeout(GlobalSetting.Instance.ArenaSkipWaitingTime, Util.ConstructOneObjectCallback(battlePanel.ShowHomeButton), null);
        // Replay lasts the last record's time plus 3, so a final record at 42.5 gives 45.5; each
        // record goes to HandleBattleRecord.
        m_PlayRecordTimer = MyTimer.PlaySerial(battlePanel.gameObject, m_BattleRecords[m_BattleRecords.Count-1].first + 3, m_BattleRecords, HandleBattleRecord, null);
    }

    private void HandleBattleRecord(Object param)
    {
        BattalManager.HandleBattleRecord(param);
        Type t = param.GetType();
        // A dungeon result record ends the battle 3 seconds later, as an alternative to the
        // timeout.
        if (t == typeof(S2C_DungeonResult))
        {
            m_RecordFinishTimer = MyTimer.SetTimeout(3f, (p) => { OnBattleFinish(); }, null);
        }
    }

    public void OnBattleFinish()
    {
        OpenBattleResultPanel();
    }
    
    private void OpenBattleResultPanel()
    {
        // Cancels the timeout, home-button and result-delay timers and the replay before the panel
        // opens.
        RemoveTimer();

        var panel = UIManager.Instance.ShowPanel(ePanelType.BattleResultPanel) as BattleResultPanel;
        panel.ShowIntimacy = false;

        panel.init(m_CashCowPlayFightResult.rewardInfos, BattleResultPanel.Type.Battle);
        CashCowBattleResultPanel.Init(m_CashCowPlayFightResult.hurt, GetHighestHurt());

        // Set replaces the confirm button's existing handlers with Quit.
        EventDelegate.Set(panel.BtnConfirm.GetComponent<UIButton>().onClick, Quit);
    }

    public void Quit()
    {
        RemoveTimer();

        // OnLeaveDungeon runs as the callback and then calls Leave again without arguments before
        // opening the main panel.
        DungeonManager.instance.Leave(null, OnLeaveDungeon);
        UIManager.Instance.ClosePanel(ePanelType.BattleResultPanel);
    }

    public void OnLeaveDungeon()
    {
        DungeonManager.instance.Leave();
        CashCowPanel.OpenPanel(ePanelType.MainPanel);
    }
    private void RemoveTimer()
    {
        MyTimer.Remove(m_ShowHomeButtonTimer);
        MyTimer.Remove(m_BattleOutTimeTimer);
        MyTimer.Remove(m_RecordFinishTimer);

        var battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        if (battlePanel == null)
        {
            return;
        }

        // The replay timer was created on the battle panel's game object, so it is removed through
        // that object and is skipped when the panel no longer exists.
        MyTimer.Remove(battlePanel.gameObject, m_PlayRecordTimer);
    }

    public long GetHighestHurt()
    {
        // The record hurt is stored as two int task values, which Util.I2l combines into one long.
        int a = AccountTaskValue.GetInstance().GetTaskValue((int)TaskClassify.FreePlayTodayMax, CashCow_Historical_Highest_Hurt0_Task_Id);
        int b = AccountTaskValue.GetInstance().GetTaskValue((int)TaskClassify.FreePlayTodayMax, CashCow_Historical_Highest_Hurt1_Task_Id);

        return Util.I2l(a, b);
    }

    private void Clear()
    {       
        m_BattleRecords.Clear();
        m_LeftRoles.Clear();
        m_RightRoles.Clear();

        m_CashCowPlayFightResult = null;
        m_FigherInfos = null;

        // This empties the list received in the last open info as well.
        guids.Clear();
    }
}
