/// <summary>
/// Attachment points for effects, valued 0 to 7, with Scene as zero.
/// </summary>
public enum EffectPosition
{
    Scene       = 0,
    Foot        = 1,
    Chest       = 2,
    Head        = 3, 
    HandL       = 4,
    HandR       = 5,
    WeaponMain  = 6,
    WeaponDeputy= 7,
}
