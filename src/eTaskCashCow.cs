/// <summary>
/// Task ids of the cash cow group (eTaskValueGroup.LTG_CASHCOW).
/// </summary>
public enum eTaskCashCow
{
	LTG_CASHCOW_DAILYTIMES = 103,
}
