/// <summary>
/// Role creation states with explicit values 0 through 6, CRS_Unknown being zero.
/// </summary>
public enum CreateRoleState
{
    CRS_Unknown		= 0,
    CRS_ToCreate	= 1,
    CRS_NotCreate	= 2,
    CRS_Creating	= 3,
    CRS_Completed	= 4,
    CRS_StartGame	= 5,
	CRS_UnLock		= 6,
}
