/// <summary>
/// Account task value groups the activity screens read; the numbers are the server's groups.
/// </summary>
public enum eTaskValueGroup
{
	LTG_Activity = 4,
	LTG_GrowPlan = 5,
	LTG_TowerAward = 8,
	LTG_TotalRecharge = 11,
	LTG_CASHCOW = 17,
}
