/// <summary>
/// The names screens give OZEventManager ids; every one is a number of OZEventType, so a notify
/// under one name reaches the handlers registered under another.
/// </summary>
public static class eOZEventNotifyId
{
	public const int CHANGE_CLOTHES = (int)OZEventType.ET_ChangeRoleCloth;
	public const int MAINROLE_UPGRADED = (int)OZEventType.ET_playerLevelUP;
}

public static class OZGameEventId
{
	public const int OZGameEvent_ChangeClothes = (int)OZEventType.ET_ChangeRoleCloth;
}

public static class OZEventName
{
	public const int Event_VipChanged = (int)OZEventType.ET_VIP;
}

/// <summary>
/// Buildings unlock by level, so their names are refreshed on a level up.
/// </summary>
public static class OZEventID
{
	public const int BnameFlash = (int)OZEventType.ET_playerLevelUP;
}

public enum OZEvent
{
	CLOTH = (int)OZEventType.ET_ChangeRoleCloth,
}

public enum OZEvents
{
	FreshReinforcmentState = (int)OZEventType.ET_ChangFightValue + 1,
}
