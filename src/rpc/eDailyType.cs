namespace rpc
{
	/// <summary>
	/// Account task value groups of daily counts (the numbers of AccountTaskGroupID).
	/// </summary>
	public enum eDailyType
	{
		WorldBoss = 15,
	}
}
