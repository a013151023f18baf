/// <summary>
/// Steps of the EStepType.LeftBtn guide.
/// </summary>
public enum MainBtnTeams
{
	AutoBattle = 3,
}
