/// <summary>
/// Dungeon action kinds numbered 0 to 7, with DAT_Unknown as zero.
/// </summary>
public enum DungeonActionType
{
    DAT_Unknown     = 0,
    DAT_Animation   = 1,
    DAT_Enemy       = 2,
    DAT_Reward      = 3,
    DAT_GetReward   = 4,
    DAT_Object      = 5,
    DAT_TalkNpc     = 6,
    DAT_Nothing     = 7,
}
