/// <summary>
/// Panel groups numbered 0 to 5, with PermanentUI first.
/// </summary>
public enum ePanelAttribution
{
	PermanentUI = 0,
	LoginUI,
	GameUI,
	CommonUI,
	BattleUI,
	WorldMapUI,
}
