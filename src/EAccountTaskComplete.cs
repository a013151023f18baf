/// <summary>
/// Task value of a flag the server sets.
/// </summary>
public enum EAccountTaskComplete
{
	Finish = 1,
}
