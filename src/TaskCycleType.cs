/// <summary>
/// Task value groups by cycle; passed as the group number, so each is an int.
/// </summary>
public static class TaskCycleType
{
	public const int Activity = (int)eTaskValueGroup.LTG_Activity;
}
