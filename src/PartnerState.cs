/// <summary>
/// Partner states valued 0 to 5, PTS_Unknown being zero.
/// </summary>
public enum PartnerState
{
	PTS_Unknown			= 0,
	PTS_New				= 1,
	PTS_InFormation		= 2,
	PTS_Master			= 3,
	PTS_NO				= 4,
    PTS_Reinforcement   = 5,
}
