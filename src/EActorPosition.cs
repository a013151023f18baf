/// <summary>
/// ActorVo.position of an actor shown in the UI.
/// </summary>
public enum EActorPosition
{
	RIGHT_DOWN = 2,
}
