/*
 * A singleton that keeps the local list of battle roles and relays team boss networking between
 * the server and the UI. InitRoles builds Role objects from the server's RoleInfo list, removeRole
 * drops one role by its index, and updateRoles pushes the list to the scene's battle panel. Each
 * request method fills one c2s message and sends it through UnityNetWork. Most handlers cast the
 * incoming object to its s2c type and pass it to BossPanel, BossResultPanel or BossButton. A
 * handler does nothing when its target panel is not open. Joining, leaving or being kicked also
 * changes the team chat channel.
 */
using System;
using System.Collections.Generic;
using CydaVik;
using rpc;

public class TeamManager
{
    private static TeamManager sInstance;
    /// <summary>
    /// Holds the same list object that was passed to InitRoles, not a copy, so RemoveAt in
    /// removeRole also changes the caller's list.
    /// </summary>
    private List<rpc.RoleInfo> leftRoleInfos;
    /// <summary>
    /// Role objects built by InitRoles. Lookups match them by mIndex.
    /// </summary>
    public List<Role> leftRoles = new List<Role>(); 
    private TeamManager()
    {
        
    }
    public static TeamManager Instance
    {
        get {
            if (sInstance == null)
            {
                sInstance = new TeamManager();
            }
            return TeamManager.sInstance;
        }
    }

    public void InitRoles(List<rpc.RoleInfo> roleInfoList)
    {
        // Clearing first means a repeated call replaces the roles instead of adding to them.
        leftRoles.Clear();
        leftRoleInfos = roleInfoList;
        for (int i = 0; i < roleInfoList.Count; ++i)
        {
            Role role = new Role(roleInfoList[i]);
            //角色的时装不保存
            ItemBase clothBase = ItemFactory.Instance.GetItemData(roleInfoList[i].c_info.clothing_c_id);
            if (clothBase != null)
            {
                // The time limit is set on the result of Util.Clone, not on the object that
                // GetItemData returned.
                clothBase = (ItemBase)Util.Clone(clothBase);
                clothBase.OnTimeLimit = roleInfoList[i].c_info.clothing_c_t;
            }
            // AddEquip is called even when no item data was found; in that case it receives null
            // for the clothing slot.
            role.AddEquip((Equip)clothBase, eEquipWearPos.Clothing_Cloth);
            leftRoles.Add(role);
        }
        // The battle panel is refreshed once, after all the roles are built.
        this.updateRoles();
    }

    /// <summary>
    /// Removes the role whose mIndex matches from leftRoles, and the first RoleInfo whose Index
    /// matches from leftRoleInfos. If no role matches, getRoleByIndex returns null and Remove finds
    /// nothing to remove. This method does not call updateRoles, so the display changes only when
    /// the caller refreshes it.
    /// </summary>
    public void removeRole(int index)
    {
        this.leftRoles.Remove(this.getRoleByIndex(index));
        for (int i = 0; i < this.leftRoleInfos.Count; i++)
        {
            if (this.leftRoleInfos[i].Index == index)
            {
                this.leftRoleInfos.RemoveAt(i);
                break;
            }
        }
    }
    public void updateRoles()
    {
        // Refreshes the left-side role display. It then sets each role's HP bar from its live
        // actor when the scene has one, and passes only ERT_MainRole roles to InitRolesSkills. For
        // example, two main roles and one role of another type give a skill list with two entries.
        Game2D.SceneController.instance.battlePanel.leftRp.UpdateRolesInfo(leftRoles, true, true, false);
        List<Role> remainMainRoles = new List<Role>();
        for (int i = 0; i < leftRoles.Count; ++i)
        {
            Game2D.Actor actor = Game2D.SceneController.instance.GetActor(leftRoles[i].mIndex);
            if (actor != null)
            {
                Game2D.SceneController.instance.battlePanel.SetHp(leftRoles[i].mIndex, actor.actor.hp, actor.actor.maxHp);
            }
            if (leftRoles[i].mRoleTye == ERoleType.ERT_MainRole)
            {
                remainMainRoles.Add(leftRoles[i]);
            }
        }
        
        Game2D.SceneController.instance.battlePanel.InitRolesSkills(remainMainRoles, true);
    }
    /// <summary>
    /// A linear search by mIndex that returns the first match, or null when none matches.
    /// </summary>
    public Role getRoleByIndex(int index)
    {
        Role role = null;
        for (int i = 0; i < leftRoles.Count; ++i)
        {
            if (leftRoles[i].mIndex == index)
            {
                role = leftRoles[i];
                break;
            }
        }
        return role;
    }


    /// <summary>
    /// 邀请玩家
    /// </summary>
    /// <param name="playerName"></param>
    public void InvitePlayer(long playerName, int nChapterID, int nDungeonID)
    {
        c2s_invite_player_team msg = new c2s_invite_player_team();
        msg.accountguid = playerName;
        msg.chapterID = nChapterID;
        msg.dungeonID = nDungeonID;
        UnityNetWork.instance.SendRPC<c2s_invite_player_team>(msg);
    }

    public void OnProtocol_s2c_invite_player_team(object o)
    {
        // The server's answer to this client's invitation. It is shown only if BossPanel is open
        // at that moment.
        s2c_invite_player_team rev = (s2c_invite_player_team)o;
       
        BossPanel bp = UIManager.Instance.GetPanel(ePanelType.BossPanel) as BossPanel;
        if (bp != null)
        {
            bp.doInviteFriend(rev);
        }
    }

    public void OnProtocol_s2c_player_invite_team(object o)
    {
        s2c_player_invite_team rev = (s2c_player_invite_team)o;
        //这里我们只是把消息加进队列，等待显示
        BossButton.AddInvitation(rev);
    }

    /// <summary>
    /// 回复玩家组队邀请
    /// </summary>
    /// <param name="messageID"></param>
    /// <param name="bAccept"></param>
    public void ReplyPlayerInvite(int messageID, bool bAccept)
    {
        // messageID identifies the invitation being answered, and accept carries the player's
        // choice.
        c2s_player_invite_team message = new c2s_player_invite_team();
        message.messageID = messageID;
        message.accept = bAccept;
        UnityNetWork.instance.SendRPC<c2s_player_invite_team>(message);
    }

    public void OnProtocol_s2c_player_reply_invite_team(object o)
    {
        s2c_player_reply_invite_team rev = (s2c_player_reply_invite_team)o;
        BossButton.DoReplyPlayerInvite(rev);
    }

    /// <summary>
    /// 撤销邀请
    /// </summary>
    /// <param name="accountGUID"></param>
    public void CancelInvitePlayer(long accountGUID)
    {
        c2s_cancel_invite_player msg = new c2s_cancel_invite_player();
        msg.accountGUID = accountGUID;
        UnityNetWork.instance.SendRPC<c2s_cancel_invite_player>(msg);
    }

    public void OnProtocol_s2c_cancel_invite_player(object o)
    {
        s2c_cancel_invite_player rev = (s2c_cancel_invite_player)o;     
        BossPanel bp = UIManager.Instance.GetPanel(ePanelType.BossPanel) as BossPanel;
        if (bp != null)
        {
            bp.doCancelInviteFriend(rev);
        }
    }

    public void OnProtocol_s2c_team_member(object o)
    {
        s2c_team_member rev = (s2c_team_member)o;
        // The team chat channel is set to the server's team index before the panel check, so it
        // changes even when BossPanel is closed.
        ChatMsgManager.Instance.SetChannel(ChannelType.CH_Team, rev.teamIdx);

        BossPanel bp = UIManager.Instance.GetPanel(ePanelType.BossPanel) as BossPanel;
        if (bp != null)
        {
            bp.updateRoles(rev);
        }
    }
    /// <summary>
    /// 踢出玩家
    /// </summary>
    public void KickTeamMember(int roleIdx)
    {
        c2s_kick_team_member msg = new c2s_kick_team_member();
        msg.roleIdx = roleIdx;
        UnityNetWork.instance.SendRPC<c2s_kick_team_member>(msg);
    }

    public void OnProtocol_s2c_kick_team_member(object o)
    {
        s2c_kick_team_member rev = (s2c_kick_team_member)o;

        BossPanel bp = UIManager.Instance.GetPanel(ePanelType.BossPanel) as BossPanel;
        if (bp != null)
        {
            bp.doKickFriend(rev);
        }
    }

    public void OnProtocol_s2c_role_by_kick(object o)
    {
        s2c_role_by_kick rev = (s2c_role_by_kick)o;
        // Resets the team chat channel to 0 whether or not BossPanel is open. A confirmed leave
        // sets the same value.
        ChatMsgManager.Instance.SetChannel(ChannelType.CH_Team, 0);
        BossPanel bp = UIManager.Instance.GetPanel(ePanelType.BossPanel) as BossPanel;
        if (bp != null)
        {
            bp.beKicked(rev);
        }
    }
    

    /// <summary>
    /// 离开队伍
    /// </summary>
    public void LeaveTeam()
    {
        c2s_leave_team msg = new c2s_leave_team();
        UnityNetWork.instance.SendRPC<c2s_leave_team>(msg);
    }

    public void OnProtocol_s2c_leave_team(object o)
    {
        s2c_leave_team rev = (s2c_leave_team)o;
        // The channel is reset only when the server confirms with isOk. A refused leave changes
        // nothing.
        if (rev.isOk)
            ChatMsgManager.Instance.SetChannel(ChannelType.CH_Team, 0);
    }

    /// <summary>
    /// 请求自动匹配
    /// </summary>
    /// <param name="nDungeonID"></param>
    public void TeamAutoMatch(int nCharpterID, int nDungeonID)
    {
        c2s_team_automatch msg = new c2s_team_automatch();
        msg.chapterID = nCharpterID;
        msg.dungeonID = nDungeonID;
        UnityNetWork.instance.SendRPC<c2s_team_automatch>(msg);
    }

    public void OnProtocol_s2c_team_automatch(object o)
    {
        s2c_team_automatch rev = (s2c_team_automatch)o;

        BossPanel bp = UIManager.Instance.GetPanel(ePanelType.BossPanel) as BossPanel;
        if (bp != null)
        {
            bp.doConfirmMatch(rev);
        }
    }

    /// <summary>
    /// 取消自动匹配
    /// </summary>
    /// <param name="nDungeonID"></param>
    public void TeamCancelAutoMatch(int nDungeonID)
    {
        // Unlike TeamAutoMatch, this request sends only the dungeon ID.
        C2S_TeamCancelAutomatch msg = new C2S_TeamCancelAutomatch();
        msg.dungeonID = nDungeonID;
        UnityNetWork.instance.SendRPC<C2S_TeamCancelAutomatch>(msg);
    }

    public void OnProtocol_S2C_TeamCancelAutomatch(object o)
    {
        S2C_TeamCancelAutomatch rev = (S2C_TeamCancelAutomatch)o;
        BossPanel bp = UIManager.Instance.GetPanel(ePanelType.BossPanel) as BossPanel;
        if (bp != null)
        {
            bp.doCancelMatch(rev);
        }
    }

    public void SelectBossRewardIdx(int rewardIdx)
    {
        c2s_select_reward_idx msg = new c2s_select_reward_idx();
        msg.rewardIdx = rewardIdx;
        UnityNetWork.instance.SendRPC<c2s_select_reward_idx>(msg);
    }

    public void OnProtocol_s2c_select_reward_idx(object o)
    {
        s2c_select_reward_idx rev = (s2c_select_reward_idx)o;

        // This handler and the other reward handlers below all route to BossResultPanel and are
        // dropped if that panel is not open.
        BossResultPanel bp = UIManager.Instance.GetPanel(ePanelType.BossResultPanel) as BossResultPanel;
        if (bp != null)
        {
            bp.doSelectSite(rev);
        }
    }

    public void OnProtocol_s2c_team_reward_idx(object o)
    {
        s2c_team_reward_idx rev = (s2c_team_reward_idx)o;

        BossResultPanel bp = UIManager.Instance.GetPanel(ePanelType.BossResultPanel) as BossResultPanel;
        if (bp != null)
        {
            bp.updateSites(rev);
        }
    }

    public void OnProtocol_s2c_team_boss_reward(object o)
    {
        s2c_team_boss_reward rev = (s2c_team_boss_reward)o;

        BossResultPanel bp = UIManager.Instance.GetPanel(ePanelType.BossResultPanel) as BossResultPanel;
        if (bp != null)
        {
            bp.updateRewards(rev);
        }
    }

    public void GetBossExtraReward()
    {
        // The request is sent with no fields set.
        c2s_get_team_boss_extra_reward msg = new c2s_get_team_boss_extra_reward();
        UnityNetWork.instance.SendRPC<c2s_get_team_boss_extra_reward>(msg);
    }

    public void OnProtocol_s2c_get_team_boss_extra_reward(object o)
    {
        s2c_get_team_boss_extra_reward rev = (s2c_get_team_boss_extra_reward)o;

        BossResultPanel bp = UIManager.Instance.GetPanel(ePanelType.BossResultPanel) as BossResultPanel;
        if (bp != null)
        {
            bp.doBuyExtraItem(rev);
        }
    }

    public void OnProtocol_s2c_team_boss_extra_reward(object o)
    {
        s2c_team_boss_extra_reward rev = (s2c_team_boss_extra_reward)o;

        BossResultPanel bp = UIManager.Instance.GetPanel(ePanelType.BossResultPanel) as BossResultPanel;
        if (bp != null)
        {
            bp.doExtraItem(rev);
        }

    }


    /// <summary>
    /// 请求公会组队招募
    /// </summary>
    /// <param name="nDungeonID"></param>
    public void TeamBossRecruit(int nDungeonID)
    {
        // Sends only the dungeon ID. The reply handled below in OnRecruitResult does not act on
        // either result.
        C2S_TeamBossRecruit msg = new C2S_TeamBossRecruit();
        msg.dungeonID = nDungeonID;
        UnityNetWork.instance.SendRPC<C2S_TeamBossRecruit>(msg);
    }

    public void OnRecruitResult(object o)
    {
        S2C_RecruitResult msg = (S2C_RecruitResult)o;
        switch (msg.result)
        {
            case ERecruitResult.RecruitTeamFull:    // 队伍满员
                break;
            case ERecruitResult.RecruitOk:          // 成功加入
                break;
        }
    }


    /// <summary>
    /// 加入队伍
    /// </summary>
    /// <param name="teamIdx"></param>
    public void EnterTeam(int teamIdx)
    {
        C2S_EnterTeam msg = new C2S_EnterTeam();
        msg.teamIdx = teamIdx;
        UnityNetWork.instance.SendRPC<C2S_EnterTeam>(msg);       
    }

    /// <summary>
    /// On ETR_Ok, closes whichever of the chat, arena, infinite select, infinite and society
    /// adventure panels are open. It then opens BossPanel for the chapter named in the reply, using
    /// the panel type that BossButton reports. Each other listed result shows a popup instead, and
    /// any result not listed does nothing.
    /// </summary>
    public void OnEnterTeam(object o)
    {
        S2C_EnterTeam msg = (S2C_EnterTeam)o;
        switch (msg.result)
        {
            case EEnterTeamResult.ETR_Ok: // 加入成功
                // 关闭聊天界面
                ChatPanel chatPanel = UIManager.Instance.GetPanel(ePanelType.ChatPanel) as ChatPanel;
                if (chatPanel != null)
                {
                    // The chat panel is closed through its own ClosePanel, not through UIManager.
                    chatPanel.ClosePanel();
                }

                //关闭竞技场界面
                if (UIManager.Instance.hasPanel(ePanelType.ArenaPanel))
                {
                    UIManager.Instance.ClosePanel(ePanelType.ArenaPanel);
                }


                //关闭pve选关界面
                if (UIManager.Instance.hasPanel(ePanelType.InfiniteSelectPanel))
                {
                    UIManager.Instance.ClosePanel(ePanelType.InfiniteSelectPanel);
                }

                //关闭pve界面
                if (UIManager.Instance.hasPanel(ePanelType.InfinitePanel))
                {
                    UIManager.Instance.ClosePanel(ePanelType.InfinitePanel);
                }

                //关闭公会界面
                if (UIManager.Instance.hasPanel(ePanelType.SocietyAdventurePanel))
                {
                    // Leaving the society room is requested only when the society adventure panel
                    // was open at this point.
                    UIManager.Instance.ClosePanel(ePanelType.SocietyAdventurePanel);
                    // 主动请求离开公会房间
                    GameClient.instance.SocietyLeaveAdRoom();
                }


                // 显示界面
                BossPanel.OpenPanel(BossButton.getCurPanelType(), LevelManager.Instance.GetChapterById(msg.chapterID), true);
                break;
            case EEnterTeamResult.ETR_CurrencyNotEnough: // 货币不足，无法创建
                //弹出提示
                MsgManager.Instance.ShowPopMsg(1570931);
                break;
            case EEnterTeamResult.ETR_PreDungeonNotPass: // 前置关卡没有通关
                //弹出提示
                MsgManager.Instance.ShowPopMsg(1570930);
                break;
            case EEnterTeamResult.ETR_TeamFull: // 队伍满员
                //弹出提示
                MsgManager.Instance.ShowPopMsg(1570933);
                break;
            case EEnterTeamResult.ETR_TeamIdInvalid: // 队伍不存在
                //弹出提示
                MsgManager.Instance.ShowPopMsg(1570934);
                break;
            case EEnterTeamResult.ETR_TeamIsFight: // 队伍已经开始战斗
                //弹出提示
                MsgManager.Instance.ShowPopMsg(1570942);
                break;
            case EEnterTeamResult.ETR_Unknown: // 未知错误
                //弹出提示
                MsgManager.Instance.ShowPopMsg(1570947);
                break;
            case EEnterTeamResult.ETR_LevelLimit: // 玩家等级不够
                //弹出提示
                MsgManager.Instance.ShowPopMsg(1570951);
                break;
            case EEnterTeamResult.ETR_TimesLimit: //超过今日出战次数
                //加入队伍失败 已超过今日出战次数上限
                MsgPopPanel.PopMsg(Language.Lang(1571042));
                break;
        }
    }
}
