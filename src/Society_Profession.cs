/// <summary>
/// Society_Member.Profession; 0 is a plain member.
/// </summary>
public enum Society_Profession
{
	SOCIETY_PROFESSION_CHAIRMAN = 1,
	SOCIETY_PROFESSION_DEPUTY = 2,
}
