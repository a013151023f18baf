/// <summary>
/// Partner groupings valued 0 to 3, with PTG_MainRole as zero.
/// </summary>
public enum PartnerGroup
{
	PTG_MainRole	= 0,
	PTG_New			= 1,
	PTG_InFormation	= 2,
	PTG_No			= 3,
}
