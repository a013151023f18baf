/*
 * Plays back a recorded arena fight from a list of timed records. updateFightRecords fills
 * battleRecords. StartBattle stores the player info and result, shows a preloading panel fed with
 * role and skill IDs drawn from those records, and loads the scene. loadCompleted creates the
 * roles from the first record and starts a 3-second countdown. processBattle then starts the
 * show-time timer, the record playback and a delayed home button. finishBattle cancels all four
 * timers, clears the records and role maps, and shows the end panel; records must therefore be
 * supplied before StartBattle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattalManager
{
    private static BattalManager mInstance = null;

    /// <summary>
    /// Timer handles kept so finishBattle can remove them; each is set back to null once removed.
    /// </summary>
    private object countDownTimer = null;
    private object showTimeTimer = null;
    private object fightTimer = null;
    private object showHomeTimer = null;

    /// <summary>
    /// Set by StartBattle and read later by finishBattle, which checks ret for the win, and by
    /// openArenaResultPanel.
    /// </summary>
    private rpc.ArenaInfo playerInfo;
    private rpc.S2C_ArenaFight battleResult;

    private BattlePanel battlePanel = null;

    /// <summary>
    /// Pairs of playback time and record payload; updateFightRecords starts a fresh list when an
    /// incoming batch begins with an arena_fighter line-up.
    /// </summary>
    private List<Pair<float, object>> battleRecords = new List<Pair<float, object>>();
    /// <summary>
    /// Keyed by Role.mIndex, filled by initBattlePanel and read by getRoleById; rightRoles holds
    /// the defenders the same way.
    /// </summary>
    private Dictionary<int, Role> leftRoles = new Dictionary<int, Role>();
    private Dictionary<int, Role> rightRoles = new Dictionary<int, Role>();

    public static BattalManager instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new BattalManager();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// The `as` cast skips every record that is not an arena_fighter; duplicates are kept, so two
    /// line-up records listing the same companion give its ID twice.
    /// </summary>
    public static List<int> GetRoleIDList(List<Pair<float, object>> records)
    {
        List<int> roleIdList = new List<int>();
        for (int i = 0; i < records.Count; i++)
        {
            // Main roles are left out of both sides, so a line-up of one main role and two
            // companions contributes two IDs.
            rpc.arena_fighter recordOne = records[i].second as rpc.arena_fighter;

            if (recordOne != null)
            {
                for (int j = 0; j < recordOne.attacker.Count; j++)
                {
                    if (recordOne.attacker[j].RoleType != rpc.ERoleType.ERT_MainRole)
                    {
                        roleIdList.Add(recordOne.attacker[j].RoleId);
                    }
                }

                for (int j = 0; j < recordOne.defender.Count; j++)
                {
                    if (recordOne.defender[j].RoleType != rpc.ERoleType.ERT_MainRole)
                    {
                        roleIdList.Add(recordOne.defender[j].RoleId);
                    }
                }
            }
        }
        return roleIdList;
    }

    /// <summary>
    /// Collects the SkillID of each s2c_fight_record in record order, keeping repeats; records of
    /// other types give null from `as` and are skipped.
    /// </summary>
    public static List<int> GetSkillIDList(List<Pair<float, object>> records)
    {
        List<int> skillIdList = new List<int>();
        for (int i = 0; i < records.Count; i++)
        {
            rpc.s2c_fight_record recordObj = records[i].second as rpc.s2c_fight_record;
            if (recordObj != null)
            {
                skillIdList.Add(recordObj.SkillID);
            }
        }
        return skillIdList;
    }

    /// <summary>
    /// 通用开启战场
    /// </summary>
    public void StartBattle(Game2D.MapScaleType battleType, rpc.ArenaInfo info, rpc.S2C_ArenaFight result, ePanelType backPanelType = ePanelType.UnknownPanel)
    {
        playerInfo = info;
        battleResult = result;
        
        var preloadPanelObj = UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel);

        PreloadingPanel preloadPanel = preloadPanelObj as PreloadingPanel;
        // Both preload lists are read from battleRecords as it stands now, so updateFightRecords
        // has to run before this call.
        preloadPanel.roles = GetRoleIDList(battleRecords);
        preloadPanel.SetSkillIds(GetSkillIDList(battleRecords));

        // loadCompleted continues the flow with role setup and the countdown once the preloading
        // panel invokes it.
        preloadPanel.registerCallback(loadCompleted);
        SceneManager.instance.LoadScene(11103001);

        battlePanel = BattlePanel.OpenPanel(battleType, backPanelType);
    }

    private void loadCompleted()
    {
        // The first record is read as the fighter line-up; with an empty list no roles are created
        // but the countdown still starts.
        if (battleRecords.Count > 0)
        {
            initRoles(battleRecords[0].second as rpc.arena_fighter);
        }
        
        // Counts down 3 and then runs processBattle; the handle is kept so finishBattle can cancel
        // it.
        countDownTimer = battlePanel.startCountDown(3, processBattle);

        battlePanel.setShowtime(GlobalConfig.Instance.ArenaFightTimeout);
    }

    private void processBattle(object param)
    {
        battlePanel.setCountDown(false, 0);
        // finishBattle is handed both to this timer and to AutoBattle's playback, so whichever of
        // them calls it ends the fight.
        showTimeTimer = battlePanel.startShowTime(GlobalConfig.Instance.ArenaFightTimeout, finishBattle);

        fightTimer = AutoBattle();
        // After ArenaSkipWaitingTime the home button appears so the player can leave before
        // playback ends.
        showHomeTimer = MyTimer.SetTimeout(GlobalSetting.Instance.ArenaSkipWaitingTime, Util.ConstructOneObjectCallback(battlePanel.ShowHomeButton));
    }


    private void openArenaResultPanel()
    {
        ArenaResultPanel.OpenPanel(playerInfo, battleResult);
    }

    public void finishBattle(object param = null)
    {
        // Every timer is removed before cleanup so none can fire into the cleared state after the
        // fight ends.
        MyTimer.Remove(countDownTimer);
        MyTimer.Remove(showTimeTimer);
        MyTimer.Remove(fightTimer);
        MyTimer.Remove(showHomeTimer);

        countDownTimer = null;
        showTimeTimer = null;
        fightTimer = null;
        showHomeTimer = null;

        // Emptied here so the next fight starts with no leftover records or roles.
        battleRecords.Clear();
        leftRoles.Clear();
        rightRoles.Clear();

        // Only ret == 1 counts as a win; any other value is treated as a loss.
        bool isWin = (battleResult.ret == 1);
        BattleEndPanel.Show(isWin, openArenaResultPanel, 0);

        // fin arena
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.None, eGuideTriggerType.FinishArena);
    }

    public void leaveBattle()
    {
        // The callback closes the battle panel if one is open and otherwise reopens the arena
        // panel on the current map; LeaveBattle runs it only when the task is not completed.
        LeaveBattle(() =>
        {
            if (battlePanel != null)
            {
                battlePanel.ClosePanel();
                battlePanel = null;
            }
            else
            {
                ArenaPanel.OpenPanel(ePanelType.MainPanel, SceneManager.instance.scene.map.gameObject);
            }

        }
         );
    }

    public object AutoBattle()
    {
        // Playback starts 3 seconds after the last record's time, for example 15.5 when the last
        // record is at 12.5, or 0 with no records.
        float startTime = 0f;
        if (battleRecords.Count > 0)
        {
            startTime = battleRecords[battleRecords.Count - 1].first + 3f;
        }

        // Each record is passed to HandleBattleRecord, and finishBattle is passed as the
        // completion callback; the returned handle becomes fightTimer.
        return MyTimer.PlaySerial(startTime, battleRecords, HandleBattleRecord, finishBattle, 0);
    }

    public static void LeaveBattle(NoParamCallback callback = null)
    {
        // Objects tagged "Effects" are destroyed before the scene change so none remain in the
        // home scene.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("Effects");
        for (int i = 0; i != objs.Length; ++i)
        {
            UnityEngine.Object.Destroy(objs[i]);
        }

        // When the task is completed, the home scene loads with true and the callback is skipped;
        // otherwise buffs are cleared, the main panel and map are hidden, and the callback runs.
        if (TaskCall.Instance.task.taskCompleted)
        {
            SceneManager.instance.LoadHomeScene(true);
        }
        else
        {
            BuffManager.Instance.ClearBuff();
            SceneManager.instance.LoadHomeScene(false);
            UIManager.Instance.SetPanelActive(ePanelType.MainPanel, false);
            SceneManager.instance.scene.setMapActive(false);
            if (callback != null)
            {
                callback();
            }
        }
    }

    public static void HandleBattleRecord(object param)
    {
        // Matching uses exact runtime type equality, so a subclass of a listed type falls through
        // to the final log branch.
        Type type = param.GetType();

        // Line-up and skill-info records need no playback action here and are ignored.
        if (type == typeof(rpc.arena_fighter))
        {
        }
        else if (type == typeof(rpc.s2c_main_role_skill_info) || type == typeof(rpc.s2c_pet_skill_info))
        {
        }
        else if (type == typeof(rpc.s2c_fight_record))
        {
            DungeonManager.instance.OnProtocol_s2c_fight_record(param as rpc.s2c_fight_record);
        }
        else if (type == typeof(rpc.s2c_apply_buffeffect))
        {
            DungeonManager.instance.OnProtocol_s2c_apply_buffeffect(param as rpc.s2c_apply_buffeffect);
        }
        else if (type == typeof(rpc.s2c_player_use_skill))
        {
            DungeonManager.instance.OnProtocol_s2c_player_use_skill(param as rpc.s2c_player_use_skill);
        }
        else if (type == typeof(rpc.s2c_role_skill_cd_reset))
        {
            DungeonManager.instance.OnProtocol_s2c_role_skill_cd_reset(param as rpc.s2c_role_skill_cd_reset);
        }
        else if (type == typeof(rpc.s2c_role_skill_energy))
        {
            DungeonManager.instance.OnProtocol_s2c_role_skill_energy(param as rpc.s2c_role_skill_energy);
        }
        else if (type == typeof(rpc.s2c_fight_over))
        {
            Debug.Log("BattleManager over ==========================");
        }
        else if (type == typeof(rpc.S2C_DungeonResult))
        {
            Debug.Log("BattleManager result : " + (param as rpc.S2C_DungeonResult).isWin);
        }
        else
        {
            Debug.Log("================== Other Type :  " + type.ToString());
        }

        // The time scale is reset to 1 after every record, whichever branch handled it.
        Time.timeScale = 1f;
    }

    public static void initBattlePanel(rpc.arena_fighter figherInfos, Dictionary<int, Role> leftRoles = null, Dictionary<int, Role> rightRoles = null)
    {
        // Without an open BattlePanel nothing is built and the role maps are left untouched.
        BattlePanel battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;

        if (battlePanel == null)
        {
            return;
        }

        // Each side is rebuilt only when its map is given; Dictionary.Add throws if two roles on
        // one side share an mIndex.
        if (leftRoles != null)
        {
            leftRoles.Clear();
            List<Role> roles = new List<Role>();
            for (int i = 0; i < figherInfos.attacker.Count; i++)
            {
                rpc.RoleInfo currRoleInfo = figherInfos.attacker[i];

                Role role = new Role(currRoleInfo);

                ItemBase clothingData = ItemFactory.Instance.GetItemData(currRoleInfo.c_info.clothing_c_id);
                if (clothingData != null)
                {
                    // The clothing time limit is copied onto the item data before it is equipped
                    // on the role.
                    clothingData.OnTimeLimit = currRoleInfo.c_info.clothing_c_t;
                    role.AddEquip(clothingData as Equip, eEquipWearPos.Clothing_Cloth);
                }

                roles.Add(role);
                leftRoles.Add(role.mIndex, role);
            }
            battlePanel.leftRp.UpdateRolesInfo(roles, true, false, false);
            battlePanel.leftRp.ShowMainVip(true);
            // true marks the left (attacker) side for both the role display and the skill setup;
            // the defender block below passes false.
            battlePanel.InitRolesSkills(roles, true);
        }
        if (rightRoles != null)
        {
            rightRoles.Clear();
            List<Role> roles = new List<Role>();
            for (int i = 0; i < figherInfos.defender.Count; i++)
            {
                rpc.RoleInfo currRoleInfo = figherInfos.defender[i];

                Role role = new Role(currRoleInfo);

                ItemBase clothingData = ItemFactory.Instance.GetItemData(currRoleInfo.c_info.clothing_c_id);
                if (clothingData != null)
                {
                    clothingData.OnTimeLimit = currRoleInfo.c_info.clothing_c_t;
                    role.AddEquip(clothingData as Equip, eEquipWearPos.Clothing_Cloth);
                }

                roles.Add(role);
                rightRoles.Add(role.mIndex, role);
            }
            battlePanel.rightRp.UpdateRolesInfo(roles, false, false, false);
            battlePanel.rightRp.ShowMainVip(false);
            battlePanel.InitRolesSkills(roles, false);
        }
    }

    void initRoles(rpc.arena_fighter figherInfos)
    {
        // Actors are created in the scene first, and only then are the panel and role maps filled
        // from the same line-up.
        DungeonManager.instance.createRoles(figherInfos.attacker, true, false);
        DungeonManager.instance.createRoles(figherInfos.defender, false, false);

        Game2D.SceneController.instance.myActorsEnter();
        Game2D.SceneController.instance.RivalArrival(false);
        initBattlePanel(figherInfos, leftRoles, rightRoles);

    }

    public Role getRoleById(int roleId, bool isLeft)
    {
        Role role = null;

        // Returns null when no role with this mIndex exists on the chosen side.
        Dictionary<int, Role> dicRole = isLeft ? leftRoles : rightRoles;

        if (dicRole.ContainsKey(roleId))
        {
            role = dicRole[roleId];
        }
        return role;
    }

    public void updateFightRecords(List<Pair<float, object>> records)
    {
        // An empty batch is ignored; a batch that begins with a line-up replaces the stored
        // records, and any other batch is appended.
        if (records.Count > 0)
        {
            if (records[0].second.GetType() == typeof(rpc.arena_fighter))
            {
                battleRecords.Clear();
            }
            battleRecords.AddRange(records);
        }
    }
}
