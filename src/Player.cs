/*
 * Holds the client-side state of one player account, built from an AccountDetailInfo message.
 * Roles live in a dictionary keyed by role index, and pet formation slots live in an int array
 * where -1 marks an empty slot. Lookup and filter methods read that dictionary, and the filters
 * append matches to a list the caller supplies. Role add and remove calls keep mPetNum in step
 * through Account.instance.mPlayer rather than through this object, and updateRole also refreshes
 * the experience display on open main or battle panels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using rpc;

public class Player
{
    public int mUnlockOrnamentsCell = 1; //解锁饰品槽数量
    public int mUnlockMedicineCell = 1;  //解锁药水槽数量


    /// <summary>
    /// Copies the message into fields, pads the formation array, then builds the role dictionary
    /// while counting pets and finding the main role.
    /// </summary>
    public Player(AccountDetailInfo msg)
    {
        // The array holds one slot fewer than Account.MaxFormationRoleNum; the reinforcement pet
        // is stored separately in mReinforcementPetDisplayPos.
        mPetDisplayPos = new int[Account.MaxFormationRoleNum-1];

        mIndex = msg.Index;
        mName = msg.MainRoleName;
        mSkillPoint = msg.SkillPoint;
        mFightCapacity = msg.FightCapacity;

        int i = 0;
        // Slots beyond the message's list are set to -1. With 4 slots and a message list of [3,
        // 8], the array becomes [3, 8, -1, -1].
        for (i = 0; i < mPetDisplayPos.Length; ++i)
        {
            if (i < msg.PetDisplayPos.Count)
                mPetDisplayPos[i] = msg.PetDisplayPos[i];
            else
                mPetDisplayPos[i] = -1;
        }

        mReinforcementPetDisplayPos = msg.ReinforcementPet;

        mRoleNum = msg.roleinfo.Count;
        // Stays -1 if no role in the message is the main role, so getMainRole then finds no entry.
        mMainRoleIndex = -1;
        mPetNum = 0;

        Dictionary<int,Role> _temp = new Dictionary<int,Role>();
        for (int idx = 0; idx < mRoleNum; ++idx)
        {
            Role _role = new Role(msg.roleinfo[idx]);

            if (_role.mRoleTye == ERoleType.ERT_MainRole)
            {
                mMainRoleIndex = _role.mIndex;
            }
            else
            {
                mPetNum++;
            }
            // Roles that share an index overwrite each other, so the last one wins, but each one
            // still counts toward mPetNum.
            _temp[_role.mIndex] = _role;
        }

        // The dictionary is assigned only once it is complete.
        mRolesByIdx = _temp;

		wmi = msg.worldmapInfo;
    }
    
	/// <summary>
	/// Linear scan of the world map chapters. wmi must be set, or the scan throws.
	/// </summary>
	public bool ExistSpecialChapterId(int chapterId)
	{
		for (int i = 0; i < wmi.chapters.Count; i++) 
		{
			if(wmi.chapters[i].chapter_id == chapterId)
			{
				return true;
			}
		}

		return false;
	}

    public Role getMainRole()
    {
        if (mRolesByIdx.ContainsKey(mMainRoleIndex))
            return mRolesByIdx[mMainRoleIndex];

        return null;
    }


    public Role getRoleByIdx(int roleIdx)
    {
        if (mRolesByIdx.ContainsKey(roleIdx))
            return mRolesByIdx[roleIdx];
        return null;
    }


    public bool hasRoleByIdx(int roleIdx)
    {
        if (mRolesByIdx.ContainsKey(roleIdx))
            return true;
        return false;
    }

    /// <summary>
    /// Returns true only when a non-null role with that index exists. It re-initialises that role
    /// in place from roleInfo and then refreshes the experience display on whichever panels are
    /// open.
    /// </summary>
    public bool updateRole(rpc.RoleInfo roleInfo)
    {
        if (roleInfo != null)
        {
            if (mRolesByIdx.ContainsKey(roleInfo.Index))
            {
                if (mRolesByIdx[roleInfo.Index] != null)
                {
                    mRolesByIdx[roleInfo.Index].initRole(roleInfo);
                    if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
                        ((MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel)).SetExperience();
                    if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
                        ((BattlePanel)UIManager.Instance.GetPanel(ePanelType.BattlePanel)).SetExperience();
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Increments the count on Account.instance.mPlayer even when the index already exists and the
    /// old role is replaced.
    /// </summary>
    public bool addRole(Role role)
    {
        if (role != null)
        {
            Account.instance.mPlayer.mPetNum++;
            mRolesByIdx[role.mIndex] = role;
            return true;
        }
        return false;
    }

    public bool removeRole(long roleguid)
    {
        // Returning right after Remove leaves the enumeration before the dictionary change can
        // affect it.
        foreach(Role role in mRolesByIdx.Values)
        {
            if (role.mGUID == roleguid)
            {
                Account.instance.mPlayer.mPetNum--;
                mRolesByIdx.Remove(role.mIndex);
                return true;
            }
        }
        return false;
    }

    public bool removeRole(int roleIndex)
    {
        if (mRolesByIdx.ContainsKey(roleIndex))
        {
            Account.instance.mPlayer.mPetNum--;
            mRolesByIdx.Remove(roleIndex);
            return true;
        }

        return false;
    }


    /// <summary>
    /// Finds the pet index and shifts later slots left, filling the end with -1. For example,
    /// removing 7 from [5, 7, 9, -1] gives [5, 9, -1, -1].
    /// </summary>
    public void removePetFromFormation(int index)
    {
        //找到并移除
        for (int i = 0; i < mPetDisplayPos.Length; i++)
        {
            if (mPetDisplayPos[i] == index)
            {
                int tmp_i = i + 1;
                if (tmp_i == mPetDisplayPos.Length)
                {
                    mPetDisplayPos[tmp_i - 1] = -1;             //移除
                }
                else
                {
                    for (; tmp_i < mPetDisplayPos.Length; tmp_i++)
                    {
                        mPetDisplayPos[tmp_i - 1] = mPetDisplayPos[tmp_i];
                    }
                    mPetDisplayPos[tmp_i - 1] = -1;             //移除
                }
            }
        }
    }

    /// <summary>
    /// Positions 0 to Length-1 map to formation slots, and position Length maps to the
    /// reinforcement pet. With 4 slots, nPos 4 returns mReinforcementPetDisplayPos, while 5 or -1
    /// returns -1.
    /// </summary>
    public int getPetByDisplayPos(int nPos)
    {
        if (nPos >= 0 && nPos < mPetDisplayPos.Length)
        {
            return mPetDisplayPos[nPos];
        }
        else if (nPos == mPetDisplayPos.Length)
        {
            return mReinforcementPetDisplayPos;
        }

        return -1;
    }

    /// <summary>
    /// Returns a new list of the occupied slots in slot order, skipping -1 entries.
    /// </summary>
    public List<int> getFightPetList()
    {
        List<int> _temPos = new List<int>();
        for (int i=0; i<mPetDisplayPos.Length; ++i)
        {
            if(mPetDisplayPos[i] != -1)
                _temPos.Add(mPetDisplayPos[i]);
        }
        return _temPos;
    }

    public List<Role> getAllRoles()
    {
        List<Role> _roles = new List<Role>();
        if (_roles != null)
        {
            foreach (Role _role in mRolesByIdx.Values)
            {
                _roles.Add(_role);
            }
        }
        return _roles;
    }

    /// <summary>
    /// Appends every non-main role to the caller's list without clearing it first. A null list is
    /// ignored.
    /// </summary>
    public void getAllPets(List<Role> roleList)
    {
        if(roleList != null)
        {
            foreach(Role role in mRolesByIdx.Values)
            {
                if(role.mRoleTye == ERoleType.ERT_MainRole)
                {
                    continue;
                }
                else
                {
                    roleList.Add(role);
                }
            }
        }
    }

    /// <summary>
    /// Keeps non-main roles whose mOwnerGuid equals the current account GUID.
    /// </summary>
    public void getPartnerLevelingPets(List<Role> roleList)
    {
        if (roleList != null)
        {
            foreach (Role role in mRolesByIdx.Values)
            {
                if (role.mRoleTye == ERoleType.ERT_MainRole)
                {
                    continue;
                }
                else
                {
                    if(role.mOwnerGuid == Account.instance.mAccountGUID || role.mRoleTye == ERoleType.ERT_MainRole)
                    {
                        roleList.Add(role);
                    }
                    
                }
            }
        }
    }

    public void getAllUnFormationPets(List<Role> roleList)
    {
        if (roleList != null)
        {
            foreach (Role role in mRolesByIdx.Values)
            {
                // Skips the main role, roles flagged in formation, and the role whose index
                // matches the reinforcement pet.
                if (role.mRoleTye == ERoleType.ERT_MainRole || role.mInFormation ||
                    role.mIndex == mReinforcementPetDisplayPos)
                {
                    continue;
                }
                else
                {
                    roleList.Add(role);
                }
            }
        }
    }

    ///设置公会返回设置的对象
    public Role SetSocietyGuid(long PartnerGuid, long SocietyGuid)
    {
        // Sets the society GUID on the first role with a matching GUID and returns it. Returns
        // null if no role matches.
        foreach(Role role in mRolesByIdx.Values)
        {
            if (role.mGUID == PartnerGuid)
            {
                role.mSocietyGuid = SocietyGuid;
                return role;
            }
        }
        return null;
    }

    ////获取可以强化武将的武将列表
    public void getAllStrengthRoles(List<Role> roleList,Role beStrengthRole)
    {
        // Besides the unformed-pet filters, this also skips the role being strengthened and roles
        // owned by another account. Nothing happens if either argument is null.
        if (roleList != null && beStrengthRole != null)
        {
            foreach (Role role in mRolesByIdx.Values)
            {
                if (role.mRoleTye == ERoleType.ERT_MainRole
                    || role.mInFormation
                    || role.mIndex == mReinforcementPetDisplayPos
                    || role.mIndex == beStrengthRole.mIndex
                    ||role.mOwnerGuid != Account.instance.mAccountGUID
                   )
                {
                    continue;
                }
                roleList.Add(role);
            }
        }
    }
    public int mIndex;
	public string mName;
	public int mSkillPoint;
	/// <summary>
	/// Holds role indices, with -1 meaning an empty slot.
	/// </summary>
	public int[] mPetDisplayPos;
    /// <summary>
    /// Holds a role index, not a position, which is why the filters compare it with role.mIndex.
    /// </summary>
    public int mReinforcementPetDisplayPos;
	public int mPetNum;

    /// <summary>
    /// Set from the message's role count and not updated by addRole or removeRole.
    /// </summary>
    public int mRoleNum; 
	public int mMainRoleIndex;
    public int mFightCapacity;
    public S2C_FeedInfo feedInfo;

    /// <summary>
    /// Keyed by Role.mIndex. Every lookup and filter method reads this dictionary.
    /// </summary>
    public Dictionary<int, Role> mRolesByIdx;
	public WorldMapInfo wmi;

	public bool mMainChapterEnd;
}
