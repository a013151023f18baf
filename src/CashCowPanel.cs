/*
 * Drives the cash cow screen. The static OpenPanel records which panel to return to and asks
 * CashCowManager for open info. Awake registers the instance as a static singleton and builds the
 * map, music, fight capacity and roles strip from CashCowManager.instance.openInfo. Server replies
 * arrive through the static OnCashCowFightCapacity and OnCashCowBaseInfo hooks, which drop the
 * message when no instance exists. While enabled, the panel polls base info every five seconds and
 * the rule flag every second. An attack runs OnAttack, then GoAttack, then PlayAttack, then the
 * actor effect, whose delay callback Attack sends the fight request; the forbid overlay blocks
 * input until a reply arrives or 30 seconds pass.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game2D;

using rpc;
using CydaVik;

public class CashCowPanel : ViewPanel
{
    // CONTROL FIELDS
    public UIButton back;
    public UILabel damageValue;
    public UILabel fightValue;
    public RolesPanel rp;
    public Transform rpNode;
    public Transform account;
    public GameObject ruleNewFlag;
    public UILabel attackBestPeriod;
    public GameObject formation;
    public GameObject forbid;
    public CashCowShowActor cashCowShowActor;
    public CashCowAttackTimes cashCowAttackTimes;
    public GameObject attackEffect;
    public GameObject rule;
    public UIScrollView ruleView;

    /// <summary>
    /// Static because OpenPanel sets it before any panel instance exists; OnBack and
    /// OnCashCowOpenInfo read it later.
    /// </summary>
    private static ePanelType m_BackPanelType;
    /// <summary>
    /// Assigned in Awake; the static message hooks test it before forwarding a reply.
    /// </summary>
    private static CashCowPanel m_Instance;
    /// <summary>
    /// Filled in Start from CashCowManager's guids. A guid with no owned role adds a null entry,
    /// and OnAttack still counts that entry against its threshold of 4.
    /// </summary>
    public List<Role> formationRoles = new List<Role>();
    /// <summary>
    /// Set when a role info panel is opened from this screen; OnEnable consumes it to request a
    /// fresh fight capacity.
    /// </summary>
    private bool m_ShowRolesInfoPanel = false;
    /// <summary>
    /// Set when the add-attack-times flow starts from GoAttack. OnPurchased clears it on every
    /// purchase and plays the attack only when it is still set.
    /// </summary>
    private bool m_WantToFight;
    /// <summary>
    /// Request gate, so at most one base info request is outstanding. It starts true so the first
    /// UpdateData tick sends.
    /// </summary>
    private bool m_RecvBaseInfo = true;

    public static CashCowPanel instance
    {
        get
        {
            return m_Instance;
        }
    }

    public static void OpenPanel(ePanelType backPanelType)
    {
        m_BackPanelType = backPanelType;
        // Awake later reads the reply from CashCowManager.instance.openInfo, so the panel depends
        // on that data being present when it wakes.
        CashCowManager.instance.RequestOpenInfo();
    }

    public static void OnCashCowFightCapacity(object o)
    {
        // Without a live panel the reply is discarded rather than queued.
        if (!instance)
        {
            return;
        }
        instance.OnCashCowFightCapacity((S2C_CashCowFightCapacity)o);
    }

    public static void OnCashCowBaseInfo(object o)
    {
        if (!instance)
        {
            return;
        }
        // Reopens the gate so the next UpdateData tick may send another request.
        instance.m_RecvBaseInfo = true;
        instance.UpdateBaseInfo((S2C_CashCowBaseInfo)o);
    }

    public void OnCashCowOpenInfo(S2C_CashCowOpenInfo msg)
    {
        UIManager.Instance.SetPanelActive(m_BackPanelType, false);
    }

    public void SetFightCapacity(int value)
    {
        // 构造列表
        List<long> sendGuids = new List<long>();
        // Builds the displayed lineup: the main role first, then each pet at a display position
        // that resolves to a role.
        Role mainRole = Account.instance.mPlayer.getMainRole();
        sendGuids.Add(mainRole.mGUID);
        foreach (int idx in Account.instance.mPlayer.mPetDisplayPos)
        {
            Role petRole = Account.instance.mPlayer.getRoleByIdx(idx);
            // Empty pet slots are skipped, so the list can be shorter than the display position
            // list.
            if (petRole != null) sendGuids.Add(petRole.mGUID);
        }

        List<long> rightGuids = CashCowManager.instance.guids;
        // Compares only counts and membership. For example, guids [A,B,C] and lineup [A,C,B]
        // match, so the live mFightCapacity is shown; guids [A,B] against [A,B,C] fail the count
        // check and the passed value is shown.
        bool same = rightGuids.Count == sendGuids.Count;
        foreach (long rightGuid in rightGuids)
        {
            if (!same)
            {
                break;
            }
            if (!sendGuids.Contains(rightGuid))
            {
                same = false;
            }
        }

        if (same)  // 如果上阵角色相同，显示战斗力
        {
            fightValue.text = Account.instance.mPlayer.mFightCapacity.ToString();
        }
        else
        {
            fightValue.text = value.ToString();
        }
    }

    void CreateMap(string id)
    {
        // The current scene map is hidden before the cash cow map is added, so only one map is
        // shown.
        Game2D.SceneController.instance.scene.map.gameObject.SetActive(false);
        SceneManager.instance.AddMap(id);
    }

    void OnBack()
    {
        UIManager.Instance.ShowPanel(m_BackPanelType);
        UIManager.Instance.ClosePanel(type);
        // Restores the calling panel before closing this one, then returns to the home scene.
        SceneManager.instance.LoadHomeScene();
    }

    /// <summary>
    /// Unity editor Reset hook. It binds every reference by child path and wires the button clicks,
    /// so the paths must match the prefab hierarchy or a lookup fails here.
    /// </summary>
    void Reset()
    {
        type = ePanelType.CashCowPanel;

        account = transform.Find("Account");
        back = transform.FindComponent<UIButton>("BtnBack");

        damageValue = transform.FindComponent<UILabel>("BaseInfo/Damage/Value");

        fightValue = transform.FindComponent<UILabel>("Fighting/Value");

        rpNode = transform.FindComponent<Transform>("AnchorRoles");
        // Fixed offset and 0.8 scale for the roles strip anchor; the RolesPanel created in
        // SetRolesPanel sits at zero inside it.
        rpNode.localPosition = new Vector3(-627f, 365f, 0f);
        rpNode.localScale = new Vector3(0.8f, 0.8f, 1f);

        EventDelegate.Set(back.onClick, OnBack);
        ruleNewFlag = transform.Find("BtnGameRule/IconNew").gameObject;
        attackBestPeriod = transform.FindComponent<UILabel>("BtnAttack/BestPeriod");

        formation = transform.Find("Formation").gameObject;
        UIButton formationBtn = transform.FindComponent<UIButton>("BtnFormation");
        EventDelegate.Set(formationBtn.onClick, OnFormation);

        forbid = transform.Find("Forbid").gameObject;

        cashCowShowActor = transform.FindComponent<CashCowShowActor>("ShowActor");
        UIButton attackBtn = transform.FindComponent<UIButton>("BtnAttack");
        EventDelegate.Set(attackBtn.onClick, OnAttack);
        attackEffect = transform.Find("ShowActor/Effect").gameObject;
        OnDelay dl = transform.FindComponent<OnDelay>("ShowActor/Effect");
        // The attack button does not send the fight request itself. Attack runs when this OnDelay
        // fires, so the request follows the effect.
        EventDelegate.Set(dl.onDelay, Attack);
        cashCowAttackTimes = transform.FindComponent<CashCowAttackTimes>("BaseInfo/Times");

        rule = transform.Find("Rule").gameObject;
        ruleView = transform.FindComponent<UIScrollView>("Rule/Bg/Scroll View");

        UIButton ruleBtn = transform.FindComponent<UIButton>("BtnGameRule");
        EventDelegate.Set(ruleBtn.onClick, OnGameRule);
    }

    void Awake()
    {
        // Set first so the static hooks can reach this panel while the rest of Awake runs.
        m_Instance = this;

        UICount.Show(account, UICountType.Gold, UICountType.Gem);

        #region base info
        // openInfo must already be filled by the request made in OpenPanel.
        S2C_CashCowOpenInfo openInfo = CashCowManager.instance.openInfo;

        // map
        CreateMap(openInfo.map);

        // music
        MusicManager.Instance.PlayBGM(openInfo.bgm, true);

        // fight capacity
        SetFightCapacity(openInfo.fightCapacity);

        // damage
        damageValue.text = CashCowManager.instance.GetHighestHurt().ToString();

        // new
        ruleNewFlag.SetActive(false);

        // period
        attackBestPeriod.gameObject.SetActive(false);

        // forbid
        forbid.SetActive(false);

        // rp
        SetRolesPanel();
        #endregion
    }

    private void SetRolesPanel()
    {
        // Main and pet avatars open role info, and an empty slot opens the formation view.
        GameObject rpgo = RolesPanel.New(RolesPanelPosType.ActiveBattlepanel, true);
        rpgo.transform.parent = rpNode;
        rpgo.transform.localPosition = Vector3.zero;
        rpgo.transform.localScale = Vector3.one;
        rp = rpgo.GetComponent<RolesPanel>();
        rp.SetMainRoleClickEvent(this.OnColick_PetRolesAvatar);
        rp.SetPetRoleClickEvent(this.OnColick_PetRolesAvatar);
        rp.SetNopetRoleClickEvent((go) => { this.OnFormation(); });
    }

    private void OnColick_PetRolesAvatar(GameObject go)
    {
        // Avatars without a Role return early, and the flag stays untouched.
        Role role = go.GetComponent<UIRole>().Role;
        if (role == null)
        {
            return;
        }
        // Marks that role data may change, so OnEnable re-requests the fight capacity.
        m_ShowRolesInfoPanel = true;
        RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, role, ePanelType.CashCowPanel, 0);

        GameClient.instance.m_selectRoleIdx = role.mIndex;
        if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
        {
			// The chat panel is hidden so it does not sit over the role info panel.
			UIManager.Instance.GetPanel(ePanelType.ChatPanel).gameObject.SetActive(false);
        }
    }

    void Start()
    {
        #region base info

        // Start runs after Awake, so rp already exists when UpdateRolesInfo is called below.
        List<Role> allRoles = Account.instance.mPlayer.getAllRoles();

        // cach cow formation
        S2C_CashCowOpenInfo openInfo = CashCowManager.instance.openInfo;

        // CacheFormationRole
        List<long> guids = CashCowManager.instance.guids;
        foreach (long guid in guids)
        {
            // Find returns null for a guid not among the player's roles, and that null is still
            // added.
            Role role = allRoles.Find(delegate(Role r) { return r.mGUID == guid; });
            formationRoles.Add(role);
        }

        // set up formation
        rp.UpdateRolesInfo(formationRoles, true, false, true);

        UpdateBaseInfo(openInfo.baseInfo);

        #endregion
    }

    private void UpdateBaseInfo(S2C_CashCowBaseInfo baseInfo)
    {
        // -1 means no best period is active. Any other value is a multiplier whose excess over 1
        // is shown as a percent: 1.5 gives 0.5, which "{0:00%}" renders as "50%".
        if ((baseInfo.nowIsBestPeriod != -1f))
        {
            float percent = baseInfo.nowIsBestPeriod - 1;
            attackBestPeriod.text = Language.Lang(1000000444, string.Format("{0:00%}", percent));
            attackBestPeriod.gameObject.SetActive(true);
        }
        else
        {
            attackBestPeriod.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        ShopManager.Instance.onPurchased += OnPurchased;
        cashCowShowActor.onAttack += OnShowEffect;

        // Base info is first polled after 5 seconds; the new flag updates immediately and then
        // every second.
        InvokeRepeating("UpdateData", 5f, 5f);
        InvokeRepeating("UpdateNewFlag", 0f, 1f);

        // SetFightCapacity
        if (m_ShowRolesInfoPanel)
        {
            m_ShowRolesInfoPanel = false;
            forbid.SetActive(true);
            Invoke("UnForbid", 30f);
            C2S_CashCowFightCapacity c2s_CashCowFightCapacity = new C2S_CashCowFightCapacity();
            UnityNetWork.instance.SendRPC(c2s_CashCowFightCapacity);
        }
    }

    private void OnCashCowFightCapacity(S2C_CashCowFightCapacity msg)
    {
        forbid.SetActive(false);
        // Cancels the pending 30 second timeout because the reply has arrived.
        CancelInvoke("UnForbid");
        SetFightCapacity(msg.fightCapacity);
    }

    void OnDisable()
    {
        // Mirrors OnEnable, so re-enabling does not stack duplicate handlers or repeating invokes.
        ShopManager.Instance.onPurchased -= OnPurchased;
        cashCowShowActor.onAttack -= OnShowEffect;

        CancelInvoke("UpdateData");
        CancelInvoke("UpdateNewFlag");
    }

    private void UpdateData()
    {
        // Skips the tick while a request is outstanding; OnCashCowBaseInfo reopens the gate.
        if (m_RecvBaseInfo)
        {
            m_RecvBaseInfo = false;
            C2S_CashCowBaseInfo c2s_CashCowBaseInfo = new C2S_CashCowBaseInfo();
            UnityNetWork.instance.SendRPC<C2S_CashCowBaseInfo>(c2s_CashCowBaseInfo);
        }
    }

    private void UpdateNewFlag()
    {
        // task
        int taskvalue = AccountTaskValue.GetInstance().GetTaskValue(eTaskKind.Gameplay, (int)eTaskSubID.GameRule_UnlimitPower);
        // The rule icon shows while the game-rule task reads Finish.
        if (taskvalue == (int)EAccountTaskComplete.Finish)
        {
            ruleNewFlag.SetActive(true);
        }
        else
        {
            ruleNewFlag.SetActive(false);
        }

        if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
        {
            // Also refreshes the main panel's world boss icon whenever that panel exists.
            MainPanel mp = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
            mp.SetWorldBossNewIcon();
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
            // Only the cell at index 0 shows the VIP mark.
            roleCell.role.ShowVip(index == 0);
        }
    }

    private void OnAttack()
    {
        // With fewer than 4 formation entries, a confirm box asks first, and its confirm continues
        // into GoAttack.
        if (formationRoles.Count < 4)
        {
            MsgBox.Show(Language.Lang(1000000449), MsgBox.Null, GoAttack);
        }
        else
        {
            GoAttack(String.Empty);
        }
    }

    private void GoAttack(string result)
    {
        // When the counter equals openInfo.attackTimes, the add-attack-times flow runs and
        // m_WantToFight is marked so a later matching purchase starts the attack. Otherwise the
        // attack plays at once.
        if (cashCowAttackTimes.times == CashCowManager.instance.openInfo.attackTimes)
        {
            cashCowAttackTimes.OnAddAttackTimesWithAction(()=> { m_WantToFight = true; });
        }
        else
        {
            PlayAttack();
        }
    }

    private void OnGameRule()
    {
        rule.SetActive(true);
        ruleView.ResetPosition();
    }

    private void OnShowEffect()
    {
        attackEffect.SetActive(true);
    }

    private void OnPurchased(Goods goods)
    {
        if (goods.id != 650024)  // 有道具再攻击的方案，离开会再触发购买界面，导致不想购买时也去购买。
        {
            m_WantToFight = false;
            return;
        }
        // The attack plays only if the purchase was started from GoAttack.
        if (m_WantToFight)
        {
            PlayAttack();
        }
        m_WantToFight = false;
    }

    private void PlayAttack()
    {
        // Blocks input for up to 30 seconds while the actor's attack plays. The actor's onAttack
        // then enables the effect, whose delay runs Attack.
        forbid.SetActive(true);
        Invoke("UnForbid", 30f);
        cashCowShowActor.PlayAttack();
    }

    private void OnRoleClick(int index, RoleCell cell)
    {
        // A visible add-role marker means an empty slot, so the formation view opens instead of
        // role info.
        if (cell.addRole.activeSelf)
        {
            OnFormation();
        }
        else
        {
            m_ShowRolesInfoPanel = true;
            RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, formationRoles[index], ePanelType.CashCowPanel, 0);
        }
    }

    private void OnFormation()
    {
        formation.SetActive(true);
    }

    // send attack msg
    private void Attack()
    {
        // Sends the fight request and keeps input blocked behind another 30 second timeout.
        CashCowManager.instance.RequestFight();
        forbid.SetActive(true);
        Invoke("UnForbid", 30f);
    }
}
