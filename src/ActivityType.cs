/// <summary>
/// Activity ids by what the game is; passed as the int id, the numbers of rpc.EActivityId.
/// </summary>
public static class ActivityType
{
	public const int RotorGame = (int)rpc.EActivityId.EAct_Rotor;
}
