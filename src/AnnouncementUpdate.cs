/*
 * Downloads a list of announcement file names with MD5 hashes and fetches every file whose local
 * hash differs. Once all downloads have finished, it reparses the announcement table. The check
 * runs at Awake and then every 60 seconds, and also requests activity times once initialisation is
 * complete. count tracks the pending file downloads. The one-argument success and error handle the
 * list request, and the two-argument overloads handle each file request.
 */
using UnityEngine;

public class AnnouncementUpdate : MonoBehaviour {
    private      int     count      = 0;
    private      bool    hasNew     = false;

    void Awake()
    {
        UpdateAnnouncementMd5List(null);
    }

    void Start()
    {
        MyTimer.SetInterval(gameObject, 1f * 60, UpdateAnnouncementMd5List);
    }

    public void UpdateAnnouncementMd5List(object param = null)
    {
        // The panel is marked uninitialised until a parse completes.
        AnnouncementPanel.isInitialized = false;
        // The pending-download counter restarts for this round.
        count = 0;
        string url = CydaVik.UnityNetWork.instance.AnnouncementUrl + "AnnouncentmentMd5List.txt";
        StartCoroutine(Util.OpenUrl(url, success, error));
        // Activity times are requested only after initialisation is complete.
        if(Global.initState == InitState.Init_Complete)
        {
            AnnouncementActManager.instance.SendRpc_C2S_GetActivityTime();
        }

    }

    public void success(string content)
    {
        string[] announcementFiles = content.Replace("\r",string.Empty).Split('\n');
        string[] fileData          = null;
        string localPath = null;
        string remotePath = null;
        string md5FromServer = null;
        for (int i=0; i< announcementFiles.Length; i++)
        {
            if (string.IsNullOrEmpty(announcementFiles[i]))
                continue;
            // Each line is a file name, a tab, then the hash. A line without a tab would throw
            // when fileData[1] is read.
            fileData                 = announcementFiles[i].Split('\t');
            localPath                = Global.mPath_Asset + fileData[0];
            remotePath               = CydaVik.UnityNetWork.instance.AnnouncementUrl + fileData[0];
            md5FromServer            = fileData[1];
            if (Util.getFileMD5(localPath) != md5FromServer)
            {
                hasNew = true;
                count++;
                StartCoroutine(Util.OpenUrl(remotePath, localPath, success, error));
            }
        }
        // When every hash matches, the table is parsed at once. Otherwise parsing waits for the
        // last download to arrive in the two-argument success.
        if (!hasNew)
        {
            AnnouncementDataManager.instance.parse();
            AnnouncementPanel.isInitialized = true;
        }
        else
        {
            // hasNew is reset so that the next poll starts clean, and the new-announcement icon is
            // shown.
            hasNew = false;
            AnnouncementDataManager.instance.hasNew = true;
            AnnouncementDataManager.instance.updateNewAnnouncementIcon(true);
        }
    }

    public void error(string err)
    {
        Debug.LogWarning(err);
    }

    /// <summary>
    /// When a file download fails, the panel is marked initialised and closed. count is not
    /// decremented here.
    /// </summary>
    public void error(string localPath, string err)
    {
        Debug.LogWarning(err);
        AnnouncementPanel.isInitialized = true;
        UIManager.Instance.ClosePanel(ePanelType.AnnouncementPanel,0f);
    }

    /// <summary>
    /// Writes the downloaded file to disk. When the last outstanding download arrives, the table is
    /// reparsed.
    /// </summary>
    public void success(string localPath, string content)
    {
        Util.WriteText(localPath, content);
        count--;
        if ( 0 == count )
        {
            AnnouncementDataManager.instance.parse();
            AnnouncementPanel.isInitialized = true;
        }
    }
}
