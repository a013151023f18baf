/// <summary>
/// Aid states 0 to 3, None being the zero default.
/// </summary>
public enum eAidStatus
{
    None		= 0,
    Send		= 1,
    Receive		= 2,
    Forbiden	= 3
}
