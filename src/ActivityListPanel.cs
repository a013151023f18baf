/*
 * Runs the activity list panel. OpenPanel remembers where to return, shows a loading layer and
 * requests the list. DoOpenPanel accepts the reply only while that request is pending, hides the
 * caller and fills one list item per activity that has local data, using the shared
 * ActivityManager.activityItemList. When the centred item changes, OnModified shows that
 * activity's content: it reuses a cached object, loads a downloaded asset bundle asynchronously,
 * or loads a built-in resource, then attaches a script read from a matching text file. On close,
 * the global new-activity flag is cleared only if every listed activity has been seen.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using CydaVik;
using rpc;

public class ActivityListPanel : ViewPanel
{
    /// <summary>
    /// Invoked at the end of OnModified for each selected item, after the content has been shown or
    /// its load started.
    /// </summary>
    public static Action<UIItemActivity> onModified;

    public GameObject activityItemPrefab;
    public UIGrid activityItemGrid;
    public ClipPanelPlugin clipPanelPlugin;
    public CenterOnChildEx centerOnChildEx;
    public UILabel notice;

    /// <summary>
    /// Set by OpenPanel and cleared by DoOpenPanel, so a list reply with no request pending is
    /// ignored.
    /// </summary>
    static private bool isLoading = false;
    /// <summary>
    /// The panel and object that OnClick_Back restores; both are reset after going back.
    /// </summary>
    static private ePanelType backPanelType;
    static private GameObject backGameObject;

    private List<UIItemActivity> uiActivityItemList = new List<UIItemActivity>();
    /// <summary>
    /// Content objects are cached by activity id, so selecting an activity again reuses its object
    /// instead of loading it again.
    /// </summary>
    private Dictionary<int, GameObject> contentList = new Dictionary<int, GameObject>();

    static public void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, GameObject go = null)
    {
        // Default arguments keep the earlier back target, so a call with no arguments returns to
        // the same place as the last call.
        backPanelType = panelType == ePanelType.UnknownPanel ? backPanelType : panelType;
        backGameObject = go == null ? backGameObject : go;
        ShieldingPanel.ShowLoadingLayer(true);
        C2S_ActivityList msg = new C2S_ActivityList();
        // 请求活动列表中的数据
        UnityNetWork.instance.SendRPC<C2S_ActivityList>(msg);
        isLoading = true;
    }

    static public void DoOpenPanel(S2C_ActivityList msg)
    {
        if (!isLoading)
        {
            return;
        }
        ShieldingPanel.ShowLoadingLayer(false);
        // The caller is hidden only when the reply arrives, not when the request is sent.
        UIManager.Instance.SetPanelActive(backPanelType, false);
        Util.HideGameObject(backGameObject);
        // 得到协议数据
        ActivityListPanel panel = UIManager.Instance.ShowPanel(ePanelType.ActivityListPanel) as ActivityListPanel;
        panel.Init(msg);
        isLoading = false;
    }

    static public void ShowNewFlag(int id, bool show)
    {
        // ShowPanel is used here to get the panel; the icon changes only when a panel comes back.
        ActivityListPanel panel = UIManager.Instance.ShowPanel(ePanelType.ActivityListPanel) as ActivityListPanel;
        if (panel)
        {
            panel.ShowNewIcon(id, show);
        }
    }

    // 活动界面初始化
    public void Init(S2C_ActivityList msg)
    {
        // Destroys the old UI items and empties the shared ActivityManager.activityItemList, which
        // is then refilled from this reply.
        ClearItems();
        for (int i = 0; i < msg.mActivityItem.Count; ++i)
        {
            ActivityItem item = msg.mActivityItem[i];
            // Activities with no local data are left out of the shared list.
            var data = ActivityManager.Instance.GetActivityData(item.Id);
            if (data == null)
            {
                continue;
            }
            ActivityManager.activityItemList.Add(msg.mActivityItem[i]);
        }

        // When nothing is left after filtering, only the notice is shown and no items are built.
        if (ActivityManager.activityItemList.Count <= 0)
        {
            NGUITools.SetActiveSelf(notice.gameObject, true);
            return;
        }

        NGUITools.SetActiveSelf(notice.gameObject, false);

        for (int i = 0; i < ActivityManager.activityItemList.Count; ++i)
        {
            GameObject child = NGUITools.AddChild(activityItemGrid.gameObject, activityItemPrefab);
            UIItemActivity uiActivity = child.GetComponent<UIItemActivity>();
            // Each item gets its 1-based position and the total count.
            uiActivity.Init(ActivityManager.activityItemList[i], i + 1, ActivityManager.activityItemList.Count);
            uiActivityItemList.Add(uiActivity);
        }

        // Recentring is deferred to the next Update, after the grid and clip panel have been
        // repositioned.
        centerNow = true;
        activityItemGrid.Reposition();
        clipPanelPlugin.needReposition = true;
    }

    public void OnClick_Back()
    {
        UIManager.Instance.ShowPanel(backPanelType);
        Util.ShowGameObject(backGameObject);
        UIManager.Instance.ClosePanel(ePanelType.ActivityListPanel);
        // After going back, a later OpenPanel with no arguments has no back target.
        backPanelType = ePanelType.UnknownPanel;
        backGameObject = null;
    }

    public void ShowNewIcon(int id, bool show)
    {
        // 显示new标志
        foreach (UIItemActivity uiActivity in uiActivityItemList)
        {
            // Only the first item with a matching id is changed.
            if (id == uiActivity.id)
            {
                uiActivity.ShowNewIcon(show);
                break;
            }
        }
    }

    void Start()
    {
        // Changes of the centred child are sent to OnModified.
        centerOnChildEx.onModified = OnModified;
    }

    bool centerNow = false;

    void Update()
    {
        if (centerNow)
        {
            centerNow = false;
            centerOnChildEx.Recenter();
        }

        // While a plot is playing, the panel closes itself.
        if (PlotManager.Instance.IsPlaying)
        {
            UIManager.Instance.ClosePanel(type);
        }
    }

    void ClearItems()
    {
        foreach (UIItemActivity item in uiActivityItemList)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }
        ActivityManager.activityItemList.Clear();
        uiActivityItemList.Clear();
    }

    void OnModified(UIItemActivity data)
    {
        // All cached contents are hidden first, so only the selected one stays visible.
        foreach (KeyValuePair<int, GameObject> temp in contentList)
        {
            NGUITools.SetActiveSelf(temp.Value, false);
        }

        var activityData = ActivityManager.Instance.GetActivityData(data.id);
        if (activityData == null)
        {
            return;
        }

        if (contentList.ContainsKey(data.id))
        {
            NGUITools.SetActiveSelf(contentList[data.id], true);
        }
        else
        {
            GameObject parentObj = base.transform.FindChild("Content/ContentList").gameObject;

            // The downloaded bundle path and the script text path are both built from the
            // activity's contentName.
            var activityFileName = Global.mPath_Asset + "Activity/" + activityData.contentName + ".prefab.unity3D";
            string codeText = Util.ReadText(Global.mPath_Asset + "Activity/" + activityData.contentName + ".cs");
            // A downloaded bundle takes priority over the built-in resource.
            if (File.Exists(activityFileName))
            {
                ShieldingPanel.ShowLoadingLayerEx(true, 0, 0.01f);
                // 往游戏资源的目录加载unity3d文件
                StartCoroutine(Util.OpenUrl(MyWWW.AdjustLocalPath(activityFileName), delegate(WWW assetWWW)
                {
                    ShieldingPanel.ShowLoadingLayer(false);
                    // The content is cached only when the load succeeds, so a failed load is tried
                    // again the next time the item is selected.
                    if (assetWWW.error == null)
                    {
                        GameObject activityContent = assetWWW.assetBundle.mainAsset as GameObject;
                        // The bundle asset is renamed before it is instantiated, so the clone's
                        // name comes from contentName + "Clone".
                        activityContent.name = activityData.contentName + "Clone";
                        activityContent = NGUITools.AddChild(parentObj, activityContent);
						contentList.Add(data.id, activityContent);
                        MyBehaviour.AddComponent(activityContent, codeText, assetWWW.assetBundle);
                    }
                }, 2));
            }
            else
            {
                string assetPath = "NewUI/GameUI/ComponentsForUI/ActivityList/" + activityData.contentName;
                // The built-in path gets a "Bundle/" prefix when a bundle file exists for it.
                if (File.Exists(Global.mPath_Asset + "Bundle/" + assetPath + ".unity3D"))
                {
                    // 从assets中加载bundle文件
                    assetPath = "Bundle/" + assetPath;
                }
                GameObject tempObj = ResourceManager.Instance.LoadSync(assetPath) as GameObject;
                // If the resource does not load, nothing is cached and the next selection tries
                // again.
                if (tempObj != null)
                {
                    GameObject activityContent = NGUITools.AddChild(parentObj, tempObj);
					contentList.Add(data.id, activityContent);
                    MyBehaviour.AddComponent(activityContent, codeText, null);
                }
            }
        }
        if (onModified != null)
        {
            onModified(data);
        }
    }

    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (ActivityManager.activityItemList.Count <= 0)
        {
            return;
        }
        // This maps realIndex into the list in reverse order. With Count 5: realIndex 0 gives 0, 1
        // gives 4, 7 gives (5 - 2) % 5 = 3, and -1 gives (5 + 1) % 5 = 1.
        int actualIndex = (ActivityManager.activityItemList.Count - realIndex % ActivityManager.activityItemList.Count) % ActivityManager.activityItemList.Count;
        ActivityItem item = ActivityManager.activityItemList[actualIndex];

        UIItemActivity activity = go.GetComponent<UIItemActivity>();
        if (activity == null)
        {
            return;
        }
        // Entry 0 is shown as position Count, so the positions shown run from 1 to Count.
        if (actualIndex == 0)
        {
            actualIndex = ActivityManager.activityItemList.Count;
        }
        activity.Init(item, actualIndex, ActivityManager.activityItemList.Count);
    }

    public override void Close()
    {
        base.Close();
        foreach (ActivityItem item in ActivityManager.activityItemList)
        {
            // A task value of 0 at key Id + 1 means the activity has not been seen yet.
            bool isNew = AccountTaskValue.GetInstance().GetTaskValue((int)eActivityListIndex.Activity, item.Id + 1) == 0 ? true : false;
            if (isNew)
            {
                // One unseen activity is enough to keep the global new flag and the main-panel
                // icon as they are.
                return;
            }
        }
        ActivityManager.Instance.newActivity = false;
        if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
        {
            ((MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel)).NewActivityIcon = false;
        }
    }
}
