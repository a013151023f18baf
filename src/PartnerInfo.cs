/*
 * Keeps a singleton list of PartnerData built from the roles the player owns, sorts it, and
 * publishes each entry's position. SetPartnerList gives each role a state and a display group. The
 * four sort methods are bubble sorts that keep groups in enum order and differ only in the keys
 * they use inside a group. Each public sort ends with setIndex, which writes positions into the
 * entries and into GameClient.instance.m_RoleIdx. Those positions therefore go stale after Add,
 * Insert, Remove or Delete until a sort or setIndex runs again.
 */
using System.Collections.Generic;
using rpc;
using UnityEngine;

/// <summary>
/// Groups sort in declaration order: main role first, then in-formation, then new, then all others.
/// </summary>
public enum PartnerGroup
{
	PTG_MainRole,
	PTG_InFormation,
	PTG_New,
	PTG_No
}

public class PartnerList
{
	private List<PartnerData> partnerdata = new List<PartnerData>();

	private static PartnerList mInstance;

	public static PartnerList Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new PartnerList();
			}
			return mInstance;
		}
	}

	/// <summary>
	/// Rebuilds the list from the player's roles, applies the level ordering, then indexes the
	/// result.
	/// </summary>
	public void initPartnerList()
	{
		SetPartnerList();
		LevelAscSort();
		setIndex();
	}

	public void QualityAscSort()
	{
		QualityAscBubbleSort();
		setIndex();
	}

	public void QualityDescSort()
	{
		QualityDescBubbleSort();
		setIndex();
	}

	public void LevelAscSort()
	{
		LevelAscBubbleSort();
		setIndex();
	}

	public void LevelDescSort()
	{
		LevelDescBubbleSort();
		setIndex();
	}

	/// <summary>
	/// Each role gets one state by priority: newly added, then in formation, then intimacy at the
	/// configured maximum, then none. The main role always goes into PTG_MainRole whatever its
	/// state. Master and plain roles share PTG_No, so their states differ but their group does not.
	/// </summary>
	private void SetPartnerList()
	{
		partnerdata.Clear();
		using (Dictionary<int, Role>.ValueCollection.Enumerator enumerator = Account.instance.mPlayer.mRolesByIdx.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Role current = enumerator.Current;
				PartnerData partnerData = new PartnerData();
				if (Account.instance.isNewAddPet(current.mIndex))
				{
					partnerData.RoleToPartner(current);
					partnerData.m_PState = PartnerState.PTS_New;
					if (current.mRoleTye == ERoleType.ERT_MainRole)
					{
						partnerData.m_PGroup = PartnerGroup.PTG_MainRole;
					}
					else
					{
						partnerData.m_PGroup = PartnerGroup.PTG_New;
					}
					partnerdata.Add(partnerData);
				}
				else if (current.mInFormation)
				{
					partnerData.RoleToPartner(current);
					partnerData.m_PState = PartnerState.PTS_InFormation;
					if (current.mRoleTye == ERoleType.ERT_MainRole)
					{
						partnerData.m_PGroup = PartnerGroup.PTG_MainRole;
					}
					else
					{
						partnerData.m_PGroup = PartnerGroup.PTG_InFormation;
					}
					partnerdata.Add(partnerData);
				}
				else if ((int)current.getRoleBaseValue(AttrType.AT_Intimacy) == GlobalConfig.Instance.maxPetIntimacy)
				{
					partnerData.RoleToPartner(current);
					partnerData.m_PState = PartnerState.PTS_Master;
					if (current.mRoleTye == ERoleType.ERT_MainRole)
					{
						partnerData.m_PGroup = PartnerGroup.PTG_MainRole;
					}
					else
					{
						partnerData.m_PGroup = PartnerGroup.PTG_No;
					}
					partnerdata.Add(partnerData);
				}
				else
				{
					partnerData.RoleToPartner(current);
					partnerData.m_PState = PartnerState.PTS_NO;
					if (current.mRoleTye == ERoleType.ERT_MainRole)
					{
						partnerData.m_PGroup = PartnerGroup.PTG_MainRole;
					}
					else
					{
						partnerData.m_PGroup = PartnerGroup.PTG_No;
					}
					partnerdata.Add(partnerData);
				}
			}
		}
	}

	/// <summary>
	/// Orders by group only and keeps entries of equal group in their current order.
	/// </summary>
	private void GroupBubbleSort()
	{
		PartnerData partnerData = new PartnerData();
		for (int num = partnerdata.Count - 1; num >= 1; num--)
		{
			for (int i = 0; i <= num - 1; i++)
			{
				if (partnerdata[i].m_PGroup > partnerdata[i + 1].m_PGroup)
				{
					partnerData = partnerdata[i];
					partnerdata[i] = partnerdata[i + 1];
					partnerdata[i + 1] = partnerData;
				}
			}
		}
	}

	/// <summary>
	/// Swaps when the left item ranks lower, so within a group the order is highest quality first,
	/// then highest level, then highest ID. For example, qualities 1, 3, 2 in one group end as 3,
	/// 2, 1. Fully equal keys are never swapped, so the sort is stable, and lists of zero or one
	/// entry skip the loops.
	/// </summary>
	private void QualityAscBubbleSort()
	{
		PartnerData partnerData = new PartnerData();
		for (int num = partnerdata.Count - 1; num >= 1; num--)
		{
			for (int i = 0; i <= num - 1; i++)
			{
				if (partnerdata[i].m_PGroup > partnerdata[i + 1].m_PGroup)
				{
					partnerData = partnerdata[i];
					partnerdata[i] = partnerdata[i + 1];
					partnerdata[i + 1] = partnerData;
				}
				else if (partnerdata[i].m_PGroup == partnerdata[i + 1].m_PGroup)
				{
					if (partnerdata[i].m_qulity < partnerdata[i + 1].m_qulity)
					{
						partnerData = partnerdata[i];
						partnerdata[i] = partnerdata[i + 1];
						partnerdata[i + 1] = partnerData;
					}
					else if (partnerdata[i].m_qulity == partnerdata[i + 1].m_qulity)
					{
						if (partnerdata[i].m_level < partnerdata[i + 1].m_level)
						{
							partnerData = partnerdata[i];
							partnerdata[i] = partnerdata[i + 1];
							partnerdata[i + 1] = partnerData;
						}
						else if (partnerdata[i].m_level == partnerdata[i + 1].m_level && partnerdata[i].m_ID < partnerdata[i + 1].m_ID)
						{
							partnerData = partnerdata[i];
							partnerdata[i] = partnerdata[i + 1];
							partnerdata[i + 1] = partnerData;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Mirrors the previous method inside a group: lowest quality first, then lowest level, then
	/// lowest ID. For example, qualities 3, 1, 2 end as 1, 2, 3.
	/// </summary>
	private void QualityDescBubbleSort()
	{
		PartnerData partnerData = new PartnerData();
		for (int num = partnerdata.Count - 1; num >= 1; num--)
		{
			for (int i = 0; i <= num - 1; i++)
			{
				if (partnerdata[i].m_PGroup > partnerdata[i + 1].m_PGroup)
				{
					partnerData = partnerdata[i];
					partnerdata[i] = partnerdata[i + 1];
					partnerdata[i + 1] = partnerData;
				}
				else if (partnerdata[i].m_PGroup == partnerdata[i + 1].m_PGroup)
				{
					if (partnerdata[i].m_qulity > partnerdata[i + 1].m_qulity)
					{
						partnerData = partnerdata[i];
						partnerdata[i] = partnerdata[i + 1];
						partnerdata[i + 1] = partnerData;
					}
					else if (partnerdata[i].m_qulity == partnerdata[i + 1].m_qulity)
					{
						if (partnerdata[i].m_level > partnerdata[i + 1].m_level)
						{
							partnerData = partnerdata[i];
							partnerdata[i] = partnerdata[i + 1];
							partnerdata[i + 1] = partnerData;
						}
						else if (partnerdata[i].m_level == partnerdata[i + 1].m_level && partnerdata[i].m_ID > partnerdata[i + 1].m_ID)
						{
							partnerData = partnerdata[i];
							partnerdata[i] = partnerdata[i + 1];
							partnerdata[i + 1] = partnerData;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Within a group the order is highest level first, ties broken by highest quality, then
	/// highest ID. For example, levels 5, 9, 7 end as 9, 7, 5.
	/// </summary>
	private void LevelAscBubbleSort()
	{
		PartnerData partnerData = new PartnerData();
		for (int num = partnerdata.Count - 1; num >= 1; num--)
		{
			for (int i = 0; i <= num - 1; i++)
			{
				if (partnerdata[i].m_PGroup > partnerdata[i + 1].m_PGroup)
				{
					partnerData = partnerdata[i];
					partnerdata[i] = partnerdata[i + 1];
					partnerdata[i + 1] = partnerData;
				}
				else if (partnerdata[i].m_PGroup == partnerdata[i + 1].m_PGroup)
				{
					if (partnerdata[i].m_level < partnerdata[i + 1].m_level)
					{
						partnerData = partnerdata[i];
						partnerdata[i] = partnerdata[i + 1];
						partnerdata[i + 1] = partnerData;
					}
					else if (partnerdata[i].m_level == partnerdata[i + 1].m_level)
					{
						if (partnerdata[i].m_qulity < partnerdata[i + 1].m_qulity)
						{
							partnerData = partnerdata[i];
							partnerdata[i] = partnerdata[i + 1];
							partnerdata[i + 1] = partnerData;
						}
						else if (partnerdata[i].m_qulity == partnerdata[i + 1].m_qulity && partnerdata[i].m_ID < partnerdata[i + 1].m_ID)
						{
							partnerData = partnerdata[i];
							partnerdata[i] = partnerdata[i + 1];
							partnerdata[i + 1] = partnerData;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Within a group the order is lowest level first, ties broken by lowest quality, then lowest
	/// ID.
	/// </summary>
	private void LevelDescBubbleSort()
	{
		PartnerData partnerData = new PartnerData();
		for (int num = partnerdata.Count - 1; num >= 1; num--)
		{
			for (int i = 0; i <= num - 1; i++)
			{
				if (partnerdata[i].m_PGroup > partnerdata[i + 1].m_PGroup)
				{
					partnerData = partnerdata[i];
					partnerdata[i] = partnerdata[i + 1];
					partnerdata[i + 1] = partnerData;
				}
				else if (partnerdata[i].m_PGroup == partnerdata[i + 1].m_PGroup)
				{
					if (partnerdata[i].m_level > partnerdata[i + 1].m_level)
					{
						partnerData = partnerdata[i];
						partnerdata[i] = partnerdata[i + 1];
						partnerdata[i + 1] = partnerData;
					}
					else if (partnerdata[i].m_level == partnerdata[i + 1].m_level)
					{
						if (partnerdata[i].m_qulity > partnerdata[i + 1].m_qulity)
						{
							partnerData = partnerdata[i];
							partnerdata[i] = partnerdata[i + 1];
							partnerdata[i + 1] = partnerData;
						}
						else if (partnerdata[i].m_qulity == partnerdata[i + 1].m_qulity && partnerdata[i].m_ID > partnerdata[i + 1].m_ID)
						{
							partnerData = partnerdata[i];
							partnerdata[i] = partnerdata[i + 1];
							partnerdata[i + 1] = partnerData;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears the shared map first so it holds only current entries. Each key is an entry's m_ID
	/// and its value is the list position, so a third entry with ID 42 maps 42 to 2.
	/// </summary>
	public void setIndex()
	{
		GameClient.instance.m_RoleIdx.Clear();
		for (int i = 0; i < partnerdata.Count; i++)
		{
			partnerdata[i].m_index = i;
			GameClient.instance.m_RoleIdx[partnerdata[i].m_ID] = i;
		}
	}

	/// <summary>
	/// Returns the first position whose state is neither in formation nor new, or -1 if the list is
	/// empty or every entry is one of those.
	/// </summary>
	public int getUnFormationIndex()
	{
		for (int i = 0; i < partnerdata.Count; i++)
		{
			if (!(partnerdata[i].m_PState == PartnerState.PTS_InFormation) && !(partnerdata[i].m_PState == PartnerState.PTS_New))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Same test, with the added condition that quality is 2 or lower.
	/// </summary>
	public int getUnFormationBIndex()
	{
		for (int i = 0; i < partnerdata.Count; i++)
		{
			if (!(partnerdata[i].m_PState == PartnerState.PTS_InFormation) && !(partnerdata[i].m_PState == PartnerState.PTS_New) && partnerdata[i].m_qulity <= 2)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Removes entries that match the role index. Positions are not renumbered here.
	/// </summary>
	public void DeletePartner(int roleidx)
	{
		for (int i = 0; i < partnerdata.Count; i++)
		{
			if (partnerdata[i].m_ID == roleidx)
			{
				partnerdata.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Puts the new object in place of each entry with the same ID, carrying over its position so
	/// m_index stays consistent with m_RoleIdx.
	/// </summary>
	public void FreshPartnerData(PartnerData info)
	{
		for (int i = 0; i < partnerdata.Count; i++)
		{
			if (partnerdata[i].m_ID == info.m_ID)
			{
				info.m_index = partnerdata[i].m_index;
				partnerdata[i] = info;
			}
		}
	}

	public void AddPartner(PartnerData info)
	{
		partnerdata.Add(info);
	}

	public void RemovePartner(PartnerData info)
	{
		partnerdata.Remove(info);
	}

	public void ClearPartner()
	{
		partnerdata.Clear();
	}

	/// <summary>
	/// Puts the entry first, which shifts every other position by one until the next setIndex.
	/// </summary>
	public void InsertPartner(PartnerData info)
	{
		partnerdata.Insert(0, info);
	}

	public int getPartnerListCount()
	{
		return partnerdata.Count;
	}

	/// <summary>
	/// Returns the live list itself, so changes made through it affect this singleton.
	/// </summary>
	public List<PartnerData> getPartnerData()
	{
		return partnerdata;
	}
}
