/// <summary>
/// Three clothing tiers with explicit values 0, 1 and 2.
/// </summary>
public enum ClothesType
{
	CT_Primary = 0,
	CT_Advanced = 1,
	CT_Super = 2,
}
