/// <summary>
/// Role panel positions implicitly numbered 0 to 4, UNKnow being zero.
/// </summary>
public enum RolesPanelPosType
{
	UNKnow,
	Main,
	Colleague,
    Battle,
	ActiveBattlepanel,
}
