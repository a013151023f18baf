/// <summary>
/// Task value of a grow plan award.
/// </summary>
public enum eGrowType
{
	eNoGet = 0,
}
