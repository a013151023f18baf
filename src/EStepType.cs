/// <summary>
/// Guide ids that unlock buttons.
/// </summary>
public enum EStepType
{
	LeftBtn = 1,
}
