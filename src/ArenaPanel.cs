/*
 * Runs the arena screen. OpenPanel stores where to return to and requests the player's arena info,
 * and doOpenPanel, given the server's self-info message, does nothing unless that request is
 * pending. When it is, it hides the previous screen, asks for random opponents, shows this panel
 * and calls init. updateRoles fills up to five opponent slots, sorted by rank, each with a reused
 * actor. A challenge click checks the remaining challenges and the cooldown before challenge sends
 * the fight request, and DoChalleng either starts the battle or reports the error. Task-count and
 * purchase events are subscribed only while the panel is enabled, and a purchase can resume a
 * pending challenge.
 */
using rpc;
using System.Collections.Generic;
using Game2D;
using UnityEngine;

public class ArenaPanel : ViewPanel
{
    /// <summary>
    /// Horizontal gap between opponent slots: Awake places clone i at i * 200 units to the right of
    /// slot 0.
    /// </summary>
    private const float ROLE_POSITION_SHIFT = 200;
    /// <summary>
    /// Sizes the three slot arrays and is also the "not found" value returned by getRoleIndex.
    /// </summary>
    private const int ROLE_NUMBER = 5;

    private const string NORMAL_BUTTON_ICON = "UI_common_button_02O_0";
    private const string DISABLE_BUTTON_ICON = "UI_common_button_02O_0";

    /// <summary>
    /// This group/id pair keys the used-challenge counter in AccountTaskValue;
    /// OnUpdateChallengeCount ignores updates for any other pair.
    /// </summary>
    private const int TASK_GROUP_ARENA_TIMES = 1;
    private const int TASK_ID_ARENA_TIMES = 1;

    public Transform accountRoot;
    public Transform tsfAccount;

    public GameObject Camera_Role;
    /// <summary>
    /// Only element 0 needs to be assigned; Awake clones it to fill slots 1 to 4.
    /// </summary>
    public UISprite[] Roles = new UISprite[ROLE_NUMBER];
    /// <summary>
    /// One actor per slot, created on the first updateRoles and reused on later refreshes.
    /// </summary>
    Game2D.Actor[] RoleBones = new Game2D.Actor[ROLE_NUMBER];
    Partnerinfo[] RoleInfos = new Partnerinfo[ROLE_NUMBER];
    public UILabel MyRank;
    public UILabel CurWinStreak;
    public UILabel FightingCapacity;
    public UISprite BuyCurrency;
    public UISprite ChangeRole;
    public UISprite New_Record;
    public UILabel Describe;
    public UILabel ConsumeValue;
    public UILabel Cooldown;
    // 挑战次数
    public UILabel ChallengeCount;
    public UIButton addChallengeCount;

    /// <summary>
    /// The player's own record from init; last_time drives the cooldown and the record is passed to
    /// StartBattle when a fight begins.
    /// </summary>
    ArenaInfo playerInfo;
    /// <summary>
    /// Opponents from the last updateRoles, sorted by rank, so list index equals slot index.
    /// </summary>
    List<ArenaInfo> roleList = new List<ArenaInfo>();
    /// <summary>
    /// Shop goods id for extra challenges; OnPurchased ignores purchases with any other id.
    /// </summary>
    int buyTimesGoods = 650007;

    /// <summary>
    /// Static so it survives between the OpenPanel request and the later doOpenPanel call.
    /// </summary>
    static bool isLoading = false;
    /// <summary>
    /// Return target remembered across openings; OnClick_Return restores it and then resets it.
    /// </summary>
    static ePanelType backPanelType = ePanelType.UnknownPanel;
    static GameObject backGameObject = null;
    /// <summary>
    /// Key of the map created in Awake, kept so destroyMap can remove the same map.
    /// </summary>
    string mapId = string.Empty;
    /// <summary>
    /// Whether the refresh-opponents button is active; onClick_ChangeRoles clears it and a timeout
    /// sets it again.
    /// </summary>
    bool changeRolesFlag = true;

    // 已购买当前挑战对手索引, -1 表示无购买意图
    int m_BuyAndFightGameIndex = -1;

    /// <summary>
    /// Challenges already used; the remaining count is the maximum minus this value.
    /// </summary>
    public int times
    {
        get { return AccountTaskValue.GetInstance().GetTaskValue(TASK_GROUP_ARENA_TIMES, TASK_ID_ARENA_TIMES); }
    }

    [ContextMenu("MyReset")]
    void MyReset()
    {
        // Editor context-menu helper that re-binds accountRoot to the "AccountRoot" child.
        accountRoot = transform.Find("AccountRoot");
    }

    /// <summary>
    /// 显示随机玩家界面
    /// </summary>
    public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, GameObject go = null)
    {
        // An UnknownPanel or null argument keeps the stored target, so a call without arguments
        // still returns to the earlier screen.
        backPanelType = (panelType == ePanelType.UnknownPanel) ? backPanelType : panelType;
        backGameObject = (go != null) ? go : backGameObject;

        // The loading layer stays until updateRoles hides it after the opponent list arrives.
        ShieldingPanel.ShowLoadingLayer(true);
        ArenaManager.Instance.OnProtocol_c2s_arena_info();
        isLoading = true;
    }

    public static void doOpenPanel(S2C_ArenaSyncSelfInfo msg)
    {
        if (isLoading == false)
            return;

        //clear ui layer
        UIManager.Instance.SetPanelActive(backPanelType, false);
        Util.HideGameObject(backGameObject);

        // Whether guide 11 is running is forwarded as the first-match flag of the opponent
        // request.
        bool bGuide = GuidManager.Instance.IsGuid && GuidManager.Instance.GuideID == 11;
        ArenaPanel.requestRandomMatch(bGuide);
        ArenaPanel panel = UIManager.Instance.ShowPanel(ePanelType.ArenaPanel) as ArenaPanel;
        panel.init(msg);
        isLoading = false;
    }

    /// <summary>
    /// Picks the slot's card background for a job; a job not listed here yields an empty sprite
    /// name.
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

    void createMap(int id)
    {
        // Stored as text because removal is done by this key, e.g. id 42 becomes "42".
        mapId = string.Empty + id;
        SceneManager.instance.AddMap(id, false);
    }

    void destroyMap()
    {
        SceneManager.instance.RemoveMap(mapId);
        mapId = string.Empty;
    }

    void Awake()
    {
        GameObject role0 = Roles[ 0 ].gameObject;

        for (int i = 1; i < ROLE_NUMBER; ++ i)
        {
            GameObject copyrole = GameObject.Instantiate(role0) as GameObject;
            copyrole.transform.parent = role0.transform.parent;
            // Clone i is offset from the template, e.g. slot 3 sits 600 units right of slot 0.
            copyrole.transform.localPosition = role0.transform.localPosition + new Vector3(i * ROLE_POSITION_SHIFT, 0, 0);
            Roles[ i ] = copyrole.GetComponent<UISprite>();

            // Each clone copies the template's button name, so it is renamed with the slot index
            // to keep every slot's button findable by name.
            for (int j = 0; j != Roles[ i ].transform.childCount; ++ j)
            {
                Transform child = Roles[ i ].transform.GetChild(j); 
                if (child.name == "Guide_Arena_Btn_Challenge")
                {
                    child.name = "Guide_Arena_Btn_Challenge" + i;
                    break;
                }
            }
        }

        // The template's button is renamed only now, because the clones had to copy the unsuffixed
        // name the loop above searches for; at this point only the template still carries it.
        GameObject.Find("Guide_Arena_Btn_Challenge").name = "Guide_Arena_Btn_Challenge0";

        for (int i = 0; i < ROLE_NUMBER; ++ i)
        {
            // The "Item" child holds the slot's Partnerinfo; double click is turned off and a
            // single click opens the formation panel.
            GameObject item = Util.getChildren(Roles[ i ].gameObject, "Item", 1);
            RoleInfos[ i ] = item.GetComponent<Partnerinfo>();
            RoleInfos[ i ].switchDoubleClick(false);
            RoleInfos[ i ].setClickEvent(clickRole);

            GameObject challengeButton = Util.getChildren(Roles[i].gameObject, "Guide_Arena_Btn_Challenge" + i, 1);
            Util.getChildren(challengeButton, "Label").GetComponent<UILabel>().text = Language.Lang(1570315);
            UIEventListener challengeListener = challengeButton.AddComponent<UIEventListener>();
            // getRoleIndex finds the slot through the button's parent, so the button must stay a
            // direct child of the slot.
            challengeListener.onClick = clickChalleng;
        }

        UIEventListener buyCurrencyListener = BuyCurrency.gameObject.AddComponent<UIEventListener>();
        buyCurrencyListener.onClick = buyCurrency;

        New_Record.gameObject.SetActive(false);

        Describe.text = Language.Lang(1570201, GlobalSetting.Instance.ArenaNeedChallengeTicket);
        // The map created here is removed by destroyMap in OnClick_Return.
        createMap(LevelManager.Instance.GetDungeonById(11103001).map_id);

        EventDelegate.Add(this.addChallengeCount.onClick, OnClickBuyChallenge);
    }

    void Start()
    {
        UICount.Show(accountRoot, UICountType.Honor);
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Arena, eGuideTriggerType.None);
    }

    /// <summary>
    /// Matches the clicked object's parent against each slot and returns ROLE_NUMBER when none
    /// matches, so callers test index &lt; ROLE_NUMBER.
    /// </summary>
    int getRoleIndex(GameObject go)
    {
        int index = ROLE_NUMBER;

        for (int i = 0; i < ROLE_NUMBER; ++ i)
        {
            if (Roles[i].gameObject == go.transform.parent.gameObject)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    void clickRole(GameObject go)
    {
        int index = getRoleIndex(go);
        if (index < ROLE_NUMBER)
        {
            FormationPanel.OpenPanel(roleList[index]);
        }
    }

    void showCooldown(object param = null)
    {
        // Seconds until the next free challenge, e.g. last_time 1000, interval 300, now 1200 gives
        // 100; from 1300 onward the label is hidden.
        int timeLeft = playerInfo.last_time + GlobalSetting.Instance.ArenaChallengeInterval - GlobalManager.Instance.GetTimeSecond();
        Cooldown.gameObject.SetActive(timeLeft > 0);
        Cooldown.text = Util.FormatTime(Mathf.Max(timeLeft, 0));
    }

    void challenge(int index)
    {
        // The preloading panel opened here is closed by DoChalleng unless a battle starts.
        UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel);

        bool isUnderGuide = GuidManager.Instance.IsGuid && GuidManager.Instance.GuideID == 11;
        // Sends the chosen opponent's guid together with the rank shown in the slot.
        ArenaManager.Instance.OnProtocol_c2s_arena_fight(roleList[index].guid, roleList[index].rank, isUnderGuide);

        BattlePanel.battleType = Game2D.MapScaleType.Arena;

        if (GuidManager.Instance.IsGuid && GuidManager.Instance.GuideID == 710014 && GuidManager.Instance.Step == 3)
        {
            GuidManager.Instance.ClearPic();
        }
    }

    void clickChalleng(GameObject go)
    {
        int index = getRoleIndex(go);
        if(index >= ROLE_NUMBER)
        {
            return;
        }

        // Used count at or above the base maximum plus the VIP bonus means no challenges are left,
        // so the purchase dialog opens instead.
        if (times >= GlobalSetting.Instance.ArenaChallengeCount +
                    VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel).addArenaChanllengeCount)
        {   // 挑战次数为零
            OnClickBuyChallenge();
            // Stored after OnClickBuyChallenge because that method resets the index to -1;
            // OnPurchased reads it to resume this challenge.
            m_BuyAndFightGameIndex = index;
            return;
        }

        // Still inside the interval (boundary included): a confirmation shows the gem cost, and
        // the challenge goes ahead only if the player holds at least that many gems, otherwise the
        // gem shop is offered.
        if (playerInfo.last_time + GlobalSetting.Instance.ArenaChallengeInterval >= GlobalManager.Instance.GetTimeSecond())
        {
            MsgBox.Show(Language.Lang(1570924, GlobalSetting.Instance.ArenaResetCDGemCount), MsgBox.Null, delegate(string param)
            {
                if (Account.instance.mGoldMoney >= GlobalSetting.Instance.ArenaResetCDGemCount)
                {
                    challenge(index);
                }
                else
                {
                    MsgBox.Show(Language.Lang(1570925), MsgBox.Null, buyVip);
                }
            });
        }
        else
        {
            challenge(index);
        }
    }

    /// <summary>
    /// Handles the fight reply by its result code; codes not listed below refresh the opponents and
    /// show a general message.
    /// </summary>
    public void DoChalleng(S2C_ArenaFight msg)
    {
        bool bChallenge = false;
        switch ((ArenaError)msg.ret)
        {
            default:
                requestRandomMatch();
                MsgBox.Show(1570205, MsgBox.Null);
                break;
            case ArenaError.ArenaError_NotEnoughChallenge:
                MsgBox.Show(Language.Lang(1570202, GlobalSetting.Instance.ArenaNeedChallengeTicket)
                    , MsgBox.Null, buyCurrency);
                break;
            case ArenaError.ArenaError_OpponentRankChanged:
                requestRandomMatch();
                MsgBox.Show(1570204, MsgBox.Null);
                break;
            case ArenaError.ArenaError_HasAgentPet:
                MsgBox.Show(1570828, MsgBox.Null);
                break;
            // These three results carry an actual fight, so the battle starts with the player's
            // record and the reply; only this branch sets bChallenge.
            case ArenaError.ArenaError_Successed:
            case ArenaError.ArenaError_Failed:
            case ArenaError.ArenaError_TimeOut:
                BattalManager.instance.StartBattle(MapScaleType.Arena, playerInfo, msg, ePanelType.ArenaPanel);
                bChallenge = true;
                break;
            case ArenaError.ArenaError_NotEnoughTimes:
                // At the highest VIP level only a notice is shown; below it, a second button leads
                // to the gem shop through buyVip.
                if (VipConfig.Instance.IsMax(Account.instance.VipInfo.VipLevel))
                {
                    MsgBox.Show(Language.Lang(1570896), MsgBox.Null);
                }
                else
                {
                    MsgBox.Show(Language.Lang(1570897), MsgBox.Null, Language.Lang(1570898), buyVip, Language.Lang(1570899));
                }
                break;
            case ArenaError.ArenaError_NotEnoughGemToResetCD:
                MsgBox.Show(Language.Lang(1570925), MsgBox.Null, buyVip);
                break;
        }

        // Every branch that does not start a battle closes the preloading panel opened by
        // challenge.
        if (!bChallenge)
        {
            PreloadingPanel.StopPreload();
        }
    }

    /// <summary>
    /// 更新挑战次数
    /// </summary>
    void UpdateChallengeCount()
    {
        // The literals 1, 1 equal the task group and id constants, so the guard in
        // OnUpdateChallengeCount passes.
        OnUpdateChallengeCount(1, 1, times);
    }

    /// <summary>
    /// Also subscribed to AccountTaskValue.onHandleS2C; value is the used count for the given task.
    /// </summary>
    void OnUpdateChallengeCount(int group, int id, int value)
    {
        if (group != TASK_GROUP_ARENA_TIMES || id != TASK_ID_ARENA_TIMES)
            return;

        // Updates arriving while the panel is not open are dropped.
        if (UIManager.Instance.GetPanel(ePanelType.ArenaPanel) == null)
            return;

        int maxValue = GlobalSetting.Instance.ArenaChallengeCount +
            VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel).addArenaChanllengeCount;
        // e.g. base 5 plus VIP bonus 2 with 3 used shows "4/7" in white; with 7 used it shows
        // "0/7" in red and reveals the add button.
        int curValue = maxValue - value;

        ChallengeCount.text = curValue + "/" + maxValue;

        if (curValue == 0)
        {
            ChallengeCount.color = Color.red;
            addChallengeCount.gameObject.SetActive(true);
            // Zeroing last_time makes the time left negative for any current time past the
            // interval, which hides the cooldown and skips the cooldown dialog.
            playerInfo.last_time = 0;
        }
        else
        {
            ChallengeCount.color = Color.white;
            addChallengeCount.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called by doOpenPanel with the synced record; it fills the labels, refreshes the challenge
    /// count, then starts the cooldown display.
    /// </summary>
    public void init(S2C_ArenaSyncSelfInfo msg)
    {
        playerInfo = msg.info;
        MyRank.text = playerInfo.rank + string.Empty;
        CurWinStreak.text = playerInfo.con_win + string.Empty;
        FightingCapacity.text = Account.instance.mPlayer.mFightCapacity + string.Empty;
        ConsumeValue.text = "X" + GlobalSetting.Instance.ArenaNeedChallengeTicket;

        UpdateChallengeCount();
        ArenaGameRecordPanel.RequestHasNewRecord();
        
        showCooldown();
        // Refreshes the cooldown label every 0.2 s for as long as this object's timer runs.
        MyTimer.SetInterval(gameObject, 0.2f, showCooldown);
    }

    static void requestRandomMatch(bool bFirst = false)
    {
        ShieldingPanel.ShowLoadingLayer(true);
        ArenaManager.Instance.OnProtocol_c2s_arena_random_match(bFirst);
    }

    /// <summary>
    /// Ascending by rank, so the best-ranked opponent goes to slot 0.
    /// </summary>
    int compare(ArenaInfo A, ArenaInfo B)
    {
        return A.rank - B.rank;
    }

    /// <summary>
    /// Sorts the caller's list in place and keeps that same list as roleList.
    /// </summary>
    public void updateRoles(List<ArenaInfo> infos)
    {
        ShieldingPanel.ShowLoadingLayer(false);

        infos.Sort(compare);

        for (int i = 0; i < ROLE_NUMBER; ++ i)
        {
            // Slots past the list end are hidden, e.g. with 3 opponents slots 3 and 4 disappear.
            if (i >= infos.Count)
            {
                Roles[i].gameObject.SetActive(false);
            }
            else
            {
                Roles[i].gameObject.SetActive(true);
                ArenaInfo info = infos[i];
                // The adjusted record is used for this slot's display; roleList keeps the list's
                // own elements.
                info = ArenaManager.Instance.adjustArenaInfo(info);
                string strImproveLevel = string.Empty;
                // Strengthen suffix: none at 0, "+Max" at or above the job's limit, otherwise "+N"
                // (e.g. 3 with limit 10 gives "+3"); without player data it is always "+N".
                if (info.strengthen > 0)
                {
                    PlayerData pd = PlayerDataManager.Instance.GetPlayerData(info.quality, info.level, (ERoleJob) info.jobid);
                    if (pd != null && info.strengthen >= pd.strengthenLimit)
                    {
                        strImproveLevel = "+Max";
                    }
                    else
                    {
                        strImproveLevel = "+" + info.strengthen;
                    }
                }
                RoleInfos[i].m_strength.text = Language.Lang(1570206, info.rank);
                // The quality colour prefix is closed by "[-]", e.g. level 30 with strengthen 3
                // shows "30.Name+3" in that colour.
                RoleInfos[i].m_name.text = ConstantManager.Instance.mColorDict[info.quality]
                        + info.level + "." + info.name + strImproveLevel + "[-]";
                RoleInfos[i].m_job.text = string.Empty;
                RoleInfos[i].m_job.color = Color.yellow;

                Util.getChildren(Roles[i].gameObject, "FightingName").GetComponent<UILabel>().text = Language.Lang(1570772);
                Util.getChildren(Roles[i].gameObject, "FightingValue").GetComponent<UILabel>().text = info.fightCapacity + string.Empty;

                RoleData data = RoleCache.instance.GetRoleData(info.jobid);
                // First fill creates the actor under the slot's "Player" child; later fills
                // rebuild the existing one.
                if (RoleBones[i] == null)
                {
                    Game2D.ActorVo vo = new Game2D.ActorVo();
                    vo.index = (int)info.guid;
                    vo.id = (int)data.job;
                    vo.job = data.job;
                    vo.clothBoneName = data.bonesName;

                    vo.SetClothingInfo(info.c_info);
                    vo.bAddBoxCollider = false;

                    RoleBones[i] = SceneController.instance.CreateActorUI(vo, Util.getChildren(Roles[i].gameObject, "Player"), Vector3.zero, true, false);
                }else
                {
                    // Reuse path: the existing actor data is updated in place, its clothing is
                    // stripped, and new bones and clothing are applied.
                    Game2D.ActorVo vo = RoleBones[i].actor;
                    vo.index = (int)info.guid;
                    vo.id = (int)data.job;
                    vo.job = data.job;
                    RoleBones[i].actor.Copy(vo);
                    vo.RemoveClothing();
                    vo.clothBoneName = data.bonesName;
                    vo.SetClothingInfo(info.c_info);

                    //隐藏外观，只显示连接点
                    RoleBones[i].GetActorBehaviour().body.transform.localScale = Vector3.zero;
                    RoleBones[i].ChangeBone(vo.clothBoneName, data.scale);
                }

                Roles[i].spriteName = GetCardNameByActorId(data.job);
            }
        }
        roleList = infos;
    }

    public void updateState()
    {
        // With enough tickets the change-role button shows; otherwise the buy-currency button
        // takes its place.
        bool bEnough = Account.instance.mChallengeTicket >= GlobalSetting.Instance.ArenaNeedChallengeTicket;

        BuyCurrency.gameObject.SetActive(!bEnough);
        ChangeRole.gameObject.SetActive(bEnough);
    }

    void buyCurrency(object param)
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Currency, 1);
    }

    void buyVip(string param)
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Gem, 1);
    }

    void BuyTimes(string param)
    {
        Goods goods = ShopManager.Instance.GetGoods(buyTimesGoods);
        ShopManager.Instance.BuyGoods(goods);
    }

    /// <summary>
    /// Reacts only to the challenge goods: it clears the cooldown and resumes a pending challenge
    /// once, then clears the index.
    /// </summary>
    void OnPurchased(Goods goods)
    {
        if (goods.id != buyTimesGoods)
            return;

        playerInfo.last_time = 0;
        if (m_BuyAndFightGameIndex != -1)
        {
            challenge(m_BuyAndFightGameIndex);
            m_BuyAndFightGameIndex = -1;
        }
    }

    void setChangeRolesFlag(object param)
    {
        // The parameter is the boxed bool passed by the refresh timeout, or false from
        // onClick_ChangeRoles.
        changeRolesFlag = (bool)param;
        if (ChangeRole != null)
        {
            ChangeRole.GetComponent<UIButton>().enabled = changeRolesFlag;
            ChangeRole.GetComponent<UISprite>().spriteName = (changeRolesFlag == false) ? DISABLE_BUTTON_ICON : NORMAL_BUTTON_ICON;
        }
    }

#region 按钮事件
    // 购买挑战次数
    void OnClickBuyChallenge()
    {
        // The dialog shows which purchase this is: previous buy count plus one, e.g. two earlier
        // buys make this the third.
        ShopGoodsInfo shop = Account.instance.mShopGoodsInfo.Find(a => a.mShopId == buyTimesGoods);

        int time = 1;
        if (shop != null)
            time += shop.mShopBuyCount;

        Goods goods = ShopManager.Instance.GetGoods(buyTimesGoods);
        MsgBox.Show(Language.Lang(1571047, goods.CurrencyNum, time),
            MsgBox.Null, Language.Lang(1510091), BuyTimes, Language.Lang(1570250));

        // Clears any pending challenge; clickChalleng sets the index again after this call when it
        // wants a resume.
        m_BuyAndFightGameIndex = -1;
    }

    public void onClick_ChangeRoles()
    {
        if (changeRolesFlag == false)
            return;

        // The button stays off for ArenaRefreshTime, after which the timeout passes true back to
        // setChangeRolesFlag.
        setChangeRolesFlag(false);
        requestRandomMatch();
        MyTimer.SetTimeout(gameObject, GlobalSetting.Instance.ArenaRefreshTime, setChangeRolesFlag, true);
    }

    public void OnClick_Rule()
    {
        UIManager.Instance.ShowPanel(ePanelType.ArenaRulePanel);
    }

    public void OnClick_GameRank()
    {
        UIMessage tempMessage = Util.getChildren(gameObject, "Message").GetComponent<UIMessage>();
        tempMessage.CloseChat();

        IntegrationRankManager.OpenArenaGameRankPanel(true);
    }

    public void OnClick_GameRecord()
    {
        ArenaGameRecordPanel.OpenPanel();
    }

    public void onClick_Partner()
    {
        PartnerPanel.OpenPanel(ePanelType.ArenaPanel);
    }

    public void OnClick_Return()
    {
        // Restores the remembered screen, closes this panel, forgets the return target and removes
        // the arena map.
        UIManager.Instance.ShowPanel(backPanelType);
        Util.ShowGameObject(backGameObject);
        UIManager.Instance.ClosePanel(ePanelType.ArenaPanel);
        backPanelType = ePanelType.UnknownPanel;
        backGameObject = null;

        destroyMap();
    }

    public void OnClick_HonorShop()
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Honor, 1);
    }
#endregion

    void OnEnable()
    {
        // Subscriptions live only while enabled; both hooks reset the pending index so a later
        // purchase cannot start a stale challenge.
        AccountTaskValue.onHandleS2C += OnUpdateChallengeCount;
        ShopManager.Instance.onPurchased += OnPurchased;
        m_BuyAndFightGameIndex = -1;
    }

    void OnDisable()
    {
        AccountTaskValue.onHandleS2C -= OnUpdateChallengeCount;
        ShopManager.Instance.onPurchased -= OnPurchased;
        m_BuyAndFightGameIndex = -1;
    }
}
