/// <summary>
/// Effect bullet shapes with explicit values 0 to 3, None being zero.
/// </summary>
public enum EffectBulletType
{
    None        = 0,
    Normal      = 1,
    ChestCross  = 2,
    Chest       = 3,
}
