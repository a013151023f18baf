/// <summary>
/// Game events, numbers of OZEventType.
/// </summary>
public enum Game_Event
{
	ET_ChangeClothes = (int)OZEventType.ET_ChangeRoleCloth,
}
