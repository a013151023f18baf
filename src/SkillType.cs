/// <summary>
/// Skill categories: Normal (0), Active, Final and Passive (3).
/// </summary>
public enum SkillType
{
    Normal      = 0,
    Active      = 1,
    Final       = 2,
    Passive     = 3,
}
