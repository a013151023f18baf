/*
 * Holds data for one skill. SkillCall copies the object SkillManager returns, then sets the level,
 * learned flag or pet level limit on its own copy.
 */
using System.Collections.Generic;
using UnityEngine;
using Game2D;

public class Skill
{
	public int id;//技能global_id
	public int level;//技能等级
	public int levelMax;
    public int pet_limit_level;//伙伴技能上限
	public SkillType type;//技能类型
	public float coolTime;//技能冷却时间
	public float needThreshold;//技能存放需要的内力值
	public int nameId;//名字详细信息id
	public int describeId;//描述信息id
	public string iconNormal;//图标——正常状态
	public string iconPress;//图标——按下状态
	public int detailId;//大图表id
	public int fightDetailId;
	public int posIndex;//技能位置
	public int buffSingId;//持续时间特效
	public float singTime;//吟唱时间
	public bool isLearned = true;//是否已经学习了这个技能
	//对友方应该释放的buffidlist
	public List<int> buffReleaseIdFriendArr = new List<int> ();
	//对敌方应该释放的buffidlist
	public List<int> buffReleaseIdArr = new List<int> ();
	//是不是治疗技能
    public bool isCure;

	public Skill ()
	{
	}

	public Skill Copy (Skill skill)
	{
		// A null source leaves this object at its current values, so copying an unknown skill into
		// a new Skill gives a default Skill.
		if (skill == null) {
			return this;
		}
		this.id = skill.id;
        this.level = skill.level;
        this.levelMax = skill.levelMax;
		this.type = skill.type;
		this.coolTime = skill.coolTime;
		this.needThreshold = skill.needThreshold;
		this.nameId = skill.nameId;
		this.describeId = skill.describeId;
		this.iconNormal = skill.iconNormal;
		this.iconPress = skill.iconPress;
		this.detailId = skill.detailId;
		this.fightDetailId = skill.fightDetailId;
		this.isLearned = skill.isLearned;
		this.posIndex = skill.posIndex;
		this.buffSingId = skill.buffSingId;
		this.singTime = skill.singTime;
		// Both buff id lists are rebuilt, so editing a copy's list never changes the source.
		this.buffReleaseIdFriendArr.Clear ();
		for (int i = 0; i != skill.buffReleaseIdFriendArr.Count; i++) {
			this.buffReleaseIdFriendArr.Add (skill.buffReleaseIdFriendArr [i]);
		}
		this.buffReleaseIdArr.Clear ();
		for (int i = 0; i != skill.buffReleaseIdArr.Count; i++) {
			buffReleaseIdArr.Add (skill.buffReleaseIdArr [i]);
		}
        // pet_limit_level is not copied; SkillCall writes it after copying.
        this.isCure = skill.isCure;
		return this;
	}
}
