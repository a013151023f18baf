/// <summary>
/// Partner kinds 0 to 3, Unkonw at -1, matching PartnerShowType's values.
/// </summary>
public enum PartnerType
{
    Unkonw = -1,
	Combine = 0,
	Strengthen = 1,
	NewPet = 2,
	DungeonPet = 3
}
