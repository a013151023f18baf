/// <summary>
/// Pages of RoleInfo; 1 is the simple page with the attributes, 0 the detail page.
/// </summary>
public enum eRoleInfoPanelDetail
{
	eRIP_Attr = 1,
}
