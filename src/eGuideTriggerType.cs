/// <summary>
/// Guide trigger events numbered 0 to 4, with None as zero.
/// </summary>
public enum  eGuideTriggerType
{
	None = 0,
	AcceptTask,
	EnterDungeon,
	FinishDungeon,
	FinishArena,
}
