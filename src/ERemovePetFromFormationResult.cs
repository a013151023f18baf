/// <summary>
/// Result codes for removing a pet from formation; ERFF_Ok equals 1.
/// </summary>
public enum ERemovePetFromFormationResult
{
	ERFF_Unknown,
	ERFF_Ok,
	ERFF_IsNotRoleOwner,
	ERFF_RoleIsInvalid,
	ERFF_NotOutMainRole,
}
