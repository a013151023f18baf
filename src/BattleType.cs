/// <summary>
/// Two battle modes; Battle is zero and therefore the default value.
/// </summary>
public enum BattleType
{
	Battle,
	Sweep,
}
