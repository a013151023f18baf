/// <summary>
/// Result codes for setting a pet display position; ESPP_Ok equals 1.
/// </summary>
public enum ESetPetDisplayPosResult
{
	ESPP_Unknown,
	ESPP_Ok,
	ESPP_IsNotRoleOwner,
	ESPP_RoleIsInvalid,
	ESPP_RoleIsNotPet,
}
