/// <summary>
/// Game events, numbers of OZEventType; passed as the int id.
/// </summary>
public static class eGameEvent
{
	public const int Event_NotifyVipLvUp = (int)OZEventType.ET_VIP;
}
