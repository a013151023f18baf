/// <summary>
/// ActorVo.level of an actor shown in the UI.
/// </summary>
public enum EActorLevel
{
	Leader = 2,
}
