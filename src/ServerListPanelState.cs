/// <summary>
/// Server list panel states: InitServerItem (0) and ChangeServerItem (1).
/// </summary>
public enum ServerListPanelState
{
	InitServerItem,
	ChangeServerItem
}
