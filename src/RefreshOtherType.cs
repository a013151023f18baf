/// <summary>
/// Task ids in RefreshType.REFRESH_Other_Com; a value of 1 asks for a refresh.
/// </summary>
public enum RefreshOtherType
{
	REFRESH_Other_CashCowCommonFight = 102,
}
