/// <summary>
/// Task ids of game rules.
/// </summary>
public enum eTaskSubID
{
	GameRule_UnlimitPower = 102,
}
