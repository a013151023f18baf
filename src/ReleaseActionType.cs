/*
 * Release action record: name, ReleaseActionType (None, Move, Collide or Move_Slow), stealth flag,
 * delay and node time scales.
 */
using System.Collections.Generic;

public struct ReleaseAction
{
    public string              action;//SkillAnimationPropety
    public ReleaseActionType   type;
    public bool                isStealth;//only move type used
    public float               delayTime;
    public List<float>         nodeTimeScale;
}

public enum ReleaseActionType
{
    None,
    Move,
    Collide,
    Move_Slow,
}
