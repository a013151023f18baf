/// <summary>
/// Pages of the partner system info request; passed as the int type.
/// </summary>
public static class PartnerForcePanelType
{
	public const int StarPurify = 7;
}
