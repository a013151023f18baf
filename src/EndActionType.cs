/*
 * Record of an end action: name, EndActionType, stealth flag, delay and node time scales.
 */
using System.Collections.Generic;

public struct EndAction
{
    public string              action;//SkillAnimationPropety
    public EndActionType       type;
    public bool                isStealth;
    public float               delayTime;
    public List<float>         nodeTimeScale;
}

public enum EndActionType
{
    None,
    Back,
}
