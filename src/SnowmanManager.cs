/*
 * Runs the client side of the snowman boss mode, from opening its panel to replaying a fight the
 * server has already decided. RequestOpenInfo shows a loading layer, and OnSnowmanOpenInfo stores
 * the reply and shows SnowmanPanel. RequestFight clears state and sends the request, and
 * OnUpdateBattleRecords collects timed records. OnSnowmanPlayFight then loads the scene and
 * creates both sides from the first record. LoadCompleted sets up the UI and a three-second
 * countdown into PlayRecord, which starts the timers and replays the records in sequence. A
 * timeout, a dungeon result record or a quick exit ends the fight once through m_BattleFinished,
 * shows rewards, and Quit leaves the dungeon.
 */
using CydaVik;
using rpc;
using System.Collections.Generic;
using UnityEngine;
using Game2D;
using System.Linq;

public class SnowmanManager {
    public List<long> guids;

    public const int minLevel = 1;

    public const int updateRate = 5;

    // 刷新红点时间
    public const int updateNewFlagRate = 1;

    // 规则红点 
    public const int Snowman_Rule_New_Flag_Task_Id = 102;
    // 挑战数
    public const int Snowman_Attack_Times_Task_Id = 103;
    // 最佳时期新红点
    public const int Snowman_Now_Is_Best_Period_New_Flag_Task_Id = 104;
    // 最高伤害史
    public const int Snowman_Historical_Highest_Hurt0_Task_Id = 106;
    /// <summary>
    /// The highest damage is a long kept as two int task values, 106 and 107, which GetHighestHurt
    /// merges with Util.I2l.
    /// </summary>
    public const int Snowman_Historical_Highest_Hurt1_Task_Id = 107;
    // 状态
    public const int Snowman_Status = 108;

    // 阵型最多能上几个人(所有已在阵型中的人)
    public const int Snowman_Formation_Max_Num = 4;

    private S2C_SnowmanPlayFight m_SnowmanPlayFightResult;
    private arena_fighter m_FigherInfos;
    /// <summary>
    /// Pairs of playback time and record payload; the first payload must be an arena_fighter, and
    /// the last time sets how long playback runs.
    /// </summary>
    private List<Pair<float, object>> m_BattleRecords = new List<Pair<float, object>> ();
    private Dictionary<int, Role> m_LeftRoles = new Dictionary<int, Role> ();
    private Dictionary<int, Role> m_RightRoles = new Dictionary<int, Role> ();
    private object m_BattleOutTimeTimer = null;
    private object m_PlayRecordTimer = null;
    private object m_ShowHomeButtonTimer = null;
    private S2C_SnowmanOpenInfo m_OpenInfo = null;
    private bool m_BattleFinished = false;
    /// <summary>
    /// Starts true so the first check request is sent; it stays false while a request waits for its
    /// reply.
    /// </summary>
    private bool m_RecvCheckData = true;

    private static SnowmanManager m_Instance = new SnowmanManager ();

    public static SnowmanManager instance {
        get {
            return m_Instance;
        }
    }


    // 在MainPanel里调用，用于控制是否显示雪怪
    public void SetMainPanelIcon(GameObject snowman){
        // Only status 1 shows the snowman icon; any other value hides it.
        int status = AccountTaskValue.GetInstance().GetTaskValue(19, SnowmanManager.Snowman_Status);
        if(status == 1){
            snowman.SetActive(true);
        }else{
            snowman.SetActive(false);
        }
    }

    public S2C_SnowmanOpenInfo openInfo {
        get {
            return m_OpenInfo;
        }
    }

    // 请求检测信息 
    public void RequestCheckData(){
        // Main roles below minLevel send no check request.
        if ( Account.instance.mPlayer.getMainRole().mLevel < minLevel) {
            return ;
        }
        // Only one check request is outstanding at a time, because OnSnowmanCheckData sets the
        // flag back to true.
        if(m_RecvCheckData){
            m_RecvCheckData = false;
            C2S_SnowmanCheckData data = new C2S_SnowmanCheckData();
            UnityNetWork.instance.SendRPC<C2S_SnowmanCheckData>(data);
        }
    }

    public void OnSnowmanCheckData(object o){
        m_RecvCheckData = true;
    }

    public void RequestOpenInfo () {
        // The loading layer stays up until OnSnowmanOpenInfo hides it.
        ShieldingPanel.ShowLoadingLayer((object)true);
        C2S_SnowmanOpenInfo data = new C2S_SnowmanOpenInfo ();
        UnityNetWork.instance.SendRPC<C2S_SnowmanOpenInfo> (data);
    }

    public void OnSnowmanOpenInfo (object o) {
        S2C_SnowmanOpenInfo data = (S2C_SnowmanOpenInfo)o;
        m_OpenInfo = data;
        guids = data.roleGuid;
        ShieldingPanel.ShowLoadingLayer((object)false);
        SnowmanPanel panel = UIManager.Instance.ShowPanel (ePanelType.SnowmanPanel, 0) as SnowmanPanel;
        // The info is forwarded only if the panel instance exists after ShowPanel.
        if(SnowmanPanel.instance){
            SnowmanPanel.instance.OnSnowmanOpenInfo(m_OpenInfo);
        }
    }
        
    public void RequestFight () {
        // Clears the previous fight's records, roles, result and guids so the new records do not
        // mix with old ones.
        Clear ();
        BattlePanel.battleType = MapScaleType.Snowman;
        C2S_SnowmanFight data = new C2S_SnowmanFight ();

        UnityNetWork.instance.SendRPC<C2S_SnowmanFight> (data);
    }

    public void OnUpdateBattleRecords (List<Pair<float, object>> records) {
        // Records may arrive in several batches and are appended in order before the fight result
        // is played.
        m_BattleRecords.AddRange (records);
    }

    public void OnSnowmanPlayFight (object o) {
        // A result with no collected records is ignored.
        if (m_BattleRecords.Count <= 0) {
            return;
        }
        m_SnowmanPlayFightResult = (S2C_SnowmanPlayFight)o;
        PreloadingPanel panel = UIManager.Instance.ShowPanel (ePanelType.PreloadingPanel, 0) as PreloadingPanel;
        // The first record's payload supplies the attacker and defender used to create both sides.
        m_FigherInfos = (arena_fighter)(m_BattleRecords [0].second);
        SceneManager.instance.LoadSceneByMapIdAndEffects (openInfo.map, true);
        DungeonManager.instance.createRoles (m_FigherInfos.attacker, true, false);
        DungeonManager.instance.createRoles (m_FigherInfos.defender, false, false);

        SceneController.instance.myActorsEnter ();   //主角色入场
        SceneController.instance.RivalArrival (false);
        BattalManager.initBattlePanel (m_FigherInfos, m_LeftRoles, m_RightRoles); // 初始化战斗界面
        // LoadCompleted runs when the preloading panel finishes.
        panel.registerCallback (LoadCompleted);
    }

    void LoadCompleted () {
        BattlePanel battlePanel = UIManager.Instance.GetPanel (ePanelType.BattlePanel) as BattlePanel;
        if (battlePanel == null) {
            return;
        }
        // 重新计算伤害
        AttackPointBattleUI.battleDamage = 0;
        // 雪怪UI
        if(!SnowmanBattleUI.TryGen()){
            return;
        }
        // 隐藏对方名字
        foreach (var id in m_RightRoles.Keys) {
            // Each right-side role id indexes the scene's actors; its name is hidden and its HP
            // changes are counted as damage through OnAddHp.
            Actor tActor = SceneController.instance.actors[id];
            Role r = m_RightRoles [id];
            tActor.actorBehaviour.nameMesh.gameObject.SetActive(false);
            tActor.onAddHp += OnAddHp;
        }
        battlePanel.startCountDown (3, (object o) => {
            PlayRecord ();
        });
        // 播放倒计时
        int showTime = m_SnowmanPlayFightResult.fightOutTime / 1000;
        battlePanel.setShowtime (showTime);
    }

    void OnAddHp(float addHp){
        if(AttackPointBattleUI.instance){
            // The cast drops any fractional HP change.
            AttackPointBattleUI.instance.AddDamage((int)addHp);
        }
    }

    void PlayRecord () {
        BattlePanel battlePanel = UIManager.Instance.GetPanel (ePanelType.BattlePanel) as BattlePanel;
        if (battlePanel == null) {
            return;
        }
        battlePanel.setCountDown (false, 0); // 关闭倒计时
        int showTime = m_SnowmanPlayFightResult.fightOutTime / 1000;
        m_BattleFinished = false;
        // 播放倒计时
        m_BattleOutTimeTimer = battlePanel.startShowTime (showTime, (object o) => {
            OnBattleFinish();
        });
        // 显示退出按钮
        m_ShowHomeButtonTimer = MyTimer.SetTimeout (GlobalSetting.Instance.ArenaSkipWaitingTime, Util.ConstructOneObjectCallback(battlePanel.ShowHomeButton));
        // 开始战斗播放记录
        m_PlayRecordTimer = MyTimer.PlaySerial (battlePanel.gameObject,
            m_BattleRecords[m_BattleRecords.Count - 1].first + 3,
            m_BattleRecords, HandleBattleRecord);
    }

    void HandleBattleRecord(object param){
        BattalManager.HandleBattleRecord (param);
        // A dungeon result record ends the fight three seconds after it is handled.
        if(param.GetType() == typeof(S2C_DungeonResult)){
            MyTimer.SetTimeout (3, (object o) => {
                OnBattleFinish();
            });
        }
    }

    // 快速退出
    public void OnBattleQuickFinish() {
        // Whichever end path comes first sets the flag, so the result panel opens only once per
        // fight; PlayRecord clears it again.
        if(m_BattleFinished){
            return;
        }
        m_BattleFinished = true;
        if(AttackPointBattleUI.instance){
            // The quick exit gathers boxes with a shorter two-second wait than the normal
            // five-second one.
            SnowmanBattleUI.QuickGatherBox();
            MyTimer.SetTimeout (2f, (o) =>  {
                OpenBattleResultPanel ();
            });
        }else{
            OpenBattleResultPanel();
        }
    }

    public void OnBattleFinish () {
        if(m_BattleFinished){
            return;
        }
        m_BattleFinished = true;
        if(AttackPointBattleUI.instance){
            SnowmanBattleUI.GatherBox();
            MyTimer.SetTimeout (5f, (o) =>  {
                OpenBattleResultPanel ();
            });  // 停留5秒
        }else{
            OpenBattleResultPanel();
        }
    }

    void OpenBattleResultPanel() {
        // Timers are removed first so playback and the timeout stop before the results show.
        RemoveTimer ();
        // 界面倒计时
        BattleResultPanel battleResultPanel = (BattleResultPanel)UIManager.Instance.ShowPanel (ePanelType.BattleResultPanel, 0f);
        battleResultPanel.ShowIntimacy = false;
        battleResultPanel.init(m_SnowmanPlayFightResult.rewardInfos, BattleResultPanel.Type.Battle);
        // The confirm button is bound to Quit, which removes timers again and leaves the dungeon.
        EventDelegate.Set (battleResultPanel.BtnConfirm.GetComponent<UIButton>().onClick,
            new EventDelegate.Callback(Quit));
    }

    public void Quit () {
        RemoveTimer ();
        DungeonManager.instance.Leave (null, OnLeaveDungeon);
        UIManager.Instance.ClosePanel (ePanelType.BattleResultPanel, 0f);
    }

    public void OnLeaveDungeon () {
        DungeonManager.instance.Leave ();
        SnowmanPanel.OpenPanel (ePanelType.MainPanel);
    }

    void RemoveTimer () {
        MyTimer.Remove (m_ShowHomeButtonTimer);
        MyTimer.Remove (m_BattleOutTimeTimer);
        BattlePanel battlePanel = UIManager.Instance.GetPanel (ePanelType.BattlePanel) as BattlePanel;
        if (battlePanel == null) {
            return;
        }
        // The playback timer is attached to the battle panel's object, so it is removed only while
        // that panel still exists.
        MyTimer.Remove (battlePanel.gameObject, m_PlayRecordTimer);
    }

    public long GetHighestHurt () {
        int hight_0 = AccountTaskValue.GetInstance ().GetTaskValue (19, Snowman_Historical_Highest_Hurt0_Task_Id);
        int hight_1 = AccountTaskValue.GetInstance ().GetTaskValue (19, Snowman_Historical_Highest_Hurt1_Task_Id);
        return Util.I2l(hight_0, hight_1);
    }

    void Clear () {
        m_BattleRecords.Clear ();
        m_LeftRoles.Clear ();
        m_RightRoles.Clear ();
        m_SnowmanPlayFightResult = null;
        m_FigherInfos = null;
        guids.Clear();
    }
}
