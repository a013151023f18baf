using UnityEngine;

// 技能模型类型

public enum SkillModel
{
    Melee       = 0,//远程攻击 近身技能
    FlashMelee  = 1,//瞬间移动到对方面前攻击
    LongRange   = 2,//定点范围
    Ballistic		= 3,//子弹类被动技能	
}
