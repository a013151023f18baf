/*
 * Keeps the player's side of roles for a society battle and keeps the battle panel in step with
 * it. InitRoles builds Role objects from server role infos and calls updateRoles. updateRoles
 * refreshes the left role panel, the HP bars, the names from SocietyAdventurePanel member info,
 * and the skills. Roles are matched by index value rather than list position, and removeRole drops
 * a role from both lists.
 */
using UnityEngine;
using System.Collections.Generic;

#region manager
public class SocietyManager
{
	private List<rpc.RoleInfo> leftRoleInfos = null;
	List<Role> leftRoles = new List<Role>();
	static SocietyManager sInstance = null;
	
	public static SocietyManager Instance
	{
		get
		{
			if (null == sInstance)
			{
				sInstance = new SocietyManager();
			}
			
			return sInstance;
		}
	}
	
	public void InitRoles(List<rpc.RoleInfo> roleInfoList)
	{
		// Clearing first means each call replaces the roles rather than adding to them.
		leftRoles.Clear();
		// Keeps a reference to the caller's list, so removeRole also removes entries from that
		// same list.
		leftRoleInfos = roleInfoList;
		for (int i = 0; i != roleInfoList.Count; ++i)
		{
			rpc.RoleInfo roleInfo = roleInfoList[i];
			Role role = new Role(roleInfo);
			leftRoles.Add(role);
		}
		
		updateRoles();
	}
	
	public void updateRoles()
	{
		Game2D.SceneController.instance.battlePanel.leftRp.UpdateRolesInfo(leftRoles, true);
		for (int i = 0; i != leftRoles.Count; ++i)
		{
			// Roles without a scene actor keep their previous HP display.
			Game2D.Actor actor = Game2D.SceneController.instance.GetActor(leftRoles[i].mIndex);
			if (actor != null)
			{
				Game2D.SceneController.instance.battlePanel.SetHp(leftRoles[i].mIndex, actor.actor.hp, actor.actor.maxHp);
			}
			
			UIRole ui = Game2D.SceneController.instance.battlePanel.leftRp.getUIRole(leftRoles[i].mIndex);
			rpc.AdRoomMember info = SocietyAdventurePanel.getMemberInfo(leftRoles[i].mIndex);
			if (ui != null)
			{
				ui.title.text = info.playerName;
			}
		}
		Game2D.SceneController.instance.battlePanel.InitRolesSkills(leftRoles, true);
	}
	
	public Role getRoleByIdx(int index)
	{
		Role role = null;
		for (int i = 0; i != leftRoles.Count; ++i)
		{
			if (leftRoles[i].mIndex == index)
			{
				role = leftRoles[i];
				break;
			}
		}
		return role;
	}
	
	public void removeRole(int index)
	{
		// If no role has that index, Remove gets null and removes nothing; the info list is still
		// searched.
		leftRoles.Remove(getRoleByIdx(index));
		for (int i = 0; i != leftRoleInfos.Count; ++i)
		{
			if (leftRoleInfos[i].Index == index)
			{
				leftRoleInfos.RemoveAt(i);
				break;
			}
		}
	}
}
#endregion
