/// <summary>
/// Friend list item kinds valued 0 (All) to 5 (AidPartner).
/// </summary>
public enum eFriendItemType
{
    All		    = 0,
    Add		    = 1,
    Apply	    = 2,
    AidCommon	= 3,
    AidBoss		= 4,
    AidPartner	= 5
}
