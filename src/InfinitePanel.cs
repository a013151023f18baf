/*
 * Runs the entry screen for endless dungeons. The static OpenPanel stores the panel to return to
 * and the dungeon id, hides the caller's map object and shows this panel. Awake then runs Initial,
 * which picks either the timed mysterious dungeon or a normal or special infinite dungeon and
 * fills the labels, buttons and six role cards. The chosen id in curInfiniteId decides the
 * background map, which is added on open, show and activation and removed on close and hide. It
 * also drives the per-frame time-left label and the battle and jump entry calls; Return restores
 * the earlier panel and the hidden map object.
 */
using UnityEngine;
using rpc;
using System;
using System.Collections.Generic;
using Game2D;

public class InfinitePanel : ViewPanel
{
    /// <summary>
    /// Maps a role job to a card sprite name. ERJ_Unknown gives the empty-slot card, and any job
    /// not listed gives an empty string.
    /// </summary>
    public static string GetCardNameByActorId(ERoleJob job)
    {
        string name = string.Empty;
        switch (job)
        {
            case ERoleJob.ERJ_Unknown: name = "UI_character_card_random_s"; break;
            case ERoleJob.ERJ_Frigate: name = "UI_character_card_warrior"; break;
            case ERoleJob.ERJ_Assault: name = "UI_character_card_rogue"; break;
            case ERoleJob.ERJ_Sniper: name = "UI_character_card_sorceress"; break;
            case ERoleJob.ERJ_Ghost: name = "UI_character_card_archer"; break;
            case ERoleJob.ERJ_Oracle: name = "UI_character_card_priest"; break;
        }
        return name;
    }

    /// <summary>
    /// Card slots: index 0 is the main role, 1 to 4 are partner display slots and 5 is the aid
    /// (reinforcement) slot, as UpdateMainRole and UpdatePartners fill them.
    /// </summary>
    private const int ROLE_NUMBER = 6;
    /// <summary>
    /// Horizontal gap between the cards that Initial clones from card 0.
    /// </summary>
    private const float ROLE_POSITION_SHIFT = 160f;

    public Transform tsfAccount;
    public UILabel TitleMain;
    public UILabel TitleSub;
    public UILabel Info1;
    public UILabel Info2;
    public UILabel LabelTimeLeft2;
    public UILabel LabelReward;
    public UILabel LabelBtBattle;
    public UILabel LabelBtReturn;
    public UILabel Number;
    public UILabel JumpDescribe;
    public UILabel LabelNewresult;
    public UIButton BtnJump;
    public UIButton BtnBattle;
    public UIButton BtnAid;
    public NewresultBtn newresultBtn;

    /// <summary>
    /// Dungeon id handed in by OpenPanel. A value of 0 lets Initial fall back to the mysterious
    /// dungeon or to the first normal id. Being static, it outlives panel instances.
    /// </summary>
    public static int InfiniteId = 0;
    /// <summary>
    /// Holds the skips already used for each dungeon plus the shared maxTimes limit.
    /// GetSkipWaveCount and updateVipInfo read it.
    /// </summary>
    public static S2C_DungeonSkipWaveTimes SkipWaveTimes = new S2C_DungeonSkipWaveTimes();

    /// <summary>
    /// Only element 0 needs to be set up beforehand; Initial clones it into elements 1 to 5.
    /// </summary>
    public UISprite[] Roles = new UISprite[ROLE_NUMBER];
    private Actor[] RoleBones = new Actor[ROLE_NUMBER];
    private Partnerinfo[] RoleInfos = new Partnerinfo[ROLE_NUMBER];

    /// <summary>
    /// Role shown in the aid slot, set by UpdatePartners. battle hands it to DungeonManager when it
    /// is not null.
    /// </summary>
    private Role aidRole = null;
    public Transform accountRoot;

    private GetAwardResult curType = GetAwardResult.GAR_Unknown;

    public InfinitePanel()
    {

    }
    #region get and set
    public GetAwardResult CurType
    {
        get
        {
            return curType;
        }
        set
        {
            curType = value;
        }
    }
    #endregion

    /// <summary>
    /// True while the timed mysterious dungeon is shown instead of an infinite one; onClick_Switch
    /// flips it.
    /// </summary>
    private bool bMystery = false; 
    /// <summary>
    /// Mysterious dungeon id read from the account, where -1 means none is available.
    /// </summary>
    private int nMystreyDungronId = -1;

    /// <summary>
    /// Linear search that returns the times of the first entry whose dungeonID matches, or 0 when
    /// none matches, so a dungeon with no entry still has all maxTimes skips left.
    /// </summary>
    private static int GetSkipWaveCount(int dungeonId)
    {
        int count = 0;
        for(int i = 0; i < SkipWaveTimes.dungeonSkipWave.Count; i++)
        {
            if(SkipWaveTimes.dungeonSkipWave[i].dungeonID == dungeonId)
            {
                count = SkipWaveTimes.dungeonSkipWave[i].times;
                break;
            }
        }
        return count;
    }
    
    /// <summary>
    /// Set when InfiniteId is in the special list. It selects the special minimum skip wave, skip
    /// cost and daily limit instead of the normal ones.
    /// </summary>
    private bool bSpecialInfinite;
    private int curInfiniteId;
    private int curMinSkipWave;
    private int curWaveConsume;
    /// <summary>
    /// Caller's scene object, hidden on open and shown again by OnClick_Return. It is static so it
    /// survives until the return.
    /// </summary>
    private static GameObject map = null;
    private string mapId = string.Empty;
    private static ePanelType backPanelType = ePanelType.UnknownPanel;
    public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, GameObject go = null, int InfiniteId = 0)
    {
        // A call with UnknownPanel keeps the earlier return target rather than clearing it.
        backPanelType = (panelType == ePanelType.UnknownPanel) ? backPanelType : panelType;
        InfinitePanel.InfiniteId = InfiniteId;
        map = go;
        Util.HideGameObject(map);
        UIManager.Instance.SetPanelActive(backPanelType, false);
        UIManager.Instance.ShowPanel(ePanelType.InfinitePanel);
    }

    [ContextMenu("MyReset")]
    private void MyReset()
    {
        accountRoot = transform.Find("AccountRoot");
    }

    private void Awake()
    {
        Initial();
        // Assigns the callback rather than adding to it, so any earlier handler is replaced.
        NewresultManager.Instance.callback = FlashNewresult;
    }

    private void Start()
    {
        UICount.Show(accountRoot, new UICountType[] {
            UICountType.Ticket,
            UICountType.Action
        });
    }

    private void OnEnable()
    {
        // Guide checks run 0.1 s after enabling, through Invoke; CheckGuide fires triggers only
        // for ids 5001 and 5002.
        Invoke("CheckGuide", 0.1f);
    }

    private void CheckGuide() 
    {
        switch (InfiniteId)
        {
            case 5001: GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Infinite_BaoZang); break;
            case 5002: GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Infinite_ShiLian); break;
        }
    }

    public override void Open()
    {
        base.Open();
        createMap(getMapId());
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    public override void Close()
    {
        base.Close();
        destroyMap();
        NewresultManager.Instance.callback -= FlashNewresult;
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each time the panel becomes active again, the map is recreated and the partner cards are
    /// refreshed.
    /// </summary>
    public override void OnActive(bool bActive)
    {
        base.OnActive(bActive);
        if (bActive)
        {
            createMap(getMapId());
            UpdatePartners();
        }
    }

    public override void OnOpen()
    {
        createMap(getMapId());
        UpdatePartners();
    }

    public override void OnClose()
    {
        destroyMap();
    }

    public override void OnShow()
    {
        createMap(getMapId());
        UpdatePartners();
    }

    public override void OnHide()
    {
        destroyMap();
    }

    void Update()
    {
        // Refreshes the countdown every frame. In mysterious mode this may close the panel once
        // time runs out.
        UpdateLeftTime();
    }

    public void Initial()
    {
        TitleMain.text = Language.Lang(1570084);
        Info2.text = Language.Lang(1570095);
        LabelReward.text = Language.Lang(1570094);
        LabelBtBattle.text = Language.Lang(1570087);
        LabelBtReturn.text = Language.Lang(1510011);

        // Chooses the mode. With InfiniteId 0 and a mysterious id of 7, bMystery is true and
        // curInfiniteId is 7. With InfiniteId 0 and a mysterious id of -1, InfiniteId becomes
        // NormalMysteriousDungeonIDs[0] and bMystery is false.
        nMystreyDungronId = Account.instance.getMysteriousDungeon();
        if (InfiniteId == 0 && nMystreyDungronId == -1)
        {
            InfiniteId = GlobalConfig.Instance.NormalMysteriousDungeonIDs[0];
        }
        bMystery = (InfiniteId == 0 && nMystreyDungronId != -1);
        curInfiniteId = bMystery ? nMystreyDungronId : InfiniteId;
        // The special check tests InfiniteId, not curInfiniteId.
        bSpecialInfinite = (GlobalConfig.Instance.SpecialMysteriousDungeonIDs.IndexOf(InfiniteId) != -1);
        curMinSkipWave = bSpecialInfinite ? GlobalConfig.Instance.SpecialMysteriousMinSkipWave : GlobalConfig.Instance.NormalMysteriousMinSkipWave;
        curWaveConsume = bSpecialInfinite ? GlobalConfig.Instance.SpecialMysteriousSkipWaveConsume : GlobalConfig.Instance.NormalMysteriousSkipWaveConsume;

        // Shows the stored award result for this dungeon only when one exists; otherwise the
        // button shows the unknown state.
        if (Account.instance.mMysteriousNewresultCustoms.ContainsKey(curInfiniteId))
        {
            FlashNewresult();
        }
        else 
        {
            newresultBtn.ShowNewresultIcon(GetAwardResult.GAR_Unknown);
        }

        _Initial();

        // copy other account icons.
        GameObject prefab = Roles[0].gameObject;
        // Clones card 0 into slots 1 to 5, each shifted by i*160. Slot 5 gets 100 more (5*160+100
        // = 900) and a fixed object name.
        for (int i = 1; i < ROLE_NUMBER; i++)
        {
            GameObject go = GameObject.Instantiate(prefab) as GameObject;
            go.transform.parent = prefab.transform.parent;
            if (i == 5)
            {
                go.transform.localPosition = prefab.transform.localPosition + new Vector3(i * ROLE_POSITION_SHIFT + 100, 0, 0);
                go.name = "Guide_Infinite_Btn_Aid_Big";
            }
            else 
            {
                go.transform.localPosition = prefab.transform.localPosition + new Vector3(i * ROLE_POSITION_SHIFT, 0, 0);
            }
            Roles[i] = go.GetComponent<UISprite>();
        }
        // Every card must have a child "Item" holding a Partnerinfo, and all cards share the same
        // click handler.
        for (int i = 0; i < ROLE_NUMBER; i++)
        {
            GameObject item = Util.getChildren(Roles[i].gameObject, "Item", 1);
            RoleInfos[i] = item.GetComponent<Partnerinfo>();
            RoleInfos[i].switchDoubleClick(false);
            Roles[i].GetComponent<UIEventListener>().onClick = onClick_Role;
        }

        // Role data is filled 0.01 s later through Invoke, not inside Initial.
        Invoke("UpdateMainRole", 0.01f);
        Invoke("UpdatePartners", 0.01f);
    }

    /// <summary>
    /// Reads the award record for curInfiniteId straight from the dictionary, then updates curType,
    /// the level label and the result button.
    /// </summary>
    private void FlashNewresult()
    {
        DungeonAwardLevel awardLevelInfo = Account.instance.mMysteriousNewresultCustoms[curInfiniteId];

        curType = awardLevelInfo.result;

        LabelNewresult.text = Language.Lang(1000001036, awardLevelInfo.nAwardLevel);
        newresultBtn.SetValue(awardLevelInfo.nDungeonId, awardLevelInfo.objectInfo);
        newresultBtn.ShowNewresultIcon(awardLevelInfo.result);
    }

    /// <summary>
    /// Shows remaining uses over the maximum. In special mode, a limit of 3 with 1 used shows 2/3.
    /// In normal mode, maxTimes 5 with 2 skips used shows 3/5.
    /// </summary>
    public void updateVipInfo()
    {
        if (bSpecialInfinite)
        {
            Number.text = string.Format("{0}: {1}/{2}", Language.Lang(1571041), GlobalConfig.Instance.SpecialMysteriousMaxTimes - Account.instance.mCurSpecialInfiniteTimes, GlobalConfig.Instance.SpecialMysteriousMaxTimes);
        }
        else
        {
            Number.text = string.Format("{0}: {1}/{2}", Language.Lang(1570728), SkipWaveTimes.maxTimes - GetSkipWaveCount(curInfiniteId), SkipWaveTimes.maxTimes);
        }
    }

    /// <summary>
    /// Sets which widgets show for the current mode and fills titles and costs. Both Initial and
    /// onClick_Switch call it after curInfiniteId is set.
    /// </summary>
    private void _Initial()
    {
        Info2.gameObject.SetActive(bMystery);
        Number.gameObject.SetActive(!bMystery);
        Info1.transform.parent.gameObject.SetActive(bMystery);
        JumpDescribe.transform.parent.gameObject.SetActive(!bMystery);

        var data = LevelManager.Instance.GetDungeonById(curInfiniteId);
        if (bMystery)
        {
            TitleSub.text = Language.Lang(1570086);
            TitleSub.color = Color.green;
            Info1.text = Language.Lang(1570096);
            Util.getChildren(BtnBattle.gameObject, "Consume").GetComponent<UILabel>().text = "X" + Account.instance.getMysteriousConsume();
        }
        else
        {
            TitleMain.text = Language.Lang(data.nameId);
            TitleSub.text = bSpecialInfinite ? Language.Lang(1570086) : Language.Lang(1570085);
            TitleSub.color = Color.white;
            updateVipInfo();
            
            int win_wave = InfiniteSelectPanel.GetWinWave(curInfiniteId);
            // Rounds the best wave down to a multiple of the minimum skip. A win wave of 23 with a
            // minimum of 10 gives 20; a win wave of 7 gives 0, which disables jumping.
            int skipWaveCount = (win_wave / curMinSkipWave) * curMinSkipWave;
            
            if (skipWaveCount == 0)
            {
                JumpDescribe.text = Language.Lang(1570732, curMinSkipWave);
                BtnJump.isEnabled = false;
                // Greys every child of the jump button but leaves the button root itself alone.
                Util.IterateRoot(BtnJump.gameObject, node =>
                {
                    if (node != BtnJump.gameObject)
                    {
                        TweenColor.Begin(node, 0, new Color(100.0f / 255, 100.0f / 255, 100.0f / 255));
                    }
                });
            }
            else
            {
                // The text gets the cost, the waves skipped and the wave the run starts from, one
                // past the skipped count.
                JumpDescribe.text = Language.Lang(1570729, curWaveConsume, skipWaveCount, skipWaveCount + 1);
            }
            Util.getChildren(BtnBattle.gameObject, "Consume").GetComponent<UILabel>().text = "X" + data.needCurrency;
            Util.getChildren(BtnJump.gameObject, "Consume").GetComponent<UILabel>().text = "X" + curWaveConsume;
        }
        UpdateItem();
        UpdateLeftTime();
    }

    /// <summary>
    /// In mysterious mode, a negative time closes the panel through OnClick_Return. The label shows
    /// only in mysterious mode with time &gt;= 0. Above 180 s it is green at normal scale; at 180 s
    /// or below it turns red and its TweenScale pulse runs.
    /// </summary>
    private void UpdateLeftTime()
    {
        int time = Account.instance.getMysteriousLeftTime();
        if (bMystery)
        {
            if (time < 0)
            {
                OnClick_Return();
                return;
            }
        }
        else
        {
            LabelTimeLeft2.gameObject.SetActive(false);
        }

        var node = LabelTimeLeft2;
        node.gameObject.SetActive(bMystery && time >= 0);
        node.text = "" + Util.FormatTime(time);

        if (time > 3 * 60)
        {
            node.color = Color.green;
            node.transform.localScale = Vector3.one;
            node.GetComponent<TweenScale>().enabled = false;
        }
        else
        {
            node.color = Color.red;
            node.GetComponent<TweenScale>().enabled = true;
        }
    }

    /// <summary>
    /// Only mysterious mode shows a reward item. The icon id stays -1 when the dungeon data is
    /// missing.
    /// </summary>
    private void UpdateItem()
    {
        LabelReward.gameObject.SetActive(bMystery);
        if (!bMystery)
        {
            return;
        }

        int iconId 		            = -1;
        var data                    = LevelManager.Instance.GetDungeonById(curInfiniteId);
        if (data != null)
        {
            iconId 				    = data.showitemid;
        }

        // Builds the item icon only when the id resolves, and places a new asset under LabelReward
        // at y -70.
        ItemBase item = ItemFactory.Instance.GetItemData(iconId);
        if(item != null)
        {
            GameObject asset                = BagPanel.GetItemAssets(eUIItemType.Item);
            UIItem ui                       = asset.GetComponent<UIItem>();
            ui.Init(item, Account.instance.mPlayer.getMainRole());
            ui.textCount.gameObject.SetActive(false);
            ui.textLevel.gameObject.SetActive(false);
            ui.textName.gameObject.SetActive(false);
            asset.GetComponent<BoxCollider>().enabled   = false;
            asset.transform.parent                      = LabelReward.transform;
            asset.transform.localPosition               = new Vector3(0, -70, 0);
            asset.transform.localScale                  = Vector3.one;
        }
    }

    /// <summary>
    /// Fills card 0 from the main role. The 3D actor is created on the first call; later calls copy
    /// the actor data into it and swap its bone instead of creating a new one.
    /// </summary>
    private void UpdateMainRole()
    {
        Role role = Account.instance.mPlayer.getMainRole();
        PartnerData partnerInfo = new PartnerData();
        partnerInfo.RoleToPartner(role);
        RoleInfos[0].setData(partnerInfo);

        if (RoleBones[0] == null)
        {
            ActorVo vo = new ActorVo();
            vo.Copy(role.actorVo);
            RoleBones[0] = SceneController.instance.CreateActorUI(vo, RoleInfos[0].transform.gameObject, Vector3.zero);
        }
        else
        {
            RoleData info = RoleCache.instance.GetRoleData(role.actorVo.id);
            RoleBones[0].actor.Copy(role.actorVo);
            RoleBones[0].ChangeBone(role.actorVo.clothBoneName, info.scale);
        }

        Roles[0].spriteName = GetCardNameByActorId(role.mJob);
        RoleInfos[0].m_job.gameObject.SetActive(true);
        RoleInfos[0].m_qualityIcon.gameObject.SetActive(true);
        RoleInfos[0].m_sFunctionIcon.gameObject.SetActive(true);
    }

    /// <summary>
    /// Loop step i fills card i+1. Steps 0 to 3 read mPetDisplayPos[i]; step 4 reads the
    /// reinforcement position and fills the aid card. An empty slot hides the info widgets and the
    /// actor and shows the random card.
    /// </summary>
    private void UpdatePartners()
    {
        for (int i = 0; i < ROLE_NUMBER - 1; i++)
        {
            int idx = i + 1;
            Role role = null;
            if (i == 4)
            {
                role = Account.instance.mPlayer.getRoleByIdx(Account.instance.mPlayer.mReinforcementPetDisplayPos);
                aidRole = role;
                SkillCall.Instance.GetPetSkillInfo(GameClient.instance.m_selectRoleIdx);
            }
            else
            {
                role = Account.instance.mPlayer.getRoleByIdx(Account.instance.mPlayer.mPetDisplayPos[i]);
            }
            RoleInfos[idx].m_job.gameObject.SetActive(role != null);
            RoleInfos[idx].m_name.gameObject.SetActive(role != null);
            RoleInfos[idx].m_strength.gameObject.SetActive(role != null);
            RoleInfos[idx].m_qualityIcon.gameObject.SetActive(role != null);
            RoleInfos[idx].m_sFunctionIcon.gameObject.SetActive(role != null);
            // A hidden actor is kept rather than destroyed, so the next filled role reuses it.
            if (RoleBones[idx] != null)
            {
                RoleBones[idx].gameObject.SetActive(role != null);
            }
            
            if (role == null)
            {
                Roles[idx].spriteName = GetCardNameByActorId(ERoleJob.ERJ_Unknown);
            }
            else
            {
                PartnerData partnerInfo = new PartnerData();
                partnerInfo.RoleToPartner(role);
                RoleInfos[idx].setData(partnerInfo);

                if (RoleBones[idx] == null)
                {
                    ActorVo vo = new ActorVo();
                    vo.Copy(role.actorVo);
                    RoleBones[idx] = SceneController.instance.CreateActorUI(vo, RoleInfos[idx].transform.gameObject, Vector3.zero);
                }
                else
                {
                    RoleData info = RoleCache.instance.GetRoleData(role.actorVo.id);
                    RoleBones[idx].actor.Copy(role.actorVo);
                    RoleBones[idx].ChangeBone(role.actorVo.clothBoneName, info.scale);
                }

                Roles[idx].spriteName = GetCardNameByActorId(role.mJob);
            }
        }
    }

    private void updateBtnAid()
    {
        BtnAid.gameObject.SetActive(Account.instance.mPlayer.mReinforcementPetDisplayPos == -1);
    }

    /// <summary>
    /// Returns -1 when the dungeon is not found.
    /// </summary>
    private int getMapId()
    {
        var data = LevelManager.Instance.GetDungeonById(curInfiniteId);
        if (data != null)
        {
            return data.map_id;
        }
        return -1;
    }

    /// <summary>
    /// Hides the scene's current map before adding the new one. The id is kept as a string so that
    /// destroyMap removes the same map.
    /// </summary>
    private void createMap(int nMapId)
    {
        if (SceneController.instance.scene.map != null)
        {
            SceneController.instance.scene.map.gameObject.SetActive(false);
        }
        mapId = string.Empty + nMapId;
        SceneManager.instance.AddMap(mapId);
    }

    private void destroyMap()
    {
        SceneManager.instance.RemoveMap(mapId);
        mapId = string.Empty;
    }

    /// <summary>
    /// Finds which card was clicked. Card 4 (the fourth partner slot) is refused until the
    /// formation reaches MaxFormationRoleNum, and the message shows UnLocksLevel[3].
    /// </summary>
    public void onClick_Role(GameObject go)
    {
        int pos = -1;
        for (int i = 0; i < Roles.Length; ++i)
        {
            if (go == Roles[i].gameObject)
            {
                pos = i;
                break;
            }
        }

        if (pos == 4 && Account.instance.mCurMaxFormationRoleNum < Account.MaxFormationRoleNum)
        {
            MsgPopPanel.PopMsg(Language.Lang(1571260, RolesPanel.UnLocksLevel[3]), 1f);
            return;
        }

        // Removes the map before opening the partner panel, with this panel as the panel to return
        // to.
        destroyMap();

        PartnerPanel.m_paneltype = PartnerPanelType.PT_Endless;
        PartnerPanel.OpenPanel(ePanelType.InfinitePanel);
    }

    private void goVipShop(string param)
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Gem, 1);
    }

    /// <summary>
    /// When the skips used reach maxTimes, a player below maximum VIP is offered the gem shop, and
    /// a player at maximum VIP gets a plain message.
    /// </summary>
    public void onClick_Jump()
    {
        if (GetSkipWaveCount(InfiniteId) >= SkipWaveTimes.maxTimes)
        {
            if (!VipConfig.Instance.IsMax(Account.instance.VipInfo.VipLevel))
            {
                MsgBox.Show(Language.Lang(1570766), MsgBox.Null, Language.Lang(1570898), goVipShop, Language.Lang(1570899));
            }
            else
            {
                MsgBox.Show(Language.Lang(1570733), MsgBox.Null);
            }
            return;
        }
        battle(true);
    }

    public void onClick_Battle()
    {
        battle(false);
    }

    /// <summary>
    /// Chooses the cost first. Mysterious mode uses the account's consume, a jump uses
    /// curWaveConsume and a plain battle uses the dungeon's needCurrency. Next come the special
    /// daily limit and the ticket check, and only then entry.
    /// </summary>
    private void battle(bool bJump)
    {
        var data = LevelManager.Instance.GetDungeonById(curInfiniteId);
        if (data == null)
        {
            return;
        }

        int cost = 0;
        if (bMystery)
        {
            cost = Account.instance.getMysteriousConsume();
        }
        else if (bJump)
        {
            cost = curWaveConsume;
        }
        else
        {
            cost = data.needCurrency;
        }

        if (bSpecialInfinite && Account.instance.mCurSpecialInfiniteTimes >= GlobalConfig.Instance.SpecialMysteriousMaxTimes)
        {
            MsgPopPanel.PopMsg(Language.Lang(1000000271), 1f);
            return;
        }

        if (Account.instance.mChallengeTicket < cost)
        {
            // The message gives the shortfall: a cost of 5 with 3 tickets shows 2.
            string tip = Language.Lang(1570089, (cost - Account.instance.mChallengeTicket));
            MsgBox.Show(tip, null, onClick_OpenShop);
            return;
        }

        if (aidRole != null)
        {
            DungeonManager.instance.AidRole = aidRole;
        }
        
        DungeonManager.instance.Enter(-1, curInfiniteId, bJump);
    }

    /// <summary>
    /// Sorts in descending order by fight capacity, then level, base quality, strength points and
    /// role id. Capacities of 900 and 1200 return 300, which puts the 1200 role first.
    /// </summary>
    private int comparePartner(Role role1, Role role2)
    {
        int combat1 = (int)role1.getCalculatedFightCapacity(), combat2 = (int)role2.getCalculatedFightCapacity();
        if (combat1 != combat2)
            return -(combat1 - combat2);

        if (role1.mLevel != role2.mLevel)
            return -(role1.mLevel - role2.mLevel);

        int quality1 = (int)role1.getRoleValue(AttrType.AT_Quality, PropertyType.PT_Base), quality2 = (int)role2.getRoleValue(AttrType.AT_Quality, PropertyType.PT_Base);
        if (quality1 != quality2)
            return -(quality1 - quality2);

        if (role1.mCurStrengthPoint != role2.mCurStrengthPoint)
            return -(role1.mCurStrengthPoint - role2.mCurStrengthPoint);

        return -(role1.mRoleID - role2.mRoleID);
    }

    /// <summary>
    /// Acts only when no reinforcement pet is set. It places the top-sorted pet not in the
    /// formation, or shows a message when there are none.
    /// </summary>
    public void onClick_Aid()
    {
        if (Account.instance.mPlayer.mReinforcementPetDisplayPos != -1)
        {
            return;
        }

        List<Role> roles = new List<Role>();
        Account.instance.mPlayer.getAllUnFormationPets(roles);
        roles.Sort(comparePartner);
        if (roles.Count > 0)
        {
            PetCall.Instance.PetReinforcementInFormation(roles[0].mIndex);
        }
        else
        {
            MsgPopPanel.PopMsg(Language.Lang(1570883), 1.0f);
        }
    }

    public void onClick_OpenShop(string ok)
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Currency, 1);
    }

    public void OnClick_Return()
    {
        UIManager.Instance.ClosePanel(ePanelType.InfinitePanel);
        if (backPanelType != ePanelType.UnknownPanel)
        {
            UIManager.Instance.ShowPanel(backPanelType);
        }
        Util.ShowGameObject(map);
        // Cleared so that a later OpenPanel with no panel type does not return here.
        backPanelType = ePanelType.UnknownPanel;
        DungeonManager.instance.AidRole = null;

        // When the current task is complete and the world map is open, that map's back action runs
        // too.
        if (TaskCall.Instance.task.taskCompleted && UIManager.Instance.GetPanelActive(ePanelType.WorldMapPanel))
        {
            (UIManager.Instance.GetPanel(ePanelType.WorldMapPanel) as WorldMapPanel).BtnBack_Click();
        }
    }

    /// <summary>
    /// Switching into mysterious mode is ignored when the account has none. Switching back uses
    /// InfiniteId, or the first normal id when it is 0. The map is replaced only when the new id is
    /// valid and differs from the loaded one.
    /// </summary>
    public void onClick_Switch()
    {
        if (!bMystery && Account.instance.getMysteriousDungeon() == -1)
        {
            return;
        }

        bMystery = !bMystery;
        curInfiniteId = bMystery ? Account.instance.getMysteriousDungeon() : (InfiniteId == 0 ? GlobalConfig.Instance.NormalMysteriousDungeonIDs[0] : InfiniteId);
        _Initial();

        int newMapId = getMapId();
        if (newMapId < 0 || newMapId == SceneManager.instance.mapId)
        {
            return;
        }

        destroyMap();
        createMap(newMapId);
    }
}
