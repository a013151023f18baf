/// <summary>
/// Account events, numbers of OZEventType.
/// </summary>
public enum ENUM_EVENT
{
	ACCOUNT_VIPINFO = (int)OZEventType.ET_VIP,
}
