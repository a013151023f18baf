/// <summary>
/// Delegate signature receiving a DownloadInfo for download callbacks.
/// </summary>
public delegate void DownloadCallBack(DownloadInfo info);
