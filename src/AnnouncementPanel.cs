/*
 * Builds and shows a scrolling announcement popup. ShowAnnouncementPanel sets the static flags,
 * shows the loading layer and opens the panel. Update then waits until isInitialized and isShow
 * are both true while PopWindow is still hidden, activates the window once and gathers the text.
 * show splits that text into lines, insertText reads an optional font-size prefix from each line,
 * and createText stacks one cloned label per line downwards, tracking the running offset in
 * curHeight.
 */
using System;
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class AnnouncementPanel : ViewPanel
{
    private const int INIT_HEIGHT = -10;//初始偏移高度
    private const int CONTENT_WIDTH = 950;//公告宽度
    private const int CONTENT_HEIGHT = 560;//公告高度

    private const string SEPARATOR = "###";//字体大小分隔符
    private const int FONT_SIZE = 25;//默认字体大小

    public GameObject Area;//内容区域
    public UILabel TextCell;//文本单元
    public GameObject PopWindow;//弹出框
    public GameObject Announcement;//公告图片
    public GameObject ContentBG;//内容区
    public UILabel Title;//标题

    private int curHeight = INIT_HEIGHT;//当前累计高度

    public static bool isInitialized = false;
    public static bool isShow = false;
    public static bool isServerNotice = false;//是否服务器公告

    /// <summary>
    /// Both windows start hidden so that Update can use PopWindow.activeSelf as the sign that the
    /// content has already been built.
    /// </summary>
    private void Awake()
    {
        PopWindow.SetActive(false);
        Announcement.SetActive(false);
    }

    private void Update()
    {
        if (isInitialized && isShow && !PopWindow.activeSelf)
        {
            PopWindow.SetActive(true);
            StringBuilder textInfo = new StringBuilder(string.Empty);
            AnnouncementActData actData = null;
            if (isServerNotice)
            {
                // For server notices, announcement entries that pass the check for the current
                // server come first, followed by activity texts in priority order.
                foreach (AnnouncementData data in AnnouncementDataManager.instance.dataList)
                {
                    if (AnnouncementDataManager.isShowWithAnnouncementActDataByServerId(data, Global.curServerItem.Id))
                    {
                        textInfo.Append(data.content + "\n");
                    }
                }

                List<int> announcementIds = new List<int>();
                Dictionary<int, string> announcements = AnnouncementActManager.instance.contentDict;
                foreach (int key in announcements.Keys)
                {
                    announcementIds.Add(key);
                }
                // Sorts highest priority first, so priorities 5, 1, 3 come out as 5, 3, 1. Ids
                // without activity data compare equal to everything, and List.Sort is not stable,
                // so ties have no guaranteed order.
                announcementIds.Sort((a, b) => 
                {
                    AnnouncementActData actDataA = AnnouncementActManager.instance.getAnnouncementActDataByActId(a);
                    AnnouncementActData actDataB = AnnouncementActManager.instance.getAnnouncementActDataByActId(b);
                    if (actDataA == null || actDataB == null)
                    {
                        return 0;
                    }

                    if (actDataA.priority > actDataB.priority)
                    {
                        return -1;
                    }
                    else if (actDataA.priority < actDataB.priority)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                });
            
                foreach (int actId in announcementIds)
                {
                    actData = AnnouncementActManager.instance.getAnnouncementActDataByActId(actId);
                    // Ids that have text but no activity data are left out of the text.
                    if (actData == null)
                    {                      
                        continue;
                    }
                    textInfo.Append(announcements[actId] + "\n");
                }
            }
            else
            {
                foreach (AnnouncementData data in AnnouncementDataManager.instance.dataList)
                {
                    if (data.isTrue)
                    {
                        textInfo.Append(data.content + "\n");
                    }
                }              
            }

            Announcement.SetActive(true);
            show(Language.Lang(1571244), textInfo.ToString());           
            ShieldingPanel.ShowLoadingLayer(false);
        }
    }

    public static void ShowAnnouncementPanel(bool isServerAnnouncement)
    {
        isServerNotice = isServerAnnouncement;
        // Only non-server announcements set isShow here. For server notices isShow is left
        // unchanged, so Update builds the popup only once isShow is already true.
        if (!isServerAnnouncement)
        {
            AnnouncementPanel.isShow = true;
        }
        ShieldingPanel.ShowLoadingLayer(true);
        UIManager.Instance.ShowPanel(ePanelType.AnnouncementPanel);
    }

    private void setText(UILabel label, string text)
    {
        // A throwaway copy set to ResizeFreely measures the text unwrapped. Its width divided by
        // CONTENT_WIDTH and rounded up gives the number of wrapped lines, which is then multiplied
        // by the measured height. For example, a measured width of 2000 gives (2000 + 949) / 950 =
        // 3 lines.
        UILabel tempUILabel = (UnityEngine.Object.Instantiate(label.gameObject) as GameObject).GetComponent<UILabel>();
        tempUILabel.overflowMethod = UILabel.Overflow.ResizeFreely;//自动调整宽度
        tempUILabel.text = text;
        label.width = CONTENT_WIDTH;
        label.height = (tempUILabel.width + CONTENT_WIDTH - 1) / CONTENT_WIDTH * tempUILabel.height;
        label.text = text;
        UnityEngine.Object.Destroy(tempUILabel.gameObject);
    }

    private UILabel createText(UILabel original, string text, int fontSize)
    {
        GameObject go = (UnityEngine.Object.Instantiate(original.gameObject) as GameObject);
        go.SetActive(true);
        go.transform.parent = Area.transform;
        go.transform.localScale = Vector3.one;
        Vector3 pos = original.transform.localPosition;
        // Each new label sits at the running offset, which starts at INIT_HEIGHT and moves down by
        // each label's height.
        pos.y = curHeight;
        go.transform.localPosition = pos;

        UILabel textCell = go.GetComponent<UILabel>();
        textCell.fontSize = fontSize;
        setText(textCell, text);
        curHeight -= textCell.height;
        return textCell;
    }

    private void insertText(string param)
    {
        // Lines without a size prefix get the default size, so "Hello" becomes "25###Hello".
        // "30###Hello" yields size 30, and a prefix that is not a number falls back to 25.
        if (param.IndexOf(SEPARATOR) == -1)
        {
            param = FONT_SIZE + SEPARATOR + param;
        }

        string[] textInfo = Util.Split(param,SEPARATOR);
        int fontSize = Util.isNumber(textInfo[0]) ? int.Parse(textInfo[0]) : FONT_SIZE;
        createText(TextCell, textInfo[1], fontSize);
    }

    private void show(string title, string text, int index = 0)
    {
        Title.text = title;
        // Carriage returns are dropped so that CRLF text splits cleanly. Empty lines add no label,
        // and lines before index are skipped.
        text = text.Replace("\r", string.Empty);
        string[] texts = text.Split('\n');
        for (int i = index; i < texts.Length; i++)
        {
            if (texts[i].Length > 0)
            {
                insertText(texts[i].Replace("\\n", "\n"));//替换配置表中的"\n"
            }
        }
        // curHeight is negative, so its negation is the total content height. For example, after
        // three 200-high labels it is -610, and 610 > 560 turns the ContentBG collider on.
        ContentBG.GetComponent<BoxCollider>().enabled = -curHeight > CONTENT_HEIGHT;
    }

    #region BUTTON_EVENT

    public void onClickOk()
    {
        AnnouncementPanel.isServerNotice = false;
        UIManager.Instance.ClosePanel(ePanelType.AnnouncementPanel);
    }
    #endregion
}
