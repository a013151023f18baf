/// <summary>
/// One skill-upgrade row: the skill, the skill it upgrades into, the final skill of the chain, and
/// its point and level requirements.
/// </summary>
public class SkillUpgrade {
    /// <summary>
    /// 父技能
    /// </summary>
    public int id;
    /// <summary>
    /// 升级后技能
    /// </summary>
    public int nextLevelId;
    /// <summary>
    /// 最终技能
    /// </summary>
    public int finalSkillId;
    /// <summary>
    /// 消耗技能点
    /// </summary>
    public int needSkillPoint;
    /// <summary>
    /// 等级限制
    /// </summary>
    public int limitRoleLevel;
}
