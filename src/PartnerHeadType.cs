/// <summary>
/// Partner head display kinds, PHT_Main zero and PHT_Unknow last at 3.
/// </summary>
public enum PartnerHeadType
{
	PHT_Main		= 0,
    PHT_NoBlood     = 1,
    PHT_ALL         = 2,
    PHT_Unknow      = 3,
}
