/*
 * Wraps one fight entry (FightRecordVo) with the role and skill data it refers to, and maps the
 * entry's fight state onto a skill status. The constructor does all lookups once, and Release
 * drops the references afterwards. FightTargetVo and FormationPosition are plain data carriers.
 */
using rpc;
using System.Collections.Generic;

namespace Game2D
{
	public class FightRecord
	{
		public int id;
		public int targetIndex = -1;
		public FightRecordVo vo;
		public RoleData role;
		public SkillData skill;
		public bool bReplay;
		public bool bRelease;
		public int bAttackCount;
		public float accumulation;
		
		public FightRecord(int id, FightRecordVo vo)
		{
			this.id = id;
			this.vo = vo;
			
			// Position-change entries carry no skill, so role, skill and targetIndex keep their
			// defaults.
			if (vo.skillState == ERoleFightState.ERFS_ChangePos) return;
			
			role = RoleCache.instance.GetRoleData(id);
			if (role != null)
			{
				int skillId = vo.skillId;
				SkillData skillData = SkillCache.instance.GetSkillData(skillId);
				if (skillData == null)
				{
					Global.LogError(">> FightRecord, Skill not found, id = " + skillId);
					// Returning here also skips setting targetIndex, so it stays -1.
					return;
				}
				else
				{
					this.skill = new SkillData().Copy(skillData);
					// Any state other than these three leaves the copied status as it was.
					switch (vo.skillState)
					{
						case ERoleFightState.ERFS_Idle:
							skill.status = SkillStatus.End;
							break;
						case ERoleFightState.ERFS_Sing:
							skill.status = SkillStatus.Sing;
							break;
						case ERoleFightState.ERFS_Attack:
							skill.status = SkillStatus.Release;
							break;
					}
				}
			}
			else
			{
				// A missing role is only logged; unlike a missing skill, construction continues
				// and still records the target.
				Global.LogError(">> FightRecord, Role not found, id = " + id);
			}
			
			if (vo.targetList.Count > 0)
			{
				// Only the first target is kept; an empty list leaves -1.
				this.targetIndex = vo.targetList[0].RoleIdx;
			}
		}
		
		public void Release()
		{
			this.vo = null;
			this.skill = null;
			this.role = null;
		}
	}
	
	public class FightRecordVo
	{
		public int srcIndex;
		public int skillId;
		public int energe;
		public ERoleFightState skillState;
		public float useTime;
		public List<FightTarget> targetList = new List<FightTarget>();
		public int changeFormationPos;
	}
	
	public class FightTargetVo
	{
		public int index;
		public int damage;
		public FightDamageType damagetype;
		public int hp;
		public int mp;
		public List<int> stateList = new List<int>();
	}
	
	public class FormationPosition
	{
		public int index;
		public int position;
	}
}
