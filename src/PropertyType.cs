/// <summary>
/// Property value kinds: base (1), extra (2) and percent (3).
/// </summary>
public enum PropertyType
{
    PT_Base                               = 1,				
    PT_Extra                              = 2,				
    PT_Percent                            = 3				
}
