/*
 * Collects Unity log messages and uploads them in batches over FTP. init hooks the log callback,
 * which also forwards each message to DebugPanel, and starts a two-minute timer calling update.
 * parse reads a key=value config giving the upload path and a list that decides whether all logs
 * are kept. Errors, exceptions and asserts are kept even when collection is off and schedule an
 * upload two seconds later. update joins the pending entries after the device details and uploads
 * them under a path built from account type, server, date, device and account name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// 日志管理器
/// </summary>
public class LogManager
{
    static LogManager mInstance;

    /// <summary>
    /// Set by parse when the list entry names this account, device id or device name; while false
    /// only errors, exceptions and asserts are kept.
    /// </summary>
    bool bCollectLog = false;

    /// <summary>
    /// Handle of the last upload, checked by update so a new upload waits for it.
    /// </summary>
    MyFTP ftp = null;

    List<string> LogList = new List<string>();

    Dictionary<string, string> configs = new Dictionary<string, string>();

    string deviceId;
    string deviceInfo;

    HashSet<string> filter = new HashSet<string>();

    public static LogManager Instance
    {
        get
        {
            if (null == mInstance)
            {
                mInstance = new LogManager();
            }
            return mInstance;
        }
        set { mInstance = value; }
    }

    /// <summary>
    /// 开始监听日志
    /// </summary>
    public void init()
    {
        Application.RegisterLogCallback(delegate(string condition, string stackTrace, LogType type)
        {
            DebugPanel.AddLog(condition, stackTrace, type);
            addLog(condition, stackTrace, type);
        });
        DebugPanel.Init();
        
        MyTimer.SetInterval(InitGame.instance.gameObject, 2 * 60f, update);

        // Left-pads the device identifier with zeros and keeps its last 10 characters, so "abc"
        // becomes "0000000abc" and a longer id keeps only its tail.
        deviceId = "0000000000" + SystemInfo.deviceUniqueIdentifier;
        deviceId = deviceId.Substring(deviceId.Length - 10, 10);

        deviceInfo = SystemInfo.deviceModel + "\n" + SystemInfo.operatingSystem + "\n" + SystemInfo.deviceName + "\n" + ConfigManager.Instance.LogName + "\n\n";
    }


    /// <summary>
    /// log 的配置文件格式必须正确
    /// </summary>
    public void parse(string config)
    {
        // parse compares against deviceId, so init must run first. A line must split on '=' into
        // exactly two parts; lines without '=' or with several are skipped, and a repeated key
        // overwrites the earlier value.
        foreach (string line in config.Replace("\r", string.Empty).Split("\n".ToCharArray()))
        {
            string[] items = line.Split("=".ToCharArray());
            if (2 == items.Length)
            {
                configs[items[0].Trim()] = items[1].Trim();
            }
        }

        if (configs.ContainsKey("list"))
        {
            string list = configs["list"];
            // Plain substring matches, so any list text containing the account name, device id or
            // device name enables collection.
            if (-1 != list.IndexOf(ConfigManager.Instance.LogName) || -1 != list.IndexOf(deviceId) || -1 != list.IndexOf(SystemInfo.deviceName))
            {
                bCollectLog = true;
            }
        }
    }

    void addLog(string condition, string stackTrace, LogType type)
    {
        bool error = LogType.Error == type || LogType.Exception == type || LogType.Assert == type; ;

        if (bCollectLog || error)
        {
            if (filter.Contains(condition))
            {
                return;
            }

            string log = type.ToString() + "：" + condition + "\n" + stackTrace;
            LogList.Add(log);

            if (error)
            {
                // Each kept error schedules its own upload two seconds later.
                MyTimer.SetTimeout(InitGame.instance.gameObject, 2f, update);
            }
        }
    }

    void update(object param)
    {
        // Does nothing while no entries are pending, no path is configured, or the previous upload
        // is still in the Downloading state.
        if (0 == LogList.Count || !configs.ContainsKey("path"))
        {
            return;
        }

        if (null != ftp && ftp.state == MyFTP.State.Downloading)
        {
            return;
        }

        string info = string.Empty;
        for (int i = 0; i < LogList.Count; ++i)
        {
            info += LogList[i] + "\n";
        }
        // Entries are cleared as soon as they are joined, so messages logged during the upload go
        // into the next batch.
        LogList.Clear();

        info = deviceInfo + info;

        //DateTime当前日期
        string[] items = DateTime.Now.ToString("yyyy-MM-dd_HH.mm.ss").Split("_".ToCharArray());

        //account（游戏账户）_ serverid_deviceid_数据时间
        string accountName = WWW.EscapeURL(ConfigManager.Instance.LogName, System.Text.Encoding.UTF8).Replace("%", "_");
        // URL escaping turns the account name into plain characters and each '%' becomes '_',
        // giving a usable file name; Substring(4) drops the first four characters of the account
        // type name. items[0] is the date folder and items[1] the time in the file name.
        string file = InitGame.instance.accountType.ToString().Substring(4) + "_" + ConfigManager.Instance.ServerID + "/" + items[0] + "/" + deviceId + "_" + accountName + "_" + items[1] + ".txt";
        ftp = MyFTP.UploadContent(configs["path"], file, info, "YOUR_FTP_USER", "YOUR_FTP_PASSWORD");
    }
}
