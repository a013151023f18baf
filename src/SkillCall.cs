/*
 * A singleton that sends skill RPCs and rebuilds a role's skill list from the replies. Each
 * handler casts the reply, finds the role by index, clears its skills and adds fresh copies of the
 * SkillManager skills the reply names. It then refreshes whichever skill panels are open. The
 * reset reply rebuilds the main role and then requests the skill info again. The operate request
 * shows a loading layer, which its reply hides.
 */
using System;
using rpc;
using CydaVik;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using Game2D;
using QtUtilities;

public class SkillCall
{
    private static SkillCall mInstance;
	private SkillCall()
	{
	}
    public static SkillCall Instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = new SkillCall();
			}
			return mInstance;
		}
	}

    //获取伙伴技能信息
    public void GetPetSkillInfo(int roleIdx)
    {
		// Send failures are logged here, so they do not reach the caller.
		try
		{
	        c2s_pet_skill_info c2sPetSkillInfo = new c2s_pet_skill_info();
            c2sPetSkillInfo.role_idx = roleIdx;
            UnityNetWork.instance.SendRPC<c2s_pet_skill_info>(c2sPetSkillInfo);
		}
		catch(Exception e)
		{
			Debug.LogException(e);
		}
    }

    //伙伴技能信息
    public void updatePetRoleSkill(s2c_pet_skill_info msg, Role role, bool isLeft = true)
    {
        EPetSkillInfoResult result = msg.result;
        switch (result)
        {
            // Only an Ok result replaces the skills; on other results the role keeps its old list,
            // though the panels below still refresh.
            case EPetSkillInfoResult.PESIR_Ok:
                role.RemoveAllSkill();
                foreach (pet_skill_info petSkill in msg.active_skills)
                {
                    // The object from SkillManager is copied before pet_limit_level is written,
                    // so each role gets its own skill.
                    Skill skill = SkillManager.Instance.GetSkill(petSkill.skill_id);
                    if (skill != null)
                    {
                        skill = new Skill().Copy(skill);
                        skill.pet_limit_level = petSkill.pet_level_limit;
                        role.AddSkill(skill);
                    }

                }
                // Passive skills get the same copy-and-limit steps, applied after all active
                // skills.
                foreach (pet_skill_info petSkill in msg.passive_skills)
                {
                    Skill skill = SkillManager.Instance.GetSkill(petSkill.skill_id);
                    if (skill != null)
                    {
                        skill = new Skill().Copy(skill);
                        skill.pet_limit_level = petSkill.pet_level_limit;
                        role.AddSkill(skill);
                    }
                }
                break;
        }

        // Each panel is refreshed only if it exists, and BattlePanel reloads this role into
        // leftRp.
        if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel))
        {
            RolesInfoPanel p = (RolesInfoPanel)UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel);
            p.InitSkills();
        }
        if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
        {
            BattlePanel bp = (BattlePanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel);
                bp.leftRp.LoadRoleSkill(role);
        }
    }

    // 获取伙伴技能信息返回
    public void OnProtocol_s2c_pet_skill_info(object o)
    {
        s2c_pet_skill_info msg = (s2c_pet_skill_info)o;
        int idx = msg.role_idx;
        Role role;
        // In a society adventure battle the role comes from SocietyManager, otherwise from the
        // player's own roles.
        if (UIManager.Instance.hasPanel(ePanelType.BattlePanel) && BattlePanel.battleType == MapScaleType.SocietyAdventure)//公会试炼场
        {
            role = SocietyManager.Instance.getRoleByIdx(idx);
        }
        else
        {
            role = Account.instance.mPlayer.getRoleByIdx(idx);
        }

        // An unknown index only logs a warning, and no skills change.
        if (role == null)
        {
            Debug.LogWarning("获取伙伴技能信息, 找不到伙伴 ： " + idx);
            return;
        }
        updatePetRoleSkill(msg, role);
    }

    //获取主角技能信息
    public void GetMainRoleSkillInfo()
    {
        C2S_GetMainRoleSkillInfo c2sMainRoleSkillInfo = new C2S_GetMainRoleSkillInfo();
        UnityNetWork.instance.SendRPC<C2S_GetMainRoleSkillInfo>(c2sMainRoleSkillInfo);
    }

    //主角技能信息
    public void updateMainRoleSkill(s2c_main_role_skill_info msg, Role role)
    {
        role.RemoveAllSkill();
        foreach (skill_info skillInfo in msg.main_role_skill_info.active_skills)
        {
            // Copy of a null lookup returns a default Skill, so an id missing from SkillManager
            // still adds an entry carrying the server's level.
            Skill skill = new Skill().Copy(SkillManager.Instance.GetSkill(skillInfo.skill_id));
            skill.level = skillInfo.level;
            // A skill counts as learned only when the server level is above zero: level 0 gives
            // false, level 1 gives true.
            skill.isLearned = (skillInfo.level > 0);
            role.AddSkill(skill);
        }
        // Final and then passive skills get the same treatment, in that order after active skills.
        foreach (skill_info skillInfo in msg.main_role_skill_info.final_skills)
        {
            Skill skill = new Skill().Copy(SkillManager.Instance.GetSkill(skillInfo.skill_id));
            skill.level = skillInfo.level;
            skill.isLearned = (skillInfo.level > 0);
            role.AddSkill(skill);
        }
        foreach (skill_info skillInfo in msg.main_role_skill_info.passive_skills)
        {
            Skill skill = new Skill().Copy(SkillManager.Instance.GetSkill(skillInfo.skill_id));
            skill.level = skillInfo.level;
            skill.isLearned = (skillInfo.level > 0);
            role.AddSkill(skill);
        }

        // SkillPanel reloads its list, and MainPanel and the BagPanel on RolesInfoPanel update
        // their skill icon.
        if (UIManager.Instance.hasPanel(ePanelType.SkillPanel))
        {
            SkillPanel p = (SkillPanel)UIManager.Instance.GetPanel(ePanelType.SkillPanel);
            p.LoadSkills();
        }
        if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
        {
            UIManager.Instance.GetPanel(ePanelType.MainPanel).GetComponent<MainPanel>().SetSkillIconNew();
        }
        if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel))
        {
            UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).GetComponent<BagPanel>().SetSkillIconNew();
        }
        if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
        {
            BattlePanel bp = (BattlePanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel);
        }
        
    }

    public void OnProtocol_s2c_main_role_skill_info(object o)
    {
        s2c_main_role_skill_info msg = (s2c_main_role_skill_info)o;
        // The role index comes from the skill info nested inside the message.
        int role_idx = msg.main_role_skill_info.role_idx;
        Role role = Account.instance.mPlayer.getRoleByIdx(role_idx);
        if (role == null)
        {
            Debug.LogWarning("获取主角技能信息, 找不到主角 ： " + role_idx);
            return;
        }

        updateMainRoleSkill(msg, role);
    }

    public void GetMainRoleinitSkillInfo()
    {
        // Sends a C2S_ResetMainRoleSkill request with no fields set.
        C2S_ResetMainRoleSkill petInitSkillInfo = new C2S_ResetMainRoleSkill();
        UnityNetWork.instance.SendRPC<C2S_ResetMainRoleSkill>(petInitSkillInfo);
    }

    public void OnProtocol_s2c_reset_main_role_skill_info(object o)
    {
        s2c_reset_main_role_skill_info msg = (s2c_reset_main_role_skill_info)o;
        ESkillUpgradeResult result = msg.result;
        // The three listed failure results and any unlisted result change nothing here.
        switch (result)
        {
            case ESkillUpgradeResult.ESUR_NotMailRole:
                break;
            case ESkillUpgradeResult.ESUR_RoleIsInvalid:
                break;
            case ESkillUpgradeResult.ESUR_NotEnoughMoney:
                break;
            case ESkillUpgradeResult.ESUR_Ok:
                int role_idx = msg.main_role_skill_info.role_idx;
                Role role = Account.instance.mPlayer.getRoleByIdx(role_idx);
                if (role == null)
                {
                    Debug.LogWarning("获取主角技能信息, 找不到主角 ： " + role_idx);
                    return;
                }
                // Skills are rebuilt in the same order and way as in updateMainRoleSkill, but
                // without refreshing panels.
                role.RemoveAllSkill();
                foreach (skill_info skillInfo in msg.main_role_skill_info.active_skills)
                {
                    Skill skill = new Skill().Copy(SkillManager.Instance.GetSkill(skillInfo.skill_id));
                    skill.level = skillInfo.level;
                    skill.isLearned = (skillInfo.level > 0);
                    role.AddSkill(skill);
                }
                foreach (skill_info skillInfo in msg.main_role_skill_info.final_skills)
                {
                    Skill skill = new Skill().Copy(SkillManager.Instance.GetSkill(skillInfo.skill_id));
                    skill.level = skillInfo.level;
                    skill.isLearned = (skillInfo.level > 0);
                    role.AddSkill(skill);
                }
                foreach (skill_info skillInfo in msg.main_role_skill_info.passive_skills)
                {
                    Skill skill = new Skill().Copy(SkillManager.Instance.GetSkill(skillInfo.skill_id));
                    skill.level = skillInfo.level;
                    skill.isLearned = (skillInfo.level > 0);
                    role.AddSkill(skill);
                }
                break;
        }
        // A fresh skill info request follows every result; only the missing-role return above
        // skips it.
        Instance.GetMainRoleSkillInfo();
    }


    /// <summary>
    /// 进行技能的操作
    /// </summary>
    /// <param name="operateList"></param>
    public void OperateMainRoleSkill(List<operated_skill_info> operateList)
    {
        try
        {
            c2s_operate_main_role_skill c2sOperateMainRoleSkill = new c2s_operate_main_role_skill();
            // Each operated entry goes into the message's SkillOperateList in the given order.
            foreach (operated_skill_info skillInfo in operateList)
            {
                c2sOperateMainRoleSkill.SkillOperateList.Add(skillInfo);
            }
            UnityNetWork.instance.SendRPC<c2s_operate_main_role_skill>(c2sOperateMainRoleSkill);
            // The loading layer is shown only after the send returns, so if SendRPC throws, the
            // catch logs and no loading layer appears.
            ShieldingPanel.ShowLoadingLayer(true);
        }
        catch(Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// 技能的操作的返回
    /// </summary>
    public void OnProtocol_s2c_operate_main_role_skill(object o)
    {
        // The loading layer is hidden first, whatever the result.
        ShieldingPanel.ShowLoadingLayer(false);
        s2c_operate_main_role_skill msg = (s2c_operate_main_role_skill)o;

        Global.Log("OnProtocol_s2c_operate_main_role_skill: " + msg.result);

        // The skill panel closes only on an Ok result while it is open; on any other result it
        // stays open and only the log line is written.
        if (msg.result == ESkillUpgradeResult.ESUR_Ok && UIManager.Instance.hasPanel(ePanelType.SkillPanel))
        {
            UIManager.Instance.GetPanel(ePanelType.SkillPanel).GetComponent<SkillPanel>().ClosePanel();
        }
    }

    
}
