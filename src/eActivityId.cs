/// <summary>
/// Activity ids, the same numbers as rpc.EActivityId.
/// </summary>
public enum eActivityId
{
	Recharge = 1,
	Grow = 8,
	DunChallenge = 12,
}
