/// <summary>
/// Task value groups that ask a screen to refresh.
/// </summary>
public enum RefreshType
{
	REFRESH_Other_Com = (int)rpc.AccountTaskGroupID.ATG_CashCow,
}
