/*
 * Runs the partner screen: a scrollable grid of the player's partners, a strip of four lineup
 * heads plus a main-role head, and, in endless mode, a reinforcement head. Open loads a backdrop
 * map, rebuilds the grid from PartnerList and fills the heads; Close removes the map again.
 * Buttons act on the role whose index is in GameClient.instance.m_selectRoleIdx, and
 * GameClient.instance.m_RoleIdx maps each role index to its grid position, so both must be rebuilt
 * whenever the grid is. Lineup and reinforcement changes go to the server through PetCall in the
 * c2s_ methods, and the s2c_ callbacks play the head animations. Fields such as outformation,
 * aidRoleIdx, aiddown and the static operatingstep carry state from a request to its reply.
 */
using UnityEngine;
using System.Collections.Generic;
using CydaVik;
using rpc;
using Game2D;

public class PartnerPanel : ViewPanel {
    /// <summary>
    /// Shown or hidden only through the NewDebrisIcon setter.
    /// </summary>
    public UISprite newDebris;

    public const string NAME = "PartnerPanel";

    //头像列表
    public List<PartnerHead> m_PartnerHeadList = new List<PartnerHead>();
    /// <summary>
    /// Placeholder for each lineup slot, shown by SetPetData when the slot is unlocked but empty.
    /// It is indexed in step with m_PartnerLockList, so that list needs at least as many entries.
    /// </summary>
    public List<GameObject> m_PlaceholderList = new List<GameObject>();
    //锁列表
    public List<GameObject> m_PartnerLockList = new List<GameObject>();

    /// <summary>
    /// Replaced by the account's main role in initPartnelhead.
    /// </summary>
    private Role _mainRole = new Role();
    /// <summary>
    /// Filled by SetPetData with the lineup roles in slot order, packed with no gaps. Entries at or
    /// beyond m_formationNum may still hold roles from an earlier fill and are not read.
    /// </summary>
    private Role[] BPartner = new Role[4];


    /// <summary>
    /// 账户
    /// </summary>
    public Transform tsfAccount;

    public UIGrid m_Grid;
    public GameObject m_Item;
    /// <summary>
    /// Scratch reference shared by refreshItem, freshOneItem and AddPartner; it holds the last item
    /// each of them touched.
    /// </summary>
    private Partnerinfo _Partnerinfo;
    /// <summary>
    /// Grid position of the selected item. AddPartner and refreshItem compare it with their running
    /// position, and addPartner uses it as the lower bound of ShowPartnerRange.
    /// </summary>
    public int m_selectIndex;
    //管理数量
    private int _indexCount;
    //个数
    public UILabel partnerlabel;

    /// <summary>
    /// 增援伙伴
    /// </summary>
    public GameObject AddRole;

    public GameObject grid0;
    public GameObject grid1;

    public GameObject BtnHandbook;

    /// <summary>
    /// Head that shows the current reinforcement partner in endless mode.
    /// </summary>
    public PartnerHead m_aidfriend;

    //富文本
    public UILabel LocksTxt;
    public UILabel Bettlelabel;
    /// <summary>
    /// Slide tween that setTP plays forward or in reverse.
    /// </summary>
    public TweenPosition TP;
    public GameObject m_ViewCamera;

    //置顶按钮
    public UIEventListener btnBack;
    public UIButton btnAid;
    public UIEventListener btnEquipment;
    public UIEventListener btnSkill;
    public UIEventListener btnUpgrade;
    public UIEventListener btnSmelt;
    public UIEventListener btnStrengthen;
    public UIEventListener btnComposite;
    public UIEventListener btnOverSell;
    public UIEventListener btnBattle;
    public UIEventListener btnQBubbleSort;
    public UIEventListener btnLBubbleSort;

    public UIEventListener btnMainRole;
    public UIEventListener btnPet1;
    public UIEventListener btnPet2;
    public UIEventListener btnPet3;
    public UIEventListener btnPet4;

    /// <summary>
    /// Head for the main role, filled in initPartnelhead.
    /// </summary>
    public PartnerHead m_MainRole;
    public GameObject m_parent;

    /// <summary>
    /// Set by setBettle from the selected role, and reset by ReinforcementUp. s2c_CommonUp and
    /// s2c_ReplacePetToFormation act only when it holds the mode they expect.
    /// </summary>
    private FormationType _FtType;

    /// <summary>
    /// Number of filled partner slots in the lineup, from 0 to 4. SetPetData recounts it and
    /// CommonUp advances it as a head is filled.
    /// </summary>
    public int m_formationNum;

    /// <summary>
    /// myCenterControl is what the Center methods call to scroll an item to the middle.
    /// m_CenterControl reports the newly centered item through onModified, which Start wires to
    /// OnModified.
    /// </summary>
    public CenterControl myCenterControl;
    public CenterControl m_CenterControl;
    //Griditems
    public GameObject m_Griditem;

    /// <summary>
    /// Set by SellPet; while it is true, OverSell_Click returns without opening another sell
    /// dialog.
    /// </summary>
    public bool selling;

    //移动最后一个
    public bool SetEnd;

    //难度
    public UILabel m_DifficultyLabel;

    //补充说明
    public UILabel m_MsgLabel;

    /// <summary>
    /// Overlay that switches Role_Click from centering the list to swapping the clicked lineup
    /// slot.
    /// </summary>
    public GameObject m_Mengban;

    //增援
    public UILabel m_Reinforcement;
    /// <summary>
    /// Written by setReinforcementType and read by aidFriend to choose between removing and setting
    /// the reinforcement.
    /// </summary>
    private ReinforcementType _RFType;




    private int leftnum;
    /// <summary>
    /// Set when a new reinforcement has to wait until the old one's exit animation ends;
    /// reinforcementoperationsequence then shows the new one and clears it.
    /// </summary>
    private bool aiddown = false;

    //排序
    public List<GameObject> mGridObj = new List<GameObject>();
    //选择
    public int selectIndex = -1;
    /// <summary>
    /// Lets AddPartner apply the selection only once per rebuild. Open and OnModified set it back
    /// to true.
    /// </summary>
    public bool setSelect = true;
    //ST
    private bool isQAse = true;
    private bool isLAse = true;
    public int unformationindex = -1;
    public int unformationBindex = -1;


    /// <summary>
    /// 与第一个位置交换信息
    /// </summary>
    public static int operatingstep = -1;

    /// <summary>
    /// Incoming and outgoing role indexes of a server-confirmed replace. s2c_ReplacePetToFormation
    /// sets them and operationover resets them to -1.
    /// </summary>
    public static int inRoleIndex = -1;
    public static int outRoleIndex = -1;
    /// <summary>
    /// Backing value for the changeformationover property.
    /// </summary>
    private bool ChangeFormationOver = true;
    //主角类型
    public static PartnerPanelType m_paneltype;

    /// <summary>
    /// Head slot being vacated. CommonDown records it and CommonUp reuses it when all four slots
    /// are full.
    /// </summary>
    public int outpos = -1;
    /// <summary>
    /// Reinforcement index that aidFriend saw before asking for a new reinforcement. When it is not
    /// -1, the reply first animates the old reinforcement out.
    /// </summary>
    private int aidRoleIdx = -1;
    /// <summary>
    /// Reason a reinforcement removal was requested. 2 means a lineup add or replace must follow in
    /// s2c_ReplacePetOutFormation, 1 means removal only; it is reset to -1 after the reply.
    /// </summary>
    private int outformation = -1;
    /// <summary>
    /// Role pair saved by ChangePartner1-4 for the replace that follows a reinforcement removal.
    /// </summary>
    private int inIndex = -1;
    private int outIndex = -1;

    /// <summary>
    /// Label on the sort button, looked up in Awake; Start and BubbleSort_Click write to it.
    /// </summary>
    private UILabel sortTxt;
    /// <summary>
    /// Picks which sort the next click runs: true runs the quality sort, false runs the level sort.
    /// </summary>
    private bool QOrLSort =true;
	public Sprite_VipIcon vipicon;

    //加载场景范围控制
    public sRange ShowPartnerRange = new sRange();
    /// <summary>
    /// Caps how many grid items addPartner marks for showing their actor.
    /// </summary>
    public int MAX_PartnerShowNum =5;
    public Transform accountRoot;
    /// <summary>
    /// Whether the scene map was active before createMap hid it, so destroyMap can restore it.
    /// </summary>
    private bool sceneMapActive = false;
    /// <summary>
    /// Panel that opened this one, used by Back_Click to decide where to return.
    /// </summary>
    private static ePanelType backPanelType;
    private string mapId = string.Empty;

    /// <summary>
    /// Editor context-menu action that links accountRoot to the child transform named AccountRoot.
    /// </summary>
    [ContextMenu("MyReset")]
    private void MyReset()
    {
        this.accountRoot = this.transform.Find("AccountRoot");
    }

    /// <summary>
    /// Hides the current scene map after recording whether it was active, then adds the named
    /// backdrop map. destroyMap undoes both steps, so each call here needs a matching destroyMap.
    /// </summary>
    private void createMap(string id)
    {
        this.sceneMapActive = ((Component) Game2D.SceneController.instance.scene.map).gameObject.activeSelf;
        ((Component) Game2D.SceneController.instance.scene.map).gameObject.SetActive(false);
        this.mapId = id;
        SceneManager.instance.AddMap(id, false);
    }

    private void destroyMap()
    {
        // Does nothing when there is no scene. The old map's visibility is restored only if that
        // map still exists.
        if (SceneManager.instance.scene != null)
        {
            SceneManager.instance.RemoveMap(this.mapId);
            this.mapId = string.Empty;
            if (Game2D.SceneController.instance.scene.map != null)
            {
                ((Component) Game2D.SceneController.instance.scene.map).gameObject.SetActive(this.sceneMapActive);
            }
        }
    }

    /// <summary>
    /// Records the calling panel before showing this one, then hides the caller so Back_Click can
    /// bring it back. With the default UnknownPanel, Back_Click falls through to MainPanel.
    /// </summary>
    public static void OpenPanel(ePanelType paneltype = ePanelType.UnknownPanel)
    {
        backPanelType = paneltype;
        UIManager.Instance.ShowPanel(ePanelType.PartnerPanel);
        UIManager.Instance.SetPanelActive(backPanelType, false);
    }

    void Awake()
    {
        // Heads are reset here, before Start or Open assign them roles. sortTxt must be found here
        // because Start writes to it.
        Bettlelabel.text = Language.Lang(1570472);
        _FtType = FormationType.FT_OffFormation;
        for (int i = 0; i < m_PartnerHeadList.Count; i++)
        {
            m_PartnerHeadList[i].initWidow();
        }
        m_MainRole.initWidow();

        AddRole.SetActive(false);
        BtnHandbook.SetActive(true);

        sortTxt = btnLBubbleSort.transform.FindComponent<UILabel>("Mid_Txt");
        vipicon.FlashVip(Account.instance.VipInfo.VipLevel);
        LocksTxt.text = Language.Lang(1000001193, 50);
    }

    void Start()
    {
        InitNewIcon();
        // The menu buttons use +=, while the role heads use =, which replaces any handler set
        // before. Unity calls Start only once per component, so these subscriptions are not
        // repeated.
        btnStrengthen.onClick += Strengthen_Click;
        btnUpgrade.onClick += Upgrade_Click;
        btnComposite.onClick += Composite_Click;
        btnOverSell.onClick += OverSell_Click;
        btnLBubbleSort.onClick += BubbleSort_Click;
        m_CenterControl.onModified = OnModified;
        btnMainRole.onClick = Role_Click;
        btnPet1.onClick = Role_Click;
        btnPet2.onClick = Role_Click;
        btnPet3.onClick = Role_Click;
        btnPet4.onClick = Role_Click;
        sortTxt.text = Language.Lang(1510005);
        // Shows the friendship, gem and gold counters under accountRoot.
        UICount.Show(accountRoot, new UICountType[]
                {                                
                    UICountType.Friendship,
                    UICountType.Gem,
                    UICountType.Gold,
                });
    }

    /// <summary>
    /// Static flag that outlives the panel. InitNewIcon shows the marker only when it is true, and
    /// OnClick_Handbook clears it.
    /// </summary>
    public static bool NewDebris = false;

    void InitNewIcon()
    {
        if(NewDebris)
        {
            NewDebrisIcon = NewDebris;
        }
    }
    /// <summary>
    /// Setter-only property that shows or hides the newDebris sprite.
    /// </summary>
    public bool NewDebrisIcon
    {
        set
        {
            if(value)
            {
                newDebris.gameObject.SetActive(true);
            }
            else
            {
                newDebris.gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Called by m_CenterControl when a different item comes to the centre. The global selection is
    /// written before the early return, so it always matches the centered item.
    /// </summary>
    private void OnModified(PartnerData ptData)
    {
        GameClient.instance.m_selectRoleIdx = ptData.m_ID;
        // Re-centering the same role skips the formation, reinforcement and comb updates below.
        if (ptData.m_ID == selectIndex)
        {
            return;
        }
        selectIndex = ptData.m_ID;
        setSelect = true;
        Debug.Log("伙伴索引： " + ptData.m_ID + " 伙伴ID: " + ptData.m_RoleID);
        setBettle(ptData.m_inFormation);
        setReinforcementType(ptData.m_ID);
        m_selectIndex = ptData.m_index;


        PartnerComb panel = UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb) as PartnerComb;

        // In combine or strengthen mode with the comb panel visible, the role is passed to it.
        // When roleIdx1 starts at -1 the first test is skipped and the second stores this role as
        // roleIdx1 before adding it; otherwise the first test adds it.
        if (GameClient.instance.mPartnerType == PartnerType.Combine)
        {
            if (panel != null && panel.hasHid == false)
            {
                if (panel.roleIdx1 != -1)
                {
                    Role dr = Account.instance.mPlayer.getRoleByIdx(ptData.m_ID);
                    panel.addModifPartnerHead(dr);
                }
                if (panel.roleIdx1 == -1)
                {
                    panel.roleIdx1 = ptData.m_ID;
                    Role dr = Account.instance.mPlayer.getRoleByIdx(panel.roleIdx1);
                    panel.addModifPartnerHead(dr);
                }
            }
        }
        
        if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
        {
            if (panel != null && panel.hasHid == false)
            {
                Role dr = Account.instance.mPlayer.getRoleByIdx(ptData.m_ID);

                if (panel.roleIdx1 != -1)
                {
                    panel.addModifPartnerHead(dr);
                }
                if (panel.roleIdx1 == -1)
                {
                    panel.roleIdx1 = ptData.m_ID;
                    panel.addModifPartnerHead(dr);
                }
            }
        }

        
    }

    /// <summary>
    /// Message-box callback that opens the partner and equipment tab of the shop; the result string
    /// is ignored.
    /// </summary>
    private void GoToShop(string result)
    {
        ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        shopPanel.ShowSub(Goods.SubShopType.PartnerAndEquip, 1);
    }


    
    //排序数据
    public void setPartnerindex()
    {
        // Each head stores its slot number 0-3, which Role_Click uses to pick ChangePartner1-4.
        // The list must have at least four heads.
        m_PartnerHeadList[0].mIndex = 0;
        m_PartnerHeadList[1].mIndex = 1;
        m_PartnerHeadList[2].mIndex = 2;
        m_PartnerHeadList[3].mIndex = 3;
    }

    public void CloseMengban()
    {
        changeformationover = true;
        this.m_Mengban.SetActive(false);
    }

    /// <summary>
    /// 返回
    /// </summary>
    public void Back_Click()
    {
        // Goes back to the home scene and closes this panel and any open comb or chat panel, then
        // reopens the screen that backPanelType names.
        SceneManager.instance.FlashHomeScene();
        UIManager.Instance.ClosePanel(ePanelType.PartnerPanel);

        if (UIManager.Instance.hasPanel(ePanelType.Panel_PartnerComb))
        {
            UIManager.Instance.ClosePanel(ePanelType.Panel_PartnerComb);
        }

        if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
        {
            UIManager.Instance.ClosePanel(ePanelType.ChatPanel);
        }

        // A chapter caller gets MainPanel created but kept inactive under the reopened chapter.
        // Battle-fail and arena callers get their panels reactivated with MainPanel hidden.
        if (backPanelType == ePanelType.ChapterPanel)
        {
            UIManager.Instance.ShowPanel(ePanelType.MainPanel);
            UIManager.Instance.SetPanelActive(ePanelType.MainPanel, false);
            ChapterPanel.OpenPanel();
        }
        else if (backPanelType == ePanelType.BattleFailHelpPanel)
        {
            UIManager.Instance.ShowPanel(ePanelType.BattleFailHelpPanel);
            UIManager.Instance.SetPanelActive(ePanelType.BattlePanel, true);
            UIManager.Instance.SetPanelActive(ePanelType.MainPanel, false);
        }
        else if (backPanelType == ePanelType.ArenaPanel)
        {
            UIManager.Instance.SetPanelActive(backPanelType, true);
            UIManager.Instance.SetPanelActive(ePanelType.MainPanel, false);
        }
        else if (backPanelType == ePanelType.InfinitePanel)
        {
            UIManager.Instance.SetPanelActive(backPanelType, true);
            UIManager.Instance.SetPanelActive(ePanelType.MainPanel, false);

            if (InfinitePanel.InfiniteId == 5002)//进入试炼神殿的引导
            {
                GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Infinite_ShiLian);
            }
        }
        else
        {
            UIManager.Instance.ShowPanel(ePanelType.MainPanel);
        }
        // Cleared so that a later open without a caller returns to MainPanel.
        backPanelType = ePanelType.UnknownPanel;
        Account.instance.clearNewPetList();
    }

    public void Examine_Click()
    {
        // Acts only when the player has no pets, offering the shop through GoToShop.
        if (Account.instance.mPlayer.mPetNum > 0)
        {
        }
        else
        {
            MsgBox.Show(1510083, new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(GoToShop));
        }
    }

    //分解
    public void Smelt_Click()
    {
        // Checks run in order and the first one that fails shows its message and stops. They
        // reject the main role, a level-1 partner, a partner in the lineup or reinforcement, a
        // partner with a society link, a full bag, and a partner that still carries star stones.
        // When no role is selected, nothing happens.
        Role role = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        if (role != null)
        {
            if (role.mRoleTye == ERoleType.ERT_MainRole)
            {
                MsgBox.Show(Language.Lang(1000000962), new OneParamCallback<string>(MsgBox.Null));
                return;
            }
            else if (role.mLevel == 1)
            {
                MsgBox.Show(1571069, new OneParamCallback<string>(MsgBox.Null));
                return;
            }
            else if (role.mInFormation || Account.instance.mPlayer.mReinforcementPetDisplayPos == role.mIndex)
            {
                MsgBox.Show(Language.Lang(1000000961), new OneParamCallback<string>(MsgBox.Null));
                return;
            }
            else if (role.mSocietyGuid != 0)
            {
                MsgBox.Show(1571071, new OneParamCallback<string>(MsgBox.Null));
                return;
            }
			else if(BagManager.Instance.checkBagLimit(3))
			{
                // When the bag check with argument 3 fails, the player can open the role bag
                // through openBagPanel or dismiss the message.
                MsgBox.Show(1571070, new OneParamCallback<string>(openBagPanel), Language.Lang(1570262), new OneParamCallback<string>(MsgBox.Null),  Language.Lang(1570250));
				return;
			}
            else if (role.GetStarStoneCount() > 0)
            {
                // Instead of smelting, offers to remove the star stones. Smelting needs a second
                // click after they are removed.
                MsgBox.Show(1571027, new OneParamCallback<string>(Delegate_OneKeyTakeOffStarStone), Language.Lang(1570755));
                return;
            }
            else
            {
                SmeltPanel panel = UIManager.Instance.ShowPanel(ePanelType.SmeltPanel) as SmeltPanel;
                panel.Init(role);
            }
        }
    }
    /// <summary>
    /// Reads the selected role again when the confirm button fires. The message is shown even if no
    /// role is found.
    /// </summary>
    private void Delegate_OneKeyTakeOffStarStone(string result)
    {
        Role role = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        if (role != null)
        {
            role.OneKeyTakeOffStarStone();
        }
        MsgPopPanel.PopMsg(Language.Lang(1571046));
    }

	/// <summary>
	/// Opens the multi-role info panel for the main role, used from the full-bag message.
	/// </summary>
	private void openBagPanel(string result)
	{
		if (Account.instance.mPlayer != null)
		{
			RolesInfoPanel.OpenPanelFromOther(eRolesInfoPanelType.MultipleRole,Account.instance.mPlayer.getMainRole());
		}
	}

    //装备
    public void Equipment_Click()
    {
        // While the equip function is locked, the message names the task that unlocks it.
        if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_PartnerEquip))
        {
            MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_PartnerEquip).nameId)), new OneParamCallback<string>(MsgBox.Null));
            return;
        }
        // The panel is hidden rather than closed, so the backdrop map and list stay in place and
        // RolesInfoPanel can return to PartnerPanel.
        RolesInfoPanel.Show(eRolesInfoPanelType.SingleRole,Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx), ePanelType.PartnerPanel);
        this.gameObject.SetActive(false);
    }




    public void Skill_Click()
    {
        // The main role goes to the skill panel. Any other role opens RolesInfoPanel on tab 1 and
        // hides this panel.
        Role rr = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        if (rr.mRoleTye == ERoleType.ERT_MainRole)
        {
            SkillPanel.OpenPanel(ePanelType.PartnerPanel);
        }
        else
        {
            RolesInfoPanel.Show(eRolesInfoPanelType.SingleRole, Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx), ePanelType.PartnerPanel,1);
            this.gameObject.SetActive(false);
        }
    }

    private void Strengthen_Click(GameObject go)
    {
        // Checks run in order: the function unlock, guide step (7, 3), then ownership. A non-main
        // role whose owner GUID is not this account is rejected.
        if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_PartnerStrength))
        {
            MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_PartnerStrength).nameId)), new OneParamCallback<string>(MsgBox.Null));
            return;
        }
        if (!InitGame.instance.CheckStep(7, 3))
        {
            MsgBox.Show(Language.Lang(1571074), new OneParamCallback<string>(MsgBox.Null));
            return;
        }
        Role prole = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);

        if (prole.mOwnerGuid != Account.instance.mAccountGUID && prole.mRoleTye != ERoleType.ERT_MainRole)
        {
            MsgBox.Show(1570792, new OneParamCallback<string>(MsgBox.Null));
            return;
        }
        PartnerStrengthPanel panel = UIManager.Instance.ShowPanel(ePanelType.PartnerStrengthPanel) as PartnerStrengthPanel;
        panel.Init(prole);
        panel.showPanel = type;
        UIManager.Instance.SetPanelActive(type, false);
       
    }

    private void Upgrade_Click(GameObject go)
    {
        // The main role is turned away first. A partner must then be at a lower level than the
        // main role: with a main role at level 30, a level-30 partner is rejected and a level-29
        // partner passes.
        Role role = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        if (role.mRoleTye == ERoleType.ERT_MainRole)
        {
            //升级主角
            MsgManager.Instance.ShowPopMsg(1571032);
            return;
        }

        //同级不能吃
        if (role.mLevel >= Account.instance.mPlayer.getMainRole().mLevel)
        {
            MsgManager.Instance.ShowPopMsg(1571033);
            return;
        }
        if (role.mOwnerGuid != Account.instance.mAccountGUID && role.mRoleTye != ERoleType.ERT_MainRole)
        {
            MsgPopPanel.PopMsg(Language.Lang(1571033));
            return;
        }
              

        // Roles of type ERT_Max send a feed request and show the loading layer; all other roles
        // open the upgrade panel.
        if (role.mRoleTye == ERoleType.ERT_MainRole || role.mRoleTye == ERoleType.ERT_Max)
        {
            //升级主角
            C2S_FeedInfo SPAdd = new C2S_FeedInfo();
            UnityNetWork.instance.SendRPC(SPAdd);
            ShieldingPanel.ShowLoadingLayer(true);
        }
        else
        {
            PartnerUpgradePanel panel = UIManager.Instance.ShowPanel(ePanelType.PartnerUpgradePanel) as PartnerUpgradePanel;
            panel.Init();
            panel.showPanel = type;
            UIManager.Instance.SetPanelActive(type, false);
            //升级伙伴
        }
    }



    public void onClick_Aid()
    {
        // Toggles the reinforcement. If the selected role is the current reinforcement it is
        // removed. Otherwise it is added, unless it is the main role or already in the lineup.
        Role role = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        if (Account.instance.mPlayer.mReinforcementPetDisplayPos != role.mIndex)
        {
            if (role.mIndex == (Account.instance.mPlayer.getMainRole().mIndex))
            {
                MsgPopPanel.PopMsg(Language.Lang(1570886));
            }
            else if (role.mInFormation)
            {
                MsgPopPanel.PopMsg(Language.Lang(1570887));
            }
            else
            {
                PetCall.Instance.PetReinforcementInFormation(role.mIndex);
            }
        }
        else
        {
            PetCall.Instance.PetReinforcementOutFormation(Account.instance.mPlayer.mReinforcementPetDisplayPos);
        }
    }

    public void setTP(bool show)
    {
        // true plays the tween in reverse and false plays it forward.
        if (show)
        {
            TP.PlayReverse();
        }
        else
        {
            TP.PlayForward();
        }

    }

    /// <summary>
    /// 图鉴
    /// </summary>

    public void OnClick_Handbook()
    {
        // Clears the new-debris marker, hides this panel and any comb panel, then opens the
        // collection panel with PartnerPanel as its return target.
        NewDebris = false;
        NewDebrisIcon = NewDebris;
        this.gameObject.SetActive(false);

        if (UIManager.Instance.hasPanel(ePanelType.Panel_PartnerComb))
        {
            UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb).gameObject.SetActive(false);
        }
        ColleaguePanel.OpenPanel(ePanelType.PartnerPanel);
        ShieldingPanel.ShowLoadingLayer(true);
    }

   

    /// <summary>
    /// 合成
    /// </summary>
    /// <param name="go"></param>
    private void Composite_Click(GameObject go)
    {
        // Checks run in this order: a role exists, ownership, guide step (8, 4), then material
        // rules. A partner must be outside the lineup and reinforcement, must have a colleague
        // entry, and its quality must need more than zero materials. The main role needs a combine
        // entry for its job and quality.
        Role role = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        if (role == null)
        {
            return;
        }

        if (role.mOwnerGuid != Account.instance.mAccountGUID && role.mRoleTye != ERoleType.ERT_MainRole)
        {
            MsgBox.Show(1570792, new OneParamCallback<string>(MsgBox.Null));
            return;
        }

        if (!InitGame.instance.CheckStep(8, 4))
        {
            MsgBox.Show(Language.Lang(1571074), new OneParamCallback<string>(MsgBox.Null));
            return;
        }

        int aiIndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;

        if (role == null)
        {
            return;
        }
        // Quality is read for every role but used only on the main-role path.
        int quality = (int)role.getRoleBaseValue(AttrType.AT_Quality);

        if (role.mRoleTye != ERoleType.ERT_MainRole)
        {
            if (role.mInFormation || aiIndex == role.mIndex)
            {
                MsgManager.Instance.ShowPopMsg(1570759);
                return;
            }
            Colleague colleague = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
            if (colleague == null)
            {
                return;
            }
            int stuffNum = RoleCombineManager.Instance.GetPetStuffNumByQuality((eQuality)colleague.Quality);
            if (stuffNum <= 0)
            {
                MsgManager.Instance.ShowPopMsg(1570760);
                return;
            }
        }
        else
        {
            RoleCombInfo roleCombInfo = RoleCombineManager.Instance.GetRoleCombInfo((int)role.mJob, (eQuality)quality);
            if (roleCombInfo == null)
            {
                MsgManager.Instance.ShowPopMsg(1570760);
                return;
            }
        }
        // combineindex is recorded so that the next Open centres the grid on this role through
        // CenterByIndex.
        GameClient.instance.combineindex = GameClient.instance.m_selectRoleIdx;
        UIManager.Instance.ClosePanel(ePanelType.PartnerPanel);
        PetCombinePanel.Show(role);
    }

    /// <summary>
    /// 快速出售
    /// </summary>
    /// <param name="go"></param>
    private void OverSell_Click(GameObject go)
    {
        // Checks run in order: unlock, a pending sale, the reinforcement slot, a missing role,
        // ownership, then lineup membership. Only a role that passes all of them gets the sell
        // confirmation.
        if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_PartnerSell))
        {
            MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_PartnerSell).nameId)), new OneParamCallback<string>(MsgBox.Null));
            return;
        }
        if (selling)
        {
            return;
        }

        int aiIndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;

        
        if (GameClient.instance.m_selectRoleIdx == aiIndex)
        {
            MsgBox.Show(1510045, new OneParamCallback<string>(MsgBox.Null));
            return;
        }
        Role role = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        if (role == null)
        {
            Debug.Log("删除的角色不存在：" + GameClient.instance.m_selectRoleIdx);
            return;
        }

        if (role.mOwnerGuid != Account.instance.mAccountGUID && role.mRoleTye != ERoleType.ERT_MainRole)
        {
            MsgBox.Show(1570792, new OneParamCallback<string>(MsgBox.Null));
            return;
        }

        if (role != null)
        {
            if (role.mInFormation)
            {
                MsgBox.Show(1510045, new OneParamCallback<string>(MsgBox.Null));
            }
            else
            {
                PetData petData = PetCache.instance.GetPetData(role.mRoleID, role.mLevel);
                string roleName = role.mName;

                // The confirmation shows the role's name, the label for its sell currency
                // (ConstantManager.mSellType indexed by sellType) and the sell amount from
                // PetCache for its ID and level. Confirming calls SellPet.
                MsgBox.Show(1500017,null, new OneParamCallback<string>(SellPet), roleName, ConstantManager.Instance.mSellType[petData.sellType], petData.sellMoney);
            }
        }
        else
        {
            MsgBox.Show(1510080, new OneParamCallback<string>(MsgBox.Null));
        }

    }

    private void SellPet(string ok)
    {
        // The flag is set before the request, so repeated taps cannot open more dialogs.
        selling = true;
        PetCall.Instance.SellPet(GameClient.instance.m_selectRoleIdx);
    }


    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="go"></param>
    private void BubbleSort_Click(GameObject go)
    {
        // Alternates between the quality and level sorts. After Open both direction flags are
        // false, so the first click sorts quality descending. The second sorts level ascending,
        // because the quality sort set isLAse back to true; from then on, each sort finds its flag
        // set back to true and sorts ascending.
        if (QOrLSort)
        {
            sortTxt.text = Language.Lang(1510006);
            QBubbleSort_Click(go);
        }
        else
        {
            sortTxt.text = Language.Lang(1510005);
            LBubbleSort_Click(go);
        }

        QOrLSort = !QOrLSort;
    }
    /// <summary>
    /// Flips the quality direction, sets the level direction back to ascending, reorders
    /// PartnerList and then redraws the existing items.
    /// </summary>
    private void QBubbleSort_Click(GameObject go)
    {
        _indexCount = 0;
        isLAse = true;
        if (isQAse)
        {
            isQAse = false;
            PartnerList.Instance.QualityAscSort();
            refreshPartner();
        }
        else
        {
            isQAse = true;
            PartnerList.Instance.QualityDescSort();
            refreshPartner();
        }
    }
    /// <summary>
    /// Same as the quality sort, with the roles of the two flags swapped.
    /// </summary>
    private void LBubbleSort_Click(GameObject go)
    {
        _indexCount = 0;
        isQAse = true;
        if (isLAse)
        {
            isLAse = false;
            PartnerList.Instance.LevelAscSort();
            refreshPartner();
        }
        else
        {
            isLAse = true;
            PartnerList.Instance.LevelDescSort();
            refreshPartner();
        }
    }

    public void refreshPartner()
    {

        // Existing grid items are reused, not recreated. m_RoleIdx is rewritten in the new list
        // order, so after a sort an ID maps to its new position.
        GameClient.instance.m_RoleIdx.Clear();

        _indexCount = 0;
        for (int i = 0; i < PartnerList.Instance.getPartnerData().Count; i++)
        {
            // An item keeps its actor only if its list position lies in ShowPartnerRange.
            this.refreshItem(PartnerList.Instance.getPartnerData()[i], (i >= this.ShowPartnerRange.min &&
                 i <= this.ShowPartnerRange.max));

            // The map records the list position i, but refreshItem writes to
            // mGridObj[data.m_index]. The two agree only when each entry's m_index equals its
            // position in the list.
            GameClient.instance.m_RoleIdx[PartnerList.Instance.getPartnerData()[i].m_ID] = _indexCount;

            _indexCount++;
        }


        m_Grid.repositionNow = true;
        // Centering waits 0.2 s so the grid can reposition first.
        Invoke("CenterObj", 0.2f);
    }

    //刷新列表显示
    public void refreshItem(PartnerData data, bool ShowPartner = true)
    {
        // Entries whose m_index is beyond the grid are skipped, so they are not shown.
        if (data.m_index < mGridObj.Count)
        {
            // The caller advances _indexCount after this call, so it still equals the entry's list
            // position. The selection follows the position m_selectIndex, so after a sort it moves
            // to whichever role now sits there.
            if (_indexCount == m_selectIndex)
            {
                GameClient.instance.m_selectRoleIdx = data.m_ID;
            }

            _Partnerinfo = mGridObj[data.m_index].GetComponent<Partnerinfo>();
            _Partnerinfo.setData(data, ShowPartner);
        }
    }

    //刷新伙伴的信息
    public void freshOneItem(PartnerData data)
    {
        // Every item holding this ID is updated. The new data takes over the item's existing
        // m_index, so the item stays in its grid position.
        for (int i = 0; i < mGridObj.Count; i++)
        {
            _Partnerinfo = mGridObj[i].GetComponent<Partnerinfo>();
            if (_Partnerinfo.m_PtData.m_ID == data.m_ID)
            {
                data.m_index = _Partnerinfo.m_PtData.m_index;
                _Partnerinfo.setData(data, true);
            }
        }
    }



    //清理列表
    public void ClearActivedChild(GameObject target)
    {
        //有数量增加可能需要判断和全部情况一样多的个数
        int i = 0;
        // Unity's Destroy takes effect at the end of the frame, so childCount does not shrink
        // during this loop and every child is reached. mGridObj is cleared whatever target is
        // passed.
        for (i = 0; i < target.transform.childCount; i++)
        {
            GameObject goitem = target.transform.GetChild(i).gameObject;
            Destroy(goitem);

        }
        mGridObj.Clear();


    }


    private void clickRole(GameObject go)
    {
        // Click handler for grid items. Items with no Partnerinfo or no data are ignored;
        // otherwise the list centres on that role.
        Partnerinfo part = go.GetComponent<Partnerinfo>();
        if(part == null)
        {
            return;
        }
        if(part.m_PtData == null)
        {
            return;
        }
        CenterObj(part.m_PtData.m_ID);
    }
    //增加单个部队
    public void AddPartner(PartnerData data, bool bShowActor = true)
    {

        // The item is named after its list position and parented to the grid. Its local transform
        // is reset so the grid's reposition can place it.
        GameObject tmpgame = Instantiate(m_Item) as GameObject;
        tmpgame.name = _indexCount.ToString();
        tmpgame.transform.parent = m_Grid.transform;
        tmpgame.transform.localPosition = Vector3.zero;

        tmpgame.transform.localScale = Vector3.one;
        _Partnerinfo = tmpgame.GetComponent<Partnerinfo>();
        _Partnerinfo.setData(data, bShowActor);
        _Partnerinfo.setClickEvent(clickRole);
        // Only the first item at m_selectIndex after setSelect becomes true is selected and
        // centered; setSelect is then cleared.
        if (_indexCount == m_selectIndex)
        {
            if (setSelect == true)
            {
                setSelect = false;
                GameClient.instance.m_selectRoleIdx = data.m_ID;
                setBettle(data.m_inFormation);
                myCenterControl.CenterOn(tmpgame.transform);
            }
        }
        mGridObj.Add(tmpgame);
    }



    /// <summary>
    /// 变色 and 居中
    /// </summary>
    /// <param name="index"></param>
    public void setPartnerColor(int index)
    {

        // index is a grid position. The outer test passes once for each role mapped to that
        // position. For that role the comb panel, if any, gets it added, and the grid centres on
        // mGridObj[index]. For example, with {7:0, 3:1} and index 1, role 3 is added and item 1 is
        // centered.
        foreach (int idx in GameClient.instance.m_RoleIdx.Values)
        {
            if (index == idx)
            {
                PartnerComb panel = UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb) as PartnerComb;
                if (panel != null)
                {
                    foreach (int rid in GameClient.instance.m_RoleIdx.Keys)
                    {
                        if (GameClient.instance.m_RoleIdx[rid] == idx)
                        {
                            Role dr = Account.instance.mPlayer.getRoleByIdx(rid);
                            panel.addModifPartnerHead(dr);
                            break;
                        }
                    }
                }

                GameObject outparetn = mGridObj[index];
                myCenterControl.CenterOn(outparetn.transform);
            }
        }
    }





    //初始化伙伴列表
    public void initPartner()
    {
        // Rebuilds the list data and then the grid, and hides the loading layer that Open showed.
        PartnerList.Instance.initPartnerList();
        addPartner();
        ShieldingPanel.ShowLoadingLayer(false);
    }


    public void initPartnelhead()
    {
        // The main-role head is filled first, then the four lineup heads.
        _mainRole = Account.instance.mPlayer.getMainRole();
        m_MainRole.setVelue(_mainRole, PartnerHeadType.PHT_Main);
        SetPartnerHead();
    }





    public void SetMainInfo()
    {
        SetPartnerNum();
    }
    public void SetPartnerNum()
    {
        // The label shows count/cap in one NGUI colour tag while the count is below the cap, and
        // in another at or above it. For example, 12 of 50 uses the first tag.
        if(Account.instance.mPlayer.mPetNum < Account.instance.mMaxPetNum)
        {
            partnerlabel.text = string.Format(Language.Lang(1510003) + "[00FF00]{0}/{1}[-]", Account.instance.mPlayer.mPetNum, Account.instance.mMaxPetNum);            
        }
        else
        {
            partnerlabel.text = string.Format(Language.Lang(1510003) + "[C81E23]{0}/{1}[-]", Account.instance.mPlayer.mPetNum, Account.instance.mMaxPetNum);            
        }
        
    }




    //增加部队
    public void addPartner()
    {
        // 负责居中不穿帮。
        ShowPartnerRange.min = m_selectIndex;
        // For example, with 8 partners and a cap of 5 the range ends at 4, so with m_selectIndex 0
        // items 0-4 get actors. If m_selectIndex is 6, the start is past the end and no item is
        // marked for its actor.
        ShowPartnerRange.max= (PartnerList.Instance.getPartnerData().Count <=MAX_PartnerShowNum? PartnerList.Instance.getPartnerData().Count:MAX_PartnerShowNum)-1;
        // The map and the grid are both emptied before the rebuild, and _indexCount restarts at 0
        // so item names and map values count from zero.
        GameClient.instance.m_RoleIdx.Clear();
        ClearActivedChild(m_Griditem);
        _indexCount = 0;
        for (int i = 0; i < PartnerList.Instance.getPartnerData().Count; i++)
        {
            this.AddPartner(PartnerList.Instance.getPartnerData()[i],(i >= this.ShowPartnerRange.min &&
                i <= this.ShowPartnerRange.max));
            GameClient.instance.m_RoleIdx[PartnerList.Instance.getPartnerData()[i].m_ID] = _indexCount;
            _indexCount++;
        }
        // Asks the NGUI grid to lay out its children on its next update.
        m_Grid.repositionNow = true;
    }

    public void FlashShowPartner()
    {
        // Updates each item's actor visibility from ShowPartnerRange without rebuilding. The item
        // is found by the entry's m_index.
        for (int i = 0; i < PartnerList.Instance.getPartnerData().Count; i++)
        {
            PartnerData pd = PartnerList.Instance.getPartnerData()[i];
            mGridObj[pd.m_index].GetComponent<Partnerinfo>().FlashActor((i >= this.ShowPartnerRange.min &&
                i <= this.ShowPartnerRange.max));
        }
    
    }


    public override void Open()
    {
        base.Open();

        // The daytime check picks which of the two backdrop maps to load.
        if(Global.CheckDaytime())
        {
            createMap("Partner1");
        }
        else
        {
            createMap("Partner2");
        }

        // Both sort flags are reset so that the next sort click starts descending, as traced in
        // BubbleSort_Click.
        this.isLAse = this.isQAse = false;
        this.setSelect = true;
        SetMainInfo();
        setPartnerindex();
        m_Mengban.SetActive(false);
        Role rr = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        if (rr != null)
        {
            setBettle(rr.mInFormation);
        }
        // Endless mode shows the reinforcement head and aid button and hides every role-management
        // button.
        if (m_paneltype == PartnerPanelType.PT_Endless)
        {
            SetAddRole();
            btnAid.gameObject.SetActive(true);
            btnComposite.gameObject.SetActive(false);
            btnStrengthen.gameObject.SetActive(false);
            btnEquipment.gameObject.SetActive(false);
            btnSkill.gameObject.SetActive(false);
            btnUpgrade.gameObject.SetActive(false);
            btnSmelt.gameObject.SetActive(false);
            btnOverSell.gameObject.SetActive(false);
        }
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
        // The loading layer stays up until initPartner has rebuilt the grid.
        ShieldingPanel.ShowLoadingLayer(true);
        initPartner();
        initPartnelhead();
        ///居中到合成的角色
        if (GameClient.instance.combineindex != -1)
        {
            // Centering on the combined role waits 0.1 s for the grid layout.
            Invoke("CenterByIndex", 0.1f);
        }


        // The guide check runs after the grid has had time to settle.
        Invoke("CheckGuide", 0.2f);
    }

    public void showParterPanel()
    {
        // Rebuilds the grid, then after 0.1 s centres on the strengthened role.
        initPartner();

        Invoke("Centerstrengthbyindex", 0.1f);
    }

    public void Centerstrengthbyindex()
    {
        // If the strengthened role is still listed, it is centered, passed to setPartnerColor at
        // its grid position and made the selection, and strengthindex is cleared. Otherwise the
        // current selection is centered.
        if (GameClient.instance.m_RoleIdx.ContainsKey(GameClient.instance.strengthindex))
        {
            CenterObj(GameClient.instance.strengthindex);
            setPartnerColor(GameClient.instance.m_RoleIdx[GameClient.instance.strengthindex]);
            GameClient.instance.m_selectRoleIdx = GameClient.instance.strengthindex;
            GameClient.instance.strengthindex = -1;
        }
        else
        {
            CenterObj(GameClient.instance.m_selectRoleIdx);
        }
    }


    //合成后详情界面，是找到合成的角色并定位到他
    public void CenterByIndex()
    {
        // CenterObj(int) ignores an ID that is not in the map, so a stale combineindex is
        // harmless.
        CenterObj(GameClient.instance.combineindex);

        //重置combineindex索引为 -1、（快捷方式是界面跳转到这里跳转到的合成界面）
        GameClient.instance.combineindex = -1;

    }

    /// <summary>
    /// 检查引导状态
    /// </summary>
    private void CheckGuide()
    {
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Partner);
    }

    public void SetPartnerHeadNum()
    {
        // Recounts the lineup and updates locks and placeholders without touching the heads.
        SetPetData();
    }

    public override void Close()
    {
        base.Close();
        // Removes the backdrop map that Open added and restores the scene map.
        this.destroyMap();
        // Endless mode lasts for one opening and then falls back to normal.
        if(m_paneltype == PartnerPanelType.PT_Endless)
        {
            m_paneltype = PartnerPanelType.PT_Normal;
        }
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }

    }


    public static int addPetToFormation(int index)
    {
        // Puts index into the first lineup slot holding -1 and returns that slot, or returns -1
        // when every slot is taken. Only the local array is changed.
        for (int i = 0; i < Account.instance.mPlayer.mPetDisplayPos.Length; i++)
        {
            if (Account.instance.mPlayer.mPetDisplayPos[i] == -1)
            {
                Account.instance.mPlayer.mPetDisplayPos[i] = index;
                return i;
            }
        }
        return -1;
    }

    public void SetPetData()
    {
        // Only mCurMaxFormationRoleNum - 1 slots are scanned. Filled slots are packed into
        // BPartner: with a value of 4 and slot contents [5, -1, 9], where 5 and 9 resolve to
        // roles, BPartner gets roles 5 and 9 and m_formationNum becomes 2.
        m_formationNum = 0;
        for (int i = 0; i < Account.instance.mCurMaxFormationRoleNum - 1; i++)
        {
            if (Account.instance.mPlayer.getRoleByIdx(Account.instance.mPlayer.mPetDisplayPos[i]) != null)
            {
                BPartner[m_formationNum] = Account.instance.mPlayer.getRoleByIdx(Account.instance.mPlayer.mPetDisplayPos[i]);
                m_formationNum++;
            }
        }
        // A slot is locked when i is at or past mCurMaxFormationRoleNum - 1. A placeholder shows
        // for unlocked empty slots: with a value of 4 and two filled slots, only slot 2 shows a
        // placeholder and slot 3 is locked.
        for (int i = 0; i < m_PlaceholderList.Count; i++)
        {
            m_PartnerLockList[i].SetActive(i >= (Account.instance.mCurMaxFormationRoleNum - 1));
            m_PlaceholderList[i].gameObject.SetActive(i >= m_formationNum && i < Account.instance.mCurMaxFormationRoleNum - 1);
        }
    }



    /// <summary>
    /// 把选中的锁定
    /// </summary>
    public void CenterObj()
    {
        // Also run by name through Invoke, so renaming it breaks the delayed centering in
        // refreshPartner. Unlike CenterObj(int), it reads the map without checking the key, and
        // the Dictionary indexer throws if the selected ID is missing.
        if (GameClient.instance.m_selectRoleIdx < 0)
            return;

        int tmpindex = GameClient.instance.m_RoleIdx[GameClient.instance.m_selectRoleIdx];
        GameObject outparetn = mGridObj[tmpindex];
        myCenterControl.CenterOn(outparetn.transform);
    }


    public void CenterBFirst()
    {
        // Only the upper bound is checked before indexing the grid.
        if (PartnerList.Instance.getUnFormationBIndex() >= mGridObj.Count)
        {
            return;
        }
        GameObject outparetn = mGridObj[PartnerList.Instance.getUnFormationBIndex()];
        myCenterControl.CenterOn(outparetn.transform);
    }


    public void CenterFirst()
    {
        if (PartnerList.Instance.getUnFormationIndex() >= mGridObj.Count)
        {
            return;
        }
        GameObject outparetn = mGridObj[PartnerList.Instance.getUnFormationIndex()];
        myCenterControl.CenterOn(outparetn.transform);
    }

    public void CenterObj(int roleidx)
    {
        // An ID missing from the map leaves the list where it is.
        if(!GameClient.instance.m_RoleIdx.ContainsKey(roleidx))
        {
            return;
        }
        int tmpindex = GameClient.instance.m_RoleIdx[roleidx];
        GameObject outparetn = mGridObj[tmpindex];
        myCenterControl.CenterOn(outparetn.transform);
    }

    public void CenterObjByIndex(int gridIndex)
    {
        // Positions at or past the end are ignored.
        if(mGridObj.Count <= gridIndex)
        {
            return;
        }
        GameObject outparetn = mGridObj[gridIndex];
        myCenterControl.CenterOn(outparetn.transform);
    }

    public void CenterObjByRoleId(int roleId)
    {
        // Matches m_RoleID, not the role index m_ID, and centres on the first item that matches.
        for (int i = 0; i != mGridObj.Count; ++i)
        {
            Partnerinfo info = mGridObj[i].GetComponent<Partnerinfo>();
            if(info.m_PtData.m_RoleID == roleId)
            {
                myCenterControl.CenterOn(mGridObj[i].transform);
                break;
            }
        }
    }



    public void CenterEnd()
    {
        // Centres on the last item; the grid must not be empty.
        int tmpindex = mGridObj.Count;

        GameObject outparetn = mGridObj[(tmpindex - 1)];
        myCenterControl.CenterOn(outparetn.transform);
    }


    void Update()
    {
        // While SetEnd is set, waits for the grid to settle before centering on the last item.
        // With one pet it centres at once; with more, it waits until the second item's local x
        // reaches 300. The flag is then cleared, so this runs once.
        if (SetEnd)
        {
            if (Account.instance.mPlayer.mPetNum == 1)
            {
                SetEnd = false;
                CenterEnd();
            }

            if (Account.instance.mPlayer.mPetNum > 1)
            {
                if (mGridObj[1].transform.localPosition.x >= 300)
                {
                    SetEnd = false;
                    CenterEnd();
                }
            }
        }
    }


    public void MainRole_Click(GameObject go)
    {
        Debug.Log("主角");
        // Clicking the main role only closes the swap overlay.
        if (this.m_Mengban.activeSelf)
        {
            this.m_Mengban.SetActive(false);
            //改写其他5个伙伴没有的状态（解决上一个伙伴忽然出现在这个伙伴的属性界面）
        }
    }

    public void Role_Click(GameObject go)
    {

        // With the overlay up, the head's slot number picks the matching ChangePartner method.
        // Without it, the list centres on the head's role.
        if (this.m_Mengban.activeSelf)
        {
            PartnerHead itemidx = go.GetComponent<PartnerHead>();
            if (itemidx.mIndex == 0)
            {
                ChangePartner1();
            }
            if (itemidx.mIndex == 1)
            {
                ChangePartner2();
            }
            if (itemidx.mIndex == 2)
            {
                ChangePartner3();
            }
            if (itemidx.mIndex == 3)
            {
                ChangePartner4();
            }
        }
        else
        {
            PartnerHead partnerhead = go.GetComponent<PartnerHead>();
            if (partnerhead != null)
            {
                CenterObj(partnerhead.mId);
            }
        }
    }







    //-----------------------------部队交互

    //一套完整整个换下的操作



    //整体操作
    public void operationover()
    {
        // Clears the swap state and reloads the list data. The heads are rebuilt 0.1 s later
        // through Invoke, which is why SetPartnerHead must keep its name.
        operatingstep = -1;

        inRoleIndex = -1;

        outRoleIndex = -1;

        outpos = -1;

        leftnum = 0;

        PartnerList.Instance.initPartnerList();

        Invoke("SetPartnerHead", 0.1f);
    }

    //下去
    public void CommonDown(int pos)
    {
        // Records the slot being vacated and plays that head's exit animation. A pos outside 0-3
        // is recorded but plays nothing.
        outpos = pos;
        operatingstep = 1;
        switch (pos)
        {
            case 0:
                m_PartnerHeadList[0].playpos1up();
                break;
            case 1:
                m_PartnerHeadList[1].playpos2up();
                break;
            case 2:
                m_PartnerHeadList[2].playpos3up();
                break;
            case 3:
                m_PartnerHeadList[3].playpos4up();
                break;
        }
    }
    //上来
    public void CommonUp(int RoleIdx)
    {
        // -1 ends the operation. Otherwise operatingstep becomes 3 for a replace or 1 for an add.
        if (RoleIdx == -1)
        {
            operationover();
            return;
        }
        if (_FtType == FormationType.FT_Replace)
        {
            operatingstep = 3;
        }
        else
        {
            operatingstep = 1;
        }
        Role dr = Account.instance.mPlayer.getRoleByIdx(RoleIdx);
        // The role goes into the next empty head: with m_formationNum at 2, head 2 is filled and
        // the count becomes 3. When all four are full, the head at outpos is reused with the
        // fourth slot's entry animation and the count stays at 4.
        switch (m_formationNum)
        {
            case 0:
                m_PartnerHeadList[0].setVelue(dr, PartnerHeadType.PHT_Main);
                m_PartnerHeadList[0].playpos1down();
                m_formationNum = 1;
                break;
            case 1:
                m_PartnerHeadList[1].setVelue(dr, PartnerHeadType.PHT_Main);
                m_PartnerHeadList[1].playpos2down();
                m_formationNum = 2;
                break;
            case 2:
                m_PartnerHeadList[2].setVelue(dr, PartnerHeadType.PHT_Main);
                m_PartnerHeadList[2].playpos3down();
                m_formationNum = 3;
                break;
            case 3:
                m_PartnerHeadList[3].setVelue(dr, PartnerHeadType.PHT_Main);
                m_PartnerHeadList[3].playpos4down();
                m_formationNum = 4;
                break;
            case 4:
                m_PartnerHeadList[outpos].setVelue(dr, PartnerHeadType.PHT_Main);
                m_PartnerHeadList[outpos].playpos4down();
                m_formationNum = 4;
                break;
        }
    }

    //client to server
    public void c2s_CommonDown(int RoleIdx)
    {
        // Asks the server to remove this role from the lineup; s2c_CommonDown handles the reply.
        PetCall.Instance.RemovePetFromFormation(RoleIdx);
    }
    //s处理完下去以后回调c端
    public void s2c_CommonDown(int RoleIdx)
    {

        // -1 from the server ends the operation. Otherwise the grid item is marked as out of the
        // lineup and the head holding the role, if any, animates out.
        if (RoleIdx == -1)
        {
            operationover();
            return;
        }

        setPartnerOutformation(RoleIdx);

        for (int i = 0; i < m_PartnerHeadList.Count; i++)
        {
            if (m_PartnerHeadList[i].mId == RoleIdx)
            {
                CommonDown(i);
                return;        
            }
        }
    }
    //上去
    public void c2s_CommonUp(int RoleIdx)
    {
        // Sends the current selection with -1 as the outgoing role, meaning add without replacing.
        PetCall.Instance.AddPetToFormation(GameClient.instance.m_selectRoleIdx, -1);
    }
    //s向c回调
    public void s2c_CommonUp(int RoleIdx)
    {
        // The reply is applied only while _FtType is FT_OffFormation.
        if (_FtType == FormationType.FT_OffFormation)
        {
            CommonUp(RoleIdx);
            setPartnerInformation(RoleIdx);
        }
    }



    //换上
    public void c2s_ReplacePetToFormation(int inRoleIdx, int outRoleIdx)
    {
        // Asks the server to put inRoleIdx in and take outRoleIdx out.
        PetCall.Instance.AddPetToFormation(inRoleIdx, outRoleIdx);
    }
    //s的回调
    public void s2c_ReplacePetToFormation(int inRoleIdx, int outRoleIdx)
    {
        // Applied only in replace mode. The pair is stored, and the swap starts by animating the
        // outgoing role out.
        if (_FtType == FormationType.FT_Replace)
        {
            inRoleIndex = inRoleIdx;

            outRoleIndex = outRoleIdx;

            s2c_CommonDown(outRoleIdx);
        }
    }


    public bool changeformationover
    {
        get
        {
            return ChangeFormationOver;
        }

        set
        {
            ChangeFormationOver = value;
        }
    }


    public void AddPetToFormation()
    {
        // With no pets, offers the shop instead. Otherwise it opens the battle formation editor
        // and closes this panel.
        if (Account.instance.mPlayer.mPetNum <= 0)
        {
            MsgBox.Show(1510083, new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(GoToShop));
            return;
        }
        BattleFormationPanel.OpenPanel(ePanelType.PartnerPanel);

        UIManager.Instance.ClosePanel(ePanelType.PartnerPanel);
    }



    /// <summary>
    /// 设置出工伙伴
    /// </summary>
    public void SetPartnerHead()
    {
        // SetPetData runs first so that BPartner and m_formationNum are current. Heads return to
        // their home positions before being refilled.
        SetPetData();
        changeformationover = true;
        m_PartnerHeadList[0].setPosition(0);
        m_PartnerHeadList[1].setPosition(1);
        m_PartnerHeadList[2].setPosition(2);
        m_PartnerHeadList[3].setPosition(3);
        Role bettle = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        if (bettle != null)
        {
            setBettle(bettle.mInFormation);
        }
        else
        {
            setBettle(false);
        }
        // Heads 0 to m_formationNum - 1 get the packed lineup roles and the rest are reset. For
        // example, with a count of 2, heads 0 and 1 are filled and heads 2 and 3 are cleared.
        if (m_formationNum == 0)
        {
            m_PartnerHeadList[0].initWidow();
            m_PartnerHeadList[1].initWidow();
            m_PartnerHeadList[2].initWidow();
            m_PartnerHeadList[3].initWidow();
        }

        if (m_formationNum == 1)
        {
            m_PartnerHeadList[0].setVelue(BPartner[0], PartnerHeadType.PHT_Main);
            m_PartnerHeadList[1].initWidow();
            m_PartnerHeadList[2].initWidow();
            m_PartnerHeadList[3].initWidow();
        }

        if (m_formationNum == 2)
        {
            m_PartnerHeadList[0].setVelue(BPartner[0], PartnerHeadType.PHT_Main);
            m_PartnerHeadList[1].setVelue(BPartner[1], PartnerHeadType.PHT_Main);
            m_PartnerHeadList[2].initWidow();
            m_PartnerHeadList[3].initWidow();
        }
      
        if (m_formationNum == 3)
        {
            m_PartnerHeadList[0].setVelue(BPartner[0], PartnerHeadType.PHT_Main);
            m_PartnerHeadList[1].setVelue(BPartner[1], PartnerHeadType.PHT_Main);
            m_PartnerHeadList[2].setVelue(BPartner[2], PartnerHeadType.PHT_Main);
            m_PartnerHeadList[3].initWidow();
        }
        

       if (m_formationNum == 4)
        {
            m_PartnerHeadList[0].setVelue(BPartner[0], PartnerHeadType.PHT_Main);
            m_PartnerHeadList[1].setVelue(BPartner[1], PartnerHeadType.PHT_Main);
            m_PartnerHeadList[2].setVelue(BPartner[2], PartnerHeadType.PHT_Main);
            m_PartnerHeadList[3].setVelue(BPartner[3], PartnerHeadType.PHT_Main);
        }
    }
    //到队伍
    public void setPartnerOutformation(int RoleIdx)
    {
        // The grid item of a role that left the lineup shows as new if the account lists it as
        // newly added, and as unknown otherwise. A role missing from the map is only logged.
        if (GameClient.instance.m_RoleIdx.ContainsKey(RoleIdx))
        {
            int tmpindex = GameClient.instance.m_RoleIdx[RoleIdx];
            Partnerinfo pi = mGridObj[tmpindex].transform.GetComponent<Partnerinfo>();
            if (Account.instance.isNewAddPet(RoleIdx))
            {
                pi.setState(PartnerState.PTS_New);
            }
            else
            {
                pi.setState(PartnerState.PTS_Unknown);
            }
        }
        else
        {
            Debug.Log("角色索引没找到 " + RoleIdx);
        }
    }
    //出队
    public void setPartnerInformation(int RoleIdx)
    {
        // Marks the role's grid item as in the lineup. A role missing from the map is only logged.
        if (GameClient.instance.m_RoleIdx.ContainsKey(RoleIdx))
        {
            int tmpindex = GameClient.instance.m_RoleIdx[RoleIdx];
            Partnerinfo pi = mGridObj[tmpindex].transform.GetComponent<Partnerinfo>();
            pi.setState(PartnerState.PTS_InFormation);
        }
        else
        {
            Debug.Log("角色索引没找到 " + RoleIdx);
        }
    }




    /// <summary>
    /// 出工伙伴
    /// </summary>
    private void setBettle(bool InFormation)
    {

        // An out-of-lineup partner turns into a replacement once every unlocked lineup place is
        // filled, so the action button swaps one out instead of adding.
        if (InFormation)
        {
            _FtType = FormationType.FT_OffFormation;
        }
        else
        {
            _FtType = FormationType.FT_OnFormation;
            // For example, with mCurMaxFormationRoleNum at 4 there are three partner slots. An
            // out-of-lineup partner with m_formationNum at 3 gets FT_Replace; with 2 it gets
            // FT_OnFormation.
            if (m_formationNum >= Account.instance.mCurMaxFormationRoleNum - 1)
            {
                _FtType = FormationType.FT_Replace;
            }
        }
    }

    /// <summary>
    /// 变成第一伙伴
    /// </summary>
    public void ChangePartner1()
    {

        // Swaps the selected role into head 0. If the selected role is the reinforcement, it is
        // removed from the reinforcement first (outformation 2), and s2c_ReplacePetOutFormation
        // then finishes the swap with inIndex and outIndex. ChangePartner2-4 do the same for heads
        // 1-3.
        this.m_Mengban.SetActive(false);
        int tmAidndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;
        int exchangepos = m_PartnerHeadList[0].mId;
        if (tmAidndex == GameClient.instance.m_selectRoleIdx)
        {

            outformation = 2;
            inIndex = GameClient.instance.m_selectRoleIdx;
            outIndex = exchangepos;
            c2s_ReplacePetOutFormation(GameClient.instance.m_selectRoleIdx);
        }
        else
        {
            c2s_ReplacePetToFormation(GameClient.instance.m_selectRoleIdx, exchangepos);
        }
    }

    /// <summary>
    /// 变成第二伙伴
    /// </summary>
    public void ChangePartner2()
    {
        this.m_Mengban.SetActive(false);
        int tmAidndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;
        int exchangepos = m_PartnerHeadList[1].mId;

        if (tmAidndex == GameClient.instance.m_selectRoleIdx)
        {

            outformation = 2;
            inIndex = GameClient.instance.m_selectRoleIdx;
            outIndex = exchangepos;
            c2s_ReplacePetOutFormation(GameClient.instance.m_selectRoleIdx);
        }
        else
        {
            c2s_ReplacePetToFormation(GameClient.instance.m_selectRoleIdx, exchangepos);
        }
    }

    /// <summary>
    /// 变成第三伙伴
    /// </summary>
    public void ChangePartner3()
    {
        this.m_Mengban.SetActive(false);
        int tmAidndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;
        int exchangepos = m_PartnerHeadList[2].mId;
        if (tmAidndex == GameClient.instance.m_selectRoleIdx)
        {

            outformation = 2;
            inIndex = GameClient.instance.m_selectRoleIdx;
            outIndex = exchangepos;
            c2s_ReplacePetOutFormation(GameClient.instance.m_selectRoleIdx);
        }
        else
        {
            c2s_ReplacePetToFormation(GameClient.instance.m_selectRoleIdx, exchangepos);
        }
    }

    /// <summary>
    /// 变成第四伙伴
    /// </summary>
    public void ChangePartner4()
    {
        this.m_Mengban.SetActive(false);
        int tmAidndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;
        int exchangepos = m_PartnerHeadList[3].mId;
        if (tmAidndex == GameClient.instance.m_selectRoleIdx)
        {

            outformation = 2;
            inIndex = GameClient.instance.m_selectRoleIdx;
            outIndex = exchangepos;
            c2s_ReplacePetOutFormation(GameClient.instance.m_selectRoleIdx);
        }
        else
        {
            c2s_ReplacePetToFormation(GameClient.instance.m_selectRoleIdx, exchangepos);
        }
    }




    /// <summary>
    /// 判断是否在队伍里
    /// </summary>
    /// <param name="RoleIdx"></param>
    /// <returns></returns>
    public bool isInformation(int RoleIdx)
    {
        // Checks the four heads' role indexes, not the account's lineup array.
        for (int i = 0; i < m_PartnerHeadList.Count; i++)
        {
            if (m_PartnerHeadList[i].mId == RoleIdx)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 性格增援
    /// </summary>
    public void ReinforcementDown()
    {
        // Plays the reinforcement head's exit animation.
        m_aidfriend.playaidup();
    }
    /// <summary>
    /// 增援
    /// </summary>
    /// <param name="RoleIdx"></param>
    public void ReinforcementUp(int RoleIdx)
    {
        // If the new reinforcement was in the lineup, it is removed locally, marked out of the
        // lineup and animated out of its head. In either case the reinforcement head plays its
        // entry animation.
        if (isInformation(RoleIdx))
        {
            Account.instance.mPlayer.removePetFromFormation(RoleIdx);
            Role dr = Account.instance.mPlayer.getRoleByIdx(RoleIdx);
            dr.mInFormation = false;
            _FtType = FormationType.FT_OffFormation;
            s2c_CommonDown(RoleIdx);
           
            m_aidfriend.playaiddown();
        }
        else
        {
            m_aidfriend.playaiddown();
        }

    }





    /// <summary>
    /// 替换我的增援伙伴
    /// </summary>
    public void c2s_ReplacePetToFormation()
    {
        // Asks the server to make the current selection the reinforcement.
        PetCall.Instance.PetReinforcementInFormation(GameClient.instance.m_selectRoleIdx);
    }

    /// <summary>
    /// 移除我的增援伙伴
    /// </summary>
    /// <param name="roleIdx"></param>
    public void c2s_ReplacePetOutFormation(int roleIdx)
    {
        PetCall.Instance.PetReinforcementOutFormation(roleIdx);
    }

    /// <summary>
    /// 移除我的增援伙伴并且回调设置增援伙伴状态，通知c伙伴信息
    /// </summary>
    /// <param name="nIdx"></param>
    public void s2c_ReplacePetOutFormation(int nIdx)
    {

        // With outformation 2, the removal was the first half of a lineup swap. An add or a
        // replace follows, depending on _FtType as setBettle last set it.
        if (outformation == 2)
        {
            if (_FtType == FormationType.FT_OffFormation)
            {

                c2s_CommonUp(GameClient.instance.m_selectRoleIdx);
            }
            else if (_FtType == FormationType.FT_Replace)
            {
                c2s_ReplacePetToFormation(inIndex, outIndex);
            }
        }
        // The reinforcement head animates out, its label and type are updated for the selection,
        // and the removed role's grid item is unmarked.
        ReinforcementDown();
        setReinforcementType(GameClient.instance.m_selectRoleIdx);
        setReinforcementOutformation(nIdx);
        outformation = -1;
    }


    /// <summary>
    /// 替换增援伙伴并且回调增援伙伴状态，通知c伙伴信息
    /// </summary>
    /// <param name="nIdx">roleIdx</param>
    public void s2c_ReplacePetToFormation(int nIdx)
    {
        // When a reinforcement already existed, the old one animates out first and the new one is
        // shown later by reinforcementoperationsequence. Otherwise the new one is shown at once.
        if (aidRoleIdx != -1)
        {
            /// 必须让出工的伙伴移动到增援这个地方动画播放结束后才能让他进来
            aiddown = true;
            ReinforcementDown();
        }
        else
        {
            Role dr = Account.instance.mPlayer.getRoleByIdx(nIdx);
            m_aidfriend.setVelue(dr, PartnerHeadType.PHT_Main);
            ReinforcementUp(nIdx);
        }

        setReinforcementType(GameClient.instance.m_selectRoleIdx);
        setReinforcementInformation(nIdx);
    }


    /// <summary>
    /// 增援人
    /// </summary>
    public void SetAddRole()
    {
        // Shows the reinforcement area in place of the collection button and fills it from the
        // account's reinforcement slot, if there is one.
        AddRole.SetActive(true);
        BtnHandbook.SetActive(false);
        m_aidfriend.initWidow();
        int tmAidndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;
        if (tmAidndex != -1)
        {
            Role dr = Account.instance.mPlayer.getRoleByIdx(tmAidndex);
            m_aidfriend.setVelue(dr, PartnerHeadType.PHT_Main);

        }



    }

    /// <summary>
    /// 我的增援伙伴
    /// </summary>
    public void aidFriend()
    {
        // Removing sets outformation to 1, so the reply does no lineup follow-up. Adding first
        // records the current reinforcement in aidRoleIdx, which the reply checks.
        if (_RFType == ReinforcementType.RFT_OffFormation)
        {
            outformation = 1;
            c2s_ReplacePetOutFormation(GameClient.instance.m_selectRoleIdx);
        }
        else if (_RFType == ReinforcementType.RFT_OnFormation)
        {
            aidRoleIdx = Account.instance.mPlayer.mReinforcementPetDisplayPos;
            c2s_ReplacePetToFormation();
        }
    }

    /// <summary>
    /// 增援操作问题
    /// </summary>
    public void reinforcementoperationsequence()
    {
        // Finishes a deferred reinforcement change: the role now in the account's reinforcement
        // slot is shown and placed, then the flag is cleared.
        if (aiddown)
        {
            int tmAidndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;
            Role dr = Account.instance.mPlayer.getRoleByIdx(tmAidndex);
            m_aidfriend.setVelue(dr, PartnerHeadType.PHT_Main);
            ReinforcementUp(tmAidndex);
            aiddown = false;
        }
    }

    /// <summary>
    /// 替换还是取出增援判断
    /// </summary>
    /// <param name="index"></param>
    private void setReinforcementType(int index)
    {
        // Outside endless mode the label and _RFType are left as they were.
        if (m_paneltype == PartnerPanelType.PT_Endless)
        {
            if (index == Account.instance.mPlayer.mReinforcementPetDisplayPos)
            {
                m_Reinforcement.text = Language.Lang(1570100);
                _RFType = ReinforcementType.RFT_OffFormation;
            }
            else
            {
                m_Reinforcement.text = Language.Lang(1570099);
                _RFType = ReinforcementType.RFT_OnFormation;
            }
        }
    }


    /// <summary>
    /// 伙伴出增援队伍
    /// </summary>
    public void setReinforcementOutformation(int RoleIdx)
    {
        // The grid item of a role that left the reinforcement returns to new or unknown, as in
        // setPartnerOutformation.
        if (GameClient.instance.m_RoleIdx.ContainsKey(RoleIdx))
        {
            int tmpindex = GameClient.instance.m_RoleIdx[RoleIdx];
            Partnerinfo pi = mGridObj[tmpindex].transform.GetComponent<Partnerinfo>();
            if (Account.instance.isNewAddPet(RoleIdx))
            {
                pi.setState(PartnerState.PTS_New);
            }
            else
            {
                pi.setState(PartnerState.PTS_Unknown);
            }
        }
        else
        {
            Debug.Log("角色索引没找到 " + RoleIdx);
        }
    }
    /// <summary>
    /// 伙伴进入增援队伍
    /// </summary>
    public void setReinforcementInformation(int RoleIdx)
    {
        // Marks the role's grid item as the reinforcement. A role missing from the map is only
        // logged.
        if (GameClient.instance.m_RoleIdx.ContainsKey(RoleIdx))
        {
            int tmpindex = GameClient.instance.m_RoleIdx[RoleIdx];
            Partnerinfo pi = mGridObj[tmpindex].transform.GetComponent<Partnerinfo>();
            pi.setState(PartnerState.PTS_Reinforcement);
        }
        else
        {
            Debug.Log("角色索引没找到 " + RoleIdx);
        }
    }


    public void FreshPartnerData(PartnerData info)
    {
        PartnerList.Instance.FreshPartnerData(info);
    }

    /// <summary>
    /// Grid position of the sold item, kept for SetPartnerGrid.
    /// </summary>
    int preIndex;
    
    /// <summary>
    /// 出售伙伴，移除界面 重新组织
    /// </summary>
    public void FreshPartnerSell()
    {
        //这个地方的GameClient.instance.m_selectRoleIdx存的是roleID,不太符合规则
        preIndex = GameClient.instance.m_RoleIdx[GameClient.instance.m_selectRoleIdx];
		// The selected ID must be in m_RoleIdx, or the Dictionary indexer throws. The data entry
		// is removed and reindexed, then the item is destroyed and taken out of mGridObj. Dragging
		// stays off until SetPartnerGrid runs 0.1 s later, after the reposition.
		PartnerList.Instance.RemovePartner(mGridObj[GameClient.instance.m_RoleIdx[GameClient.instance.m_selectRoleIdx]].GetComponent<Partnerinfo>().m_PtData);
        PartnerList.Instance.setIndex();
        Destroy(mGridObj[preIndex].gameObject);
        mGridObj.Remove(mGridObj[preIndex].gameObject);

        GameClient.instance.m_dragenabled = false;
        m_Grid.repositionNow = true;
        Invoke("SetPartnerGrid", 0.1f);
    }

    public void SetPartnerGrid()
    {
        // Turns dragging back on. If the sold item was last, preIndex now equals the count and the
        // new last item is centered; for example, with five items and item 4 sold, four remain.
        // Otherwise the item that moved into the sold one's place is centered.
        GameClient.instance.m_dragenabled = true;
        if (preIndex >= mGridObj.Count)
        {
            
            CenterEnd();
        }
        else
        {
            CenterObjByIndex(preIndex);
        }

    }

	/// <summary>
	///针对5级伙伴拖动的回调  
	/// </summary>
	public void OnColick_Locks() 
	{
		// Shows the lock message with 50 as its argument, the same value Awake passes for
		// LocksTxt.
		MsgManager.Instance.ShowPopMsg(1000001191, 50);
	}

    private void OnDisable()
    {       
        // The new-pet list is cleared whenever the panel is disabled, including when it is hidden
        // to open another panel, so new markers do not carry over.
        Account.instance.clearNewPetList();
    }
}
