/// <summary>
/// Result codes for selling a pet, with ESPR_Unknown as zero.
/// </summary>
public enum ESellPetResult 
{
	ESPR_Unknown,
	ESPR_Ok,
	ESPR_IsNotRoleOwner,
	ESPR_RoleIsInvalid,
	ESPR_NotSellMainRole,
}
