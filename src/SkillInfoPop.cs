/// <summary>
/// Delegate signature receiving one UISkillInfo instance.
/// </summary>
public delegate void SkillInfoPop(UISkillInfo skillInfo);
