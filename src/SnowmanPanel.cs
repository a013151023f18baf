/*
 * Drives the snowman attack screen. Opening is a two-step handshake: OpenPanel stores the return
 * panel and asks SnowmanManager for open info, and Awake later reads that cached info to build the
 * map, music and fight value. The static On* handlers route server replies to the live instance.
 * While enabled, the panel polls base info every five seconds, with at most one request
 * outstanding. An attack runs through a chain: OnAttack checks the limits, PlayAttack animates the
 * actor, the actor's onAttack event shows an effect, and that effect's delayed callback sends the
 * fight request.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Game2D;
using rpc;

public class SnowmanPanel : ViewPanel
{
    public UIButton back;
    public UILabel fightValue;
    public RolesPanel rp;
    public Transform rpNode;
    public Transform account;
    public GameObject ruleNewFlag;
    public UILabel attackBestPeriod;
    public GameObject formation;
    public GameObject forbid;
    public SnowmanShowActor showActor;
    public SnowmanAttackTimes attackTimesPanel;
    public GameObject attackEffect;
    public GameObject rule;
    public UIScrollView ruleView;
    public UISlider statusBar;
    public int attackTimes = 0;
    public GameObject effect;
    /// <summary>
    /// Shared between the static OpenPanel and the instance, because the panel object does not
    /// exist yet when OpenPanel runs.
    /// </summary>
    private static ePanelType m_BackPanelType;
    private static SnowmanPanel m_Instance;
    private bool m_ShowRolesInfoPanel;
    private bool m_WantToFight;
    public List<Role> formationRoles = new List<Role>();
    /// <summary>
    /// Starts true so the first timed poll in UpdateData sends a request; it is cleared on send and
    /// set again when a base-info reply arrives.
    /// </summary>
    private bool m_RecvBaseInfo = true;

    public static SnowmanPanel instance
    {
        get { return m_Instance; }
    }

    public static void OpenPanel(ePanelType backPanelType)
    {
        m_BackPanelType = backPanelType;
        SnowmanManager.instance.RequestOpenInfo();
    }

    public static void OnSnowmanActorShowInfo(object o)
    {
        // Server messages can arrive after the panel is closed; Unity's object truthiness makes a
        // destroyed instance count as false here.
        if (!instance) return;
        instance.showActor.UpdatePlayers((S2C_SnowmanActorShowInfo) o);
    }

    public static void OnSnowmanFightCapacity(object o)
    {
        if (!instance) return;
        instance.OnSnowmanFightCapacity((S2C_SnowmanFightCapacity) o);
    }

    public static void OnSnowmanBaseInfo(object o)
    {
        if (!instance) return;
        instance.m_RecvBaseInfo = true;
        instance.UpdateBaseInfo((S2C_SnowmanBaseInfo) o);
    }

    public void OnSnowmanOpenInfo(S2C_SnowmanOpenInfo msg)
    {
        // The response only hides the return panel; the snowman panel itself is built from the
        // cached open info in Awake.
        UIManager.Instance.SetPanelActive(m_BackPanelType, false);
    }

    /// <summary>
    /// Hides the map already loaded by the standby scene so that only the snowman map added next is
    /// visible.
    /// </summary>
    private void CreateMap(string id)
    {
        // 待机场景已经加载了地图
        SceneController.instance.scene.map.gameObject.SetActive(false);

        SceneManager.instance.AddMap(id, false);
    }

    void OnBack()
    {
        UIManager.Instance.ShowPanel(m_BackPanelType, 0);
        UIManager.Instance.ClosePanel(type, 0);
        SceneManager.instance.LoadHomeScene(true);
    }

    /// <summary>
    /// Unity calls Reset in the editor to wire every serialized reference by child path, so
    /// renaming a child in the prefab requires updating the matching string here.
    /// </summary>
    void Reset()
    {
        attackTimes = 0;
        type = ePanelType.SnowmanPanel;

        account = transform.Find("Account");
        back = transform.FindComponent<UIButton>("BtnBack");
        fightValue = transform.FindComponent<UILabel>("Fighting/Value");
        EventDelegate.Set(back.onClick, OnBack);

        rpNode = transform.FindComponent<Transform>("AnchorRoles");
        rpNode.localPosition = new Vector3(-627f, 365f, 0f);
        rpNode.localScale = new Vector3(0.8f, 0.8f, 1);
        ruleNewFlag = transform.Find("BtnGameRule/IconNew").gameObject;
        attackBestPeriod = transform.FindComponent<UILabel>("BtnAttack/BestPeriod");
        formation = transform.Find("Formation").gameObject;
        forbid = transform.Find("Forbid").gameObject;
        showActor = transform.FindComponent<SnowmanShowActor>("ShowActor");
        var attack = transform.FindComponent<UIButton>("BtnAttack");
        EventDelegate.Set(attack.onClick, OnAttack);
        attackEffect = transform.Find("ShowActor/Effect").gameObject;
        var attackEffectDelay = transform.FindComponent<OnDelay>("ShowActor/Effect");
        // The attack effect's delay component calls Attack when it finishes, so the fight request
        // only goes out after the effect has played.
        EventDelegate.Set(attackEffectDelay.onDelay, Attack);
        attackTimesPanel = transform.FindComponent<SnowmanAttackTimes>("BaseInfo/Times");
        rule = transform.Find("Rule").gameObject;
        ruleView = transform.FindComponent<UIScrollView>("Rule/Bg/Scroll View");
        var gameRule = transform.FindComponent<UIButton>("BtnGameRule");
        EventDelegate.Set(gameRule.onClick, OnGameRule);
        statusBar = transform.FindComponent<UISlider>("AnchorStatusBar/StatusBar");
        effect = transform.Find("Effect").gameObject;
    }

    private void Awake()
    {
        m_Instance = this;

        UICount.Show(account, UICountType.Gold, UICountType.Gem);

        var openInfo = SnowmanManager.instance.openInfo;
        CreateMap(openInfo.map);

        MusicManager.Instance.PlayBGM(openInfo.bgm, true);

        fightValue.text = openInfo.fightCapacity.ToString();

        ruleNewFlag.SetActive(false);
        attackBestPeriod.gameObject.SetActive(false);
        forbid.SetActive(false);

        SetRolesPanel();
    }

    void SetRolesPanel()
    {
        var go = RolesPanel.New(RolesPanelPosType.ActiveBattlepanel, true);

        go.transform.parent = rpNode;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        rp = go.GetComponent<RolesPanel>();
        // Main and pet avatars share one handler that opens role details; clicking an empty slot
        // opens the formation editor instead.
        rp.SetMainRoleClickEvent(OnColick_PetRolesAvatar);
        rp.SetPetRoleClickEvent(OnColick_PetRolesAvatar);
        rp.SetNopetRoleClickEvent(go1 =>
        {
            OnFormation();
        });
    }

    private void OnColick_PetRolesAvatar(GameObject go)
    {
        var role = go.GetComponent<UIRole>().Role;

        if (role == null) return;

        // Marks that a role panel was opened, so the next OnEnable asks the server for the fight
        // capacity, which may have changed.
        m_ShowRolesInfoPanel = true;
        RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, role, ePanelType.SnowmanPanel, 0);
        GameClient.instance.m_selectRoleIdx = role.mIndex;

        if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
        {
            UIManager.Instance.GetPanel(ePanelType.ChatPanel).gameObject.SetActive(false);
        }
    }

    void Start()
    {
        var all = Account.instance.mPlayer.getAllRoles();
        var openInfo = SnowmanManager.instance.openInfo;
        // 整理阵型
        foreach (var guid in SnowmanManager.instance.guids)
        {
            var tempRole = all.Find(r => r.mGUID == guid);
            formationRoles.Add(tempRole);
        }

        rp.UpdateRolesInfo(formationRoles, true, false, true);

        UpdateBaseInfo(openInfo.baseInfo);
    }

    void UpdateBaseInfo(S2C_SnowmanBaseInfo baseInfo)
    {
        SnowmanManager.instance.openInfo.baseInfo = baseInfo;
        // The value -1 means there is no best period. Otherwise the bonus is the multiplier minus
        // one, so 1.2 gives 0.2 and "{0:00%}" prints "20%".
        if (baseInfo.nowIsBestPeriod != -1f)
        {
            var percent = baseInfo.nowIsBestPeriod - 1f;
            attackBestPeriod.text = Language.Lang(1000000444, string.Format("{0:00%}", percent));
            attackBestPeriod.gameObject.SetActive(true);
        }
        else
        {
            attackBestPeriod.gameObject.SetActive(false);
        }

        attackTimes = baseInfo.attackTimes;
        // 体力状态条
        var active = Mathf.RoundToInt(baseInfo.active * 100);
        // Rounding can turn 0.996 into 100, which would wrongly count as full stamina, so any
        // value below 1 is capped at 99.
        if (baseInfo.active < 1 && active == 100)
        {
            active = 99;
        }

        if (active >= 100)
        {
            effect.SetActive(false);
        }
        else
        {
            effect.SetActive(true);
        }

        active = active%100;
        statusBar.value = active/100f;
        if (statusBar.value == 0)
        {
            statusBar.gameObject.SetActive(false);
        }
        else
        {
            statusBar.gameObject.SetActive(true);
        }
        // 下个怪物
        showActor.UpdateMonster(baseInfo.monsterTemplateIds);
        attackTimesPanel.UpdateTimes();
    }

    void OnEnable()
    {
        ShopManager.Instance.onPurchased += OnPurchased;
        showActor.onAttack += OnShowEffect;
        // Polling starts five seconds after enabling, repeats every five seconds, and is cancelled
        // in OnDisable together with the once-per-second flag refresh.
        InvokeRepeating("UpdateData", 5, 5);
        InvokeRepeating("UpdateNewFlag", 0, 1);
        if (m_ShowRolesInfoPanel)
        {
            m_ShowRolesInfoPanel = false;
            // The forbid overlay blocks input until the capacity reply clears it, and UnForbid
            // removes it after 30 seconds if no reply arrives.
            forbid.SetActive(true);
            Invoke("UnForbid", 30);
            CydaVik.UnityNetWork.instance.SendRPC<C2S_SnowmanFightCapacity>(new C2S_SnowmanFightCapacity());
        }
    }

    void OnSnowmanFightCapacity(S2C_SnowmanFightCapacity msg)
    {
        forbid.SetActive(false);
        // Cancels the pending 30-second fallback so that it cannot fire after a later PlayAttack
        // or Attack has shown the overlay again.
        CancelInvoke("UnForbid");
        fightValue.text = msg.fightCapacity.ToString();
    }

    void OnDisable()
    {
        ShopManager.Instance.onPurchased -= OnPurchased;
        showActor.onAttack -= OnShowEffect;
        CancelInvoke("UpdateData");
        CancelInvoke("UpdateNewFlag");
    }

    public void OnFormation()
    {
        formation.SetActive(true);
    }

    void UpdateData()
    {
        if (m_RecvBaseInfo)
        {
            m_RecvBaseInfo = false;
            CydaVik.UnityNetWork.instance.SendRPC<C2S_SnowmanBaseInfo>(new C2S_SnowmanBaseInfo());
        }
    }

    void UpdateNewFlag()
    {
        // Shows the rule button's new-flag only while this task value equals 1, and refreshes the
        // main panel's icon on each tick.
        int value = AccountTaskValue.GetInstance().GetTaskValue(19, 102);
        if (value == 1)
        {
            ruleNewFlag.SetActive(true);
        }
        else
        {
            ruleNewFlag.SetActive(false);
        }

        if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
        {
            ((MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel)).SetWorldBossNewIcon();
        }
    }

    void UnForbid()
    {
        forbid.SetActive(false);
    }

    void OnFill(int index, RoleCell roleCell)
    {
        if (roleCell.role)
        {
            roleCell.role.ShowVip(index == 0);
        }
    }

    void OnAttack()
    {
        // Refuses the attack when cached stamina is below 1 or when the times counter has reached
        // the allowed attackTimes from base info.
        if (SnowmanManager.instance.openInfo.baseInfo.active < 1 || attackTimesPanel.times >= attackTimes)
        {
            MsgPopPanel.PopMsg(Language.Lang(1000001050), 1f, true);
            return;
        }

        // A formation with fewer than four roles needs confirmation first; the message box's
        // confirm button calls GoAttack.
        if (formationRoles.Count < 4)
        {
            MsgBox.Show(Language.Lang(1000000449), MsgBox.Null, GoAttack);
            return;
        }

        GoAttack(string.Empty);
    }

    void GoAttack(string result)
    {
        PlayAttack();
    }

    void OnGameRule()
    {
        rule.SetActive(true);
        ruleView.ResetPosition();
    }

    void OnShowEffect()
    {
        attackEffect.SetActive(true);
    }

    void OnPurchased(Goods goods)
    {
        // Only the goods with this id can resume an attack; any other purchase just clears the
        // pending-attack flag.
        if (goods.id != 650024)
        {
            m_WantToFight = false;
            return;
        }

        if (m_WantToFight)
        {
            PlayAttack();
        }

        m_WantToFight = false;
    }

    /// <summary>
    /// Only starts the actor animation. The server request is sent later by Attack, through the
    /// showActor.onAttack event and the effect's delay callback.
    /// </summary>
    void PlayAttack()
    {
        forbid.SetActive(true);
        Invoke("UnForbid", 30);
        showActor.PlayAttack();
    }

    void Attack()
    {
        // Keeps input blocked while the fight request is pending, with the same 30-second fallback
        // as PlayAttack.
        SnowmanManager.instance.RequestFight();
        forbid.SetActive(true);
        Invoke("UnForbid", 30);
    }
}
