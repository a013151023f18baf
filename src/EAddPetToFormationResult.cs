/// <summary>
/// Result codes for adding a pet to a formation; EATF_Unknown is zero.
/// </summary>
public enum EAddPetToFormationResult
{
	EATF_Unknown,
	EATF_Ok,
	EATF_IsNotRoleOwner,
	EATF_RoleIsInvalid,
	EATF_PetLimit,
	EATF_RoleLimit,
	EATF_SameRoleID,
}
