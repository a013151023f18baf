/*
 * Shows the main role's active, final and passive skills in fixed slots and lets the player learn
 * or upgrade them against a local budget of skill points before anything is sent to the server.
 * LoadSkills copies the role's skills into three four-element arrays and resets the budget.
 * DrawSkills rebuilds the slot items, "new" markers and counters from those arrays, then reselects
 * the current item, which SetSkillInfo describes. LearnOrUpgrade spends points, swaps the slot's
 * skill for its next version and queues an operation in that slot's list. Returning with pending
 * changes asks for confirmation, and Ok merges the lists in slot order and sends them through
 * SkillCall, while ResetLearn discards them by reloading.
 */
using System.Collections.Generic;
using UnityEngine;


public class SkillPanel : ViewPanel
{

    /// <summary>
    /// 从哪个模块进入技能面板，关闭时需要退回该模块
    /// </summary>
    private static ePanelType backPanelType;

    public UILabel back;
    public UILabel learnOrUpgrade;
    public UILabel gem;
    public UILabel label_Rest;
    public UISprite iconGem;
    public UILabel skillAll;
    public UILabel skillUsed;
    public UILabel skillSurplus;
    public UILabel skillName;
    public UILabel skillDetails;
    public UILabel curLevel;
    public UILabel curLevelDetails;
    public UILabel nextLevel;
    public UILabel nextLevelDetaisl;
    public UIItemSkill displayskill;

    /// <summary>
    /// Slot containers: bars 0-2 hold normal active skills and bars 3-5 hold final skills, so final
    /// index i lands in bar i + 3; activeNew follows the same numbering.
    /// </summary>
    public Transform[] activeSkillBar = new Transform[6];
    public Transform[] passiveSkillBar = new Transform[4];
    public GameObject[] activeNew = new GameObject[6];
    public GameObject[] passiveNew = new GameObject[4];

    public GameObject goBtnReset;
    public GameObject goBtnResetLearn;

    /// <summary>
    /// Local point budget for the current editing session: countUsed is always recomputed as
    /// countAll minus countSurplus after each spend.
    /// </summary>
    private int countAll;
    private int countUsed;
    private int countSurplus;

    private Role m_Role;

    /// <summary>
    /// Working copies of the role's skills, indexed by slot; learning or upgrading replaces the
    /// entry in place, and the role itself is not touched until the server applies the queued
    /// operations.
    /// </summary>
    private Skill[] activeNormal = new Skill[4];
    private Skill[] activeFinal = new Skill[4];
    private Skill[] activePassive = new Skill[4];

    private UIItemSkill curSkill;

    private bool _isLearn = false;//按钮文本状态（true  文本状态学习，false 文本状态升级）
    private bool _needConfirm = false;//返回触发btn状态（true  重置-》学习按钮，false 重置按钮）
    public static bool NewSkill = true;//首页红点提示

    /// <summary>
    /// Pending operations per slot (N = normal active, F = final, P = passive), appended in the
    /// order they were made so that a chain of upgrades on one slot stays ordered.
    /// </summary>
    private List<rpc.operated_skill_info> listActiveN1 = new List<rpc.operated_skill_info>();
    private List<rpc.operated_skill_info> listActiveN2 = new List<rpc.operated_skill_info>();
    private List<rpc.operated_skill_info> listActiveN3 = new List<rpc.operated_skill_info>();
    private List<rpc.operated_skill_info> listActiveF1 = new List<rpc.operated_skill_info>();
    private List<rpc.operated_skill_info> listActiveF2 = new List<rpc.operated_skill_info>();
    private List<rpc.operated_skill_info> listActiveF3 = new List<rpc.operated_skill_info>();
    private List<rpc.operated_skill_info> listActiveP1 = new List<rpc.operated_skill_info>();
    private List<rpc.operated_skill_info> listActiveP2 = new List<rpc.operated_skill_info>();
    private List<rpc.operated_skill_info> listActiveP3 = new List<rpc.operated_skill_info>();
    private List<rpc.operated_skill_info> listActiveP4 = new List<rpc.operated_skill_info>();

    /// <summary>
    /// Flat list sent to the server; Ok fills it from the per-slot lists, and LoadSkills and
    /// DrawSkills clear it.
    /// </summary>
    private List<rpc.operated_skill_info> listSkill = new List<rpc.operated_skill_info>();

    public static void OpenPanel(ePanelType panelType)
    {
        // Stored in a static field so that ClosePanel on the panel instance can bring the calling
        // panel back.
        backPanelType = panelType;
        UIManager.Instance.SetPanelActive(backPanelType, false);
        UIManager.Instance.ShowPanel(ePanelType.SkillPanel);
    }

    void Awake()
    {
        skillName.text = string.Empty;
        skillDetails.text = string.Empty;
        curLevel.text = string.Empty;
        curLevelDetails.text = string.Empty;
        nextLevel.text = string.Empty;
        nextLevelDetaisl.text = string.Empty;

        goBtnReset.SetActive(true);
        goBtnResetLearn.SetActive(false);

        // Starts by showing the normal gold cost; FlashResetBtn below blanks it again if the VIP
        // level makes resets free.
        SetGem(GlobalConfig.Instance.skillResetNeedGoldMoney);

        // Goes through the property so the back label and the two reset buttons start in the "no
        // pending changes" state.
        NeedConfirm = false;

        m_Role = Account.instance.mPlayer.getMainRole();

        for (int i = 0; i < activeNew.Length; i++)
        {
            activeNew[i].SetActive(false);
        }
        for (int i = 0; i < passiveNew.Length; i++)
        {
            passiveNew[i].SetActive(false);
        }

        // Applies the VIP state once now and again on every VIP level-up until OnDestroy
        // unregisters the handler.
        FlashResetBtn(0, null);
        OZEventManager.Instance.register(eGameEvent.Event_NotifyVipLvUp, FlashResetBtn);
    }

    void Start()
    {
        LoadSkills();
    }

    void OnDestroy()
    {
        OZEventManager.Instance.unregister(eGameEvent.Event_NotifyVipLvUp, FlashResetBtn);
    }

    /// <summary>
    /// Makes the guide trigger in LoadSkills fire only on the first load, not on later reloads such
    /// as ResetLearn.
    /// </summary>
    bool bFirstFlash = true;
    /// <summary>
    /// Free reset passes 0 to SetGem, which leaves only the localized suffix on the label, and the
    /// gem icon is hidden; the event arguments are not used.
    /// </summary>
    public void FlashResetBtn(int i, params object[] args)
    {
        VipData mData = VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel);
        bool open = mData.open_FreeResetSkill;
        if (open) { SetGem(0); }
        this.iconGem.gameObject.SetActive(!open);
    }

    private void SetSkillCount()
    {
        skillAll.text = "[FFFFFF]" + Language.Lang(1570004) + "  " + AddZero(countAll) + "[-]";
        skillUsed.text = "[FC3F00]" + Language.Lang(1570005) + " " + AddZero(countUsed) + "[-]";
        skillSurplus.text = "[03FE94]" + Language.Lang(1570006) + " " + AddZero(countSurplus) + "[-]";
    }

    /// <summary>
    /// Left-pads with zeros to at least three characters: for 7, "7" becomes "07" at i = 2 and
    /// "007" at i = 3, while 1234 already has four characters and stays as it is.
    /// </summary>
    private string AddZero(int count)
    {
        string num = count.ToString();
        int max = 3;
        for (int i = 1; i <= max; i++)
        {
            if (i > num.Length)
            {
                num = "0" + num;
            }
        }
        return num;
    }

    /// <summary>
    /// Reloads everything from the role, so it also serves as "discard pending changes": the
    /// budget, all queued operations and the selection are reset.
    /// </summary>
    public void LoadSkills()
    {
        countAll = Account.instance.mPlayer.mSkillPoint;
        countUsed = 0;
        countSurplus = countAll;

        listActiveN1.Clear();
        listActiveN2.Clear();
        listActiveN3.Clear();
        listActiveF1.Clear();
        listActiveF2.Clear();
        listActiveF3.Clear();
        listActiveP1.Clear();
        listActiveP2.Clear();
        listActiveP3.Clear();
        listActiveP4.Clear();
        listSkill.Clear();

        NeedConfirm = false;

        ClearSkillItemArr();

        // With no current item, DrawSkills selects the first skill it creates.
        curSkill = null;

        LoadSkillItem(SkillType.Active);
        LoadSkillItem(SkillType.Final);
        LoadSkillItem(SkillType.Passive);

        DrawSkills();
        if (bFirstFlash)
        {
            GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Skill, eGuideTriggerType.None);
        }
        bFirstFlash = false;
    }

    private void LoadSkillItem(SkillType type)
    {
        // GetSkill may return null for an index; such slots stay empty. The index must stay below
        // 4, the length of the target arrays.
        for (int i = 0; i < m_Role.GetSkillCount(type); i++)
        {
            Skill skill = m_Role.GetSkill(type, i);
            if (skill != null)
            {
                if (type == SkillType.Active) { activeNormal[i] = skill; }
                else if (type == SkillType.Final) { activeFinal[i] = skill; }
                else if (type == SkillType.Passive) { activePassive[i] = skill; }
            }
        }
    }

    private void ClearSkillItemArr()
    {
        // The three arrays share one length, so one loop clears all of them.
        for (int i = 0; i < activeNormal.Length; i++)
        {
            activeNormal[i] = null;
            activeFinal[i] = null;
            activePassive[i] = null;
        }
    }

    private void DrawSkills()
    {
        // Old item objects are destroyed and new ones built each time, so curSkill must be
        // re-pointed at the new item for the same skill, which DrawSkillItem does.
        ClearSkillItem();
        listSkill.Clear();
        DrawSkillItem(SkillType.Active);
        DrawSkillItem(SkillType.Final);
        DrawSkillItem(SkillType.Passive);
        SetSkillCount();
        // curSkill is already the freshly built item here, so ItemClicked deselects and reselects
        // the same object and refreshes the detail texts.
        ItemClicked(curSkill);
    }

    private void DrawSkillItem(SkillType type)
    {
        for (int i = 0; i < activeNormal.Length; i++)
        {
            Skill skill = null;
            if (type == SkillType.Active) { skill = activeNormal[i]; }
            else if (type == SkillType.Final) { skill = activeFinal[i]; }
            else if (type == SkillType.Passive) { skill = activePassive[i]; }

            if (skill != null)
            {
                GameObject infoItemWindow = UIItemSkill.New();
                UIItemSkill uiInfoItemWindow = infoItemWindow.GetComponent<UIItemSkill>();
                uiInfoItemWindow.Init(skill, m_Role);
                uiInfoItemWindow.handler = ItemClicked;
                // Keeps the selection across redraws by matching skill id; LearnOrUpgrade assigns
                // the new skill to curSkill before redrawing so the upgraded version still
                // matches.
                if (curSkill == null || curSkill.skill.id == uiInfoItemWindow.skill.id)
                {
                    curSkill = uiInfoItemWindow;
                }

                #region 是否显示new标识
                // The marker appears when the skill is below max level and its next step is
                // affordable with the remaining points and allowed by the role level.
                bool showNew = false;
                if (skill.level < skill.levelMax)
                {
                    if (skill.isLearned)
                    {
                        SkillUpgrade upgrade = SkillManager.Instance.GetSkillUpgrade(skill.id);
                        if (upgrade != null)
                        {
                            showNew = countSurplus >= upgrade.needSkillPoint && m_Role.mLevel >= upgrade.limitRoleLevel;
                        }
                    }
                    else
                    {
                        // For an unlearned skill, the SkillAdd entry names the skill that learning
                        // would produce.
                        SkillAdd add = SkillManager.Instance.GetSkillAdd(skill.id);
                        Skill addSkill = SkillManager.Instance.GetSkill(add.id);
                        if (add == null || addSkill == null)
                        {
                            // Returning here ends the whole method, so later slots of this type
                            // are not drawn on this pass.
                            return;
                        }
                        if (countSurplus >= add.needSkillPoint && m_Role.mLevel >= add.limitRoleLevel)
                        {
                            // A target already at its max level also needs the normal skill in the
                            // same slot index as that final skill to be fully upgraded, found
                            // through FindActiveNormalPos.
                            if (addSkill.level != addSkill.levelMax || (addSkill.level == addSkill.levelMax && FindActiveNormalPos(addSkill.id) != null && FindActiveNormalPos(addSkill.id).level == FindActiveNormalPos(addSkill.id).levelMax))
                            {
                                showNew = true;
                            }
                        }
                    }
                }
                #endregion

                if (type == SkillType.Active)
                {
                    infoItemWindow.transform.parent = activeSkillBar[i].transform;
                    activeSkillBar[i].GetComponent<UIWidget>().depth = 3;
                    activeNew[i].SetActive(showNew);
                }
                else if (type == SkillType.Final)
                {
                    infoItemWindow.transform.parent = activeSkillBar[i + 3].transform;
                    activeNew[i + 3].SetActive(showNew);
                }
                else if (type == SkillType.Passive)
                {
                    infoItemWindow.transform.parent = passiveSkillBar[i].transform;
                    passiveNew[i].SetActive(showNew);
                }
                // Items are centered and unscaled inside their slot container after reparenting.
                infoItemWindow.transform.localPosition = Vector3.zero;
                infoItemWindow.transform.localScale = Vector3.one;
            }
        }
    }

    private void ClearSkillItem()
    {
        for (int i = 0; i < activeSkillBar.Length; i++)
        {
            // GameObject.Destroy is deferred to the end of the frame, so childCount and the child
            // indices stay stable while this loop runs; the "NewIcon" marker child is kept.
            for (int j = 0; j < activeSkillBar[i].transform.childCount; j++)
            {
                GameObject obj = activeSkillBar[i].transform.GetChild(j).gameObject;
                if (obj.name != "NewIcon")
                {
                    GameObject.Destroy(obj);
                }
            }
        }
        for (int i = 0; i < passiveSkillBar.Length; i++)
        {
            for (int j = 0; j < passiveSkillBar[i].transform.childCount; j++)
            {
                GameObject obj = passiveSkillBar[i].transform.GetChild(j).gameObject;
                if (obj.name != "NewIcon")
                {
                    GameObject.Destroy(obj);
                }
            }
        }
    }

    /// <summary>
    /// Needs a current item to deselect, so it assumes curSkill has already been set.
    /// </summary>
    private void ItemClicked(UIItemSkill uis)
    {
        curSkill.Selected = false;
        uis.Selected = true;
        curSkill = uis;
        SetSkillInfo();
    }

    private void SetSkillInfo()
    {
        Skill skill = curSkill.skill;
        // 1 for active and final skills, 2 for passive; added to 1700000 to pick the localized
        // category shown in the full-width parentheses.
        int type = 0;
        if (skill.type == SkillType.Active || skill.type == SkillType.Final)
        {
            type = 1;
        }
        else
        {
            type = 2;
        }
        skillName.text = Language.Lang(skill.nameId) + "（" + Language.Lang(type + 1700000) + "）";
        displayskill.Init(skill, m_Role);
        skillDetails.text = Language.Lang(skill.describeId);
        if (skill.isLearned)
        {
            curLevel.text = "[FFFFFF]" + Language.Lang(1570043) + skill.level + "[-]";
            curLevelDetails.text = skill.detailId == -1 ? string.Empty : Language.Lang(skill.detailId);
            if (skill.level < skill.levelMax)
            {
                SkillUpgrade upgrade = SkillManager.Instance.GetSkillUpgrade(skill.id);
                // Green when the upgrade is affordable and the level requirement is met, red
                // otherwise.
                bool canLearn = countSurplus >= upgrade.needSkillPoint && m_Role.mLevel >= upgrade.limitRoleLevel;
                string color = canLearn ? "[03FE94]" : "[FC3F00]";
                nextLevel.text = color + Language.Lang(1570044) + (skill.level + 1) + Language.Lang(1570045, upgrade.needSkillPoint, upgrade.limitRoleLevel) + "[-]";
                if (upgrade.nextLevelId != -1)
                {
                    // Detail text comes from the next-level skill record; -1 means no detail text.
                    int detailId = SkillManager.Instance.GetSkill(upgrade.nextLevelId).detailId;
                    nextLevelDetaisl.text = detailId == -1 ? string.Empty : Language.Lang(detailId);
                }
                else
                {
                    nextLevelDetaisl.text = string.Empty;
                }
            }
            else if (skill.level == skill.levelMax)
            {
                nextLevel.text = string.Empty;
                nextLevelDetaisl.text = string.Empty;
            }
            IsLearn = false;
        }
        else
        {
            SkillAdd add = SkillManager.Instance.GetSkillAdd(skill.id);
            Skill learnSkill = SkillManager.Instance.GetSkill(add.id);


            string color = string.Empty;
            // A learn target already at max level is a final skill: it becomes learnable only when
            // the role level is met and the paired normal skill is maxed.
            if (learnSkill.level == learnSkill.levelMax)
            {
                Skill maxNormalSkill = FindActiveNormalPos(learnSkill.id);
                if (m_Role.mLevel >= add.limitRoleLevel && maxNormalSkill != null && maxNormalSkill.level == maxNormalSkill.levelMax)
                {
                    curLevel.text = "[FFFFFF]" + Language.Lang(1570046) + "[-]";
                    curLevelDetails.text = string.Empty;
                }
                else
                {
                    curLevel.text = "[FB0400]" + Language.Lang(1570047) + "[-]";
                    if (m_Role.mLevel < add.limitRoleLevel)
                        curLevelDetails.text = Language.Lang(1570049, add.limitRoleLevel);
                    else
                        curLevelDetails.text = Language.Lang(1570048);
                }
                bool canLearn = countSurplus >= add.needSkillPoint && m_Role.mLevel >= add.limitRoleLevel && maxNormalSkill != null && maxNormalSkill.level == maxNormalSkill.levelMax;
                color = canLearn ? "[03FE94]" : "[FC3F00]";
            }
            else
            {
                if (m_Role.mLevel >= add.limitRoleLevel)
                {
                    curLevel.text = "[FFFFFF]" + Language.Lang(1570046) + "[-]";
                    curLevelDetails.text = string.Empty;
                }
                else
                {
                    curLevel.text = "[FB0400]" + Language.Lang(1570047) + "[-]";
                    curLevelDetails.text = Language.Lang(1570049, add.limitRoleLevel);
                }
                bool canLearn = countSurplus >= add.needSkillPoint && m_Role.mLevel >= add.limitRoleLevel;
                color = canLearn ? "[03FE94]" : "[FC3F00]";
            }
            // The next-level line uses the unlearned skill's own level plus one, with the learn
            // cost and level requirement from the SkillAdd entry.
            nextLevel.text = color + Language.Lang(1570044) + (skill.level + 1) + Language.Lang(1570045, add.needSkillPoint, add.limitRoleLevel) + "[-]";
            nextLevelDetaisl.text = learnSkill.detailId == -1 ? string.Empty : Language.Lang(learnSkill.detailId);
            IsLearn = true;
        }
    }

    /// <summary>
    /// Despite its name, searches the final slots for the id and returns the normal skill at the
    /// same index, or null if no final slot holds it.
    /// </summary>
    private Skill FindActiveNormalPos(int id)
    {
        for (int i = 0; i < activeNormal.Length; i++)
        {
            if (activeFinal[i] != null && activeFinal[i].id == id)
            {
                return activeNormal[i];
            }
        }
        return null;
    }

    private void SetGem(int gem)
    {
        // Zero shows no number, only the localized suffix.
        this.gem.text = (gem != 0 ? gem.ToString() : string.Empty) + Language.Lang(1570002);
    }

    /// <summary>
    /// Setting it also switches the main button text between learn and upgrade.
    /// </summary>
    private bool IsLearn
    {
        get { return _isLearn; }
        set
        {
            this._isLearn = value;
            if (_isLearn)
            {
                learnOrUpgrade.text = Language.Lang(1570050);
            }
            else
            {
                learnOrUpgrade.text = Language.Lang(1570003);
            }
        }
    }

    /// <summary>
    /// True once a change is queued: the back label changes and the reset button is swapped for one
    /// bound to ResetLearn.
    /// </summary>
    private bool NeedConfirm
    {
        get { return _needConfirm; }
        set
        {
            this._needConfirm = value;
            if (_needConfirm)
            {
                back.text = Language.Lang(1570041);
                goBtnReset.SetActive(false);
                goBtnResetLearn.SetActive(true);
            }
            else
            {
                back.text = Language.Lang(1540004);
                goBtnReset.SetActive(true);
                goBtnResetLearn.SetActive(false);
            }
        }
    }

    public void Reset()
    {
        VipData mData = VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel);
        // A VIP option skips both the point check and the gold check.
        if (mData.open_FreeResetSkill)
        {
            MsgBox.Show(Language.Lang(1570053), null, Ok_Reset);
            return;
        }

        // When role level minus one equals the point total (for example level 20 with 19 points),
        // only a popup is shown and no reset is offered.
        if (m_Role.mLevel - 1 == countAll)
        {
            MsgPopPanel.PopMsg(Language.Lang(1570051), 1, true);
        }
        else
        {
            if (Account.instance.mGoldMoney < GlobalConfig.Instance.skillResetNeedGoldMoney)
            {
                // Shows the gold shortfall; for 100 needed and 30 held, 70 is passed into the
                // message, and confirming opens the gem shop.
                MsgBox.Show(Language.Lang(1570052, GlobalConfig.Instance.skillResetNeedGoldMoney - Account.instance.mGoldMoney), MsgBox.Null, openShopPanel);
            }
            else
            {
                MsgBox.Show(Language.Lang(1570053), null, Ok_Reset);
            }
        }
    }

    private void openShopPanel(string result)
    {
        ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        shopPanel.ShowSub(Goods.SubShopType.Gem, 1);
    }

    public void ResetLearn()
    {
        LoadSkills();
    }

    private void Ok_Reset(string result)
    {
        // The reset itself is a server request; this panel does not reload its own state here.
        SkillCall.Instance.GetMainRoleinitSkillInfo();
    }


    public void LearnOrUpgrade()
    {
        Skill skill = curSkill.skill;
        if (skill.isLearned)
        {
            if (skill.level < skill.levelMax)
            {
                SkillUpgrade upgrade = SkillManager.Instance.GetSkillUpgrade(skill.id);
                // Points are checked against the local budget, not the role, so earlier
                // unconfirmed spends count. For countAll 10 and a cost of 3, surplus becomes 7 and
                // used becomes 3.
                if (countSurplus >= upgrade.needSkillPoint && m_Role.mLevel >= upgrade.limitRoleLevel)
                {
                    countSurplus -= upgrade.needSkillPoint;
                    countUsed = countAll - countSurplus;
                    Skill newSkill = SkillManager.Instance.GetSkill(upgrade.nextLevelId);
                    // Queues an upgrade operation for the old skill id in that slot's list and
                    // puts the next-level skill into the slot.
                    SetSkill(curSkill.skill, newSkill);
                    curSkill.skill = newSkill;
                    DrawSkills();
                    NeedConfirm = true;
                }
                else
                {
                    // Failure messages are checked in order: role level first, then points.
                    if (m_Role.mLevel < upgrade.limitRoleLevel)
                    {
                        MsgPopPanel.PopMsg(Language.Lang(1570054, upgrade.limitRoleLevel), 1, true);
                    }
                    else if (countSurplus < upgrade.needSkillPoint)
                    {
                        MsgPopPanel.PopMsg(Language.Lang(1570055), 1, true);
                    }
                }
            }
            else
            {
                MsgPopPanel.PopMsg(Language.Lang(1570056), 1, true);
            }
        }
        else
        {
            SkillAdd add = SkillManager.Instance.GetSkillAdd(skill.id);
            Skill learnSkill = SkillManager.Instance.GetSkill(add.id);
            // Same test as the "new" marker: level and points, plus a maxed paired normal skill
            // when the target skill is already at its max level.
            if (countSurplus >= add.needSkillPoint && m_Role.mLevel >= add.limitRoleLevel
                && (learnSkill.level != learnSkill.levelMax || (learnSkill.level == learnSkill.levelMax && FindActiveNormalPos(learnSkill.id) != null && FindActiveNormalPos(learnSkill.id).level == FindActiveNormalPos(learnSkill.id).levelMax)))
            {
                countSurplus -= add.needSkillPoint;
                countUsed = countAll - countSurplus;
                Skill newSkill = SkillManager.Instance.GetSkill(add.id);
                // Passing true queues an add operation instead of an upgrade.
                SetSkill(curSkill.skill, newSkill, true);
                curSkill.skill = newSkill;
                DrawSkills();
                NeedConfirm = true;
            }
            else
            {
                if (m_Role.mLevel < add.limitRoleLevel)
                {
                    MsgPopPanel.PopMsg(Language.Lang(1570054, add.limitRoleLevel), 1, true);
                }
                else if (countSurplus < add.needSkillPoint)
                {
                    MsgPopPanel.PopMsg(Language.Lang(1570055), 1, true);
                }
                else if (learnSkill.level == learnSkill.levelMax && FindActiveNormalPos(learnSkill.id) != null && FindActiveNormalPos(learnSkill.id).level < FindActiveNormalPos(learnSkill.id).levelMax)
                {
                    MsgPopPanel.PopMsg(Language.Lang(1570058), 1, true);
                }
            }
        }
    }
    
    private void SetSkill(Skill oldSkill, Skill newSkill, bool isLearn = false)
    {
        for (int i = 0; i < activeNormal.Length; i++)
        {
            // The operation records the id of the skill before the change, so a chain of upgrades
            // on one slot queues each intermediate id in turn.
            rpc.operated_skill_info info = new rpc.operated_skill_info();
            info.SkillID = oldSkill.id;
            info.OperateType = isLearn ? rpc.ESkillOperateType.ESOT_Add : rpc.ESkillOperateType.ESOT_Upgrade;

            // Only the first array that holds the old id in a given slot is updated; the normal,
            // final and passive checks are exclusive per index.
            if (activeNormal[i] != null && activeNormal[i].id == oldSkill.id)
            {
                if (i == 0) { listActiveN1.Add(info); }
                else if (i == 1) { listActiveN2.Add(info); }
                else if (i == 2) { listActiveN3.Add(info); }
                activeNormal[i] = newSkill;
            }
            else if (activeFinal[i] != null && activeFinal[i].id == oldSkill.id)
            {
                if (i == 0) { listActiveF1.Add(info); }
                else if (i == 1) { listActiveF2.Add(info); }
                else if (i == 2) { listActiveF3.Add(info); }
                activeFinal[i] = newSkill;
            }
            else if (activePassive[i] != null && activePassive[i].id == oldSkill.id)
            {
                if (i == 0) { listActiveP1.Add(info); }
                else if (i == 1) { listActiveP2.Add(info); }
                else if (i == 2) { listActiveP3.Add(info); }
                else if (i == 3) { listActiveP4.Add(info); }
                activePassive[i] = newSkill;
            }
        }
    }

    private void SetSkillList(List<rpc.operated_skill_info> list)
    {
        foreach (rpc.operated_skill_info info in list)
        {
            this.listSkill.Add(info);
        }
    }

    public void OnClick_Return()
    {
        // Without pending changes the panel closes directly; otherwise the dialog shows how many
        // points would be spent.
        if (!_needConfirm)
        {
            ClosePanel();
        }
        else
        {
            MsgBox.Show(Language.Lang(1570059, countUsed), Cancel, Ok);
        }
    }

    private void Ok(string result)
    {
        // Merges the slot lists in a fixed order (normal 1-3, final 1-3, passive 1-4), keeping
        // each slot's operations in the order they were made.
        SetSkillList(listActiveN1);
        SetSkillList(listActiveN2);
        SetSkillList(listActiveN3);
        SetSkillList(listActiveF1);
        SetSkillList(listActiveF2);
        SetSkillList(listActiveF3);
        SetSkillList(listActiveP1);
        SetSkillList(listActiveP2);
        SetSkillList(listActiveP3);
        SetSkillList(listActiveP4);

        SkillCall.Instance.OperateMainRoleSkill(listSkill);
    }

    private void Cancel(string result)
    {
        // Closing from the confirmation dialog drops the queued operations without sending them.
        ClosePanel();
    }

    public void ClosePanel()
    {
        // Brings back the panel recorded in OpenPanel before closing this one.
        UIManager.Instance.SetPanelActive(backPanelType, true);
        UIManager.Instance.ClosePanel(ePanelType.SkillPanel);
        // Clears the flag once the panel has been visited.
        SkillPanel.NewSkill = false;
    }

}
