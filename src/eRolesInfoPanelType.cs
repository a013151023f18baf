/// <summary>
/// Role info panel modes: SingleRole (0) and MultipleRole (1).
/// </summary>
public enum eRolesInfoPanelType
{
	SingleRole		= 0,
	MultipleRole	= 1,
}
