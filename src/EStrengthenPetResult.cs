/// <summary>
/// Pet strengthening outcome codes numbered 0 to 7, with EPT_Ok as 1.
/// </summary>
public enum EStrenthenPetTips
{
	EPT_Unknown,
	EPT_Ok,
	EPT_TimeLimit,
	EPT_DestQualityLessThanConsume,
	EPT_NotEnoughMoney,
	EPT_DestTimeLessThanConsume,
	EPT_NotStrengthenMainRole,
	EPT_NotEnoughPet
}
