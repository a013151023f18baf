/// <summary>
/// Chapter icon states where NewAndTask (3) equals New (1) plus Task (2).
/// </summary>
public enum ChapterIconType
{
    None		= 0,
    New			= 1,
	Task		= 2,
	NewAndTask	= 3,
}
