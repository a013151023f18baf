/// <summary>
/// Battle entry kinds: All (0), AidFriend (1), AidPartner (2).
/// </summary>
public enum eGoBattleType
{
    All			= 0,
    AidFriend	= 1,
    AidPartner	= 2,
}
