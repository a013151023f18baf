/*
 * Data holders pairing a download path and status with per-file full paths and callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class DownloadGroup
{
    public string path;
    public DownloadStatus status;
    public List<DownloadInfo> list = new List<DownloadInfo>();
}
public class DownloadInfo
{
    public string sFullPath;
    public DownloadCallBack callback;
}
