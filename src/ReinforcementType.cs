/// <summary>
/// Reinforcement placements: RFT_OnFormation (0) and RFT_OffFormation (1).
/// </summary>
public enum ReinforcementType
{
    RFT_OnFormation = 0,
	RFT_OffFormation = 1,
}
