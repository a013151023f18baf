/// <summary>
/// Partner panel modes: PT_Normal (0) and PT_Endless (1).
/// </summary>
public enum PartnerPanelType
{
    PT_Normal			= 0,
	PT_Endless			= 1,
}
