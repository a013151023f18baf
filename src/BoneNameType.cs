/// <summary>
/// Named attachment bones valued 0 to 6, with BNT_Unknown set to -1, outside that range.
/// </summary>
public enum BoneNameType 
{
	BNT_Unknown					= -1,

    BNT_MainWeapon              = 0, 
    BNT_SubWeapon               = 1, 

    BNT_Hand_L                  = 2, 
    BNT_Hand_R                  = 3, 

    BNT_Face                    = 4, 
    BNT_Body                    = 5, 
    BNT_Foot                    = 6, 
};
