/// <summary>
/// Internal result codes starting at 1, so zero matches no member.
/// </summary>
enum EBuyCreateRoleNumResult
{
	EBCR_Ok = 1,
	EBCR_GoldMoneyNotEnough = 2,
	EBCR_NumLimit = 3,
}
