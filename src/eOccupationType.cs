/// <summary>
/// Jobs by their card names, the numbers of rpc.ERoleJob.
/// </summary>
public enum eOccupationType
{
	Warrior = 1,
	Thief = 2,
	Magic = 4,
	Archer = 8,
	Priest = 16,
}
