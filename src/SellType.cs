/// <summary>
/// Sale currencies: ST_Gold (1) and ST_Gem (2); zero matches neither.
/// </summary>
public enum SellType
{
	ST_Gold = 1,
	ST_Gem = 2,
}
