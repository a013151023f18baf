/// <summary>
/// Equip slots numbered from None (0); End (19) sits one past the last slot, StarStone3 (18).
/// </summary>
public enum eEquipWearPos :int
{
    None = 0,
    Weapon_Main,
    Weapon_Deputy,
    Shoes,
    Gloves,
    Helmet,
    Clothes,
    Ornaments1,
    Ornaments2,
    Ornaments3,
    Clothing_Weapons,
    Clothing_Cloth,
    Clothing_Cloak,
    Medicine1,
    Medicine2,
    Medicine3,
	StarStone1,
	StarStone2,
	StarStone3,
	End,
}
