/// <summary>
/// Strengthening record: target and consumed role indexes, money, rates and added strength.
/// </summary>
public struct StrengthenPetInfo
{
	public int mDestRoleIndex;
	public int mConsumeRoleIndex;
	public int mMoney;
	public int mBaseSuccessRate;
	public int mAccumulateRate;
	public int mAddAccumulateRate;
	public int mStrengthenAdd;
}
