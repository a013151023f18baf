/*
 * Shows the world map for one mainland at a time, with difficulty buttons and chapter markers
 * drawn by UIWorldMap. The player's main progress chapter (`chapter`) sets how far the map and
 * difficulties are unlocked. The static curChapter keeps the chapter being viewed from one opening
 * of the panel to the next. Start gathers the progress data and builds the first map. The previous
 * and next events, and the difficulty buttons, rebuild the map through SwitchWorldMap or
 * UpdateChaptersInfo. GetCurLastChapter keeps every choice at or below the progress chapter.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldMapPanel : ViewPanel
{
    public static Vector2 initPosition = new Vector2(640, -360);
    public static bool mainChapterNew = true;
    /// <summary>
    /// Static per-mainland positions shared across panel instances. GetPosition fills in
    /// initPosition for a mainland not yet stored, and Clear leaves this dictionary untouched.
    /// </summary>
    public static Dictionary<int, Vector2> MainlandPosition = new Dictionary<int, Vector2>();

    public Transform tsfAccount;
    public Transform tsfMainland;
    public GameObject backBtn;
    public List<UIBtnDifficulty> btnDifficulty = new List<UIBtnDifficulty>();
    public UILabel name;
    public UILabel difficulty;
	public UISprite ArenaNewIcon;
	public GameObject InfiniteMysteryIcon;


    private UIBtnDifficulty curBtnDifficulty;
    private Mainland mainland;
    private Chapter chapter;
    private Dictionary<int, Chapter> dictChapter = new Dictionary<int, Chapter>();

    public UIWorldMap wm;
    public Transform accountRoot;
    /// <summary>
    /// Static chapter state that outlives the panel; Clear resets it along with initPosition and
    /// mainChapterNew.
    /// </summary>
    public static Chapter lastLockChapter;
    public static Chapter curChapter;

    [ContextMenu("MyReset")]
    void MyReset()
    {
        accountRoot = transform.Find("AccountRoot");
    }

    public static Vector2 GetPosition(int mainlandId)
    {
        if (!MainlandPosition.ContainsKey(mainlandId))
        {
            MainlandPosition[mainlandId] = new Vector2(initPosition.x, initPosition.y);
        }
        return MainlandPosition[mainlandId];
    }

    public static void SetPosition(int mainlandId, Vector2 pos)
    {
        MainlandPosition[mainlandId] = pos;
    }

    public static void Clear()
    {
        initPosition = new Vector2(640, -360);
        lastLockChapter = null;
        curChapter = null;
        mainChapterNew = true;
    }

    void Start()
    {
        UICount.Show(accountRoot, UICountType.Ticket, UICountType.Action);
		
		Game2D.SceneController.instance.scene.map.gameObject.SetActive(false);
		
        // Without a player, setup stops after the counters are shown and the scene map is hidden.
        if (Account.instance.mPlayer == null) return;
        // 主线进度
        rpc.ChapterInfo mainChapter = Account.instance.mPlayer.wmi.chapter_main;
        chapter = LevelManager.Instance.GetChapterById(mainChapter.chapter_id);
        // Only the first opening takes the progress chapter; later openings keep the chapter the
        // player last viewed.
        if (curChapter == null) curChapter = chapter;

        // Indexes the player's chapters by id, skipping ids that do not resolve and ids already
        // added.
        for (int i = 0; i < Account.instance.mPlayer.wmi.chapters.Count; i++)
        {
            Chapter tempChapter = LevelManager.Instance.GetChapterById(Account.instance.mPlayer.wmi.chapters[i].chapter_id);
            if (tempChapter != null && !dictChapter.ContainsKey(tempChapter.id))
            {
                dictChapter.Add(tempChapter.id, tempChapter);
            }
        }
		InitWorldMap();
		
		ArenaGameRecordPanel.RequestHasNewRecord();
        // 引导开始触发器
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_WorldMap);

        // 切换地图
        UIWorldMap.PreviousMapEvent = SwitchPreviousMainland;
        UIWorldMap.NextMapEvent = SwitchNextMainland;
    }

    /// <summary>
    /// 初始化按钮状态
    /// </summary>
    void InitButtons()
    {
        // A button is unlocked when the shown mainland is before the progress mainland, or when
        // its index is below the progress difficulty. For example, with a progress difficulty of 2
        // on the same mainland, buttons 0 and 1 unlock. The selected button is the highest
        // unlocked index below curChapter.difficulty, and index 0 when there is none.
        curBtnDifficulty = btnDifficulty[0];
        for (int i = 0; i < btnDifficulty.Count; i++)
        {
            btnDifficulty[i].GetComponent<UIEventListener>().onClick = BtnDifficulty_Click;
            btnDifficulty[i].Enabled = false;
            btnDifficulty[i].isUnlock = false;
            if (mainland.id < chapter.mainland_id || i < (int)chapter.difficulty)
            {
                btnDifficulty[i].isUnlock = true;
                if (curChapter != null && i < (int)curChapter.difficulty)
                {
                    curBtnDifficulty = btnDifficulty[i];
                }
            }
        }
        curBtnDifficulty.Enabled = true;
    }

    /// <summary>
    /// 初始化大地图
    /// </summary>
    void InitWorldMap()
    {
        // Assumes curChapter is set, which Start does before calling this.
        SwitchWorldMap(curChapter.mainland_id);
        GameObject camera = Util.getChildren(InfiniteMysteryIcon, "Camera", 0);
        // Every 0.05 seconds checkSubPanel hides the icon's camera while the chat panel is active.
        // The icon itself shows only when the player has mysterious dungeon value above 0.
        MyTimer.SetInterval(InfiniteMysteryIcon, 0.05f, checkSubPanel, camera);
        InfiniteMysteryIcon.SetActive(Account.instance.getMysteriousDungeon() > 0);
    }

    void checkSubPanel(object param)
    {
        GameObject camera = (GameObject)param;
        camera.SetActive(!UIManager.Instance.GetPanelActive(ePanelType.ChatPanel));
    }

    /// <summary>
    /// 切换大地图
    /// </summary>
    void SwitchWorldMap(int id)
    {
        // 销毁上个大陆
        if (wm != null)
        {
            Destroy(wm.gameObject);
        }

        mainland = LevelManager.Instance.GetMainlandById(id);
        // The left arrow needs only a previous mainland to exist. The right arrow also needs the
        // progress to have reached the next mainland: with progress on mainland 3 and mainland 3
        // shown, there is no right arrow.
        bool bLeft = LevelManager.Instance.GetMainlandById(id - 1) != null;
        bool bRight = LevelManager.Instance.GetMainlandById(id + 1) != null && chapter.mainland_id >= id + 1;
        GameObject go = UIWorldMap.New(id, bLeft, bRight);
        if (go == null) return;

        wm = go.GetComponent<UIWorldMap>();
        wm.tsfMap.localPosition = new Vector3(UIWorldMap.left, UIWorldMap.top, 0);
        go.transform.parent = tsfMainland;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        name.text = Language.Lang(mainland.name_id);

		// The difficulty label and chapter markers follow the viewed chapter, falling back to the
		// progress chapter.
		Chapter chooseChapter = curChapter != null ? curChapter : chapter;
		difficulty.text = Chapter.DifficultyColorFormat(Chapter.GetDifficultyText(chooseChapter.difficulty), chooseChapter.difficulty);
		UpdateChaptersInfo(chooseChapter);

		InitButtons();
    }

    /// <summary>
    /// 刷新地图信息
    /// </summary>
    public void UpdateChaptersInfo(Chapter chapter)
    {
        if (chapter != null)
        {
            // Passes the viewed chapter, the indexed chapters and the progress chapter to the map
            // so it can draw the markers.
            wm.InitChapters(chapter, dictChapter, this.chapter);
        }
    }

    /// <summary>
    /// 按下难度按钮
    /// </summary>
    void BtnDifficulty_Click(GameObject go)
    {
        UIBtnDifficulty btn = go.GetComponent<UIBtnDifficulty>();

        // A locked button changes nothing. It shows which chapter of the previous difficulty leads
        // to it, when the map can name one.
        if (!btn.isUnlock)      // 未解锁
        {
            lastLockChapter = wm.GetPrevDifficultyLastChapter(btn.difficulty);
            if (lastLockChapter != null)
            {
				string difficultyText = Chapter.GetDifficultyText(lastLockChapter.difficulty);
				string chapterName = Language.Lang(lastLockChapter.name_id);
				MsgBox.Show(1803001, MsgBox.Null, Language.Lang(1510099), new object[]{difficultyText, chapterName});
            }
            return;
        }

        curBtnDifficulty.Enabled = false;
        curBtnDifficulty = btn;
        curBtnDifficulty.Enabled = true;

        // Picks the last chapter of the chosen difficulty on the viewed mainland, held at or below
        // progress. When that lookup returns null, the button selection has still changed, but the
        // label and map have not.
        Chapter chapter = GetCurLastChapter(curChapter.mainland_id, curBtnDifficulty.difficulty);
        if (chapter == null) return;
        difficulty.text = Chapter.DifficultyColorFormat(Chapter.GetDifficultyText(chapter.difficulty), chapter.difficulty);
        curChapter = chapter;
        UpdateChaptersInfo(chapter);
    }

    public UIItemChapter GetFirstBossChapter()
    {
        if (wm != null && wm.firstBossChapter != null)
        {
            return wm.firstBossChapter;
        }
        return null;
    }

    /// <summary>
    /// 返回城镇按钮
    /// </summary>
    public void BtnBack_Click()
    {
        // Reuses an existing main panel by reactivating it and creates one only when missing, then
        // shows the scene map that Start hid again.
        if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
        {
            ((MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel)).gameObject.SetActive(true);
        }
        else
        {
            UIManager.Instance.ShowPanel(ePanelType.MainPanel, 0.0f);
        }

        Game2D.SceneController.instance.scene.map.gameObject.SetActive(true);
        UIManager.Instance.ClosePanel(ePanelType.WorldMapPanel, 0.0f);
        MusicManager.Instance.PlayBGM("BGM_Town", true);
    }

    /// <summary>
    /// 按下约战按钮
    /// </summary>
    public void Battle_Click()
    {
        // 检查开启条件
        if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_Arena))
        {
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_Arena).nameId)));
            return;
        }
        // 约战
        ArenaPanel.OpenPanel(ePanelType.WorldMapPanel);
    }

    public void Infinite_Click()
    {
        // 检查开启条件
        if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_NeverEndChanllege))
        {
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_NeverEndChanllege).nameId)));
            return;
        }
        InfiniteSelectPanel.OpenPanel(ePanelType.WorldMapPanel);
    }

    #region 切换大地图

    private void SwitchPreviousMainland()
    {
        // Called through UIWorldMap.PreviousMapEvent. The viewed chapter moves to the last allowed
        // chapter of the same difficulty on the new mainland before the map is rebuilt.
        int mainlandId = mainland.id - 1;
        curChapter = GetCurLastChapter(mainlandId, curChapter.difficulty);
        SwitchWorldMap(mainlandId);
    }

    private void SwitchNextMainland()
    {
        int mainlandId = mainland.id + 1;
        curChapter = GetCurLastChapter(mainlandId, curChapter.difficulty);
        SwitchWorldMap(mainlandId);
    }

    private Chapter GetCurLastChapter(int mainlandID, eDifficulty difficulty)
    {
        // Falls back to the progress chapter when the lookup finds nothing, or when it finds a
        // chapter with a higher id than the progress chapter. With progress at id 105 and a found
        // id of 108, the result is 105.
        Chapter chapter = LevelManager.Instance.GetLastChapterByDifficulty(mainlandID, difficulty);
        if (chapter == null || chapter.id > this.chapter.id)
        {
            chapter = this.chapter;
        }
        return chapter;
    }
    #endregion
}
