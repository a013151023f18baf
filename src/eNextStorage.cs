/// <summary>
/// Storage destinations valued 0 (StoreHouse) to 4 (CombineStarStone).
/// </summary>
public enum eNextStorage
{
	StoreHouse = 0,
	Equip  = 1,
    CharacterEquip = 2,
    Strengthen  = 3,
	CombineStarStone = 4
}
