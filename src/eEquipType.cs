/// <summary>
/// Equipment kinds in bands: 1 to 7 (Dagger to Orb), 8 to 12 (Helmet to Ornaments), 13 to 15
/// clothing, 16 to 20 star stones.
/// </summary>
public enum eEquipType
{
    Dagger = 1,
    Warhammer = 2,
    Archer = 3,
    Staff = 4,
    Quiver = 5,
    Shield = 6,
    Orb = 7,

    Helmet = 8,
    Clothes = 9,
    Gloves = 10,
    Leg = 11,
    Ornaments = 12,

    Clothing_Weapons=13,
    Clothing_HeadWear=14,
    Clothing_Cloak=15,

	StartStone_Ice = 16,
	StartStone_Fire,
	StartStone_Thunder,
	StartStone_Light,
	StartStone_Dark,
}
