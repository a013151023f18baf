/// <summary>
/// Plain data record pairing two role indexes with money and success rate.
/// </summary>
public struct CombinePetInfo
{
	public int mRoleIndex1;
	public int mRoleIndex2;
	public int mMoney;
	public int mSuccessRate;
}
