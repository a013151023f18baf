/// <summary>
/// Result codes for combining pets, implicitly numbered from zero, with ECP_Ok as 1.
/// </summary>
public enum ECombinePetResult
{
	ECP_Unknown,
	ECP_Ok,
	ECP_IsNotRoleOwner,
	ECP_RoleIsInvalid,
	ECP_NotSameQuality,
	ECP_QualityLimit,
	ECP_NotMaxStrengthenTime,
	ECP_NotMaxIntimacy,
	ECP_NotEnoughMoney,
	ECP_NotCombineMainRole,
	ECP_NotCombineInFormationPet,
	ECP_NotEnoughPet,
}
