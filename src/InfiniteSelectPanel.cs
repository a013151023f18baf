/*
 * Builds a horizontal row of dungeon cells from the configured normal and special dungeon ID
 * lists. Each cell shows the dungeon's name, its best winning wave from the static DungeonWinWave
 * data, a remaining-time label, a lock shade and reward icons. A click on a cell repeats the lock
 * checks, then opens InfinitePanel with that cell's dungeon id and this panel as the return
 * target. OpenPanel and onClick_Back share the static backPanelType to hide and later restore the
 * panel that was open before. Awake loads map "4004", and onClick_Back removes it again.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// InfiniteSelectPanel.cs
/// 功能：无限炼狱选择面板（无界之路）
/// </summary>
public class InfiniteSelectPanel : ViewPanel
{
    /// <summary>
    /// Template cell that init clones once per dungeon; it is hidden after cloning so only the
    /// clones show.
    /// </summary>
    public GameObject LevelCell;
    public BoxCollider LevelCollider;
    public Transform accountRoot;
    /// <summary>
    /// Map added in Awake and removed in onClick_Back; both must use the same id.
    /// </summary>
    private string mapId = "4004";
    /// <summary>
    /// Clones in creation order, so a clone's index equals its position in the combined
    /// normal-then-special id list; onClick_Level relies on this to map a clicked object back to a
    /// dungeon id.
    /// </summary>
    private List<GameObject> levelGoList = new List<GameObject>();
    /// <summary>
    /// Static and shared across panel instances; GetWinWave reads it, so it must hold data before
    /// init runs for the wave labels to show real values.
    /// </summary>
    public static rpc.S2C_DungeonWinWave DungeonWinWave = new rpc.S2C_DungeonWinWave();


    /// <summary>
    /// Panel to return to; static, so it survives between openings of this panel.
    /// </summary>
    private static ePanelType backPanelType = ePanelType.UnknownPanel;

    /// <summary>
    /// Gets the wingetWinWave.
    /// </summary>
    /// <param name="dungeonId">Dungeon identifier.</param>
    public static int GetWinWave(int dungeonId)
    {
        // Linear search with first match winning; an empty list or a missing id returns 0.
        int winWave = 0;
        for (int i = 0; i < DungeonWinWave.dungeonWinWave.Count; i++)
        {
            if(dungeonId == DungeonWinWave.dungeonWinWave[i].dungeonID)
            {
                winWave = DungeonWinWave.dungeonWinWave[i].winWave;
                break;
            }    
        }
        return winWave;
    }


    // ============================================================================
    /// <summary>
    /// OpenPanel
    /// </summary>
    public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel)
    {
        // Passing UnknownPanel keeps the stored value. For example, OpenPanel(WorldMapPanel)
        // followed later by OpenPanel() reuses WorldMapPanel.
        backPanelType = panelType == ePanelType.UnknownPanel ? backPanelType : panelType;
        // The previous panel is hidden, not closed, so onClick_Back can show it again.
        UIManager.Instance.SetPanelActive(backPanelType, false);
        InfiniteSelectPanel panelpic = UIManager.Instance.ShowPanel(ePanelType.InfiniteSelectPanel) as InfiniteSelectPanel;      
    }

    // ============================================================================


    [ContextMenu("MyReset")]
    void MyReset()
    {
        // Editor context-menu helper that rebinds accountRoot to the child named "AccountRoot".
        accountRoot = transform.Find("AccountRoot");
    }


    void Awake()
    {
        // The order is map, currency counters, then cells; init runs here so the cells, named with
        // the guide prefix, already exist when Start runs the guide check.
        SceneManager.instance.AddMap(mapId, true);
        UICount.Show(accountRoot, UICountType.Ticket, UICountType.Gold);
        init();
    }

    void Start()
    {
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Infinite_Select);
    }

    private void init()
    {
        // Normal ids come first, then special ones. For example, normal [a,b] and special [c] give
        // indices 0, 1 and 2.
        List<int> mysTeciousDungeonIdList = new List<int>(GlobalConfig.Instance.NormalMysteriousDungeonIDs);
        mysTeciousDungeonIdList.AddRange(GlobalConfig.Instance.SpecialMysteriousDungeonIDs);

        // Read once and written to every cell.
        int mysterLeftTime = Account.instance.getMysteriousLeftTime();

        for (int i = 0, max = mysTeciousDungeonIdList.Count; i < max; ++i)
        {
            GameObject itemObj = Instantiate(LevelCell) as GameObject;
            itemObj.transform.parent = LevelCell.transform.parent;
            itemObj.transform.localScale = Vector3.one;
            // Cells are spaced 360 units apart: index 2 sits at x=720.
            itemObj.transform.localPosition = new Vector3(i * 360, 0, 0);

            levelGoList.Add(itemObj);

            Dungeon dungeon = LevelManager.Instance.GetDungeonById(mysTeciousDungeonIdList[i]);

            // The name carries the dungeon id, so each clone can be told apart by name.
            itemObj.name = "Guide_InfiniteSelect_Btn_" + dungeon.id;
            Util.getChildren(itemObj, "Name").GetComponent<UILabel>().text = Language.Lang(dungeon.nameId);
            Util.getChildren(itemObj, "ScoreDescribe").GetComponent<UILabel>().text = Language.Lang(1570725, GetWinWave(mysTeciousDungeonIdList[i])+"");
            Util.getChildren(itemObj, "Count").GetComponent<UILabel>().text = Util.FormatTime(mysterLeftTime);
            Util.getChildren(itemObj, "CountDescribe").GetComponent<UILabel>().alpha = 0;
           
            // The shade is hidden by default and scaled back to one only when a lock condition
            // below holds.
            Util.getChildren(itemObj, "Shade").transform.localScale = Vector3.zero;
            // The first two cells are gated by function-unlock settings; the shade label names the
            // task that unlocks them.
            if (i == 0 && !InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_InfiniteA))
            {
                Util.getChildren(itemObj, "Shade").transform.localScale = Vector3.one;
                itemObj.transform.FindComponent<UILabel>("Shade/Label").text = Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_InfiniteA).nameId));
            }
            else if (i == 1 && !InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_InfiniteB))
            {
                Util.getChildren(itemObj, "Shade").transform.localScale = Vector3.one;
                itemObj.transform.FindComponent<UILabel>("Shade/Label").text = Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_InfiniteB).nameId));
            }
            else if (i == 2)
            {
                // Index 2 is mapped into the special list by subtracting the normal count. With
                // two normal ids, this picks special[0].
                int dungeonId = GlobalConfig.Instance.SpecialMysteriousDungeonIDs[i - GlobalConfig.Instance.NormalMysteriousDungeonIDs.Count];
                Dungeon SpecialMysteriousdungeon = LevelManager.Instance.GetDungeonById(dungeonId);

                // A main role below the dungeon's limitLevel keeps the shade visible.
                if (Account.instance.mPlayer.getMainRole().mLevel < SpecialMysteriousdungeon.limitLevel)
                {
                    Util.getChildren(itemObj, "Shade").transform.localScale = Vector3.one;
                    itemObj.transform.FindComponent<UILabel>("Shade/Label").text = Language.Lang(1000000300);
                }
            }  

            // The background texture is loaded synchronously from the InfiniteScene folder using
            // the dungeon's bgImage.
            Util.getChildren(itemObj, "Icon").GetComponent<UITexture>().mainTexture = ResourceManager.Instance.LoadSync("Texture/InfiniteScene/" + dungeon.bgImage) as Texture;
            // All cells share one handler; onClick_Level finds the clicked cell through
            // levelGoList.
            itemObj.AddComponent<UIEventListener>().onClick = onClick_Level;

            GameObject rewardSign = Util.getChildren(itemObj, "RewardArea");

            // Reward icons are laid out 100 units apart at 0.8 scale under the cell's RewardArea.
            for (int p = 0; p < dungeon.showItemList.Count; p++)
            {
                GameObject propItem = InfiniteResultPanel.createPropIcon(dungeon.showItemList[p], Account.instance.mPlayer.getMainRole());
                propItem.transform.parent = rewardSign.transform;
                propItem.transform.localScale = Vector3.one * 0.8f;
                propItem.transform.localPosition = new Vector3(p * 100,0,0);               
            }
        }

        // Runs after cloning, because clones are instantiated from this template and would copy an
        // inactive state.
        LevelCell.SetActive(false);
        // The collider is enabled only when there are more than three cells.
        LevelCollider.enabled = (mysTeciousDungeonIdList.Count > 3);
    }

    /// <summary>
    /// Refreshes the last cell from the current remaining time. For t&gt;0 the description shows
    /// and the shade hides; for t=0 both are hidden; for t&lt;0 the description hides and the shade
    /// shows.
    /// </summary>
    private void updateMysterious(System.Object o)
    {
        GameObject mysteriousGo = levelGoList[levelGoList.Count-1];        

        int mysterLeftTime = Account.instance.getMysteriousLeftTime();
        Util.getChildren(mysteriousGo, "Count").GetComponent<UILabel>().text = Util.FormatTime(mysterLeftTime);
        Util.getChildren(mysteriousGo, "CountDescribe").GetComponent<UILabel>().alpha = mysterLeftTime <= 0 ? 0 : 1;
        Util.getChildren(mysteriousGo, "Shade").transform.localScale = mysterLeftTime >= 0 ? Vector3.zero : Vector3.one;
    }

    private void onClick_Level(GameObject go)
    {
        // Stays -1 when the object is not one of the clones; nothing opens in that case.
        int index = -1;
        for (int i = 0,max = levelGoList.Count; i < max; i++)
        {
            if(go == levelGoList[i])
            {
                index = i;
                break;
            }
        }

        // Same lock rules as init; a locked cell shows a message box and returns before any panel
        // opens.
        if (index == 0 && !InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_InfiniteA))
        {
            MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_InfiniteA).nameId)),
                new OneParamCallback<string>(MsgBox.Null));
            return;
        }
        else if (index == 1 && !InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_InfiniteB))
        {
            MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_InfiniteB).nameId)),
                new OneParamCallback<string>(MsgBox.Null));
            return;
        }
        else if (index == 2)
        {
            int dungeonId = GlobalConfig.Instance.SpecialMysteriousDungeonIDs[index - GlobalConfig.Instance.NormalMysteriousDungeonIDs.Count];
            Dungeon SpecialMysteriousdungeon = LevelManager.Instance.GetDungeonById(dungeonId);

            if (Account.instance.mPlayer.getMainRole().mLevel < SpecialMysteriousdungeon.limitLevel)
            {
                MsgBox.Show(Language.Lang(1000000300),
                    new OneParamCallback<string>(MsgBox.Null));
                return;
            }
        }

        if (index != -1)
        {
            // The current scene map object is handed to InfinitePanel.
            GameObject mapAssetsGo = SceneManager.instance.scene.map.gameObject;
            // Indices past the normal list select from the special list by offset.
            if (index >= GlobalConfig.Instance.NormalMysteriousDungeonIDs.Count)
            {
                InfinitePanel.OpenPanel(ePanelType.InfiniteSelectPanel, mapAssetsGo, GlobalConfig.Instance.SpecialMysteriousDungeonIDs[index - GlobalConfig.Instance.NormalMysteriousDungeonIDs.Count]);
            }
            else
            {
                InfinitePanel.OpenPanel(ePanelType.InfiniteSelectPanel, mapAssetsGo,GlobalConfig.Instance.NormalMysteriousDungeonIDs[index]);
            }            
        } 
    }

    public void onClick_Back()
    {
        // Falls back to WorldMapPanel when no previous panel was stored.
        backPanelType = backPanelType == ePanelType.UnknownPanel ?ePanelType.WorldMapPanel:backPanelType;

        UIManager.Instance.ShowPanel(backPanelType);
        UIManager.Instance.ClosePanel(ePanelType.InfiniteSelectPanel);
        // Removes the map Awake added.
        SceneManager.instance.RemoveMap(mapId);

        // Reset so a later back without a stored panel falls back to WorldMapPanel again.
        backPanelType = ePanelType.UnknownPanel;
    }
}
