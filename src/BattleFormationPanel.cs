/*
 * Drives a formation screen where role cards are dragged between a scrolling two-column list of
 * roles not yet placed and a set of formation slots. Index 9 holds the reinforcement role, and
 * dropping onto the last slot makes a role the reinforcement. Awake builds the slot cards from the
 * player's data and fills the list. Pressing a card arms dragging, FixedUpdate highlights the slot
 * under the card, and release hit-tests the drop and sends the matching GameClient or PetCall
 * request. curUiRole, roleOriginTrasform and roleOriginPos carry one drag from press to release.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleFormationPanel : ViewPanel
{
    /// <summary>
    /// Base NGUI depth for the info widgets of placed roles. CreateFormationRoleItem adds (index %
    /// 3) * 20 + index / 3 to it, and the list-to-slot drop path reuses it.
    /// </summary>
    private const int roledepth = 36;
    public UITableView tableView;
    public ClipPanelPlugin clipPanelPlugin;
    /// <summary>
    /// Disabled while a card is dragged so the table does not scroll along with it, and re-enabled
    /// on release.
    /// </summary>
    public BoxCollider scrollViewDragBC;                  //tableview拖动区域的碰撞盒
    public UILabel formationRoleNumText;                  //当前阵法英雄数量
    /// <summary>
    /// Formation slots indexed by formation position, with null entries skipped everywhere. Index 9
    /// holds the reinforcement role when slots are loaded, and the last entry is the drop target
    /// that turns a role into the reinforcement.
    /// </summary>
    public List<UISprite> posSpriteList = new List<UISprite>();

    public UIAtlas BottomGameUIAtlas;                     //5张名字底框所属图集
    public GameObject RoleItemInfoGo;                     //角色名称等信息
    public UILabel FightingCapacity;                      //战斗力

    public BoxCollider BGBoxCollider;                     //可拖动背景
    public GameObject PosEffect;                          //拖动时的位置光效
    public GameObject AddFormationEffect;                 //添加阵法英雄光效
    /// <summary>
    /// Set by SetUiRoleDrag and used on release to put a card back when its drop is rejected;
    /// cleared after that.
    /// </summary>
    private Transform roleOriginTrasform;                   //拖动角色的原始父物体
    private Vector3 roleOriginPos;                          //拖动角色的原始位置
    /// <summary>
    /// Set on press and cleared at the end of every release; FixedUpdate only works while it is
    /// non-null.
    /// </summary>
    private UIRole curUiRole;                               //拖动的uiRole
    private SortType sortType = SortType.Quality_Desending;
    /// <summary>
    /// Read once when the component is created; Awake lowers it to 3 while the fourth-slot feature
    /// is locked. It counts the main role, so at most MaxFormationRoleNum - 1 fight pets can be
    /// added.
    /// </summary>
    private int MaxFormationRoleNum = Account.instance.mCurMaxFormationRoleNum;        //当前可以出战的英雄数量
    /// <summary>
    /// Source for the table rows, two roles per row, refilled and re-sorted by GetUnFormationRoles.
    /// </summary>
    private List<Role> allUnFormationRoles = new List<Role>();
    /// <summary>
    /// Occupant of each slot by formation index, or null if the slot is empty. LoadFormationData
    /// rebuilds it, FlashPos patches single slots, and drop handling reads it to find who is being
    /// replaced.
    /// </summary>
    private List<Role> formationRoles = new List<Role>();
    /// <summary>
    /// Panel to return to. OpenPanel sets it before this panel is shown, and it is static so the
    /// value is already there when the panel instance starts.
    /// </summary>
    private static ePanelType backPanelType;


    /// <summary>
    /// Sort key and direction for the list; both Quality values share one comparator and both Level
    /// values share the other.
    /// </summary>
    private enum SortType
    {
        Quality_Desending,
        Quality_Ascending,
        Level_Desending,
        Level_Ascending
    }

    void Awake()
    {
        // If the unlock check fails the cap drops to 3, the main role plus two fight pets.
        if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_OnFormationNum4))
        {
            MaxFormationRoleNum = 3;
        }
        LoadFormationData();
        GetUnFormationRoles();
        // Row count is ceil(Count / 2): 5 roles give 4 / 2 + 1 = 3 rows. With 0 roles, (-1) / 2
        // truncates to 0, so one row is still reported and UpdateCell leaves it blank.
        tableView.Init(() => { return (allUnFormationRoles.Count - 1) / 2 + 1; }, cellSizeGetter, UpdateCell, null);
        tableView.ResetPosition();
        clipPanelPlugin.needReposition = true;

        FightingCapacity.text = Account.instance.mPlayer.mFightCapacity + string.Empty;
    }

    void Start()
    {
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_BattleFormation, eGuideTriggerType.None);
    }

    void FixedUpdate()
    {
        // Runs only during a drag: curUiRole is set on press and its UIDragObject component must
        // be enabled.
        if (curUiRole != null && curUiRole.gameObject.GetComponent<UIDragObject>().enabled)
        {
            bool isInRoleList = true;
            int nearFormationIdx = -1;
            Transform oldParent = curUiRole.transform.parent;
            // An x of 280 or less in the card's current parent space means the card has left the
            // list area, so the slots are tested. Right of that, no slot is highlighted.
            if (curUiRole.transform.localPosition.x <= 280f)
            {
                isInRoleList = false;
                for (int i = 0; i != posSpriteList.Count; ++i)
                {
                    if (posSpriteList[i] == null) continue;
                    // Reparenting keeps the world position, so localPosition now gives the card's
                    // offset from this slot's centre. A hit needs |x| < width / 2 + 10 and |y| <
                    // height / 2 + 30; for a 120 x 200 slot that is |x| < 70 and |y| < 130.
                    curUiRole.transform.parent = posSpriteList[i].transform;
                    if (Mathf.Abs(curUiRole.transform.localPosition.x) < posSpriteList[i].width / 2f + 10f)
                    {
                        if (Mathf.Abs(curUiRole.transform.localPosition.y) < posSpriteList[i].height / 2f + 30f)
                        {
                            // The main role may not go into the last slot, so it gets no highlight
                            // there and the search stops.
                            if (i == posSpriteList.Count - 1 && curUiRole.Role.mRoleTye == rpc.ERoleType.ERT_MainRole)
                            {
                                isInRoleList = false;
                            }
                            else
                            {
                                nearFormationIdx = i;
                                isInRoleList = true;
                            }
                            break;
                        }
                    }
                }
                // Restores the parent so the drag continues from the same place.
                curUiRole.transform.parent = oldParent;
            }
            else if (curUiRole.Role.mRoleTye == rpc.ERoleType.ERT_MainRole)
            {
                isInRoleList = false;
            }
            // nearFormationIdx stays -1 when no slot was hit, and -1 hides the effect.
            SetPosEffect(nearFormationIdx);
        }
    }

    private void SetPosEffect(int index)
    {
        // The short-circuit keeps -1 from indexing the list. The effect is also hidden when it is
        // already a child of the target slot.
        if (index < 0 || index > 9 || PosEffect.transform.parent == posSpriteList[index].gameObject.transform)
        {
            PosEffect.SetActive(false);
        }
        else
        {
            // The effect takes the slot's local position, which puts it on the slot when both
            // share a parent.
            PosEffect.transform.localPosition = posSpriteList[index].transform.localPosition;
            PosEffect.SetActive(true);
        }
    }

    /// <summary>
    /// 初始化阵容
    /// </summary>
    public void LoadFormationData()
    {
        // Empties every slot first. Unity's Destroy takes effect at the end of the frame, so
        // children are detached first; each slot then holds only the new cards created below.
        List<GameObject> gos = new List<GameObject>();
        for (int i = 0; i != posSpriteList.Count; ++i)
        {
            if (posSpriteList[i] == null) continue;
            gos.Clear();
            for (int j = 0; j != posSpriteList[i].transform.childCount; ++j)
            {
                gos.Add(posSpriteList[i].transform.GetChild(j).gameObject);
            }
            posSpriteList[i].transform.DetachChildren();
            for (int j = 0; j != gos.Count; ++j)
            {
                GameObject.Destroy(gos[j]);
            }
        }
        List<Role> isInFormationRoles = new List<Role>();
        // Ten placeholders, one per formation position, filled below.
        for (int i = 0; i != 10; ++i)
        {
            isInFormationRoles.Add(null);
        }
        // The main role goes at its own formation index, and each fight pet that resolves to a
        // role goes at its mFormationIdx. Ids that resolve to null are skipped.
        isInFormationRoles[Account.instance.mPlayer.getMainRole().mFormationIdx] = Account.instance.mPlayer.getMainRole();
        List<int> fightPetIndexes = Account.instance.mPlayer.getFightPetList();
        for (int i = 0; i != fightPetIndexes.Count; ++i)
        {
            Role role = Account.instance.mPlayer.getRoleByIdx(fightPetIndexes[i]);
            if (role != null)
            {
                isInFormationRoles[role.mFormationIdx] = role;
            }
        }
        // Entry 9 always comes from the reinforcement display position and is null when that
        // lookup finds no role.
        isInFormationRoles[9] = Account.instance.mPlayer.getRoleByIdx(Account.instance.mPlayer.mReinforcementPetDisplayPos);
        for (int i = 0; i != isInFormationRoles.Count; ++i)
        {
            Role role = isInFormationRoles[i];
            if (role == null) continue;
            // CreateFormationRoleItem picks the slot from the role itself (mFormationIdx, or 9 for
            // the reinforcement role), not from i.
            CreateFormationRoleItem(role);
        }
        formationRoles.Clear();
        formationRoles.AddRange(isInFormationRoles);
        // The count is fight pets plus the main role: 3 pets with a cap of 5 give "4 / 5", passed
        // into text 1570531.
        formationRoleNumText.text = Language.Lang( 1570531, (fightPetIndexes.Count + 1) + " / " + MaxFormationRoleNum);
    }

    /// <summary>
    /// 闪烁位置
    /// </summary>
    /// <param name="index"></param>
    public void FlashPos(int index)
    {
        // Rebuilds one slot from the player's current data instead of reloading them all. Indexes
        // outside the list do nothing.
        if (index < 0 || index >= posSpriteList.Count) return;
        List<GameObject> gos = new List<GameObject>();
        for (int j = 0; j != posSpriteList[index].transform.childCount; ++j)
        {
            gos.Add(posSpriteList[index].transform.GetChild(j).gameObject);
        }
        posSpriteList[index].transform.DetachChildren();
        for (int j = 0; j != gos.Count; ++j)
        {
            GameObject.Destroy(gos[j]);
        }
        // Lookup order is a fight pet with this formation index, then the main role if it sits
        // here. For index 9, the reinforcement role replaces either result.
        Role isInFormationRole = null;
        List<int> fightPetIndexes = Account.instance.mPlayer.getFightPetList();
        for (int i = 0; i != fightPetIndexes.Count; ++i)
        {
            Role role = Account.instance.mPlayer.getRoleByIdx(fightPetIndexes[i]);
            if (role.mFormationIdx == index)
            {
                isInFormationRole = role;
                break;
            }
        }
        if (isInFormationRole == null && Account.instance.mPlayer.getMainRole().mFormationIdx == index)
        {
            isInFormationRole = Account.instance.mPlayer.getMainRole();
        }
        if (index == 9)
        {
            isInFormationRole = Account.instance.mPlayer.getRoleByIdx(Account.instance.mPlayer.mReinforcementPetDisplayPos);
        }
        // An empty slot still clears formationRoles and updates the count label, so drop checks
        // treat it as free.
        if (isInFormationRole == null)
        {
            formationRoles[index] = null;
            formationRoleNumText.text = Language.Lang(1570531, (fightPetIndexes.Count + 1) + " / " + MaxFormationRoleNum);
            return;
        }
        CreateFormationRoleItem(isInFormationRole);
        formationRoles[index] = isInFormationRole;
        formationRoleNumText.text = Language.Lang(1570531, (fightPetIndexes.Count + 1) + " / " + MaxFormationRoleNum);
    }

    /// <summary>
    /// 播放添加阵法英雄光效
    /// </summary>
    /// <param name="index"></param>
    public void PlayAddFormationEffect(int index)
    {
        if (index < 0 || index >= posSpriteList.Count) return;
        // Each call makes a fresh clone under the template's parent at the slot's local position
        // and removes it after 2 seconds, so overlapping plays are independent.
        GameObject go = GameObject.Instantiate(AddFormationEffect) as GameObject;
        go.transform.parent = AddFormationEffect.transform.parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = posSpriteList[index].transform.localPosition;
        go.SetActive(true);
        Destroy(go, 2f);
    }

    /// <summary>
    /// 获取不在阵法中的英雄
    /// </summary>
    private void GetUnFormationRoles()
    {
        // Cleared before refilling so entries from the previous fill are not kept.
        allUnFormationRoles.Clear();
        Account.instance.mPlayer.getAllUnFormationPets(allUnFormationRoles);
        switch (sortType)
        {
            case SortType.Quality_Desending:
            case SortType.Quality_Ascending:
                // Roles whose mOwnerGuid differs from the account GUID sort ahead of the account's
                // own roles and compare equal among themselves. Own roles compare by quality, with
                // no Colleague data counting as C, then by level. With Quality_Desending a higher
                // quality returns -1 and comes first; Quality_Ascending flips every sign.
                allUnFormationRoles.Sort((Role x, Role y) =>
                {
                    if (x.mOwnerGuid != Account.instance.mAccountGUID && y.mOwnerGuid != Account.instance.mAccountGUID) return 0;
                    if (x.mOwnerGuid != Account.instance.mAccountGUID && y.mOwnerGuid == Account.instance.mAccountGUID) return -1;
                    if (x.mOwnerGuid == Account.instance.mAccountGUID && y.mOwnerGuid != Account.instance.mAccountGUID) return 1;
                    Colleague colleague = ColleagueManager.Instance.GetColleagueById(x.mRoleID);
                    eQuality x_Quality = colleague == null ? eQuality.C : (eQuality)colleague.Quality;
                    colleague = ColleagueManager.Instance.GetColleagueById(y.mRoleID);
                    eQuality y_Quality = colleague == null ? eQuality.C : (eQuality)colleague.Quality;
                    if (x_Quality > y_Quality) return sortType == SortType.Quality_Desending ? -1 : 1;
                    if (x_Quality < y_Quality) return sortType == SortType.Quality_Desending ? 1 : -1;
                    if (x.mLevel > y.mLevel) return sortType == SortType.Quality_Desending ? -1 : 1;
                    if (x.mLevel < y.mLevel) return sortType == SortType.Quality_Desending ? 1 : -1;
                    return 0;
                });
                break;
            case SortType.Level_Desending:
            case SortType.Level_Ascending:
                // Same owner grouping, but level decides first and quality only breaks ties.
                // Level_Desending puts higher levels first.
                allUnFormationRoles.Sort((Role x, Role y) =>
                {
                    if (x.mOwnerGuid != Account.instance.mAccountGUID && y.mOwnerGuid != Account.instance.mAccountGUID) return 0;
                    if (x.mOwnerGuid != Account.instance.mAccountGUID && y.mOwnerGuid == Account.instance.mAccountGUID) return -1;
                    if (x.mOwnerGuid == Account.instance.mAccountGUID && y.mOwnerGuid != Account.instance.mAccountGUID) return 1;
                    Colleague colleague = ColleagueManager.Instance.GetColleagueById(x.mRoleID);
                    eQuality x_Quality = colleague == null ? eQuality.C : (eQuality)colleague.Quality;
                    colleague = ColleagueManager.Instance.GetColleagueById(y.mRoleID);
                    eQuality y_Quality = colleague == null ? eQuality.C : (eQuality)colleague.Quality;
                    if (x.mLevel > y.mLevel) return sortType == SortType.Level_Desending ? -1 : 1;
                    if (x.mLevel < y.mLevel) return sortType == SortType.Level_Desending ? 1 : -1;
                    if (x_Quality > y_Quality) return sortType == SortType.Level_Desending ? -1 : 1;
                    if (x_Quality < y_Quality) return sortType == SortType.Level_Desending ? 1 : -1;
                    return 0;
                });
                break;
        }
    }

    public void LoadTableViewData()
    {
        // The refresh path after a drop or sort change: re-read and sort, let the table rebuild
        // its cells through UpdateCell, then reposition.
        GetUnFormationRoles();
        tableView.ReloadData();
        clipPanelPlugin.needReposition = true;
        tableView.ResetPosition();
    }


    public void UpdateCell(UITableViewCell cell)
    {
        // Cells are reused, so the role cards already in this cell are removed before the new ones
        // are added.
        GameObject[] gos = new GameObject[cell.gameObject.transform.childCount];
        for (int i = 0; i != cell.gameObject.transform.childCount; ++i)
        {
            gos[i] = cell.gameObject.transform.GetChild(i).gameObject;
        }
        for (int i = 0; i != gos.Length; ++i)
        {
            Destroy(gos[i]);
        }
        for (int i = 0; i != 2; ++i)
        {
            // Row r shows roles 2r and 2r + 1. Row 2 takes indexes 4 and 5, and with 5 roles only
            // index 4 is shown before the break.
            int index = cell.Index * 2 + i;
            if (allUnFormationRoles.Count <= index) break;
            GameObject go = CreateRoleItem(allUnFormationRoles[index]);
            go.name = "Guide_BattleFormation_Wait_Role_" + allUnFormationRoles[index].mRoleID;
            go.transform.parent = cell.gameObject.transform;
            Vector3 roleItemPos = Vector3.zero;
            // The left card sits at x = -70 and the right at x = 70, which splits the 260-wide row
            // into two 140-wide columns.
            roleItemPos.x = -70 + i % 2 * 140;
            go.transform.localPosition = roleItemPos;
            go.transform.localScale = Vector3.one;
            // Lets a touch that starts on a card still scroll the table until SetUiRoleDrag
            // disables this component.
            UIDragScrollView uidragscrollview = go.AddComponent<UIDragScrollView>();
            uidragscrollview.scrollView = tableView;
        }
    }

    /// <summary>
    /// Builds a role card used in the list and, through CreateFormationRoleItem, in slots. A null
    /// role returns null.
    /// </summary>
    private GameObject CreateRoleItem(Role role)
    {
        if (role == null) return null;
        GameObject CellItemGO = UIRole.New();
        UIRole uiRole = CellItemGO.GetComponent<UIRole>();
        Vector3 size = uiRole.GetComponent<BoxCollider>().size;
        // Square 122 x 122 hit area for list cards; slot cards replace it with a taller one.
        size.x = size.y = 122f;
        uiRole.GetComponent<BoxCollider>().size = size;
        uiRole.Init(role, RolesPanelPosType.Main, false);
        uiRole.handler = new RoleItemClicked(RoleItemClick);
        uiRole.pressHandler = new RoleItemPress(RoleItemPress);
        uiRole.releaseHandler = new RoleItemRelease(RoleItemRelease);
        // The Leveling marker shows on roles owned by another account, but not on the main role.
        if (role.mOwnerGuid != Account.instance.mAccountGUID && role.mRoleTye != rpc.ERoleType.ERT_MainRole)
        {
            uiRole.Leveling.gameObject.SetActive(true);
        }
        Colleague colleague = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
        // Missing Colleague data falls back to quality C, the same fallback the sort comparators
        // use.
        eQuality quality = colleague == null ? eQuality.C : (eQuality)colleague.Quality;
        uiRole.quality.atlas = uiRole.tmpSprite.atlas;
        if (role.mRoleTye != rpc.ERoleType.ERT_MainRole)
        {
            uiRole.qualityIcon.gameObject.SetActive(true);
            uiRole.qualityIcon.spriteName = ItemBase.GetQualityAsset(quality);
        }
        // Every card carries a UIDragObject with tmpEnabel false. tmpEnabel is set by
        // SetUiRoleDrag and read on release to tell a real drag from a tap.
        UIDragObject uidrag = CellItemGO.AddComponent<UIDragObject>();
        uidrag.target = CellItemGO.transform;
        uidrag.dragEffect = UIDragObject.DragEffect.None;
        uidrag.tmpEnabel = false;
        return CellItemGO;
    }

    private GameObject CreateFormationRoleItem(Role role)
    {
        // The slot comes from mFormationIdx unless the role is the current reinforcement role,
        // matched by mIndex, which always goes to slot 9.
        int index = role.mFormationIdx;
        Role reinforcementRole = Account.instance.mPlayer.getRoleByIdx(Account.instance.mPlayer.mReinforcementPetDisplayPos);
        if (reinforcementRole != null && reinforcementRole.mIndex == role.mIndex)
        {
            index = 9;
        }
        // No card is made when the slot index is past the list or the slot is null.
        if (posSpriteList.Count <= index || posSpriteList[index] == null) return null;

        GameObject cellItem = CreateRoleItem(role);
        if (cellItem == null) return null;
        BoxCollider bc = cellItem.GetComponent<BoxCollider>();
        // A taller collider, 122 x 230 and centred 54 up, covers the figure shown above the card.
        bc.center = new Vector3(0f, 54f, 0f);
        bc.size = new Vector3(122f, 230, 1f);

        UIWidget[] widgets = cellItem.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i != widgets.Length; ++i)
        {
            // Card widgets get alpha 0, so the figure created below is what shows. Their depth is
            // shifted by (index % 3) * 3.
            widgets[i].depth += index % 3 * 3;
            widgets[i].alpha = 0f;
        }

        cellItem.transform.parent = posSpriteList[index].transform;
        cellItem.transform.localPosition = Vector3.zero;
        cellItem.transform.localScale = Vector3.one;
        Game2D.ActorVo actorVo = new Game2D.ActorVo();
        actorVo.job = role.mJob;
        actorVo.index = role.mIndex;
        actorVo.id = role.actorVo.id;
        actorVo.isLeft = true;
        actorVo.bAddBoxCollider = false;
        actorVo.mainWeaponTextureName = role.actorVo.mainWeaponTextureName;
        actorVo.deputyWeaponTextureName = role.actorVo.deputyWeaponTextureName;
        actorVo.clothBoneName = role.actorVo.clothBoneName;
        // The figure's z is -(index % 3), so slots 0, 1 and 2 get z 0, -1 and -2, and the pattern
        // repeats every three slots.
        GameObject actor = Game2D.SceneController.instance.CreateActorUI(actorVo, cellItem, new Vector3(0f, 0f, 0 - (index % 3)), true, false).gameObject;
        // SetUiRoleDrag later changes this SetRenderQueue and removes this MyRenderWithUIDepth
        // when the card is dragged.
        SetRenderQueue srq = actor.AddComponent<SetRenderQueue>();
        UIWidget actorIcon = actor.AddComponent<UITexture>();
        MyRenderWithUIDepth mrwud = actor.AddComponent<MyRenderWithUIDepth>();
        actor.transform.localScale = new Vector3(0.7f, 0.7f, 1f);

        if (role.mRoleTye == rpc.ERoleType.ERT_MainRole)
        {
            // Only the main role gets this tag sprite, 240 above the card's centre.
            UISprite formationRoleTag = NGUITools.AddSprite(cellItem, BottomGameUIAtlas, "UI_zhenxing_zhujue");
            formationRoleTag.gameObject.transform.localPosition = new Vector3(0f, 240f, 0f);
            formationRoleTag.MakePixelPerfect();
        }
        GameObject RoleItemInfo = GameObject.Instantiate(RoleItemInfoGo) as GameObject;
        RoleItemInfo.SetActive(true);
        // 修正遮挡
        RoleItemInfo.transform.parent = cellItem.transform;
        // The info block copies the figure's scale and position so the two stay together.
        RoleItemInfo.transform.localScale = actor.transform.localScale;
        RoleItemInfo.transform.localPosition = actor.transform.localPosition;

        PartnerData pData = new PartnerData();
        pData.RoleToPartner(role);
        Partnerinfo RoleItemUI = RoleItemInfo.GetComponent<Partnerinfo>();
        RoleItemUI.setData(pData, false);
        if (role.mRoleTye == rpc.ERoleType.ERT_MainRole)
        {
            // For the main role, the name moves to the origin, the job, quality and function
            // elements are hidden, and strength is shown.
            RoleItemUI.m_nameobj.transform.localPosition = new Vector3(0f, 0f, 0f);
            RoleItemUI.m_job.gameObject.SetActive(false);
            RoleItemUI.m_strength.gameObject.SetActive(true);
            RoleItemUI.m_qulity.gameObject.SetActive(false);
            RoleItemUI.m_sFunction.gameObject.SetActive(false);
            RoleItemUI.m_sFunctionIcon.gameObject.SetActive(false);
        }
        RoleItemUI.m_Intimacy.gameObject.SetActive(false);
        RoleItemUI.m_qualityIcon.gameObject.SetActive(false);
        RoleItemUI.m_State.gameObject.SetActive(false);
        // Shared depth: roledepth + (index % 3) * 20 + index / 3. Slot 4 gives 36 + 20 + 1 = 57
        // and slot 9 gives 36 + 0 + 3 = 39. The (index % 3) term outweighs index / 3, so slots
        // with the same index % 3 share one depth band.
        RoleItemUI.m_qualityIcon.depth = roledepth + (index % 3) * 20 + (index / 3);
        RoleItemUI.m_name.depth = roledepth + (index % 3) * 20 + (index / 3);
        RoleItemUI.m_strength.depth = roledepth + (index % 3) * 20 + (index / 3);
        RoleItemUI.m_job.depth = roledepth + (index % 3) * 20 + (index / 3);
        RoleItemUI.m_sFunctionIcon.depth = roledepth + (index % 3) * 20 + (index / 3);
        RoleItemUI.m_Intimacy.depth = roledepth + (index % 3) * 20 + (index / 3);
        actorIcon.depth = roledepth + (index % 3) * 20 + (index / 3);
        return cellItem;
    }

    /// <summary>
    /// Taps do nothing; all interaction goes through press and release.
    /// </summary>
    private void RoleItemClick(Role role, UIRole uiRole)
    {
    }

    private void RoleItemPress(Role role, UIRole uiRole)
    {
        curUiRole = uiRole;
        // Placed roles arm the drag at once. List roles wait 0.05 s so the table can start
        // scrolling first; SetUiRoleDrag then refuses while the table is dragging, and release
        // cancels the pending call.
        if (role.mInFormation)
        {
            SetUiRoleDrag();
        }
        else
        {
            Invoke("SetUiRoleDrag", 0.05f);
        }
    }
    private void RoleItemRelease(Role role, UIRole uiRole)
    {
        // A release before the delay ends cancels the pending SetUiRoleDrag, so a card is never
        // armed after the finger is lifted.
        CancelInvoke("SetUiRoleDrag");
        Partnerinfo RoleItemInfo = uiRole.GetComponentInChildren<Partnerinfo>();
        // Hides any slot highlight FixedUpdate left on.
        SetPosEffect(-1);
        UIDragObject uidrag = uiRole.gameObject.GetComponent<UIDragObject>();
        // tmpEnabel is true only if SetUiRoleDrag ran. A tap or a scroll skips all drop handling
        // but still clears curUiRole at the end.
        if (uidrag.tmpEnabel)
        {
            uidrag.tmpEnabel = false;
            UIDragScrollView uidragscrollview = curUiRole.gameObject.GetComponent<UIDragScrollView>();
            if (uidragscrollview != null)
            {
                uidragscrollview.enabled = true;
            }
            scrollViewDragBC.enabled = true;
            if (role.mInFormation || role.mIndex == Account.instance.mPlayer.mReinforcementPetDisplayPos)
            {
                //出战
                bool outPos = false;
                // A non-main role dropped right of x = 280, over the list, leaves the formation.
                // The main role dropped there only shows message 1570556 and is then tested
                // against the slots.
                bool roleToRoleList = role.mRoleTye != rpc.ERoleType.ERT_MainRole && uiRole.transform.localPosition.x > 280f ? true : false;
                if (role.mRoleTye == rpc.ERoleType.ERT_MainRole && uiRole.transform.localPosition.x > 280f)
                {
                    MsgManager.Instance.ShowPopMsg( 1570556);
                }
                bool isReinforcementRole = role.mIndex == Account.instance.mPlayer.mReinforcementPetDisplayPos ? true : false;
                // A regular fight pet leaves through GameClient, the reinforcement role through
                // PetCall.
                if (roleToRoleList)
                {
                    if (!isReinforcementRole)
                    {
                        GameClient.instance.RoleLeaveFormation(role.mIndex);
                    }
                    else
                    {
                        PetCall.Instance.PetReinforcementOutFormation(role.mIndex);
                    }
                }
                else
                {
                    for (int i = 0; i != posSpriteList.Count; ++i)
                    {
                        if (posSpriteList[i] == null) continue;
                        // Same reparent-and-measure hit test as FixedUpdate. The card stays
                        // parented to the last slot tested, which the Destroy or the restore below
                        // then handles.
                        uiRole.transform.parent = posSpriteList[i].transform;
                        if (Mathf.Abs(uiRole.transform.localPosition.x) < posSpriteList[i].width / 2f + 10f)
                        {
                            if (Mathf.Abs(uiRole.transform.localPosition.y) < posSpriteList[i].height / 2f + 30f)
                            {
                                bool isMainRolePos = i == posSpriteList.Count - 1;
                                // Reinforcement role on a regular slot: an occupying fight pet
                                // swaps places with it, leaving the formation and becoming the
                                // reinforcement, while an empty slot simply takes it. The main
                                // role cannot be displaced (message 1570557). Dropping it on the
                                // last slot again changes nothing.
                                if (isReinforcementRole)
                                {
                                    if (!isMainRolePos)
                                    {
                                        Role isInFormationRole = formationRoles[i];
                                        if (isInFormationRole != null)
                                        {
                                            if (isInFormationRole.mRoleTye != rpc.ERoleType.ERT_MainRole)
                                            {
                                                PetCall.Instance.PetReinforcementOutFormation(role.mIndex);
                                                GameClient.instance.RoleLeaveFormation(isInFormationRole.mIndex);
                                                PetCall.Instance.PetReinforcementInFormation(isInFormationRole.mIndex);
                                            }
                                            else
                                            {
                                                MsgManager.Instance.ShowPopMsg( 1570557);
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            PetCall.Instance.PetReinforcementOutFormation(role.mIndex);
                                        }
                                        GameClient.instance.AddRoleFormation(role.mIndex, i);
                                        outPos = true;
                                    }
                                    break;
                                }
                                else
                                {
                                    if (isMainRolePos)
                                    {
                                        // A regular role on the last slot leaves the formation and
                                        // becomes the reinforcement, and any current reinforcement
                                        // moves into the slot it left (oldIndex). The main role is
                                        // refused with 1570557.
                                        if (role.mRoleTye != rpc.ERoleType.ERT_MainRole)
                                        {
                                            int oldIndex = role.mFormationIdx;
                                            GameClient.instance.RoleLeaveFormation(role.mIndex);
                                            Role isInFormationRole = formationRoles[i];
                                            if (isInFormationRole != null)
                                            {
                                                PetCall.Instance.PetReinforcementOutFormation(isInFormationRole.mIndex);
                                                GameClient.instance.AddRoleFormation(isInFormationRole.mIndex, oldIndex);
                                            }
                                            PetCall.Instance.PetReinforcementInFormation(role.mIndex);
                                            outPos = true;
                                        }
                                        else
                                        {
                                            MsgManager.Instance.ShowPopMsg(1570557);
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // Moving to another regular slot sends RoleFormationPos.
                                        // Dropping back on its own slot changes nothing, so the
                                        // card goes back.
                                        if (role.mFormationIdx != i)
                                        {
                                            GameClient.instance.RoleFormationPos(role.mIndex, i);
                                            outPos = true;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // An accepted move destroys the dragged card; a rejected drop puts it back under
                // its old parent, scale and position.
                if (outPos || roleToRoleList)
                {
                    Destroy(uiRole.gameObject);
                }
                else
                {
                    uiRole.transform.parent = roleOriginTrasform;
                    uiRole.transform.localScale = Vector3.one;
                    uiRole.transform.localPosition = roleOriginPos;
                    uiRole.gameObject.SetActive(false);
                    uiRole.gameObject.SetActive(true);
                    // 修正遮挡
                    UIWidget[] widgets = uiRole.GetComponentsInChildren<UIWidget>();
                    for (int i = 0; i != widgets.Length; ++i)
                    {
                        // Undoes the +60 depth raise from SetUiRoleDrag.
                        widgets[i].depth -= 60;
                    }
                    roleOriginTrasform = null;
                }
            }
            else
            {
                //玩家上阵
                bool putOut = false;
                bool isMainRolePos = false;
                Role changeRole = null;
                int formationIdx = 0;
                // A list role is dropped: find the slot under it. formationIdx is set for each
                // slot tested, so after a hit it holds that slot.
                for (int i = 0; i != posSpriteList.Count; ++i)
                {
                    if (posSpriteList[i] == null) continue;
                    formationIdx = i;
                    uiRole.transform.parent = posSpriteList[i].transform;
                    UIWidget[] widgets = curUiRole.GetComponentsInChildren<UIWidget>();
                    for (int j = 0; j != widgets.Length; ++j)
                    {
                        // The dragged card's widgets get depths from their position in the child
                        // array, roledepth + (j % 3) * 20 + j / 3, which replaces the +60 raise.
                        widgets[j].depth = roledepth + (j % 3) * 20 + (j / 3);
                    }
                    if (Mathf.Abs(uiRole.transform.localPosition.x) < posSpriteList[i].width / 2f + 10f)
                    {
                        if (Mathf.Abs(uiRole.transform.localPosition.y) < posSpriteList[i].height / 2f + 30f)
                        {
                            putOut = true;
                            isMainRolePos = i == posSpriteList.Count - 1 ;
                            // The last slot makes the role the reinforcement, so no occupant or
                            // duplicate check runs for it.
                            if (isMainRolePos) break;
                            Role isInFormationRole = formationRoles.Count <= i ? null : formationRoles[i];
                            // An occupying fight pet becomes changeRole for a swap; the main role
                            // cannot be displaced (message 1570556).
                            if (isInFormationRole != null)
                            {
                                if (isInFormationRole.mRoleTye != rpc.ERoleType.ERT_MainRole)
                                {
                                    changeRole = isInFormationRole;
                                }
                                else
                                {
                                    MsgManager.Instance.ShowPopMsg( 1570556);
                                    putOut = false;
                                }
                            }
                            // A character with the same mRoleID may only be placed once. Message
                            // 1500020 refuses the drop unless that copy is the one being swapped
                            // out.
                            for (int j = 0; j < formationRoles.Count; j++)
                            {
                                if (formationRoles[j] == null)
                                    continue;
                                if (formationRoles[j].mRoleID == role.mRoleID)
                                {
                                    if (changeRole != null && changeRole.mRoleID == role.mRoleID)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        putOut = false;
                                        MsgManager.Instance.ShowPopMsg( 1500020);
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                if (putOut)
                {
                    if (isMainRolePos)
                    {
                        PetCall.Instance.PetReinforcementInFormation(role.mIndex);
                    }
                    else if (changeRole != null)
                    {
                        // The swap is skipped while the current guide step ends with a FingerMove
                        // method; outside a guide it always runs.
                        bool onGuide = true;
                        if (GuidManager.Instance.IsGuid)
                        {
                            GuideStepData gsd = GuidManager.Instance.GetGuideStepData(GuidManager.Instance.GuideID, GuidManager.Instance.Step);
                            if (gsd != null)
                            {
                                GuideMethod gm = GuidManager.Instance.GetGuideMethod(GuidManager.Instance.GuideID, GuidManager.Instance.Step, gsd.stepEndMethodId);
                                if (gm != null)
                                {
                                    if (gm.methodType == GuideMethod.eMethodType.FingerMove)
                                    {
                                        onGuide = false;
                                    }
                                }
                            }
                        }
                        if (onGuide)
                        {
                            GameClient.instance.RoleLeaveFormation(changeRole.mIndex);
                            GameClient.instance.AddRoleFormation(role.mIndex, formationIdx);
                        }
                    }
                    else if (Account.instance.mPlayer.getFightPetList().Count < MaxFormationRoleNum - 1)
                    {
                        // 阵型上限
                        GameClient.instance.AddRoleFormation(role.mIndex, formationIdx);
                    }
                    else
                    {
                        MsgManager.Instance.ShowPopMsg( 1510035);
                    }
                    // Any drop on a slot destroys the card, even one refused by the cap. The list
                    // reload rebuilds cards for roles that are still unplaced.
                    Destroy(uiRole.gameObject);
                    LoadTableViewData();
                    // When no swap took place, a guide step that ends in FingerMove is finished
                    // here, after the drop.
                    if (GuidManager.Instance.IsGuid && changeRole == null)
                    {
                        GuideStepData gsd = GuidManager.Instance.GetGuideStepData(GuidManager.Instance.GuideID, GuidManager.Instance.Step);
                        if (gsd != null)
                        {
                            GuideMethod gm = GuidManager.Instance.GetGuideMethod(GuidManager.Instance.GuideID, GuidManager.Instance.Step, gsd.stepEndMethodId);
                            if (gm != null)
                            {
                                if (gm.methodType == GuideMethod.eMethodType.FingerMove)
                                {
                                    GuidManager.Instance.EndStep();
                                }
                            }
                        }
                    }
                }
                else
                {
                    uiRole.transform.parent = roleOriginTrasform;
                    uiRole.transform.localScale = Vector3.one;
                    uiRole.transform.localPosition = roleOriginPos;
                    uiRole.gameObject.SetActive(false);
                    uiRole.gameObject.SetActive(true);
                    roleOriginTrasform = null;
                }
            }
        }
        // Cleared on every release, drag or not, so FixedUpdate stops.
        curUiRole = null;
    }

    private void SetUiRoleDrag()
    {
        if (curUiRole == null) return;
        // Only list roles yield to scrolling. Placed roles and the reinforcement role arm even
        // while the table moves.
        if (curUiRole.Role.mInFormation == false
            && curUiRole.Role.mIndex != Account.instance.mPlayer.mReinforcementPetDisplayPos
            && tableView.isDragging) return;
        UIDragObject uidrag = curUiRole.gameObject.GetComponent<UIDragObject>();
        uidrag.tmpEnabel = true;

        UIDragScrollView uidragscrollview = curUiRole.gameObject.GetComponent<UIDragScrollView>();
        if (uidragscrollview != null)
        {
            uidragscrollview.enabled = false;
        }
        scrollViewDragBC.enabled = false;
        // Saves where the card came from for a rejected drop, then moves it from the table to the
        // table's parent and scales it up to 1.2.
        roleOriginTrasform = curUiRole.gameObject.transform.parent;
        roleOriginPos = curUiRole.gameObject.transform.localPosition;
        curUiRole.gameObject.transform.parent = tableView.transform.parent;
        curUiRole.gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        curUiRole.gameObject.SetActive(false);
        curUiRole.gameObject.SetActive(true);
        //修正遮挡
        UIWidget[] widgets = curUiRole.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i != widgets.Length; ++i)
        {
            // Raising depth by 60 draws the card above other cards. RoleItemRelease subtracts 60
            // again when a placed role's drop is rejected.
            widgets[i].depth += 60;
        }
        MyRenderWithUIDepth mrwud = curUiRole.GetComponentInChildren<MyRenderWithUIDepth>();
        if (mrwud)
        {
            // The MyRenderWithUIDepth helper is removed and the figure's SetRenderQueue value is
            // fixed at 3050 for the rest of this card's life.
            Destroy(mrwud);
        }
        SetRenderQueue srq = curUiRole.gameObject.GetComponentInChildren<SetRenderQueue>();
        if (srq)
        {
            srq.RenderQueue = 3050;
        }
    }

    public void OnClickBack()
    {
        // Returning to PartnerLevelingPanel closes PartnerPanel and this panel, then resets
        // backPanelType so the next exit takes the normal path.
        if (backPanelType == ePanelType.PartnerLevelingPanel)
        {
            UIManager.Instance.ClosePanel(ePanelType.PartnerPanel);
            UIManager.Instance.ClosePanel(ePanelType.BattleFormationPanel);
            UIManager.Instance.ShowPanel(ePanelType.PartnerLevelingPanel);
            backPanelType = ePanelType.UnknownPanel;
            return;
        }

        UIManager.Instance.ClosePanel(ePanelType.BattleFormationPanel);
        PartnerPanel panel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        // If PartnerPanel exists it is reactivated instead of showing backPanelType, and its
        // grid's parent and children move to layer 11.
        if (panel != null)
        {
            UIManager.Instance.SetPanelActive(ePanelType.PartnerPanel, true);
            Game2D.SceneController.changeLayerIncludeChildren(panel.m_Grid.transform.parent.gameObject, 11);
            return;
        }
        UIManager.Instance.ShowPanel(backPanelType);
    }

    public static void OpenPanel(ePanelType paneltype = ePanelType.UnknownPanel)
    {
        // The caller's panel is deactivated rather than closed, so OnClickBack can show it again.
        backPanelType = paneltype;
        UIManager.Instance.ShowPanel(ePanelType.BattleFormationPanel);
        UIManager.Instance.SetPanelActive(backPanelType, false);
    }

    public void OnClickSortQuality()
    {
        // Pressing the active key flips direction; coming from a level order starts with
        // descending quality.
        if (sortType == SortType.Quality_Desending)
        {
            sortType = SortType.Quality_Ascending;
        }
        else if (sortType == SortType.Quality_Ascending)
        {
            sortType = SortType.Quality_Desending;
        }
        else
        {
            sortType = SortType.Quality_Desending;
        }
        LoadTableViewData();
    }

    public void OnClickSortLevel()
    {
        // Pressing the active key flips direction; coming from a quality order starts with
        // descending level.
        if (sortType == SortType.Level_Desending)
        {
            sortType = SortType.Level_Ascending;
        }
        else if (sortType == SortType.Level_Ascending)
        {
            sortType = SortType.Level_Desending;
        }
        else
        {
            sortType = SortType.Level_Desending;
        }
        LoadTableViewData();
    }
    /// <summary>
    /// Every row is 260 x 140 whatever its index; UpdateCell places its two cards at x = ±70 within
    /// it.
    /// </summary>
    UITableView.ReturnVector2Delegate cellSizeGetter = (int index) => { return new Vector2(260f, 140f); };
}
