/// <summary>
/// Buff effect phases numbered from 1, so zero matches no member.
/// </summary>
public enum BuffEffectUseType
{
    Loop = 1,
    Start = 2,
    End = 3,
}
