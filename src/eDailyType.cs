/// <summary>
/// Account task value groups of daily counts (the numbers of rpc.AccountTaskGroupID).
/// </summary>
public enum eDailyType
{
	WorldBoss = 15,
}
