/*
 * Keeps one shared table of activity announcement templates and, from the server's activity-time
 * reply, builds a dictionary of formatted announcement texts keyed by activity id.
 * ParseAnnouncementActData has to run before a reply arrives, because the reply handler looks up
 * each template in the parsed list. SendRpc_C2S_GetActivityTime asks for the times. The reply
 * handler compares each item with the previous reply, drops entries whose times changed, and adds
 * texts whose window covers the current time. When it adds any text, it turns on the
 * new-announcement icon through AnnouncementDataManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public  class AnnouncementActManager {

    private static AnnouncementActManager _instance;
    private List<AnnouncementActData> _list;
    private Dictionary<int, string> _contentDict;
    /// <summary>
    /// Set when a reply adds at least one text, and cleared again once the icon has been signalled.
    /// </summary>
    private bool            hasNew              = false;
    /// <summary>
    /// The previous reply, which isNewAcData compares against.
    /// </summary>
    private rpc.S2C_GetActivityTime oldMsg      = null;

    private AnnouncementActManager()
    {
        _list           = new List<AnnouncementActData>();
        _contentDict    = new Dictionary<int, string>();
    }

    public static AnnouncementActManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AnnouncementActManager();
            }
            return _instance;
        }
    }

    public List<AnnouncementActData> list
    {
        get
        {
            return _list; 
        }
    }

    public Dictionary<int, string> contentDict
    {
        get
        {
            return _contentDict;
        }    
    }

    /// <summary>
    /// Row 0 is a header and blank rows are skipped. Each call appends, so parsing twice leaves
    /// duplicate templates, and the lookup returns only the first of them.
    /// </summary>
    public void ParseAnnouncementActData(string tData)
    {
        string[] rows = tData.Replace("\r",string.Empty).Split('\n');
        for(int i = 1; i < rows.Length; i++)
        {
            if(!string.IsNullOrEmpty(rows[i]))
            {
                _list.Add(new AnnouncementActData(rows[i]));
            }
        }
    }

    /// <summary>
    /// Linear scan that returns the first template with a matching id, or null when there is none.
    /// </summary>
    public AnnouncementActData getAnnouncementActDataByActId(int actId)
    {
        foreach(AnnouncementActData ad in _list)
        {
            if(ad.actId == actId)
            {
                return ad;
            }
        }
        return null;
    }

    public void SendRpc_C2S_GetActivityTime()
    {
        rpc.C2S_GetActivityTime request = new rpc.C2S_GetActivityTime();
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_GetActivityTime>(request);
    }

    public void On_S2C_GetActivityTime(object o)
    {
        rpc.S2C_GetActivityTime response = (rpc.S2C_GetActivityTime)o;
        DateTime            time = GlobalManager.Instance.GetTime();
        AnnouncementActData ad   = null;
        foreach (rpc.ActivityTimeItem item in response.items)
        {
            if(isNewAcData(item))
            {
                // An existing text is only added again when its key is absent, so removing changed
                // items forces the text to be rebuilt with the new times.
                _contentDict.Remove(item.id);
            }
            ad = getAnnouncementActDataByActId(item.id);
            if(ad == null)
            {
                Debug.LogWarning("can't find AnnouncementActData by activityId " + item.id + " in AnnouncementActData.txt");
            }
            else
            {
                // A template with empty content leaves the dictionary untouched for this item.
                if(string.IsNullOrEmpty(ad.content))
                {
                    continue;
                }
                // The template offsets are multiplied by 60 before they are added to the server
                // times. With item.StartTime 1000 and ad.startTime -10, the window opens at 1000 -
                // 600 = 400.
                DateTime startTime = GlobalManager.Instance.GetLocalTime(item.StartTime + ad.startTime *60);
                DateTime endTime   = GlobalManager.Instance.GetLocalTime(item.EndTime + ad.endTime *60);
                if(startTime <=  time && time <= endTime)
                {
                    if(!_contentDict.ContainsKey(ad.actId))
                    {
                        // The dates shown to the user come from the unshifted server times. They
                        // fill the {0} and {1} placeholders in the template content.
                        string beginTime    = string.Format("{0:yyyy-MM-dd HH:mm}",GlobalManager.Instance.GetLocalTime(item.StartTime));
                        string end          = string.Format("{0:yyyy-MM-dd HH:mm}", GlobalManager.Instance.GetLocalTime(item.EndTime));
                        _contentDict.Add(ad.actId, string.Format(ad.content, beginTime, end));
                        hasNew = true;
                    }
                }
                else
                {
                    // Outside its window, an activity's text is removed.
                    if(_contentDict.ContainsKey(ad.actId))
                    {
                        _contentDict.Remove(item.id);
                    }
                }
            }
        }
        // This flag is set after every reply, whether or not anything changed.
        AnnouncementPanel.isShow = true;
        if(hasNew)
        {
            hasNew = false;
            AnnouncementDataManager.instance.hasNew = true;
            AnnouncementDataManager.instance.updateNewAnnouncementIcon(true);
        }
        // Kept so the next reply can be compared with this one.
        oldMsg = response;
    }

    /// <summary>
    /// Returns true when there is no previous reply, or when no old item matches the id, start and
    /// end all together. So on the first reply every item counts as new, and so does an item whose
    /// times moved.
    /// </summary>
    public bool isNewAcData(rpc.ActivityTimeItem newMsgItem)
    {
        if (oldMsg == null)
        {
            return true;
        }
        foreach(rpc.ActivityTimeItem item in oldMsg.items)
        {
            if(item.id == newMsgItem.id && item.StartTime == newMsgItem.StartTime && item.EndTime == newMsgItem.EndTime)
            {
                return false;
            }
        }
        return true;
    }
}
