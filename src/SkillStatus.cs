/// <summary>
/// Skill phases numbered 0 to 4, from None through End.
/// </summary>
public enum SkillStatus
{
    None    = 0,
    Sing    = 1,
    Release = 2,
    Goback  = 3,
    End     = 4,
}
