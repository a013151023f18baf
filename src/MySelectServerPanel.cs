/*
 * Fetches a tab-separated server list over HTTP, keeps a local copy for when the request fails,
 * and shows the servers as buttons so the player can pick one. OpenPanel shows the panel and calls
 * init, which starts the loadServerList coroutine. loadServerList hands the text to Parse, which
 * fills serverList, picks Global.curServerItem and builds buttonList so that both lists share
 * indexes. Parse then either logs in directly or reveals the window, and onClickEvent maps a
 * clicked button back to its ServerItem. ServerItem turns one line of the list into typed fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// SelectServerPanel
/// </summary>
public class SelectServerPanel : ViewPanel
{
    public GameObject PopWindow;
    public UILabel Title;

    public GameObject ServerTitle;
    public GameObject TitleButton;
    public GameObject[] ServerButtons;
    public GameObject Collider;

    /// <summary>
    /// Set by OpenPanel before init runs. It decides the title, whether Parse may skip the window
    /// and log in, and what a click or an empty list leads to.
    /// </summary>
    private ServerListPanelState panelState;

    /// <summary>
    /// Entry i of buttonList is the button for entry i of serverList. onClickEvent relies on this
    /// pairing, so both lists must be filled in the same loop and order.
    /// </summary>
    private List<GameObject> buttonList = new List<GameObject>();
    private List<ServerItem> serverList = new List<ServerItem>();

    
    /// <summary>
    /// Copy of the last downloaded list, read back when the download fails.
    /// </summary>
    private string localUrl = Global.mPath_Asset + "/serverlist.txt";

    #region self method
    /// <summary>
    /// 开启服务器选择界面
    /// </summary>
    /// <param name="panelState"></param>
    public static void OpenPanel(ServerListPanelState panelState)
    {
        // Returns early while the panel is showing, so a second call never runs init again.
        if (UIManager.Instance.GetPanelActive(ePanelType.SelectServerPanel))
        {
            return;
        }
        SelectServerPanel panel = UIManager.Instance.ShowPanel(ePanelType.SelectServerPanel) as SelectServerPanel;
        if (null != panel)
        {
            panel.panelState = panelState;
            panel.init();
        }
        else
        {
            Debug.Log("Show SelectServerPanel errr");
        }
        
    }

    private void init()
    {
        // Both lists are cleared so entries from an earlier load are not mixed into this one.
        buttonList.Clear();
        serverList.Clear();

        switch (panelState)
        {
            case ServerListPanelState.InitServerItem:
                Title.text = Language.Lang(1570422);
                break;
            case ServerListPanelState.ChangeServerItem:
                Title.text = Language.Lang(1570423);
                break;
            default:
                break;
        }
        
        Util.getChildren(ServerTitle, "Text").GetComponent<UILabel>().text = Language.Lang(1570424);

        ShieldingPanel.ShowLoadingLayerEx(true);
        StartCoroutine(loadServerList());

        // The window is parked far off screen while the list loads. showWindow moves it back to
        // the origin, and the auto-login path closes the panel without ever moving it.
        float initPos = -100000f;
        PopWindow.transform.localPosition = new Vector3(initPos, initPos, initPos);
    }

    private IEnumerator loadServerList()
    {
        // The timestamp value changes on every call, so each request uses a different URL.
        string url = CydaVik.UnityNetWork.instance.ServerListUrl + "?timestamp=" + DateTime.Now.ToFileTime();
        Debug.Log(url);
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            Parse(www.text);
            if (serverList.Count <= 0)
            {
                ShowNoServer();
            }
            // The copy is written only when it is missing or differs from the download, and the
            // asset directory is created before the first write.
            if (!File.Exists(localUrl))
            {
                Util.CreateDirectory(Global.mPath_Asset);
                File.WriteAllText(localUrl, www.text);
            } 
            else if (www.text != File.ReadAllText(localUrl))
            {
                File.WriteAllText(localUrl, www.text);
            }
        }
        else
        {
            Debug.Log(www.error);
            Debug.Log("load " + localUrl);
            ShieldingPanel.ShowLoadingLayer(false);
            // On failure the cached list is parsed; an empty or absent cache closes the panel and
            // shows a message, and during initial setup that also sends init back to
            // server selection.
            if (File.Exists(localUrl))
            {
                Parse(Util.ReadText(localUrl));
                if (serverList.Count <= 0)
                {
                    ShowNoServer();
                }
            } 
            else
            {
                ShowNoServer();
            }
        }
    }

    /// <summary>
    /// No server could be read: the panel closes with a message, and during initial setup init goes back to
    /// server selection.
    /// </summary>
    private void ShowNoServer()
    {
        UIManager.Instance.ClosePanel(ePanelType.SelectServerPanel);
        MsgBox.Show(1570977, (string param) =>
        {
            if (panelState == ServerListPanelState.InitServerItem)
            {
                Global.initState = InitState.Init_SelectServer;
            }
        });
    }

    private void Parse(string param)
    {
        bool isAuto = false; //是否直接进游戏;

        // Carriage returns and quotes are stripped before splitting on newlines. A trailing
        // newline leaves an empty last line, which throws in the ServerItem constructor and is
        // skipped by the catch.
        string[] lines = param.Replace("\r", string.Empty).Replace("\"", string.Empty).Split('\n');
        //第一行是版本信息
        int accountTypeIndex = (int)InitGame.instance.accountType;  //获取账户类型
        ServerItem serverItem = null;
        for (int index = 1; index < lines.Length; index++)
        {
            try
            {
                serverItem = new ServerItem(lines[index]);
                // A line numbered above 1000 is never listed normally. The first one whose
                // MinVersion equals the package version exactly and whose channels include the
                // current channel replaces everything read so far and stops the loop. Any other
                // such line is dropped.
                if (serverItem != null && serverItem.Number > 1000)
                {
                    if (serverItem.MinVersion == Global.pkgVersion &&
                        serverItem.channelList.Contains(InitGame.instance.channel))
                    {
                        Debug.Log("accountTypeIndex     " + accountTypeIndex);
                        serverList.Clear();
                        serverList.Add(serverItem);
                        break;
                    }
                }
                else
                {
                    serverList.Add(serverItem);
                }
            }
            catch
            {
                // A line that throws is logged and skipped, such as one with fewer than ten tab
                // fields or a non-integer numeric field.
                Debug.Log("invalid server item at " + index + " line");
                continue;
            }
        }
        
        // With nothing usable, the loading layer is hidden and no button is built; the caller then
        // shows the no-server message.
        if (serverList.Count <= 0)
        {
            Debug.Log("serverlist init error");
            ShieldingPanel.ShowLoadingLayer(false);
            return;
        }

        // The comparison subtracts numbers, so the list sorts from highest to lowest. Numbers 3,
        // 1, 2 become 3, 2, 1, leaving the lowest Number last.
        serverList.Sort((ServerItem srcItem, ServerItem destItem) => { return destItem.Number - srcItem.Number; });   //排序
        // A saved ServerID of zero means none is stored; otherwise it is matched against Id, not
        // Number.
        if (ConfigManager.Instance.ServerID != 0)
        {
            foreach (ServerItem item in serverList)
            {
                if (ConfigManager.Instance.ServerID == item.Id) 
                {
                    Global.curServerItem = item;
                    isAuto = true;
                    break;
                }
            } 
        }

        // Only if no server is current yet does the backward scan pick the lowest-numbered server
        // with State 1. Failing that, the lowest-numbered server is used.
        if (Global.curServerItem == null)
        {
            for (int i = serverList.Count - 1; i >= 0; i--)
            {
                if (serverList[i].State == 1)
                {
                    Global.curServerItem = serverList[i];
                    isAuto = true;
                    break;
                }
            }
        }

        if (Global.curServerItem == null)
        {
            Global.curServerItem = serverList[serverList.Count - 1];
        }

        // Index 0 always holds the current server for TitleButton. When that server came from this
        // list, it also keeps its sorted place among the clones.
        serverList.Insert(0, Global.curServerItem);

        GameObject button = null;
        for (int i = 0; i < serverList.Count; i++)
        {
            ServerItem server = serverList[i];
            if (i == 0)
            {
                button = TitleButton;
            }
            else
            {
                // The template follows State: a value from 1 to the number of templates picks
                // ServerButtons[State - 1], and anything else picks the first. With four
                // templates, State 3 uses index 2, and State 0 or 7 uses index 0.
                int index = 0;
                if (server.State > 0 && server.State <= ServerButtons.Length)
                {
                    index = server.State - 1;
                }
                button = Instantiate(ServerButtons[index]) as GameObject;
                button.transform.parent = ServerButtons[index].transform.parent;
                button.transform.localScale = Vector3.one;
                // Entry 0 sits on TitleButton, so the clones start at grid slot 0.
                button.transform.localPosition = getSite(i - 1);

                // With nine entries or fewer, counting the title entry, each clone loses its drag
                // component and the scroll collider below stays disabled.
                if (serverList.Count <= 9)
                {
                    Destroy(button.GetComponent<UIDragScrollView>());
                }

                Util.getChildren(button, "Lace").SetActive(server.IsNew);
            }
            UIEventListener listener = button.GetComponent<UIEventListener>();
            if (listener != null)
            {
                listener.onClick = onClickEvent;
            }
            Util.getChildren(button, "Number").GetComponent<UILabel>().text = string.Empty;
            Util.getChildren(button, "Text").GetComponent<UILabel>().text = server.Name;
            buttonList.Add(button);
            
        }

        // The templates are hidden only after every clone exists, since a clone copies its
        // template's active state.
        for (int i = 0; i < ServerButtons.Length; i++)
        {
            ServerButtons[i].SetActive(false);
        }

        Collider.GetComponent<BoxCollider>().enabled = (serverList.Count > 9);
        // 判断是否自动登陆
        if (isAuto && panelState == ServerListPanelState.InitServerItem)
        {
			autoLogin();
		}
        else
        {
            // Otherwise the window is revealed after a 0.2 second timer, and showWindow hides the
            // loading layer.
            MyTimer.SetTimeout(gameObject, 0.2f, showWindow);
        }
    }

    private Vector3 getSite(int index)
    {
        // Slots fill two columns, with even indexes on the left and odd on the right, one row per
        // pair. Index 0 gives (-220, 0), 1 gives (220, 0), 2 gives (-220, -95) and 5 gives (220,
        // -190).
        int col = (index % 2 != 0) ? 1 : -1;
        int row = index / 2;
        return new Vector3(col * 220, row * -95, 0);
    }

    private void showWindow(object param)
    {
        PopWindow.transform.localPosition = Vector3.zero;
        ShieldingPanel.ShowLoadingLayer(false);
    }

    //服务器信息初始化完成，自动登陆
    private void autoLogin()
    {
        ShieldingPanel.ShowLoadingLayer(false);
        UIManager.Instance.ClosePanel(ePanelType.SelectServerPanel);
        // On this path the window is never revealed; setting initState is the only hand-off.
        Global.initState = InitState.Init_CheckLogin;
	}

    #endregion

    #region UI响应

    private void onClickEvent(GameObject go)
    {
        for (int i = 0; i < buttonList.Count; i++)
        {
            // A button's place in buttonList is its index in serverList, so the title button
            // selects the current server again.
            if (buttonList[i] == go)
            {
                Global.curServerItem = serverList[i];
                // When changing servers, the login panel refreshes its server button if it exists.
                // During initial setup, initState moves on to Init_PlayOP instead.
                if (panelState == ServerListPanelState.ChangeServerItem)
                {
                    LoginInternalPanel loginInternalPanel = UIManager.Instance.GetPanel(ePanelType.LoginInternalPanel) as LoginInternalPanel;
                    if (loginInternalPanel != null)
                    {
                        loginInternalPanel.updateServerButton();
                    }
                }
                else
                {
                    Global.initState = InitState.Init_PlayOP;
                }
                UIManager.Instance.ClosePanel(ePanelType.SelectServerPanel);
            }
        }
    }
    #endregion
}

public class ServerItem
{
    private int nNumber;
    private int mId;
    private string mName;
    private string mIp;
    private int mPort;
    private string mWebAPIUrl;
    private int mState;
    private bool mIsNew;
    private string mMinVersion; //所需最小版本
    private List<string> mChannelList; //登陆渠道

    /// <summary>
    /// Expects at least ten tab-separated fields in this order: number, id, name, ip, port, web API
    /// URL, state, new flag (1 means new), minimum version and channels. A numeric field that is
    /// not an integer throws.
    /// </summary>
    public ServerItem(string data)
    {
        string[] info = data.Split('\t');
        nNumber = int.Parse(info[0]);
        mId = int.Parse(info[1]);
        mName = info[2];
        mIp = info[3];
        mPort = int.Parse(info[4]);
        mWebAPIUrl = info[5];
        mState = int.Parse(info[6]);
        mIsNew = int.Parse(info[7]) == 1;
        mMinVersion = info[8];
        // The channel field loses its first and last characters and is trimmed, then split on
        // commas. "[a,b]" gives a and b, "[]" gives an empty list, and "[a, b]" gives a and " b".
        // A field shorter than two characters throws.
        string channel = info[9].Substring(1, info[9].Length - 2).Trim();
        if (String.IsNullOrEmpty(channel))
        {
            mChannelList = new List<string>();
        }
        else
        {
            mChannelList = new List<string>(channel.Split(','));
        }
    }
    public int Number
    {
        get { return nNumber; }
    }
    public int Id
    {
        get { return mId; }
    }
    public string Name
    {
        get { return mName; }
    }
    public string Ip
    {
        get { return mIp; }
    }
    public int Port
    {
        get { return mPort; }
    }
    public string WebAPIUrl
    {
        get { return mWebAPIUrl; }
    }
    public int State
    {
        get { return mState; }
    }
    public bool IsNew
    {
        get { return mIsNew; }
    }
    public string MinVersion
    {
        get { return mMinVersion; }
    }
    public List<string> channelList
    {
        get { return mChannelList; }
    }
}
