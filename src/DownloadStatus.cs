/// <summary>
/// Download progress states: Ready (0), Download (1), Completed (2).
/// </summary>
public enum DownloadStatus
{
	Ready = 0,
	Download = 1,
	Completed = 2,
}
