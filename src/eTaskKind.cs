/// <summary>
/// Task value groups by kind; passed as the group number, so each is an int.
/// </summary>
public static class eTaskKind
{
	public const int Gameplay = (int)rpc.AccountTaskGroupID.ATG_CashCow;
}
