/// <summary>
/// Item categories valued 1 to 9; zero matches no category.
/// </summary>
public enum eItemType
{
    Material = 1,
    GiftPackage = 2,
    Medicine_Battle = 3,
    Medicine_Normal = 4,
    Equip = 5,
    Contract = 6,
    Currency = 7,
	Other = 8,
	PartnerFragment = 9,
}
