/// <summary>
/// Task value of a tower award; 0 means the condition is not reached yet.
/// </summary>
public enum eDunChallengeState
{
	NoGet = 1,
	CanGet = 2,
	Getted = 3,
}
