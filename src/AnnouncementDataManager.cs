/*
 * Shared holder of the rows parsed from AnnouncementData.txt, with lookup by id, the per-server
 * visibility rule, and switching of the new-announcement marker. The public hasNew flag is written
 * by the update and activity classes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class AnnouncementDataManager {
    private static  AnnouncementDataManager     _instance;
    private List<AnnouncementData>               _list;
    public          bool                        hasNew = false;

    private AnnouncementDataManager()
    {
        _list                   = new List<AnnouncementData>();
    }

    public static AnnouncementDataManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AnnouncementDataManager();
            }
            return _instance;
        }
    }

    public  List<AnnouncementData> dataList
    {
        get
        {
            return _list;
        }
    }

    /// <summary>
    /// Clears the list and rebuilds it on every call, so a parse after fresh downloads replaces the
    /// old rows. Row 0 is a header. If the file is missing, the list stays empty.
    /// </summary>
    public void parse()
    {
        var fileName = Global.mPath_Asset + "AnnouncementData.txt";
        _list.Clear();
        if ( File.Exists( fileName ) )
        {
            var lines = Util.ReadText(fileName).Split('\n');

            for (int i = 1; i < lines.Length; i++)
            {
                // 空行
                if (string.IsNullOrEmpty(lines[i]))
                    continue;

                _list.Add(new AnnouncementData(lines[i]));
            }
        }
        else
        {
            Debug.LogWarning("config file is not exist : " + fileName);
        }
    }

    /// <summary>
    /// Returns the first row whose id matches, or null when there is none.
    /// </summary>
    public AnnouncementData getNoticeDataById(int id)
    {
        foreach(AnnouncementData ad in _list)
        {
            if(ad.id == id)
            {
                return ad;
            }
        }
        return null;
    }

    /// <summary>
    /// With isIn true and ids {1,2,3}, server 2 is shown and server 4 is not. With isIn false and
    /// the same ids, the result is reversed. A disabled row is never shown.
    /// </summary>
    public static bool isShowWithAnnouncementActDataByServerId(AnnouncementData nd, int serverId)
    {
        return nd.isTrue && ((nd.isIn && nd.serverIDs.Contains(serverId)) || (!nd.isIn && !nd.serverIDs.Contains(serverId)));
    }

    /// <summary>
    /// Each panel is updated only when GetPanel returns an instance of the expected type. Panels
    /// that cannot be obtained are skipped.
    /// </summary>
    public void updateNewAnnouncementIcon(bool hasNew)
    {
        MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
        if(mainPanel!= null)
        {
            mainPanel.newAnnouncement.gameObject.SetActive(hasNew);
        }
        SettingPanel settingPanel = UIManager.Instance.GetPanel(ePanelType.SettingPanel) as SettingPanel;
        if(settingPanel != null)
        {
            settingPanel.newAnnouncement.gameObject.SetActive(hasNew);
        }
    }
}
