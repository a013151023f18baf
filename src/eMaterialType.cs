/// <summary>
/// Material kinds: PartnerFragment (1) and ExpMedicine (2).
/// </summary>
public enum eMaterialType
{
	PartnerFragment = 1,
    ExpMedicine		= 2
}
