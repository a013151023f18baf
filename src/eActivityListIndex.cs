/// <summary>
/// Task value groups of the activity list: activity status, the grow plan shop, tower awards.
/// </summary>
public enum eActivityListIndex
{
	Activity = 4,
	Shop = 5,
	Award = 8,
}
