/// <summary>
/// Task value of a tower award; both values mean the award is still pending.
/// </summary>
public enum eAwardStatus
{
	CanNotBuy = 1,
	CanBuy = 2,
}
