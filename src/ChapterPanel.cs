/*
 * Shows one chapter of the world map. OpenPanel stores the calling panel and the chapter in static
 * fields, closes the caller, shows this panel and calls init. init clears earlier icons, loads the
 * chapter map, places a dungeon icon at each configured position with link pieces between aligned
 * neighbours, marks the task and new dungeons, centres the grid and fills the reward cells.
 * Clicking a dungeon stores it and runs checks on partner count, free bag cells and vitality
 * before goBattlePanel, which leads to EnterDungeon or SweepDungeon. Close removes the map stored
 * by createMap.
 */
using rpc;
using UnityEngine;
using System;
using System.Collections.Generic;
using Game2D;
using CydaVik;

public class ChapterPanel : ViewPanel
{
    #region Control Fields
    private const string resourcePath = "";
    private const string LinkHorizontalResource = "LinkHorizontal";
    private const string LinkVerticalResource = "LinkVertical";
    private const string IconTaskResource = "IconTask";
    private const string IconDungeonResource = "IconDungeon";

    /// <summary>
    /// Indexed by the int value of an ELevelType in createDungeonIcon, so the entry order must
    /// follow that enum's values; the highlight array holds the pressed sprites in the same order.
    /// </summary>
    private static string[] dungeonNormalResources = new string[]  {"UI_dungeon_button_area_lock_0",      // 未开启
                                                                            "UI_dungeon_button_area_noma_0",     // 普通
                                                                            "UI_dungeon_button_area_elite_0",    // 精英
                                                                            "UI_dungeon_button_area_boss_0"      // BOSS                                                                    
                                                                            };
    private static string[] dungeonHighlightResources = new string[]  {"UI_dungeon_button_area_lock_1",      // 未开启
                                                                            "UI_dungeon_button_area_noma_1",     // 普通
                                                                            "UI_dungeon_button_area_elite_1",    // 精英
                                                                            "UI_dungeon_button_area_boss_1"      // BOSS                                                                   
                                                                            };

    /// <summary>
    /// Static so OpenPanel called with defaults reuses the panel and chapter from the previous
    /// call.
    /// </summary>
    private static ePanelType backPanelType = ePanelType.UnknownPanel;
    private static Chapter chapterConfig;

    public new const string NAME = "ChapterPanel";

    public Transform tsfAccount;

    public UnityEngine.GameObject Box;          // 翻箱子的面板
    public UILabel ChapterName;     // 章节名称
    public UILabel ChapterMode;    //章节难度
    public UnityEngine.GameObject DungeonArea;  // 关卡位置

    public UnityEngine.GameObject NewLabel;  // 关卡位置new标志

    public UnityEngine.GameObject IconTask;  // 关卡任务

    public UnityEngine.GameObject ActionLabel;    // 体力文字
    public UILabel ActionValue;          

    public UILabel Introduce;          // 章节奖励
    public UILabel Description;          // 章节描述
    public UnityEngine.GameObject ItemCell;          // 奖励预制
    private UICount countCD;

    public NewresultBtn newresultBtn;

    /// <summary>
    /// The player's current main-chapter level. init locks every dungeon listed after it, and
    /// delayEnter compares against it to decide whether sweeping is allowed.
    /// </summary>
    private int curDungeonId;        // 当前开启的关卡id
    private int lastDungeonId;
    private UnityEngine.GameObject lastDungeonBtn;

    /// <summary>
    /// The begin fields are set by clickDungeon and read along the check chain. SweepNextDungeon
    /// also advances beginDungeonId.
    /// </summary>
    private int beginChapterId;              // 开始的章节id
    private int beginDungeonId;              // 准备战斗的关卡id
    private UnityEngine.GameObject beginDungeonButton;      // 选择的关卡按钮

    private int mapId;

    private GetAwardResult curType;

    /// <summary>
    /// Icons and links created by createPrefab; init destroys them before building a new layout.
    /// </summary>
    private List<GameObject> stageObjects = new List<GameObject>();
    private List<GameObject> rewardCells = new List<GameObject>();
    private Transform newLabelParent;
    /// <summary>
    /// The shift last added to DungeonArea, subtracted on the next init so repeated calls do not
    /// accumulate offsets.
    /// </summary>
    private Vector3 lastAreaShift = Vector3.zero;

    #endregion Control Fields

    #region Interface
    public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, Chapter chapter = null)
    {
        // 定义由哪个面板打开
        backPanelType = (panelType == ePanelType.UnknownPanel) ? backPanelType : panelType;
        chapterConfig = (chapter == null) ? chapterConfig : chapter;

        UIManager.Instance.ClosePanel(backPanelType);
        ChapterPanel p = UIManager.Instance.ShowPanel(ePanelType.ChapterPanel) as ChapterPanel;
        p.init(chapterConfig);
        if(PartnerLevelingControl.Instance.SocietyNoticeCallBackPartner)
        {
             // The flag is cleared before the popup so the message shows only once.
             PartnerLevelingControl.Instance.SocietyNoticeCallBackPartner = false;
             MsgManager.Instance.ShowPopMsg(1570702);
        }
    }

    public GetAwardResult CurType
    {
        set { curType = value; }
        get { return curType; }
    }

    public override void Open()
    {
        base.Open();

        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    public override void Close()
    {
        base.Close();

        // The map added in createMap is removed before the panel is hidden.
        destroyMap();
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    #endregion Interface
    #region Internal

    public Transform accountRoot;

    /// <summary>
    /// Lets accountRoot be rebound from the component's inspector context menu.
    /// </summary>
    [ContextMenu("MyReset")]
    void MyReset()
    {
        accountRoot = transform.Find("AccountRoot");
    }

    void Awake()
    {
        // The BGM starts only when a different track is playing, so reopening the panel does not
        // restart the music.
        if (MusicManager.Instance.BGM_Name != "BGM_World_Map")
            MusicManager.Instance.PlayBGM("BGM_World_Map", true);

        NewLabel.SetActive(false);
        IconTask.SetActive(false);
    }

    public void Start()
    {
        UICount.Show(accountRoot, UICountType.Sweep, UICountType.Action);

        // 检测任务是否完成
        if (TaskCall.Instance.task.taskCompleted)
        {
            if (TaskCall.Instance.canAcceptTask)
            {
                // Cleared before AcceptTask so a completed task is accepted only once.
                TaskCall.Instance.canAcceptTask = false;
                TaskCall.Instance.AcceptTask(TaskCall.Instance.task.mTaskID);
            }
        }
        // 检测任务
        Invoke("CheckGuide", 0.01f);
    }

    private void CheckGuide()
    {
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Chapter_Dungeon);
    }

    // 创建TiledMap
    private GameObject createPrefab(string resourcePath, Vector3 position)
    {
        // Loads the named prefab, parents it under DungeonArea at unit scale and records it for
        // cleanup. The result is null when loading fails.
        GameObject instance = UIManager.Instance.LoadSync(ePanelAttribution.WorldMapUI, "NewUI/WorldMapUI/Chapter/", resourcePath);
        if (instance != null)
        {
            instance.transform.parent = DungeonArea.transform;
            instance.transform.localPosition = position;
            instance.transform.localScale = Vector3.one;
            stageObjects.Add(instance);
        }
        return instance;
    }

    // 创建关卡Icon
    private GameObject createDungeonIcon(ELevelType type, Vector3 position, int chapterId = 0, int dungeonId = 0)
    {
        GameObject instance = createPrefab(IconDungeonResource, position);
        if (instance != null)
        {
            // The level type picks both the normal and pressed sprite. Locked icons receive ids
            // 0,0 from init.
            instance.GetComponent<UISprite>().spriteName = dungeonNormalResources[(int)type];
            UIButton btn = instance.GetComponent<UIButton>();
            btn.normalSprite = dungeonNormalResources[(int)type];
            btn.pressedSprite = dungeonHighlightResources[(int)type];
            instance.GetComponent<UIBtnDungeon>().init(instance, chapterId, dungeonId);
        }

        return instance;
    }

    private void createMap(int id)
    {
        if (Game2D.SceneController.instance.scene.map != null)
        {
            Game2D.SceneController.instance.scene.map.gameObject.SetActive(false);
        }

        SceneManager.instance.AddMap(id, true);

        // Remembered so destroyMap can remove the map by the string form of this id.
        mapId = id;
    }

    private void destroyMap()
    {
        SceneManager.instance.RemoveMap(mapId + string.Empty);
    }

    // 初始化
    private void init(Chapter chapter)
    {
        // Each grid x unit is 140 pixels and each y unit is -160, so rows go downward. For
        // example, position (2,1) lands at (280,-160).
        int width = 140;
        int offset_y = -160;

        if (newLabelParent == null)
        {
            // NewLabel can end up parented to a dungeon icon. It is moved back to its original
            // parent before the icons are destroyed, because destroying an icon would otherwise
            // destroy the label with it.
            newLabelParent = NewLabel.transform.parent;
        }
        NewLabel.transform.parent = newLabelParent;
        NewLabel.SetActive(false);
        for (int i = 0; i < stageObjects.Count; i++)
        {
            if (stageObjects[i] != null)
            {
                UnityEngine.Object.Destroy(stageObjects[i]);
            }
        }
        stageObjects.Clear();

        
        // 设置当前状态
        if (Account.instance.m_GetedChapterIds.Contains(chapter.id))
        {
            curType = GetAwardResult.GAR_Geted;
        }
        else
        {
            curType = GetAwardResult.GAR_Ok;
        }

        GameObject lastDungeon = null;
        Pos lastPos = null;
        bool bShowIconNew = false;  // 是否显示new标记

        curDungeonId = (Account.instance.mPlayer == null) ? 0 : Account.instance.mPlayer.wmi.chapter_main.level_id;

        if (Account.instance.mPlayer.wmi.chapter_main.chapter_id == chapter.id)
        {
            curType = GetAwardResult.GAR_CantGet;
        }

        // 地图
        createMap(chapter.map_id);

		// Track the smallest and largest column used; the smallest starts at 5, so it never rises
		// above 5.
		int mResult = 5;
		int mMaxResult = 0;

        bool mIsFirstDungeon = true;
        foreach (KeyValuePair<int, Pos> dungeon in chapter.dungeons)
        {
            Dungeon d = LevelManager.Instance.GetDungeonById(dungeon.Key);
            if (d == null)
            {
                // An unknown dungeon is skipped and breaks the chain, so the next icon draws no
                // link to an earlier one.
                lastDungeon = null;
                continue;
            }

            if (mIsFirstDungeon)
            {
                // The vitality cost is taken from the first dungeon that resolves.
                ActionValue.text = "x" + d.needCurrency + string.Empty;
                mIsFirstDungeon = false;
            }

			mResult = Mathf.Min (mResult, dungeon.Value.x);
			mMaxResult = Mathf.Max(mMaxResult, dungeon.Value.x);

            GameObject dungeonIcon;

            // Once the current dungeon has been placed, every later entry shows as locked.
            if (bShowIconNew)
            {
                // 显示未解锁关卡
                dungeonIcon = createDungeonIcon(ELevelType.ELT_Unknown, new Vector3(dungeon.Value.x * width, dungeon.Value.y * offset_y, 0), 0, 0);
            }
            else
            {
                dungeonIcon = createDungeonIcon(d.levelType, new Vector3(dungeon.Value.x * width, dungeon.Value.y * offset_y, 0), chapter.id, d.id);

                // Remembers the last unlocked icon and its id.
                lastDungeonBtn = dungeonIcon;
                lastDungeonId = d.id;
            }
            
            dungeonIcon.name = "Guide_Chapter_Dungeon_" + dungeon.Key;

            // 有上一关卡
            if (lastDungeon != null)
            {
                // Same column gives a vertical link and same row a horizontal one, each placed at
                // the midpoint. Neighbours that differ in both get no link.
                if (lastPos.x == dungeon.Value.x)
                {
                    createPrefab(LinkVerticalResource, (lastDungeon.transform.localPosition + dungeonIcon.transform.localPosition) / 2.0f);
                }
                else if (lastPos.y == dungeon.Value.y)
                {
                    createPrefab(LinkHorizontalResource, (lastDungeon.transform.localPosition + dungeonIcon.transform.localPosition) / 2.0f);
                }
            }

            // 有任务
            if (dungeon.Key == TaskCache.instance.GetDungeonId(TaskCall.Instance.task.mTaskID))
            {
                IconTask.SetActive(true);
                Vector3 v = dungeonIcon.transform.localPosition;
                // The task icon sits 75 pixels to the right of its dungeon.
                v.x = v.x + 75f;
                IconTask.transform.localPosition = v;
            }
            
            // 当前关卡为new关卡
            if (dungeon.Key == curDungeonId && !Account.instance.mPlayer.wmi.mainChapterEnd)
            {
                NewLabel.SetActive(true);
                NewLabel.transform.parent = dungeonIcon.transform;
                NewLabel.transform.localPosition = Vector3.zero;
            }

            // Set only after this dungeon is drawn, so the current dungeon stays unlocked and only
            // the ones after it lock.
            if (dungeon.Key == curDungeonId)
            {
                bShowIconNew = true;
            }

            lastDungeon = dungeonIcon;
            lastPos = dungeon.Value;
        }

        SetNewresultData(chapter);

		// Centres the grid on 6 columns: x from 0 to 3 gives (6-4)*140/2, a shift of 140. The
		// shift replaces the one applied by the last init.
		Vector3 areaShift = new Vector3((6 - (mMaxResult + mResult + 1)) * width / 2,0,0);
		DungeonArea.transform.localPosition += areaShift - lastAreaShift;
		lastAreaShift = areaShift;
        ChapterName.text = Language.Lang(chapter.name_id);
        ChapterMode.text = Chapter.DifficultyColorFormat(Chapter.GetDifficultyText(chapter.difficulty), chapter.difficulty);
        Introduce.text = Language.Lang(chapter.descrip1_id);
        Description.text = Language.Lang(chapter.descrip2_id);

        initShowItems(chapter);
    }

    /// <summary>
    /// 设置通关奖励
    /// </summary>
    private void SetNewresultData(Chapter chapter)
    {
        newresultBtn.SetValue(chapter.id, chapter.NewresultItems);
        newresultBtn.ShowNewresultIcon(CurType);
    }

    // 页面初始化
    private void initShowItems(Chapter chapter)
    {
        List<ItemBase> items = new List<ItemBase>();
        for (int i = 0; i < chapter.showItems.Count; i++)
        {
            ItemBase item = ItemFactory.Instance.GetItemData(chapter.showItems[i]);
            if (item != null)
            {
                items.Add(item);
            }
        }

        // Contracts come first, and the remaining items sort by descending quality; for example,
        // quality 3 sorts before quality 1.
        items.Sort((x, y) =>
        {
            if (x.m_ItemType == eItemType.Contract && y.m_ItemType != eItemType.Contract)
            {
                return -1;
            }
            else if (x.m_ItemType != eItemType.Contract && y.m_ItemType == eItemType.Contract)
            {
                return 1;
            }

            return -(x.m_Quality - y.m_Quality);
        });

        // The template stays hidden, and each reward cell is a clone of it.
        ItemCell.SetActive(false);  // 隐藏原版

        for (int i = 0; i < rewardCells.Count; i++)
        {
            if (rewardCells[i] != null)
            {
                UnityEngine.Object.Destroy(rewardCells[i]);
            }
        }
        rewardCells.Clear();

        for (int i = 0; i < items.Count; i++)
        {
            GameObject go = UnityEngine.Object.Instantiate(ItemCell) as GameObject;
            rewardCells.Add(go);
            go.SetActive(true);
            go.transform.parent = ItemCell.transform.parent;
            // Cells are scaled to 110/122 of their size and spaced 115 pixels apart. Drag
            // scrolling turns on only with more than 6 items.
            go.transform.localScale = (110f / 122f) * Vector3.one;
            go.transform.localPosition = new Vector3(115 * i, 0f, 0f);
            go.GetComponent<UIDragScrollView>().enabled = items.Count > 6;

            RewardData rd = go.GetComponent<RewardData>();
            rd.SetData(1, items[i].m_Id, 1);
            // The count label on each cell is hidden.
            rd.Num.gameObject.SetActive(false);
        }
    }

    // 展示Icon标签
    public void showActionLabel(bool flag, UnityEngine.GameObject dungeon, int dungeonId)
    {
    }

    // 点击返回
    public void onClickBack()
    {
        UIManager.Instance.ClosePanel(ePanelType.ChapterPanel);
        // Closes this panel, then shows the panel remembered by OpenPanel.
        UIManager.Instance.ShowPanel(backPanelType);
    }

    public void clickDungeon(int chapterId, int dungeonId, UnityEngine.GameObject go)
    {
        beginChapterId = chapterId;
        beginDungeonId = dungeonId;
        beginDungeonButton = go;

        // Starts the check chain: partner count, then bag space, then vitality, then entry.
        checkPet();
    }

    private void checkPet()
    {
        if (Account.instance.mPlayer.mPetNum >= GlobalConfig.Instance.maxPetNum)
        {
            // At the partner cap, the box offers the partner panel or continues on to checkBag.
            MsgBox.Show(1570259, openPetPanel, Language.Lang(1570260), checkBag, Language.Lang(1570250), MsgBox.Null);
        }
        else
        {
            this.checkBag();
        }
    }

    private void openPetPanel(string result)
    {
        UIManager.Instance.ClosePanel(ePanelType.ChapterPanel);
        UIManager.Instance.ClosePanel(ePanelType.MainPanel);
        PartnerPanel.OpenPanel(ePanelType.ChapterPanel);
    }

    private void checkBag(string result = "")
    {
        // Bag data is re-requested from the server, so the free-cell count read in the callback is
        // current.
        BagPanel.RequestBagData(this.checkBagCallback);//再向服务端请求
    }

    private void checkBagCallback(object param)
    {
        // At least 4 free cells are required; for example, 50 cells holding 47 items leaves 3 and
        // shows the bag prompt.
        if ((BagManager.Instance.CellCount - BagManager.Instance.SortItemList.Count) >= 4)
        {
            checkAction();
        }
        else
        {
            MsgBox.Show(1571089, MsgBox.Null, Language.Lang(1570250), openBagPanel, Language.Lang(1570262));
        }
    }

    private void openBagPanel(string result)
    {
        UIManager.Instance.ClosePanel(ePanelType.ChapterPanel);
        if (null != Account.instance.mPlayer)
            RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, Account.instance.mPlayer.getMainRole(), ePanelType.ChapterPanel, 0);
    }

    void checkAction(string result = "")
    {
        Dungeon dungeon = LevelManager.Instance.GetDungeonById(beginDungeonId);
        // Enough vitality enters the dungeon; otherwise a box offers the currency shop.
        if (Account.instance.mVitality >= dungeon.needCurrency)
        {
            enterDungeon();
        }
        else
        {
            MsgBox.Show(1570263, MsgBox.Null, openShopPanel);
        }
    }

    private void openShopPanel(string result)
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Currency, 1);
    }

    void enterDungeon()
    {
        showActionLabel(true, beginDungeonButton, beginDungeonId);
        // delayRelease runs 2 seconds later, while entry proceeds immediately.
        Invoke("delayRelease", 2f);

        delayEnter();
    }

    void delayRelease()
    {
        showActionLabel(false, beginDungeonButton, beginDungeonId);
    }

    void delayEnter()
    {
        TwoParamCallback<long, long> sweepFun = null;
        // Sweep is offered unless the main chapters are unfinished and the target is the current
        // dungeon or later. With curDungeonId 1005, target 1003 can be swept and target 1005
        // cannot.
        if (!(!Account.instance.mPlayer.wmi.mainChapterEnd && curDungeonId <= beginDungeonId))
        {
            sweepFun = SweepDungeon;
        }

        goBattlePanel.Show(eFriendItemType.AidCommon, sweepFun, EnterDungeon, EnterDungeon);
    }

    public void SweepNextDungeon()
    {
        // 获得下一个关卡
        int id = -1;
        // Takes the first key larger than beginDungeonId in the collection's enumeration order.
        foreach (int dungeonId in chapterConfig.dungeons.Keys)
        {
            if (dungeonId > beginDungeonId)
            {
                id = dungeonId;
                break;
            }
        }

        // 没下一个副本
        if (id == -1)
        {
            MsgPopPanel.PopMsg(Language.Lang(1571083), 1f);
            return;
        }

        // The selection advances before the unlock check, so a refused sweep still leaves the next
        // dungeon selected.
        beginDungeonId = id;

        // 下一个副本未开启
        if (curDungeonId <= beginDungeonId)
        {
            MsgPopPanel.PopMsg(Language.Lang(1571084), 1f);
            return;
        }

        SweepDungeon(-1, -1);
    }

    public void SweepDungeon(long friendGuid = -1, long partnerGuid = -1)
    {
        // Repeats the bag and vitality checks because SweepNextDungeon reaches this method without
        // passing through the click chain; it also requires enough sweep tickets.
        if ((BagManager.Instance.CellCount - BagManager.Instance.SortItemList.Count) < 4)
        {
            MsgBox.Show(1571089, MsgBox.Null, Language.Lang(1570250), openBagPanel, Language.Lang(1570262));
            return;
        }

        Dungeon dungeon = LevelManager.Instance.GetDungeonById(beginDungeonId);
        if (Account.instance.mVitality < dungeon.needCurrency)
        {
            MsgBox.Show(1570263, MsgBox.Null, openShopPanel);
            return;
        }

        if (Account.instance.mSweepTicket < GlobalConfig.Instance.SweepUseTicket)
        {
            MsgBox.Show(1571082, MsgBox.Null, openShopPanel);
            return;
        }

        List<Role> roles = Account.instance.mPlayer.getAllRoles();
        int i;
        for (i = 0; i < roles.Count; i++)
        {
            // Each role's level and experience are copied into the mLast fields before the sweep
            // request is sent.
            roles[i].mLastLevel = roles[i].mLevel;
            roles[i].mLastExperience = roles[i].mCurExperience;
            roles[i].mLastMaxExperience = roles[i].mMaxExperience;
        }

        MsgPopPanel.PopMsg(Language.Lang(1571239), 1f);

        // The popup camera is raised to depth 20 and moved down by 200.
        Camera cam = Util.getChildren(UIManager.Instance.GetPanel(ePanelType.MsgPopPanel).gameObject, "Camera", 0).GetComponent<Camera>();
        cam.depth = 20;
        cam.transform.localPosition = new Vector3(0, -200, 0);
        DungeonManager.instance.Sweep(beginChapterId, beginDungeonId, friendGuid, partnerGuid);
    }

    // 进入副本
    public void EnterDungeon(PlayerFriendInfo friend)
    {
        // Enters the stored chapter and dungeon, passing false.
        DungeonManager.instance.Enter(beginChapterId, beginDungeonId, false);
    }
    #endregion
}
