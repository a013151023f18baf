/*
 * Controls one draggable world-map page. New loads the page prefab for a map id, records that id,
 * and toggles the previous and next buttons. InitChapters remaps the chapter and area markers to
 * the chosen difficulty, sets each marker's icons and visibility from progress and the current
 * task, and then places the map at a saved position or centres it on the last reached chapter.
 * Drags are clamped to the margins of a 1280x720 screen, the release position is stored per map id
 * in WorldMapPanel, and the UISpriteMove decorations follow each move.
 */
using UnityEngine;
using rpc;
using System.Collections.Generic;
using System;

public class UIWorldMap : MonoBehaviour
{
    public static int left = 84;
    public static int right = 84;
    public static int top = 46;
    public static int bottom = 50;

    private const int screenWidth = 1280;
    private const int screenHeight = 720;

    // 拖动的地图
    public UIEventListener map;

    // 地图控制宽度的widget
    public UIWidget widgetMap;
    public Transform tsfMap;
    private Vector3 original;

    /// <summary>
    /// Static and set by New, so the map loaded most recently decides which WorldMapPanel position
    /// slot InitChapters and the drag handlers read and write.
    /// </summary>
    private static int worldMapId;    

    //周围移动的物体
    public UISpriteMove[] arrSprites;

    [HideInInspector]
    public UIItemChapter firstBossChapter;

    //大地图上显示的章节列表
    public UIItemChapter[] itemChapters;

    public UIItemArea[] itemArea;

    public UIButton PreviousBtn;
    public UIButton NextBtn;

    public static System.Action PreviousMapEvent;
    public static System.Action NextMapEvent;

    /// <summary>
    /// Expects the loaded prefab to carry a UIWorldMap with both buttons assigned. A failed load is
    /// returned as null.
    /// </summary>
    public static GameObject New(int id,bool bPreviousBtn,bool bNextBtn)
    {
        worldMapId = id;
        GameObject go = UIManager.Instance.LoadSync(ePanelAttribution.WorldMapUI, "NewUI/WorldMapUI/", id.ToString());
        if(go != null)
        {
            UIWorldMap worldMap = go.GetComponent<UIWorldMap>();
            worldMap.PreviousBtn.gameObject.SetActive(bPreviousBtn);
            worldMap.NextBtn.gameObject.SetActive(bNextBtn);
        }
        return go;
    }

    void Awake()
    {
        map.onDrag = MapDrag;
        map.onPress = MapPress;
        original = Vector3.zero;

        //itemChapters 章节
        for(int i=0; i<itemChapters.Length; i++)
        {
            if(itemChapters[i] == null)
            {
                break;
            }
            itemChapters[i].GetComponent<UIEventListener>().onClick = ItemChapterClicked;
        }
    }

    #region Public method
    /// <summary>
    /// Markers whose remapped id is positive and no greater than chapter.id count as reached and
    /// are shown. Other markers are hidden, except id -1, which keeps its state and which
    /// ShowChapter treats as a return to the main panel.
    /// </summary>
    public void InitChapters(Chapter chapter,Dictionary<int,Chapter> dictChapter, Chapter curChapter)
    {
        if(chapter==null)
        {
            return;
        }
        ResetAllChapterId(chapter);
        // Dungeon id of the player's current task. Any reached chapter whose dungeons contain this
        // id gets the Task icon.
        int mTaskID = TaskCache.instance.GetDungeonId(TaskCall.Instance.task.mTaskID);
        //设置定位时候的基准
        UIItemChapter currChapter = null;

        Dictionary<int, Area> areas = new Dictionary<int, Area>();
        for (int i=0; i<itemChapters.Length; i++)
        {
            if(itemChapters[i] == null)
            {
                continue;
            }
            Chapter chapter_raw = LevelManager.Instance.GetChapterById(itemChapters[i].chapter_id);
            if (chapter_raw == null && itemChapters[i].chapter_id != -1)
            {
                itemChapters[i].gameObject.SetActive(false);
                continue;
            }
            if (itemChapters[i].chapter_id > 0 && itemChapters[i].chapter_id <= chapter.id)
            {
                // The first matching case wins. The task dungeon plus a new main chapter on this
                // marker gives NewAndTask. The task dungeon alone gives Task. A new main chapter
                // that is not flagged mainChapterEnd gives New. Any other case gives no icon.
                if (chapter_raw.dungeons.ContainsKey(mTaskID) && WorldMapPanel.mainChapterNew && chapter.id == curChapter.id && itemChapters[i].chapter_id == chapter.id)
                {
                    itemChapters[i].Init(ChapterIconType.NewAndTask);
                }
                else if (chapter_raw.dungeons.ContainsKey(mTaskID))
                {
                    itemChapters[i].Init(ChapterIconType.Task);                    
                }
                else if (WorldMapPanel.mainChapterNew && chapter.id == curChapter.id && itemChapters[i].chapter_id == chapter.id && !Account.instance.mPlayer.wmi.mainChapterEnd)
                {
                     itemChapters[i].Init(ChapterIconType.New);
                }
                else
                {
                    itemChapters[i].Init();
                }
                itemChapters[i].gameObject.SetActive(true);
                currChapter = itemChapters[i];
                
                // Each area is activated once, for the first reached chapter seen in it. The areas
                // dictionary records it so that the loop after this one leaves it alone.
                Area raw_area = LevelManager.Instance.GetAreaByChapterId(itemChapters[i].chapter_id);
                if(raw_area == null || areas.ContainsKey(raw_area.id))
                {
                    continue;
                }
                for(int j=0; j<itemArea.Length; j++)
                {
                    if(itemArea[j].area_id == chapter_raw.area_id)
                    {                        
                        itemArea[j].gameObject.SetActive(true);
                        itemArea[j].Init(true);
                        areas.Add(itemArea[j].area_id, raw_area);
                    }
                }
            }
            else if (itemChapters[i].chapter_id != -1)
            {
                itemChapters[i].gameObject.SetActive(false);
            }

            // Boss markers listed in dictChapter are shown whatever the progress, and the first
            // one found is kept in firstBossChapter. This second Init with no type removes any
            // icons set above for that marker.
            foreach (KeyValuePair<int, Chapter> v in dictChapter)
            {
                if (v.Value.chapterType == EChapterType.ECT_Boss && v.Value.id == itemChapters[i].chapter_id)
                {
                    itemChapters[i].Init();
                    itemChapters[i].gameObject.SetActive(true);
                    if (firstBossChapter == null)
                    {
                        firstBossChapter = itemChapters[i];
                    }
                }
            }
            
        }

        for(int i=0; i<itemArea.Length; i++)
        {
            if(areas.ContainsKey(itemArea[i].area_id))
            {
                continue;
            }

            if(chapter.difficulty == eDifficulty.Normal)
            {
                itemArea[i].gameObject.SetActive(false);
                continue;
            }
            
            itemArea[i].gameObject.SetActive(true);
            itemArea[i].Init(false);
        }

        // With no reached marker, the map sits at the top-left margin. If the saved position still
        // equals initPosition, the map is centred on currChapter. Otherwise the saved position is
        // restored. The result is stored back for the next call.
        Vector2 v2 = WorldMapPanel.GetPosition(worldMapId);

        if (currChapter == null)
        {
            tsfMap.localPosition = new Vector3(left, top * -1, 0);
        }
        else if (currChapter != null && v2.x == WorldMapPanel.initPosition.x && v2.y == WorldMapPanel.initPosition.y)
        {
            SetCenterScreenByChapter(currChapter);
        }
        else
        {
            tsfMap.localPosition = new Vector3(v2.x, v2.y, 0);
        }
        WorldMapPanel.SetPosition(worldMapId, new Vector2(tsfMap.transform.localPosition.x, tsfMap.transform.localPosition.y));
        InitSprites(new Vector2(0,0));
    }

    /// <summary>
    /// Shifts each chapter id by 10000 per difficulty step and each area id by 100, measured from
    /// the difficulty that the current id resolves to. For example, chapter 101, one difficulty
    /// below chapter.difficulty, becomes 10101. Ids that resolve to nothing are left unchanged.
    /// </summary>
    void ResetAllChapterId(Chapter chapter)
    {
        for(int i=0; i<itemChapters.Length; i++)
        {
            if(itemChapters[i] == null)
            {
                continue;
            }
            Chapter raw_chapter = LevelManager.Instance.GetChapterById(itemChapters[i].chapter_id);
            if(raw_chapter == null)
            {
                continue;
            }
            itemChapters[i].chapter_id = raw_chapter.id + ((int)chapter.difficulty - (int)raw_chapter.difficulty) * 10000;
        }
        for(int i=0; i<itemArea.Length; i++)
        {
            Area raw_area = LevelManager.Instance.GetAreaById(itemArea[i].area_id);
            if(raw_area == null)
            {
                continue;
            }
            itemArea[i].area_id = raw_area.id + ((int)chapter.difficulty-(int)raw_area.difficulty)*100;
        }
    }

    /// <summary>
    /// Takes the last common chapter in itemChapters order and moves its id to the difficulty one
    /// below dif. For example, id 20105 at difficulty value 2 with dif 2 gives 10105. Returns null
    /// when no common chapter is found or the target id does not exist.
    /// </summary>
    public Chapter GetPrevDifficultyLastChapter(eDifficulty dif)
    {
        Chapter last = null;
        for(int i=0; i<itemChapters.Length; i++)
        {
            Chapter raw_chapter = LevelManager.Instance.GetChapterById(itemChapters[i].chapter_id);
            if(raw_chapter == null
                || raw_chapter.chapterType != EChapterType.ECT_Common)
            {
                continue;
            }
            last = raw_chapter;
        }
        if(last != null)
        {
            int target_chapter_id = last.id + ((int)dif-(int)last.difficulty-1)*10000;
            last = LevelManager.Instance.GetChapterById(target_chapter_id);
        }
        return last == null ? null : last;
    }

    /// <summary>
    /// Centres the map on a marker, per axis, unless that would show space beyond the map edge.
    /// With the default margins, tempRight is (1280 - 168) / 2 = 556 and tempTop is (720 - 92) / 2
    /// = 314. A marker within 556 of the left edge pins the map to the left margin, and one within
    /// 556 of the right edge pins it to the right. Otherwise x = left - xOffset + 556. The y axis
    /// works the same way, using the absolute marker y.
    /// </summary>
    public void SetCenterScreenByChapter(UIItemChapter chapter)
    {
        float x = 0;
        float y = 0;
        float tempRight = (screenWidth - left * 2f) / 2f;
        float tempTop = (screenHeight -  top * 2f) / 2f;

        float xOffset = chapter.gameObject.transform.localPosition.x;
        float yOffset = chapter.gameObject.transform.localPosition.y;
        float w = widgetMap.width;
        float h =widgetMap.height;

        if (xOffset < tempRight)
        {
            x = left;
        }
        else if (w - xOffset < tempRight)
        {
            x = screenWidth - w - left;
        }
        else
        {
            x = left - xOffset + tempRight;
        }

        if (System.Math.Abs(yOffset) < tempTop)
        {
            y = top * -1;
        }
        else if (h - System.Math.Abs(yOffset) < tempTop)
        {
            y = h - screenHeight + top;
        }
        else
        {
            y = top * -1 - yOffset - tempTop;
        }
        tsfMap.localPosition = new Vector3(x, y, 0);
        InitSprites(Vector2.zero);
    }

    /// <summary>
    /// 上一个章节
    /// </summary>
    public void OnClick_Previous()
    {
        if (null != PreviousMapEvent)
            PreviousMapEvent();
    }

    /// <summary>
    /// 下一个章节
    /// </summary>
    public void OnClick_Next()
    {
        if (null != NextMapEvent)
            NextMapEvent();
    }   

    #endregion

    /// <summary>
    /// Ignores clicks until the player's world-map data and main chapter exist. Closes an open chat
    /// panel after the chapter is shown.
    /// </summary>
    private void ItemChapterClicked(GameObject go)
    {
        if (Account.instance == null || Account.instance.mPlayer == null || Account.instance.mPlayer.wmi == null || Account.instance.mPlayer.wmi.chapter_main == null)
        {
            return;
        }
        UIItemChapter item = go.GetComponent<UIItemChapter>();
        Chapter chapter = LevelManager.Instance.GetChapterById(item.chapter_id);
        if(chapter == null)
        {
            return;
        }
        ShowChapter(item.chapter_id);

        if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
        {
            UIManager.Instance.ClosePanel(ePanelType.ChatPanel);
        }
    }

    /// <summary>
    /// Id -1 closes the world map and shows the main panel, reusing an existing instance when there
    /// is one. Other ids open the chapter panel or the boss panel by chapter type. Any other type
    /// does nothing.
    /// </summary>
    public static void ShowChapter(int id)
    {
        if (id == -1)
        {
            UIManager.Instance.ClosePanel(ePanelType.WorldMapPanel);
            if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
            {
                UIManager.Instance.GetPanel(ePanelType.MainPanel).gameObject.SetActive(true);
            }
            else
            {
                UIManager.Instance.ShowPanel(ePanelType.MainPanel);
            }
            return;
        }
        Chapter chapter = LevelManager.Instance.GetChapterById(id);
        if (chapter == null)
        {
            return;
        }
        if (chapter.chapterType == EChapterType.ECT_Common)
        {
            ChapterPanel.OpenPanel(ePanelType.WorldMapPanel, LevelManager.Instance.GetChapterById(id));
        }
        else if (chapter.chapterType == EChapterType.ECT_Boss)
        {
            BossPanel.OpenPanel(ePanelType.WorldMapPanel, LevelManager.Instance.GetChapterById(id));
        }
    }

    private void MapPress(GameObject go, bool state)
    {
        if(!state)
        {
            WorldMapPanel.SetPosition(worldMapId, new Vector2(go.transform.localPosition.x, go.transform.localPosition.y));
        }
    }

    /// <summary>
    /// Clamps the map object's current position: x stays between xMax and left, and y stays between
    /// -top and widgetMap.height - screenHeight + bottom. For example, a map 2000 wide gives xMax =
    /// (2000 - 1280 + 84) * -1 = -804. An axis that had to be clamped passes zero to the sprites.
    /// </summary>
    private void MapDrag(GameObject go, Vector2 delta)
    {
        int xMax = (widgetMap.width - screenWidth + right) * -1;
        int yMax = (widgetMap.height - screenHeight + bottom) * -1;
        bool doneX = false;
        bool doneY = false;
        Vector2 move;

        if (go.transform.localPosition.x > left)
        {
            go.transform.localPosition = new Vector3(left, go.transform.localPosition.y);
            doneX = true;
        }
        if (go.transform.localPosition.x < xMax)
        {
            go.transform.localPosition = new Vector3(xMax, go.transform.localPosition.y);
            doneX = true;
        }

        if (go.transform.localPosition.y * -1 > top)
        {
            go.transform.localPosition = new Vector3(go.transform.localPosition.x, top * -1);
            doneY = true;
        }
        if (go.transform.localPosition.y * -1 < yMax)
        {
            go.transform.localPosition = new Vector3(go.transform.localPosition.x, yMax*-1);
            doneY = true;
        }

        move = new Vector2(delta.x, delta.y);

        if (doneX)
        {
            move.x = 0;
        }
        if (doneY)
        {
            move.y = 0;
        }

        InitSprites(move);

    }

    //背景如流水
    private void InitSprites(Vector2 delta)
    {
        // Auto-moving sprites add the drag delta to their drift. The others take the map widget's
        // offset from original, which Awake sets to zero.
        for (int i = 0; i < arrSprites.Length; i++)
        {
            if (arrSprites[i].canAutoMove)
            {
                arrSprites[i].UpdateMovingSprite(delta);
            }
            else
            {
                arrSprites[i].UpdateSprite(widgetMap.transform.localPosition.x - original.x, widgetMap.transform.localPosition.y - original.y);
            }
        }
    }

}
