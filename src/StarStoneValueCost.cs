/// <summary>
/// Pairs an int value with an int cost for a star stone.
/// </summary>
public struct StarStoneValueCost
{
	public int nValue;
	public int nCost;
}
