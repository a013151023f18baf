/// <summary>
/// Task value groups by what they count.
/// </summary>
public enum TaskClassify
{
	FreePlayTodayMax = (int)rpc.AccountTaskGroupID.ATG_CashCow,
}
