/// <summary>
/// Internal login modes numbered from zero, LS_Unknown being the default.
/// </summary>
enum LoginInternalStatus
{
	LS_Unknown,
	LS_NewGame,
	LS_ContinueGame,
	LS_SwitchAccount,
	LS_Normal,
}
