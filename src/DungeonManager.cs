/*
 * Runs the client side of a dungeon battle. It sends enter, leave, sweep, cancel, skill, target,
 * auto-fight and formation requests, and turns each matching server reply into changes to panels,
 * scene actors and the player's roles. One lazily created instance holds the state the handlers
 * share: current dungeon id, wave batch counter, fighting flag, assist role, leave callbacks and a
 * set of already-handled message keys. Entering runs in order: Enter clears that set and sends the
 * request, then OnEnterDungeon records the dungeon and battle type. After that, OnDungeonRoles and
 * OnDungeonAction build actors on the first arrival of each message key and refresh them on
 * repeats. Results go through OnProtocol_S2C_DungeonResult to an end panel, and Leave plus
 * OnLeaveDungeon tear the battle down and route the player home through EventHandler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using rpc;
using SyviZo;

using Game2D;

public class DungeonManager
{
    /// <summary>
    /// Id of the dungeon being played. It is set from the enter reply, read by getCurPlotId and the
    /// NPC help lookup, and reset to 0 after a successful leave.
    /// </summary>
    public int curDungeonId = 0;

    /// <summary>
    /// Number of enemy waves started since entering. OnEnterDungeon resets it to 0 and
    /// startNextBatch increments it at its end, so getCurPlotId can treat lower batch numbers as
    /// already passed.
    /// </summary>
    public int curBatch = 0;

    /// <summary>
    /// Set as soon as an enter reply is read, before its result is checked, and cleared by the
    /// dungeon result. beginPlot opens a plot only while this is true, so a plot timer that fires
    /// after the result does nothing.
    /// </summary>
    public bool isFighting;

    /// <summary>
    /// Backing field for the instance property. OnLeaveDungeon also reads it to register
    /// EventHandler.
    /// </summary>
    private static DungeonManager mInstance = null;

    /// <summary>
    /// Assist role for this battle. UpdatePlayers removes it from the field when the refreshed role
    /// list no longer holds its index, and a successful leave sets it back to null.
    /// </summary>
    private Role aidRole = null;

    /// <summary>
    /// Stored by Leave and invoked at the start of OnLeaveDungeon, before the result byte is read,
    /// so it runs even when the leave fails. It is not cleared after use, and the parameterless
    /// Leave overwrites it with null.
    /// </summary>
    private Action leave = null;

    //判断对应的协议是否已经被处理了
    private HashSet<string> protocolStateSet = new HashSet<string>(); 

    /// <summary>
    /// Empties the handled-message set, so the next roles and action messages count as first
    /// arrivals and build actors again.
    /// </summary>
    public void ClearStateSet()
    {
        protocolStateSet.Clear();
    }

    /// <summary>
    /// Returns false and records the name the first time a name is seen, and true on every later
    /// call until the set is cleared. Callers read false as "build" and true as "refresh or skip".
    /// For example, the first S2C_DungeonRoles after Enter returns false and goes to CreatePlayers,
    /// and the second returns true and goes to UpdatePlayers.
    /// </summary>
    private bool checkProtocolState(string name)
    {
        bool find = true;
        if(!protocolStateSet.Contains(name))
        {
            protocolStateSet.Add(name);
            find = false;
        }
        return find;
    }
    
    public DungeonManager()
    {
        
    }
    
    // ----------------------------------------------
    // 单例接口
    static public DungeonManager instance
    {
        // Creates the single shared instance on its first read. Every handler reached through
        // instance then works on the same state fields.
        get
        {
            if (mInstance == null)
            {
                mInstance = new DungeonManager();
            }
            return mInstance;
        }
    }


    // ----------------------------------------------
	// public member methods
    public Role AidRole
    {
        get
        {
            return aidRole;
        }

        set
        {
            aidRole = value;
        }
    }

    // 获取当前关卡中的剧情ID
    public int getCurPlotId(bool isBegin, int batch = -1)
    {
        // 0 is the "no plot" result, returned when the batch has passed, the config is missing or
        // no entry matches.
        int plot_id = 0;

        // -1, the default, stands for the current batch.
        batch = batch != -1 ? batch : curBatch;

        // Batches below curBatch have already run, so they skip the lookup and yield 0.
        if (batch >= curBatch)
        {
            // The batch number is turned into text and matched against entry names. "b" selects
            // the plot before a batch and "a" the plot after it.
            string key = string.Empty + batch;
            string suffix = isBegin ? "b" : "a";

            Dungeon dungeon_config = LevelManager.Instance.GetDungeonById(curDungeonId);

            if (dungeon_config != null)
            {
                // plotInfo is a ';'-separated list of "name:id" entries.
                string[] strings = dungeon_config.plotInfo.Split(";".ToCharArray());

                foreach (string s in strings)
                {
                    string[] ss = s.Split(":".ToCharArray());

                    // Matching uses substrings, not equality: the name only has to contain both
                    // the batch digits and the suffix letter. With plotInfo "0b:101;0a:102", batch
                    // 0 and isBegin false give key "0" and suffix "a". "0b" lacks "a", "0a"
                    // matches, and the result is 102.
                    if (ss[0].IndexOf(key) != -1 && ss[0].IndexOf(suffix) != -1)
                    {
                        // The first matching entry wins. int.Parse throws if the id part is not a
                        // number.
                        plot_id = int.Parse(ss[1]);
                        break;
                    }
                }
            }
        }

        return plot_id;
    }

    /// <summary>
    /// Sends a sweep request. OnProtocol_S2C_SweepDungeon later hides the loading layer and shows
    /// the outcome. Exceptions while building or sending are only logged.
    /// </summary>
    public void Sweep(int nChapterId, int nDungeonId,long friendGuid,long partnerGuid)
    {
        try
        {
            C2S_SweepDungeon rpc = new C2S_SweepDungeon();
            rpc.chapterID = nChapterId;
            rpc.dungeonID = nDungeonId;
            rpc.friendAccountGUID = friendGuid;
            rpc.societyPetGUID = partnerGuid;
            CydaVik.UnityNetWork.instance.SendRPC(rpc);
            // The blocking layer is shown only after SendRPC returns, so a throwing send never
            // leaves it up.
            ShieldingPanel.ShowLoadingLayer(true);
        }
        catch (Exception ex)
        {
            Global.Log(ex.Message);
        }
    }

    /// <summary>
    /// Confirm callback for the shortage dialogs below. The string parameter is ignored, and the
    /// currency sub-shop is opened with argument 1.
    /// </summary>
    void openCurrencyShop(string param = "")
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Currency, 1);
    }

    public void OnProtocol_S2C_SweepDungeon(object o)
    {
        // The loading layer from Sweep is hidden before the switch, so every result, including
        // unknown ones, unblocks the UI.
        ShieldingPanel.ShowLoadingLayer(false);
        S2C_SweepDungeon rpc = (S2C_SweepDungeon)o;
        switch (rpc.result)
        {
            case ESweepDungeonResult.ESweepDungeon_Ok:
                {
                    // A successful sweep's player and role rewards are copied into a
                    // dungeon-rewards message, so BattleResultPanel can show them with its normal
                    // init in Sweep mode.
                    s2c_player_dungeon_rewards_info info = new s2c_player_dungeon_rewards_info();
                    info.player_rewards.AddRange(rpc.playerRewards);
                    info.role_rewards.AddRange(rpc.roleRewards);

                    BattleResultPanel bpanel = UIManager.Instance.ShowPanel(ePanelType.BattleResultPanel) as BattleResultPanel;
                    bpanel.init(info, BattleResultPanel.Type.Sweep);
                    break;
                }
            case ESweepDungeonResult.ESweepDungeon_Unlock:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1571076));
                    break;
                }
            case ESweepDungeonResult.ESweepDungeon_NotEnoughSweepTicket:
                {
                    // A ticket shortage shows a dialog whose confirm button opens the currency
                    // shop.
                    MsgBox.Show(1571082, MsgBox.Null, openCurrencyShop);
                    break;
                }
            // Vitality and currency shortages share one message and the same shop shortcut.
            case ESweepDungeonResult.ESweepDungeon_NotEnoughVitality:
            case ESweepDungeonResult.ESweepDungeon_NotEnoughCurr:
                {
                    MsgBox.Show(1570263, MsgBox.Null, openCurrencyShop);
                    break;
                }
            case ESweepDungeonResult.ESweepDungeon_FriendIsCD:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1571023));
                    break;
                }
            case ESweepDungeonResult.ESweepDungeon_FriendIsInvalid:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1571022));
                    break;
                }
            case ESweepDungeonResult.ESweepDungeon_NotInSociety:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1570522));
                    break;
                }
            case ESweepDungeonResult.ESweepDungeon_SocietyPetIsCD:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1571018));
                    break;
                }
            case ESweepDungeonResult.ESweepDungeon_SocietyPetIsInvalid:
                {
                    MsgPopPanel.PopMsg(Language.Lang(1571017));
                    break;
                }
            // Result codes not listed above only reach the debug log; the player sees nothing.
            default:
                {
                    Debug.Log("Sweep error : " + rpc.result);
                    break;
                }
        }
    }

    /// <summary>
    /// Starts a dungeon run. bSkipWave is passed through to the server unchanged. The preloading
    /// panel opens right after the send, while the replies arrive.
    /// </summary>
    public void Enter(int nChapterId, int nDungeonId,bool bSkipWave = false)
    {
        try
        {
            // Cleared before sending, so the monster list, enter reply, roles and actions of this
            // run are handled as first arrivals rather than taken for repeats of the previous run.
            protocolStateSet.Clear();
            C2S_EnterDungeon rpc = new C2S_EnterDungeon();
            rpc.chapterID = nChapterId;
            rpc.dungeonID = nDungeonId;
            rpc.skipWave = bSkipWave;
            CydaVik.UnityNetWork.instance.SendRPC(rpc);
            UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel);
        }
        catch (Exception ex)
        {
            Global.Log(ex.Message);
        }
    }

    /// <summary>
    /// Only the first monster list since the set was cleared is used. Later copies return at once.
    /// </summary>
    public void OnProtocol_S2C_DungeonMonsters(object o)
    {
        if (checkProtocolState(o.GetType().ToString())) 
        {
            return;
        }
        S2C_DungeonMonsters rpc = (S2C_DungeonMonsters)o;
        var panel = UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel) as PreloadingPanel;
        if (panel != null)
        {
            // Monster ids and skill ids go to the preloading panel, if it exists.
            panel.roles = rpc.monsterIDs;
            panel.SetSkillIds(rpc.skillIDs);
        }
    }

	/// <summary>
	/// Reads the enter reply from raw bytes: an int dungeon id, then a result byte. It is keyed on
	/// the result enum's type name, so only the first enter reply after a clear is processed.
	/// </summary>
	public void OnEnterDungeon(ByteArray bytes)
	{
        if (checkProtocolState(typeof(EEnterDungeonResult).ToString()))
        {
            return;
        }

        isFighting = true;      //标记当前正在战斗中

		// curDungeonId is overwritten even when the result turns out to be a failure.
		curDungeonId = bytes.ReadInt();
		EEnterDungeonResult result = (EEnterDungeonResult)bytes.ReadByte();
        
        Global.Log(">> OnEnterDungeon result = " + result);
        
		// On failure preloading stops and nothing else changes. The fighting flag set above stays
		// true.
		if (result != EEnterDungeonResult.EEDR_Ok) 
		{
            // 出错了
            PreloadingPanel.StopPreload();
			return;
		}

		Dungeon curDungeon = LevelManager.Instance.GetDungeonById(curDungeonId);

		// With no config for the id, the error is logged and the method returns. The scene is not
		// prepared and curBatch is not reset.
		if (curDungeon == null)
		{
			Global.LogError(">> OnEnterDungeon DungeonConfig not found! id:" + curDungeonId);
			return;
		}

        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.None, eGuideTriggerType.EnterDungeon);

        // battleType changes only when the matching selection panel is still open, and that panel
        // is closed at the same time. If the panel is not active, or the level type is not listed,
        // BattlePanel.battleType keeps whatever value it had before.
        switch (curDungeon.levelType)
        {
            // 1. 副本（精英）关卡
            case ELevelType.ELT_Common:
            case ELevelType.ELT_CommonElite:
            case ELevelType.ELT_Boss:
                {
                    if (UIManager.Instance.GetPanelActive(ePanelType.ChapterPanel))
                    {
                        UIManager.Instance.ClosePanel(ePanelType.ChapterPanel);
                        BattlePanel.battleType = MapScaleType.Dungeon;
                    }
                }
                break;

            // 2. Boss战关卡
            case ELevelType.ELT_BossElite:
                {
                    if (UIManager.Instance.GetPanelActive(ePanelType.BossPanel))
                    {
                        UIManager.Instance.ClosePanel(ePanelType.BossPanel);
                        BattlePanel.battleType = MapScaleType.Boss;
                    }
                }
                break;

            // 3. 无限挑战关卡
            case ELevelType.ELT_EndlessChallenge:
                {
                    if (UIManager.Instance.GetPanelActive(ePanelType.InfinitePanel))
                    {
                        UIManager.Instance.ClosePanel(ePanelType.InfinitePanel);
                        BattlePanel.battleType = MapScaleType.Infinite;
                    }
                }
                break;
            case ELevelType.ELT_SocietyAdVenture:
                {
                    if (UIManager.Instance.GetPanelActive(ePanelType.SocietyAdventurePanel))
                    {
                        UIManager.Instance.ClosePanel(ePanelType.SocietyAdventurePanel);
                        BattlePanel.battleType = MapScaleType.SocietyAdventure;
                    }
                }
                break;
        }

        // The config is looked up again with the same id, so it is the non-null one checked above.
        // Its chapterId and the dungeon id choose the scene to prepare.
        SceneManager.instance.PrepareLoadScene(LevelManager.Instance.GetDungeonById(curDungeonId).chapterId, curDungeonId);

        // The wave counter restarts, so the first enemy wave of this dungeon is batch 0.
        curBatch = 0;

        UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel);
    }

    /// <summary>
    /// Stores both callbacks before sending, because OnLeaveDungeon and EventHandler read them when
    /// the reply arrives. A non-null loadHomeComplete makes the home scene load with false and
    /// replaces the per-battle-type follow-up. Exceptions are only logged.
    /// </summary>
    public void Leave(Action leave ,NoParamCallback loadHomeComplete)
    {
        try
        {
            this.leave = leave;
            loadHomeCompleteCallback = loadHomeComplete;
            C2S_LeaveDungeon rpc = new C2S_LeaveDungeon();
            // The blocking layer goes up before the send. OnLeaveDungeon hides it.
            ShieldingPanel.ShowLoadingLayer(true);
            CydaVik.UnityNetWork.instance.SendRPC(rpc);
        }
        catch (Exception ex)
        {
            Global.Log(ex.Message);
        }
    }

    /// <summary>
    /// Leaves with default routing by battle type. It also replaces any callbacks stored by an
    /// earlier call with null.
    /// </summary>
    public void Leave()
    {
        Leave(null , null);
    }

    /// <summary>
    /// Set by Leave. EventHandler calls it once when the home scene finishes loading and then
    /// clears it.
    /// </summary>
    NoParamCallback loadHomeCompleteCallback = null;

    /// <summary>
    /// Handles the leave reply, whose single byte is 1 for success. OnCurDungeonInfo also calls
    /// this with a built buffer to force a leave.
    /// </summary>
    public void OnLeaveDungeon(ByteArray bytes)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        // The stored leave action runs first, whatever the result byte says.
        if (leave != null)
        {
            leave();
        }

        bool result = bytes.ReadByte() == 1;

        if (result)
        {
            // 删除特效 [防止人物说话时残留]
            GameObject[] objs = GameObject.FindGameObjectsWithTag("Effects");
            for (int i = 0; i != objs.Length; ++i)
            {
                GameObject.Destroy(objs[i]);
            }

			// The battle panel's fighting flag is captured before the panel closes. It becomes the
			// Boss-mode argument to LoadHomeScene and the event argument that EventHandler later
			// reads.
			bool oldIsFighting = Game2D.SceneController.instance.battlePanel.isFighting;

            BuffManager.Instance.ClearBuff();
            UIManager.Instance.ClosePanel(ePanelType.BattlePanel);

            aidRole = null;
			// Registers EventHandler for the home-scene-loaded event with oldIsFighting as its
			// extra argument, which EventHandler receives as args[0].
			OZEventManager.Instance.register((int)OZEventType.ET_LoadHomeSceneComplete, mInstance.EventHandler, oldIsFighting);

            // With a completion callback, the home scene always loads with false, whatever the
            // battle type.
            if (loadHomeCompleteCallback != null)
            {
                SceneManager.instance.LoadHomeScene(false);
            }
            else
            {
                // Dungeon mode passes isBackToMain only when an active guide is triggered by
                // finishing a dungeon, and false otherwise. Battle types not listed in this chain,
                // such as Arena, load no home scene here.
                if (BattlePanel.battleType == MapScaleType.Dungeon)
                {
                    bool ret = false;
                    if (GuidManager.Instance.IsGuid)
                    {
                        GuideData cur_guide_data = GuidManager.Instance.GetGuideData(GuidManager.Instance.GuideID);
                        if (cur_guide_data.guideTriggerType == eGuideTriggerType.FinishDungeon)
                        {
                            ret = cur_guide_data.isBackToMain;
                        }
                    }
                    SceneManager.instance.LoadHomeScene(ret);
                }
                else if (BattlePanel.battleType == MapScaleType.Boss)

                {
                    // Boss mode passes whether the battle panel was still fighting at leave time.
                    SceneManager.instance.LoadHomeScene(oldIsFighting);
                }
                else if (BattlePanel.battleType == MapScaleType.Infinite)
                {
                    SceneManager.instance.LoadHomeScene(false);
                }
                else if (BattlePanel.battleType == MapScaleType.SocietyAdventure)
                {
                    SceneManager.instance.LoadHomeScene(false);
                }
            }

            // Cleared only on success. A failed leave keeps the dungeon id.
            curDungeonId = 0;
        }
        else 
        {
            Global.LogError(">> OnLeaveDungeon result = false.");
        }
    }

    /// <summary>
    /// Follow-up once the home scene has loaded. Only the home-scene-complete event is handled, and
    /// any other id is ignored.
    /// </summary>
    private void EventHandler(int id, params object[] args)
    {
        OZEventType type = (OZEventType)id;
        switch (type)
        {
            case OZEventType.ET_LoadHomeSceneComplete:
                {
                    // A callback stored by Leave takes priority and is cleared after one call, so
                    // a later load takes the battle-type path.
                    if (loadHomeCompleteCallback != null)
                    {
                        loadHomeCompleteCallback();
                        loadHomeCompleteCallback = null;
                    }
                    else
                    {
                        if (BattlePanel.battleType == MapScaleType.Dungeon)
                        {
                            // Repeats the guide test from OnLeaveDungeon. When the guide does not
                            // send the player back to main, the main panel is hidden and the
                            // chapter panel is opened instead.
                            bool ret = false;
                            if (GuidManager.Instance.IsGuid)
                            {
                                GuideData cur_guide_data = GuidManager.Instance.GetGuideData(GuidManager.Instance.GuideID);
                                if (cur_guide_data.guideTriggerType == eGuideTriggerType.FinishDungeon)
                                {
                                    ret = cur_guide_data.isBackToMain;
                                }
                            }
                            if (!ret)
                            {
                                UIManager.Instance.SetPanelActive(ePanelType.MainPanel, false);
                                ChapterPanel.OpenPanel(ePanelType.UnknownPanel, null);
                                GameClient.instance.OnMysteriousOpen();
                            }
                        }
                        else if (BattlePanel.battleType == MapScaleType.Boss)
                        {
                            // args[0] is the oldIsFighting value registered in OnLeaveDungeon. The
                            // world map opens only when the battle panel had stopped fighting. The
                            // cast throws if that argument is not a bool.
                            if (!(bool)args[0])
                            {
                                UIManager.Instance.SetPanelActive(ePanelType.MainPanel, false);
                                UIManager.Instance.ShowPanel(ePanelType.WorldMapPanel);
                            }
                        }
                        else if (BattlePanel.battleType == MapScaleType.Infinite)
                        {
                            UIManager.Instance.SetPanelActive(ePanelType.MainPanel, false);
                            // The world map opens only when InfiniteId is 0 and
                            // getMysteriousDungeon returns -1. Otherwise the infinite selection
                            // panel reopens for the stored InfiniteId.
                            if (InfinitePanel.InfiniteId == 0 && Account.instance.getMysteriousDungeon() == -1)
                            {
                                UIManager.Instance.ShowPanel(ePanelType.WorldMapPanel);
                            }
                            else 
                            {
                                InfinitePanel.OpenPanel(ePanelType.InfiniteSelectPanel, null, InfinitePanel.InfiniteId);
                            }
                        }
                        else if (BattlePanel.battleType == MapScaleType.SocietyAdventure)
                        {
                            // A non-zero society guid reopens the society panel on its adventure
                            // page over the scene map. Without a society the main panel is shown.
                            if (Account.instance.mSocietyGuid != 0)
                            {
                                SocietyPanel.OpenPanel(ePanelType.MainPanel, SceneManager.instance.scene.map.gameObject, SocietyPanel.OpenAdventure);
                            }
                            else
                            {
                                UIManager.Instance.ShowPanel(ePanelType.MainPanel);
                            }
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Asks the server to cancel the dungeon. The reply handler, OnProtocol_S2C_CancelDungeon,
    /// takes no action.
    /// </summary>
    public void CancelDungeon()
    {
        try
        {
            C2S_CancelDungeon rpc = new C2S_CancelDungeon();
            CydaVik.UnityNetWork.instance.SendRPC(rpc);
        }
        catch (Exception ex)
        {
            Global.Log(ex.Message);
        }
    }

    public void OnProtocol_S2C_CancelDungeon(object o)
    {
    }

    /// <summary>
    /// Reads a formation list from raw bytes: an int count, then for each entry a position byte
    /// followed by an index int. Each position is written to the debug log.
    /// </summary>
    public void OnPlayerFormation(ByteArray bytes)
    {
        int count = bytes.ReadInt();
        List<FormationPosition> list = new List<FormationPosition>();

        for (int i = 0; i < count; ++i)
        {
            FormationPosition pos = new FormationPosition();
            pos.position = bytes.ReadByte();
            pos.index = bytes.ReadInt();
            list.Add(pos);
            Debug.Log(pos.position);

        }
    }

    /// <summary>
    /// Turns each RoleInfo into an ActorVo and adds it to the scene, as an own actor when isSelf is
    /// true and as a rival otherwise. canOperate controls the actor's box collider. Deaths are
    /// applied in a second pass, after all actors exist.
    /// </summary>
    public void createRoles(List<rpc.RoleInfo> roleList, bool isSelf = true, bool canOperate = true)
    {
        for (int i = 0; i < roleList.Count; i++)
        {
            rpc.RoleInfo roleInfo = roleList[i];

            ActorVo vo = new ActorVo();

            vo.bOpenBoxCollider = canOperate;

            vo.isLeft = isSelf;

            vo.index = roleInfo.Index;

            int roleId = roleInfo.RoleId;

            vo.name = roleInfo.Name;

            vo.job = roleInfo.RoleJob;

            // RoleId 0 means the job value serves as the id, and that id is written back into the
            // caller's RoleInfo. On the own side the role's index also becomes playerActorId.
            if (roleId == 0)
            {
                vo.id = (int)vo.job;

                roleInfo.RoleId = vo.id;

                if (isSelf)
                {
                    SceneController.instance.playerActorId = vo.index;
                }
            }
            else
            {
                vo.id = roleId;
            }

            // 注意这里不能设置成绝对坐标
            vo.SetClothingInfo(roleInfo.c_info);

            vo.roleType = roleInfo.RoleType;
            vo.level = roleInfo.Level;

            vo.hp = roleInfo.CurLife;
            vo.maxHp = roleInfo.MaxLife;

            vo.mp = roleInfo.CurSkillEnergy;
            vo.maxMp = roleInfo.MaxSkillEnergy;

            vo.position = roleInfo.InformationIdx;

            if (isSelf)
			{
                // The main role is inserted at the front of myActors and the others are appended.
                // With myActors [5,6], a main role at index 2 gives [2,5,6], and a helper at index
                // 7 then gives [2,5,6,7].
                int index = vo.roleType==ERoleType.ERT_MainRole ? 0 : SceneController.instance.myActors.Count;
                SceneController.instance.myActors.Insert(index, vo.index);
                SceneController.instance.AddActor(vo);

            }
            else
            {
                SceneController.instance.AddRival(vo);
            }

			// 记录副本初期数据
			Role role = Account.instance.mPlayer.getRoleByIdx (vo.index );
			// Only indices that belong to the player's own roles get a snapshot. Rivals and other
			// indices return null and are skipped.
			if(role != null)
			{
				role.mLastLevel = role.mLevel;
				role.mLastExperience = role.mCurExperience;
				role.mLastMaxExperience = role.mMaxExperience;
			}

        }

        // InitRival runs once, after the whole rival list has been added.
        if (!isSelf)
        {
            SceneController.instance.InitRival();
        }

        // A second pass, because GetActor needs the actors to exist. Roles that arrive with zero
        // or negative life are made to play Dead at once.
        for (int i = 0; i < roleList.Count; i++)
        {
            Actor actor = SceneController.instance.GetActor(roleList[i].Index);

            if (actor != null && roleList[i].CurLife <= 0)
            {
                actor.Dead();
            }
        }
    }

    /// <summary>
    /// Chooses the battle type the same way as OnEnterDungeon, then activates the battle panel in
    /// every case.
    /// </summary>
    private void ShowBattlePanel(ELevelType type)
    {
        switch (type)
        {
            // 1. 副本（精英）关卡
            case ELevelType.ELT_Common:
            case ELevelType.ELT_CommonElite:
            case ELevelType.ELT_Boss:
                {
                    if (UIManager.Instance.GetPanelActive(ePanelType.ChapterPanel))
                    {
                        UIManager.Instance.ClosePanel(ePanelType.ChapterPanel);
                        BattlePanel.battleType = MapScaleType.Dungeon;
                    }
                }
                break;

            // 2. Boss战关卡
            case ELevelType.ELT_BossElite:
                {
                    if (UIManager.Instance.GetPanelActive(ePanelType.BossPanel))
                    {
                        UIManager.Instance.ClosePanel(ePanelType.BossPanel);
                        BattlePanel.battleType = MapScaleType.Boss;
                    }
                }
                break;

            // 3. 无限挑战关卡
            case ELevelType.ELT_EndlessChallenge:
                {
                    if (UIManager.Instance.GetPanelActive(ePanelType.InfinitePanel))
                    {
                        UIManager.Instance.ClosePanel(ePanelType.InfinitePanel);
                        BattlePanel.battleType = MapScaleType.Infinite;
                    }
                }
                break;
            case ELevelType.ELT_SocietyAdVenture:
                {
                    if (UIManager.Instance.GetPanelActive(ePanelType.SocietyAdventurePanel)) 
                    {
                        UIManager.Instance.ClosePanel(ePanelType.SocietyAdventurePanel);
                        BattlePanel.battleType = MapScaleType.SocietyAdventure;
                    }
                }
                break;
        }

        UIManager.Instance.SetPanelActive(ePanelType.BattlePanel, true);
    }

    /// <summary>
    /// Reply to a request for the current dungeon state. On success, roles are applied before the
    /// current action, so own actors exist before rivals are built or refreshed.
    /// </summary>
    public void OnCurDungeonInfo(object o)
    {
        S2C_CurDungeonInfo rpc = (S2C_CurDungeonInfo)o;

        if (rpc.bOk)
        {
            OnDungeonRoles(rpc.playerRoles);
            OnDungeonAction(rpc.currentAction);
        }
        else
        {
            // On failure, the loading layer and preloading are stopped first.
            ShieldingPanel.ShowLoadingLayer(false);
            PreloadingPanel.StopPreload();

            // Arena, society battle, world boss and cash cow modes are left alone. Any other mode
            // with an active battle panel is forced out of the battle.
            if (BattlePanel.battleType != MapScaleType.Arena &&
                BattlePanel.battleType != MapScaleType.SocietyBattle && 
                BattlePanel.battleType != MapScaleType.WorldBoss && 
                BattlePanel.battleType != MapScaleType.CashCow &&
                UIManager.Instance.GetPanelActive(ePanelType.BattlePanel))
            {
                // A one-byte buffer holding 0x01, rewound to position 0 so OnLeaveDungeon's
                // ReadByte reads it as a successful leave.
                ByteArray cancelByteArray = new ByteArray();
                cancelByteArray.WriteByte(0x01);
                cancelByteArray.Position = 0;
                OnLeaveDungeon(cancelByteArray);
            }
        }
    }

    //副本的入口
    public void OnDungeonRoles(object o)
    {
        //发送战斗中玩家形象
        if (!checkProtocolState(o.GetType().ToString()))
        {
            // Every roles message shares one key, its runtime type name. The first one since the
            // set was cleared builds the players, and each later one refreshes them.
            CreatePlayers(o);
            return;
        }
        else
        {
            UpdatePlayers(o);
            return;
        }
    }

    public void CreatePlayers(object o)
    {
        // Keeps the message's own role list. The changes below modify it in place.
        Debug.Log("战斗玩家数据接收");
        S2C_DungeonRoles rpc = (S2C_DungeonRoles)o;
        List<global::rpc.RoleInfo> roleList = rpc.roleinfos;

        if (BattlePanel.battleType == MapScaleType.Boss)
        {
            //强制将别人标记为未知
            for(int i =0;i < roleList.Count;i++)
            {
                // In Boss mode every role except the main role is marked Unknown, directly in the
                // message's list.
                if (roleList[i].Index != Account.instance.mPlayer.mMainRoleIndex) 
                {
                    roleList[i].RoleType = ERoleType.ERT_Unknown;
                }
            }
        }

        // In society adventure mode the list is partitioned stably: roles found among the player's
        // own come first, in their original order, then all others. For example [P1, X, P2]
        // becomes [P1, P2, X].
        if (BattlePanel.battleType == MapScaleType.SocietyAdventure) 
        {
            List<global::rpc.RoleInfo> self = new List<global::rpc.RoleInfo>();
            List<global::rpc.RoleInfo> dropPet = new List<global::rpc.RoleInfo>();
            for (int i = 0; i < roleList.Count; i++)
            {
                if (Account.instance.mPlayer.getRoleByIdx(roleList[i].Index) != null) {
                    self.Add(roleList[i]);
                }
                else {
                    dropPet.Add(roleList[i]);
                }
            }
            self.AddRange(dropPet);
            roleList = self;
        
        
        }

        // readyList is replaced with exactly these roles before LoadScene is called.
        SceneController.instance.readyList.Clear();
        for (int i = 0; i != roleList.Count; ++i)
        {
            SceneController.instance.readyList.Add(roleList[i]);
        }

        SceneManager.instance.LoadScene();

        // Boss and society modes also hand the same ordered list to their team managers.
        if (BattlePanel.battleType == MapScaleType.Boss) {
            TeamManager.Instance.InitRoles(roleList);
        }
        else if (BattlePanel.battleType == MapScaleType.SocietyAdventure) {
            SocietyManager.Instance.InitRoles(roleList);
        }
    }

    /// <summary>
    /// Refreshes own roles for a repeated roles message. Without a battle panel it returns before
    /// touching anything.
    /// </summary>
    private void UpdatePlayers(object o)
    {

        BattlePanel panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        if(panel == null) { return; }

        S2C_DungeonRoles rpc = (S2C_DungeonRoles)o;
        List<global::rpc.RoleInfo> roleList = rpc.roleinfos;

        if (BattlePanel.battleType == MapScaleType.Boss)
        {
            for (int i = 0; i < roleList.Count; i++)
            {
                if (roleList[i].Index != Account.instance.mPlayer.mMainRoleIndex)
                {
                    roleList[i].RoleType = ERoleType.ERT_Unknown;
                }
            }
        }

        if (BattlePanel.battleType == MapScaleType.SocietyAdventure)
        {
            // Unlike CreatePlayers, this moves only the first player-owned role to the front, in
            // place. [X, P1, P2] becomes [P1, X, P2].
            for (int i = 0; i < roleList.Count; i++)
            {
                global::rpc.RoleInfo info = roleList[i];
                if (Account.instance.mPlayer.getRoleByIdx(info.Index) != null ) {
                    roleList.RemoveAt(i);
                    roleList.Insert(0, info);
                    break;
                }
            }
        }
        
        // Boss and society modes rebuild all own actors from the list and reset their managers.
        if (BattlePanel.battleType == MapScaleType.Boss)
        {
            
            SceneController.instance.RemoveMyActors();
            createRoles(roleList,true,true);
            TeamManager.Instance.InitRoles(roleList);
        }
        else if (BattlePanel.battleType == MapScaleType.SocietyAdventure)
        {
          
            SceneController.instance.RemoveMyActors();
            createRoles(roleList,true,true);
            SocietyManager.Instance.InitRoles(roleList);
        }
        else{

            bool hasAidRole = false;
            bool hasReinforcements = false;

            // In other modes the actors are rebuilt only when readyList is empty. HP bars and
            // player Role data are refreshed from the list in every case.
            if (SceneController.instance.readyList.Count == 0)
            {
                SceneController.instance.RemoveMyActors();
                createRoles(roleList, true, true);
            }
            for (int i = 0; i < roleList.Count; i++)
            {
                panel.SetHp(roleList[i].Index, roleList[i].CurLife, roleList[i].MaxLife);


                Role role = Account.instance.mPlayer.getRoleByIdx(roleList[i].Index);
                if (role != null)
                {
                    role.initRole(roleList[i]);
                }

                // Counts as present only when an assist role is set and its index appears in the
                // list.
                if (instance.AidRole != null && roleList[i].Index == instance.AidRole.mIndex)
                {
                    hasAidRole = true;
                }

                if (roleList[i].Index == Account.instance.mPlayer.mReinforcementPetDisplayPos)
                {
                    hasReinforcements = true;
                }

            }

            //把不在本场战斗的助战下阵了
            if (!hasAidRole)
            {
                // An assist missing from the list is taken off the field by a built out-formation
                // message. When no assist is set, roleIdx keeps the message's default value.
                S2C_RoleOutFormation info = new S2C_RoleOutFormation();
                if (instance.AidRole != null)
                {
                    info.roleIdx = instance.AidRole.mIndex;
                }

                OnProtocol_S2C_RoleOutFormation(info);
            }

            //把不在本场战斗的援军下阵了
            if (!hasReinforcements)
            {
                // The same is done for the reinforcement pet, using its display position as the
                // role index.
                S2C_RoleOutFormation info = new S2C_RoleOutFormation();

                info.roleIdx = Account.instance.mPlayer.mReinforcementPetDisplayPos;
                

                OnProtocol_S2C_RoleOutFormation(info);
            }
        
        }


    }

    /// <summary>
    /// Shows or hides the dungeon map and the scene camera together. It is passed to PlotManager as
    /// the visibility toggle for plots.
    /// </summary>
    public void setDungeonVisible(bool flag)
    {
        SceneManager.instance.scene.map.gameObject.SetActive(flag);
        BlockManager.Instance.m_SceneCamera.gameObject.SetActive(flag);
    }

    /// <summary>
    /// Resumes the battle after a plot by invoking CallSceneControllerMove after one second, the
    /// same step startNextBatch takes when there is no plot.
    /// </summary>
    private void BackDungeon()
    {
        SceneController.instance.scene.Invoke("CallSceneControllerMove", 1f);
    }

    /// <summary>
    /// Timer callback with the plot id boxed as an int. It does nothing once the dungeon result has
    /// cleared isFighting.
    /// </summary>
    private void beginPlot(object param)
    {
        if (isFighting)
        {
            int plot_id = (int)param;

            PlotManager.Instance.OpenPlot(plot_id, ePanelType.BattlePanel, setDungeonVisible, BackDungeon);
        }

    }

    public void OnDungeonAction(object o)
    {
        S2C_DungeonAction rpc = (S2C_DungeonAction)o;

        // The key adds param2, the wave number that CreateRival stores as CurWave, to the type
        // name. Each wave therefore has its own first arrival, and a repeat of the same wave
        // refreshes it. For wave 3 the key ends in "3".
        string unique_id = o.GetType().ToString() + rpc.param2;
        if (!checkProtocolState(unique_id))
        {
            CreateRival(o);
            return;
        }
        else 
        {
            UpdateRival(o);
            return;
        }        
    }

    public void CreateRival(object o) 
    {
        // Builds the rivals for a wave the first time its action arrives and starts the wave.
        S2C_DungeonAction rpc = (S2C_DungeonAction)o;
        DungeonActionType type = (DungeonActionType)rpc.actionType;

        int param = rpc.param1;
        

        // param2 is the current wave and param3 the total. Both are stored before any early return
        // below.
        BattlePanel.CurWave = rpc.param2;
        BattlePanel.TotalWave = rpc.param3;

        //强制修改进度 打断重连后进度显示不对
        if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
        {
            // If the battle panel exists but its leftRp is null, the whole method returns, and no
            // rivals are created or started.
            var panel = ((BattlePanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel)).leftRp;
            if (panel == null)
            {
                return;
            }
            // Boss mode shows no progress. Infinite mode shows its name with a flag for InfiniteId
            // 0, and other modes show current/total wave progress.
            if (BattlePanel.battleType != MapScaleType.Boss)
            {
                if (BattlePanel.battleType == MapScaleType.Infinite)//无限挑战
                {
                    panel.SetInfiniteName(InfinitePanel.InfiniteId == 0, BattlePanel.CurWave, BattlePanel.TotalWave);
                }
                else
                {
                    panel.SetBattleProgress(BattlePanel.CurWave, BattlePanel.TotalWave);
                }
                
            }
        }
        
        // 副本行动
        if (type == DungeonActionType.DAT_Enemy)
        {
            // WaveNumber advances once per enemy action, not once per rival.
            ++SceneController.instance.WaveNumber;

            for (int i = 0; i < rpc.roleinfos.Count; i++)
            {
                global::rpc.RoleInfo roleInfo = rpc.roleinfos[i];

                ActorVo vo = new ActorVo();

                vo.isLeft = false;

                vo.index = roleInfo.Index;

                // A RoleId of 0 falls back to the job value as the actor id, as in createRoles.
                if (roleInfo.RoleId == 0)
                {
                    vo.id = (int)roleInfo.RoleJob;
                }
                else
                {
                    vo.id = roleInfo.RoleId;
                }

                vo.name = roleInfo.Name;

                vo.job = roleInfo.RoleJob;

                vo.roleType = roleInfo.RoleType;
                vo.level = roleInfo.Level;

                vo.hp = roleInfo.CurLife;
                vo.maxHp = roleInfo.MaxLife;

                vo.mp = roleInfo.CurSkillEnergy;
                vo.maxMp = roleInfo.MaxSkillEnergy;

                vo.SetClothingInfo(roleInfo.c_info);
                vo.position = roleInfo.InformationIdx;
                vo.bDropPet = roleInfo.dropPet;
                SceneController.instance.AddRival(vo);

				// In Boss mode a hero boss monster also drives the boss HP bar.
				if(BattlePanel.battleType == MapScaleType.Boss)
				{
					BattlePanel panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
					
					if(panel != null)
					{
						if(vo.roleType == ERoleType.ERT_HeroBossMonster)
						{
							panel.SetBossHp(vo.hp,vo.maxHp);
						}
					}
				}
            }

            // 注册下一回合加载回调 -- big
            PreloadingPanel panelPreoload = UIManager.Instance.GetPanel(ePanelType.PreloadingPanel) as PreloadingPanel;

            // 这里理应不会为null
            if (panelPreoload != null && panelPreoload.loading)
            {
                // While preloading is still running, the wave start waits for the panel's
                // callback. Otherwise it starts at once, so startNextBatch runs exactly once per
                // created enemy wave.
                panelPreoload.registerCallback(startNextBatch);
            }
            else
            {
                startNextBatch();
            }
        }
        
        // Looping music stops for every action, enemy or not.
        MusicManager.Instance.StopLoop();
    }

    /// <summary>
    /// Handles a repeated action for a wave already built by rebuilding its rivals from scratch.
    /// </summary>
    private void UpdateRival(object o)
    {
        S2C_DungeonAction rpc = (S2C_DungeonAction)o;
        DungeonActionType type = (DungeonActionType)rpc.actionType;
        
        List<global::rpc.RoleInfo> roleList = new List<global::rpc.RoleInfo>();

        // 副本行动
        if (type == DungeonActionType.DAT_Enemy)
        {
            for (int i = 0; i < rpc.roleinfos.Count; i++)
            {
                global::rpc.RoleInfo roleInfo = rpc.roleinfos[i];

                // This ActorVo only feeds the boss HP check. createRoles below builds its own
                // objects from the same RoleInfo entries.
                ActorVo vo = new ActorVo();

                vo.isLeft = false;

                vo.index = roleInfo.Index;

                if (roleInfo.RoleId == 0)
                {
                    vo.id = (int)roleInfo.RoleJob;
                }
                else
                {
                    vo.id = roleInfo.RoleId;
                }

                vo.name = roleInfo.Name;

                vo.job = roleInfo.RoleJob;

                vo.roleType = roleInfo.RoleType;
                vo.level = roleInfo.Level;

                vo.hp = roleInfo.CurLife;
                vo.maxHp = roleInfo.MaxLife;

                vo.mp = roleInfo.CurSkillEnergy;
                vo.maxMp = roleInfo.MaxSkillEnergy;

                vo.SetClothingInfo(roleInfo.c_info);
                vo.position = roleInfo.InformationIdx;
                vo.bDropPet = roleInfo.dropPet;
                roleList.Add(roleInfo);
        

                if(BattlePanel.battleType == MapScaleType.Boss)
				{
					BattlePanel panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
					
					if(panel != null)
					{
						if(vo.roleType == ERoleType.ERT_HeroBossMonster)
						{
							panel.SetBossHp(vo.hp,vo.maxHp);
						}
					}
				}
            }


            // Existing rivals are removed before the list is recreated as the non-player side.
            // RivalArrivalQuick then runs after the new rivals exist.
            SceneController.instance.RemoveRival();
            createRoles(roleList,false,true);
            SceneController.instance.RivalArrivalQuick();
        }
    }

    /// <summary>
    /// Always asks for batch 0's after-plot. First wave: curBatch is 0, 0 &gt;= 0 passes and the
    /// plot is looked up, then curBatch becomes 1. Second wave: 0 &gt;= 1 fails, so the id is 0 and
    /// the scene moves straight on. Only the first wave can therefore show a plot.
    /// </summary>
    private void startNextBatch()
    {
        int plot_id = getCurPlotId(false, 0);

        if (plot_id != 0)
        {
            // The plot opens after half a second, through beginPlot.
            MyTimer.SetTimeout(0.5f, beginPlot, plot_id);
        }
        else
        {
        	SceneController.instance.scene.Invoke("CallSceneControllerMove", 1f);
        }
        // Incremented after the plot or move has been scheduled, so the check above saw the value
        // from before this wave.
        curBatch++;
    }

    /// <summary>
    /// Asks the server to continue. The end panels use it as their continue callback, and Boss wins
    /// send it after one second.
    /// </summary>
    public void DoDungeonAction()
    {
        try
        {
            C2S_DoDungeonAction rpc = new C2S_DoDungeonAction();
            CydaVik.UnityNetWork.instance.SendRPC(rpc);
        }
        catch (Exception ex)
        {
            Global.Log(ex.Message);
        }
    }

    /// <summary>
    /// Only logs the EndDungeon flag from the reply.
    /// </summary>
    public void OnDoDungeonAction(object o)
    {
        S2C_DoDungeonAction rpc = (S2C_DoDungeonAction)o;

        Global.LogWarning(">> OnDoDungeonAction = " + rpc.EndDungeon);
    }

    public void OnFightRecord(ByteArray bytes)
    {
    }

    /// <summary>
    /// A role joining mid-battle. Its fighter_info is copied field by field into a RoleInfo (no
    /// clothing info), and the role is created as an own, operable actor.
    /// </summary>
    public void OnProtocol_S2C_RoleInFormation(object o)
    {
        S2C_RoleInFormation rpc = (S2C_RoleInFormation)o;
        fighter_info info = rpc.role;
        List<global::rpc.RoleInfo> rpcRoles = new List<global::rpc.RoleInfo>();
        global::rpc.RoleInfo roleInfo = new global::rpc.RoleInfo();
        roleInfo.Index = info.RoleIndex;
        roleInfo.RoleId = info.ID;
        roleInfo.Name = info.Name;

        roleInfo.RoleJob = info.Job;
        roleInfo.RoleType = info.RoleType;
        roleInfo.Level =info.Level;
        roleInfo.CurLife = info.CurLife;

        roleInfo.MaxLife = info.MaxLife;

        roleInfo.CurSkillEnergy = info.CurSkillEnergy;
        roleInfo.MaxSkillEnergy = info.MaxSkillEnergy;

        roleInfo.InformationIdx = info.FormationIndex;

        
      
        rpcRoles.Add(roleInfo);

        createRoles(rpcRoles);

        Actor actor = SceneController.instance.GetActor(roleInfo.Index);

        // The new actor gets the init action named ChangeFormation.
        if (actor != null) actor.actor.initAction = "ChangeFormation";
        if(actor != null)
        { 
            SceneController.instance.SetActorPosition(actor);
            Vector3 initPos = actor.initPosition;
            // The actor starts arrivalDistance to the left of its slot, with initPosition and
            // position both moved there.
            initPos -= new Vector3(SceneGlobal.arrivalDistance, 0, 0);
            actor.initPosition = actor.position = initPos;

            RoleAndPosition roleAndPosition = new RoleAndPosition();
            roleAndPosition.roleIdx = roleInfo.Index;
            roleAndPosition.position = roleInfo.InformationIdx;

            // A built successful change-formation message goes through OnDungeonChangeFormation,
            // so the move into its slot is queued as a normal ChangePos fight record.
            S2C_DungeonChangeFormation data = new S2C_DungeonChangeFormation();
            data.result = EDungeonChangeFormation.DCF_Ok;
            data.roles.Add(roleAndPosition);

            OnDungeonChangeFormation(data);

            // If this dungeon's NPC help entry names this actor's id, the actor shows that talk
            // bubble.
            NpcHelpData nhdata = NpcHelp.Instance.GetNpcHelpData(instance.curDungeonId);

            if (nhdata != null && nhdata.Npc_Id == actor.actor.id)
            {
                actor.CreateTalkBubble(Language.Lang(nhdata.Npc_TalkId), nhdata.Npc_TalkBubbleType, nhdata.Npc_TalkDuration);
            }
        }

    }

    /// <summary>
    /// Removes the actor from the scene. Boss and society modes also drop it from their team
    /// managers and refresh them.
    /// </summary>
    public void OnProtocol_S2C_RoleOutFormation(object o) 
    {
        S2C_RoleOutFormation rpc = (S2C_RoleOutFormation)o;

        SceneController.instance.RemoveActor(rpc.roleIdx);
        if (BattlePanel.battleType == MapScaleType.Boss)
        { 
            TeamManager.Instance.removeRole(rpc.roleIdx);
            TeamManager.Instance.updateRoles();        
        }
        else if (BattlePanel.battleType == MapScaleType.SocietyAdventure)
        {
            SocietyManager.Instance.removeRole(rpc.roleIdx);
            SocietyManager.Instance.updateRoles();        
        }

    }

    public void OnProtocol_S2C_Formation(object o)
    { 
    }

    /// <summary>
    /// Sends the add-role request as raw NetData holding just the int index. Exceptions are only
    /// logged.
    /// </summary>
    public void DungeonFightAddRole(int index)
    {
        try
        {
            NetData data = NetData.NewNetData(CydaVik.C2SProtocol.C2S_DungeonFightAddRole);
            data.PutInt(index);
            CydaVik.UnityNetWork.instance.SendData(data);

        }
        catch (Exception ex)
        {
            Global.Log(ex.Message);
        }
    }

    /// <summary>
    /// Reads the reply as an int role index, then a byte equal to 1 on success. Only failures are
    /// logged.
    /// </summary>
    public void OnDungeonFightAddRole(ByteArray bytes)
    {
        int nRoleIdx = bytes.ReadInt();
        bool bSuccess = (bytes.ReadByte() == 1);
        
        if (!bSuccess)
        {
            Global.Log(">> OnDungeonFightAddPlayer index = " + nRoleIdx);
        }
    }

    /// <summary>
    /// Converts a server fight record into a FightRecordVo for the scene queue.
    /// </summary>
    public void OnProtocol_s2c_fight_record(object o)
    {
        s2c_fight_record rpc = (s2c_fight_record)o;

        FightRecordVo vo = new FightRecordVo();
        vo.srcIndex = rpc.RoleIdx;
        vo.energe = rpc.RoleSkillEnergy;
        vo.skillId = rpc.SkillID;
        vo.skillState = rpc.FightState;
        // UseTime comes in milliseconds and is stored in seconds: 1500 becomes 1.5.
        vo.useTime = rpc.UseTime / 1000f; 

        foreach( FightTarget item in rpc.Targets )
        {
            vo.targetList.Add(item);
        }

        // An empty target list is expected for a sing state and only warned about for other
        // states.
        if (rpc.Targets.Count == 0 && vo.skillState != ERoleFightState.ERFS_Sing) 
        {
            Debug.LogWarning("攻击目标数为0");
        }

        SceneController.instance.AddFightRecord(vo,true);
    }

    /// <summary>
    /// Buff effects for actors that are not in the scene are dropped.
    /// </summary>
    public void OnProtocol_s2c_apply_buffeffect(object o)
    {
        s2c_apply_buffeffect rpc = (s2c_apply_buffeffect)o;
        Actor actor = SceneController.instance.GetActor(rpc.RoleIdx);
        if (actor == null)
        {
            return;
        }
        actor.Parse_s2c_apply_buffeffect(rpc);
    }

    public void PlayerUseSkill(int skillID)
    {
        try
        {
            c2s_player_use_skill rpc = new c2s_player_use_skill();
            rpc.SkillID = skillID;
            CydaVik.UnityNetWork.instance.SendRPC(rpc);
        }
        catch (Exception ex)
        {
            Global.Log(ex.Message);
        }
    }

    /// <summary>
    /// Passes the reply to the battle panel only when that panel exists.
    /// </summary>
    public void OnProtocol_s2c_player_use_skill(object o)
    {
        s2c_player_use_skill rpc = (s2c_player_use_skill)o;
        if (rpc != null) 
        {
            if (UIManager.Instance.hasPanel(ePanelType.BattlePanel)) 
            {
                ((BattlePanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel)).S2C_PlayerUseSkill(rpc);
            }
        }

    }

    // 选择攻击目标
    public void PlayerSelectTarget(int roleIdx)
    {
        try
        {
            c2s_player_select_target rpc = new c2s_player_select_target();
            rpc.RoleIdx = roleIdx;
            CydaVik.UnityNetWork.instance.SendRPC(rpc);
        }
        catch (Exception ex)
        {
            Global.Log(ex.Message);
        }
    }

    public void OnProtocol_s2c_player_select_target(object o)
    {
    }

    /// <summary>
    /// The gain is checked against the old mp before SetMp overwrites it. Going from 20 to 50 shows
    /// a floating +30 energy number, and a drop shows nothing.
    /// </summary>
    public void OnProtocol_s2c_role_skill_energy(object o)
    {
        s2c_role_skill_energy rpc = (s2c_role_skill_energy)o;
        Actor actor = SceneController.instance.GetActor(rpc.RoleIdx);
        if (actor == null) { return; }

        if (actor.actor.mp < rpc.SkillEnergy) 
        {
            ViewPanel viewpanel = (ViewPanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel);
            
            if (viewpanel != null) 
            {
                FightDamage damage = new FightDamage();
                damage.DamageType = EBuffDamageType.EBDT_Energy;
                damage.Value = rpc.SkillEnergy - actor.actor.mp;
                actor.ShowFightFont(damage);
            }
        }

        actor.SetMp(rpc.SkillEnergy);
        actor.SetMana();
    }

    // 自动战斗
    public void PlayerAutoFight(bool isGetState)
    {
        try
        {
            c2s_player_auto_fight rpc = new c2s_player_auto_fight();
            rpc.IsGetState = isGetState;
            CydaVik.UnityNetWork.instance.SendRPC(rpc);
        }
        catch (Exception ex)
        {
            Global.Log(ex.Message);
        }
    }

    /// <summary>
    /// Passes the auto-fight state to the battle panel when it exists.
    /// </summary>
    public void OnProtocol_s2c_player_auto_fight(object o)
    {
        s2c_player_auto_fight rpc = (s2c_player_auto_fight)o;
        ViewPanel panel = (ViewPanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel);
        if (panel != null) 
        {
            ((BattlePanel)panel).S2C_AutoBattle(rpc.IsAutoFight);
        }
    }

    /// <summary>
    /// Only monster actors collect dropped rewards. Other indices and missing actors are ignored.
    /// </summary>
    public void OnProtocol_s2c_monster_rewards_dropped(object o)
    {
        s2c_monster_rewards_dropped rpc = (s2c_monster_rewards_dropped)o;

        Game2D.Actor actor = SceneController.instance.GetActor(rpc.RoleIdx);

        if (actor == null || actor.actor.type != ActorType.Monster)
        {
            return;
        }

        for (int i = 0; i != rpc.Rewards.Count; ++i)
        {
            actor.rewardList.Add(rpc.Rewards[i]);
        }
    }

    /// <summary>
    /// Only logs the buff effect fields.
    /// </summary>
    public void OnProtocol_s2c_role_buffeffect(object o)
    {
        s2c_role_buffeffect rpc = (s2c_role_buffeffect)o;
        Global.Log("OnProtocol_s2c_role_buffeffect " + rpc.RoleIdx + " " + rpc.BuffEffectID + " " + rpc.ActionType);
    }

    /// <summary>
    /// The end panel is closed first, then the result panel matching the battle type is opened. Any
    /// type not listed, Dungeon included, gets BattleFailHelpPanel.
    /// </summary>
    public void OnProtocol_s2c_player_dungeon_rewards_info(object o)
    {
        s2c_player_dungeon_rewards_info rpc = (s2c_player_dungeon_rewards_info)o;
        UIManager.Instance.ClosePanel(ePanelType.BattleEndPanel);

        if (BattlePanel.battleType == MapScaleType.Infinite)
        {
            ResultPanel.OpenPanel(rpc);
        }
        else if (BattlePanel.battleType == MapScaleType.Boss)
        {
            BossResultPanel.OpenPanel(rpc);
        }
        else if (BattlePanel.battleType == MapScaleType.SocietyAdventure)
        {
            SocietyAdventureResultPanel.OpenPanel(rpc);
        }
        else
        {
            BattleFailHelpPanel.OpenPanel(rpc);
        }
    }

    /// <summary>
    /// Ignores a null reply. Otherwise the listed skill ids are reset on the battle panel when it
    /// exists.
    /// </summary>
    public void OnProtocol_s2c_role_skill_cd_reset(object o)
    {
        s2c_role_skill_cd_reset rpc = (s2c_role_skill_cd_reset)o;
        if (rpc == null)
        {
            return;
        }
        if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
        {
            BattlePanel panel = (BattlePanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel);
            panel.ResetSkill(rpc.SkillIDs);
        }
    }

    /// <summary>
    /// The maxima are assigned before SetHp and SetMp, and the bars are redrawn after each. For the
    /// main role, ShopManager gets the main role's mLevel as read here together with the new level.
    /// </summary>
    public void OnProtocol_s2c_role_levelup(object o)
    {
        s2c_role_levelup rpc = (s2c_role_levelup)o;
        Actor actor = SceneController.instance.GetActor(rpc.RoleIdx);
        if (actor != null)
        {
            actor.actor.maxHp = rpc.MaxLife;
            actor.SetHp(rpc.CurLife);
            actor.SetBlood();

            actor.actor.maxMp = rpc.MaxSkillEnergy;
            actor.SetMp(rpc.CurSkillEnergy);
            actor.SetMana();


            if (Account.instance.mPlayer.getMainRole().mIndex == rpc.RoleIdx)
            {
                ShopManager.Instance.UpdateNewFlagByRoleLevelUp(Account.instance.mPlayer.getMainRole().mLevel, rpc.Level);
            }

            if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
            {
                BattlePanel panel = (BattlePanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel);
                if (panel.leftRp != null)
                {
                    panel.leftRp.SetLevel(rpc.RoleIdx, rpc.Level);
                    SkillPanel.NewSkill = true;
                    // The level-up text and the UI_020 effect are added only when the foot effect
                    // holder has no Effect_UI_020 child, so a level-up while that effect is still
                    // attached adds no second copy.
                    if (Util.getChildren(actor.GetActorBehaviour().Effect_Foot, "Effect_UI_020") == null)
                    {
                        FightFontVo text = new FightFontVo();
                        text.position = SceneController.instance.GetScreenPosition(actor.GetFontPosition());
                        text.type = FightFontType.Blood;
                        text.damagetype = FightDamageType.FDT_LevelUp;
                        text.isLeft = actor.actor.isLeft;
                        BattlePanel.ShowBloodFont(text, panel.gameObject);
                        actor.__addEffect(SkillCache.instance.GetEffectData("UI_020"), actor, 0, null);
                    }
                }
            }
        }
    }

    //副本结束的入口
    public void OnProtocol_S2C_DungeonResult(object o)
    {
		//得到结果后停止某些技能的特效播放
		(UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel).StopAllSkillEffect();
        (UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel).stopchangeFormationeffect();
        // Cleared before any result panel shows, so plot timers that are still pending do nothing.
        isFighting = false;

        // Queued partner displays are shown first, with handleDungeonResult as their completion
        // callback. Otherwise the result is handled at once.
        if (PartnerShowManager.Instance.msPartnerShowInfoList.Count > 0)
        {
            GameClient.instance.mPartnerType = PartnerType.DungeonPet;
            GameClient.instance.mShowType = PartnerShowType.PST_Dungeon;
            PartnerShowManager.Instance.forceShow=1;
            PartnerShowManager.Instance.showPartnerShowInfo(Util.ConstructNoParamCallback<object>(handleDungeonResult, o), true);
        }
        else
        {
            handleDungeonResult(o);
        }
    } 

	/// <summary>
	/// Shows the end panel for the battle type. Most modes continue with DoDungeonAction after 10
	/// seconds.
	/// </summary>
	public void handleDungeonResult(object o)
	{
        MusicManager.Instance.StopLoop();
		S2C_DungeonResult rpc = (S2C_DungeonResult)o;
		SceneController.instance.battlePanel.isFighting = false;
        if (BattlePanel.battleType == MapScaleType.Infinite)
        {
            BattleEndPanel.ShowInfiniteEnd(rpc.isWin, DoDungeonAction, 10f);

        }
        else if (BattlePanel.battleType == MapScaleType.SocietyAdventure)
        {
            BattleEndPanel.ShowAdventureEnd(rpc.isWin, DoDungeonAction, 10f);
        }
        else if (BattlePanel.battleType == MapScaleType.Boss)
        {
            // A Boss win shows the panel without a callback and sends DoDungeonAction after one
            // second. A Boss loss calls Leave with no delay.
            if (rpc.isWin)
            {
                BattleEndPanel.Show(rpc.isWin, null, -1f);
                MyTimer.SetTimeout(1f, Util.ConstructOneObjectCallback(DoDungeonAction), null);
            }
            else
            {
                BattleEndPanel.Show(rpc.isWin, Leave, 0f);
            }
        }
        else
        {
            // In the remaining modes, only a win triggers the finish-dungeon guide check.
            BattleEndPanel.Show(rpc.isWin, DoDungeonAction, 10f);

            if (rpc.isWin)
            {
                GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.None, eGuideTriggerType.FinishDungeon);
            }
        }

        BattlePanel panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        // Target selection on an active battle panel is cleared by passing -1.
        if ((panel != null) && panel.gameObject.activeSelf)
        {
            panel.showSelectedBox(-1);
        }
    }

    /// <summary>
    /// Restores normal time scale, marks the scene to go on and schedules ForceNext ten seconds
    /// later.
    /// </summary>
    public void OnProtocol_s2c_fight_over(object o)
    {
        Time.timeScale = 1.0f;
        SceneController.instance.bNext = true;
        SceneController.instance.scene.Invoke("ForceNext", 10f);
    }

    /// <summary>
    /// Passes item cooldowns to the battle panel when it exists.
    /// </summary>
    public void OnProtocol_S2C_ItemCD(object o)
    {
        S2C_ItemCD rpc = (S2C_ItemCD)o;
        if (rpc != null && UIManager.Instance.hasPanel(ePanelType.BattlePanel))
        {
            ((BattlePanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel)).S2C_ItemCD(rpc);
        }
        return;
    }

    /// <summary>
    /// The battle panel is told about the used item before the result code picks a message. Result
    /// values not listed, including success, show no message.
    /// </summary>
    public void OnProtocol_S2C_UseMedicine_Battle(object o)
    {
        S2C_UseMedicine_Battle rpc = (S2C_UseMedicine_Battle)o;
        if (rpc == null || !UIManager.Instance.hasPanel(ePanelType.BattlePanel))
        {
            return;
        }

        ((BattlePanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel)).S2C_UseMedicine_Battle(rpc.GlobalId);

        switch (rpc.ret)
        {
            case ItemUseResult.IUR_ItemNotFound:
                {
                    MsgManager.Instance.ShowPopMsg(1570941);
                    break;
                }
            case ItemUseResult.IUR_CD:
                {
                    MsgManager.Instance.ShowPopMsg(1570940);
                    break;
                }
            case ItemUseResult.IUR_CantUseItem:
                {
                    MsgManager.Instance.ShowPopMsg(1570937);
                    break;
                }
            case ItemUseResult.IUR_NotFightState:
                {
                    MsgManager.Instance.ShowPopMsg(1570938);
                    break;
                }
            case ItemUseResult.IUR_NoTarget:
                {
                    MsgManager.Instance.ShowPopMsg(1570939);
                    break;
                }
        }
    }

    /// <summary>
    /// Passes formation-change timing to the battle panel. Without the panel the message is
    /// dropped.
    /// </summary>
    public void OnDungeonChangeFormationTime(object o)
    {
        BattlePanel panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        if (panel == null)
        {
            return;
        }
        S2C_DungeonChangeFormationTime data = (S2C_DungeonChangeFormationTime)o;

        panel.OnDungeonChangeFormationTime(data);
    }

    /// <summary>
    /// Requests a formation change, sent directly without the try/catch used by the other senders.
    /// </summary>
    public void DungeonChangeFormation()
    { 
        C2S_DungeonChangeFormation data = new C2S_DungeonChangeFormation();
        CydaVik.UnityNetWork.instance.SendRPC(data);
    }

    /// <summary>
    /// On success with the Transform reason, the change-formation animation panel and its sound
    /// play. Every moved role is queued as a ChangePos fight record with its new position. A
    /// cooldown shows a message, and an unknown result does nothing.
    /// </summary>
    public void OnDungeonChangeFormation(object o) 
    {
        S2C_DungeonChangeFormation data = (S2C_DungeonChangeFormation)o;
        switch (data.result)
        { 
            case EDungeonChangeFormation.DCF_Ok:
                {
                    if (data.reason == EDungeonChangeFormationReason.DCFR_Transform)
                    {
                        UIManager.Instance.ShowPanel(ePanelType.ChangeFormationAnimPanel);
                        UIMusic.Instance.PlayUISound(eMusicType.SwitchingFormation);
                    }
                    for (int i = 0; i != data.roles.Count;++i)
                    {
                        RoleAndPosition item = data.roles[i];
                        FightRecordVo vo = new FightRecordVo();
                        vo.srcIndex = item.roleIdx;
                        vo.changeFormationPos = item.position;
                        vo.skillState = ERoleFightState.ERFS_ChangePos;
                        SceneController.instance.AddFightRecord(vo, true);
                    }
                }
                break;
            case EDungeonChangeFormation.DCF_IsCooldown:
                {
                    MsgManager.Instance.ShowPopMsg(1570470);
                }
                break;
            case EDungeonChangeFormation.DCF_Unknown:
                {
                    
                }
                break;
        }

    }
}
