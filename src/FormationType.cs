/// <summary>
/// Formation changes valued 0 to 2, with FT_UnKonw set to -1.
/// </summary>
public enum FormationType
{
    FT_UnKonw = -1,
	FT_OnFormation = 0,
	FT_OffFormation = 1,
	FT_Replace = 2,
}
