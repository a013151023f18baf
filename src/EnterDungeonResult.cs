/// <summary>
/// Dungeon entry results; EDR_Unknown is -1, EDR_Failed zero and EDR_OK 1.
/// </summary>
public enum EnterDungeonResult
{
    EDR_Unknown     = -1,
	EDR_Failed		= 0,
	EDR_OK			= 1,
	EDR_NoEnoughVitaliy = 2,
    EDR_NoPreDungeon = 3,
	EDR_Passed = 4,
	EDR_NoPreTask = 5,
}
