/// <summary>
/// Holds one partner entry. The constructor sets index, ID, intimacy, quality, level and strengthen
/// count to 1, role ID to 0, and job, duty and state to unknown. It also leaves the partner out of
/// formation and sets the role type to ERT_Monster. RoleToPartner copies a Role into every field
/// except m_index and m_PGroup, reading intimacy, quality and strengthen count as base attribute
/// values cast to int, and resets the state to PTS_Unknown. The three setters change state, index
/// and formation afterwards.
/// </summary>
public class PartnerData
{
	public int m_index;

	public int m_ID;

	public int m_Intimacy;

	public rpc.ERoleJob m_job;

	public string m_name;

	public int m_qulity;

	public bool m_inFormation;

	public rpc.ERoleDuty m_sFunction;

	public PartnerState m_PState;

	public int m_level;

	public int m_StrengthenTime;

	public int m_RoleID;

	public PartnerGroup m_PGroup = PartnerGroup.PTG_No;

	public rpc.ERoleType m_RoleType;

	public PartnerData()
	{
		this.m_index = 1;
		this.m_ID = 1;
		this.m_Intimacy = 1;
		this.m_job = rpc.ERoleJob.ERJ_Unknown;
		this.m_name = string.Empty;
		this.m_qulity = 1;
		this.m_sFunction = rpc.ERoleDuty.ERD_Unknwon;
		this.m_PState = PartnerState.PTS_Unknown;
		this.m_level = 1;
		this.m_StrengthenTime = 1;
		this.m_RoleID = 0;
		this.m_inFormation = false;
		this.m_RoleType = rpc.ERoleType.ERT_Monster;
	}

	public void RoleToPartner(Role role)
	{
		this.m_ID = role.mIndex;
		this.m_Intimacy = (int)role.getRoleBaseValue(rpc.AttrType.AT_Intimacy);
		this.m_job = role.mJob;
		this.m_name = role.mName;
		this.m_qulity = (int)role.getRoleBaseValue(rpc.AttrType.AT_Quality);
		this.m_sFunction = role.mDuty;
		this.m_inFormation = role.mInFormation;
		this.m_PState = PartnerState.PTS_Unknown;
		this.m_level = role.mLevel;
		this.m_RoleID = role.mRoleID;
		this.m_StrengthenTime = (int)role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
		this.m_RoleType = role.mRoleTye;
	}

	public void setState(PartnerState pState)
	{
		this.m_PState = pState;
	}

	public void setindex(int index)
	{
		this.m_index = index;
	}

	public void setInFormation(bool information)
	{
		this.m_inFormation = information;
	}
}
