/// <summary>
/// Partner show modes valued 0 to 3, with PST_UnKonw at -1.
/// </summary>
public enum PartnerShowType
{
    PST_UnKonw = -1,
	PST_Combine     = 0,
	PST_Strengthen  = 1,
	PST_NewPet      = 2,
	PST_Dungeon     = 3
}
