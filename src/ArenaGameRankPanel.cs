/*
 * Shows a paged arena leaderboard capped at MAX_NUMBER rows. Each batch passed to append is stored
 * in roleList and turned into cloned rows spaced RANK_DISTANCE apart, and a loading node is moved
 * below the last row. When a drag ends far enough outside the bounds, dragCallback requests the
 * next page starting after curNumber. append and dragCallback alternate this way until a short
 * page or the cap clears updateFlag. Clicking a row's head maps the row back to its roleList entry
 * by index.
 */
using UnityEngine;
using System;
using rpc;
using System.Collections.Generic;

public class ArenaGameRankPanel : ViewPanel
{
    private const int REQUEST_NUMBER = 20;
    private const int MAX_NUMBER = 50;

    public UILabel Title;
    public UIScrollView ScrollView;
    public GameObject Grid;
    public GameObject Cell_Example;
    public GameObject goLoading;
    public UILabel MyRank;
    public GameObject MyRankNode;
    public GameObject MyRankDesNode;

    private int curNumber = 0;
    private List<GameObject> CellList = new List<GameObject>();
    
    private static string[] CROWN_RECOURCE = new string[] {"UI_top_rank1_icon", "UI_top_rank2_icon", "UI_top_rank3_icon"};

    public int RANK_DISTANCE = -145;
    private bool updateFlag = true;
    //缓存数据，透传为Panel属性，同时发送给下个界面
    List<ArenaInfo> roleList = new List<ArenaInfo>();
    /// <summary>
    /// Returns "_" plus the last character of the equipment's bone texture name when that character
    /// is a digit, so a name ending in 3 gives "_3". Otherwise, or for a null info, it returns an
    /// empty string.
    /// </summary>
    public static string getClothingSuffix(ClothingInfo c_info)
    {
        string suffix = string.Empty;
        if (c_info != null)
        {
            Equip equip = (Equip)ItemFactory.Instance.CreateItem(c_info.clothing_c_id);
            if (equip != null)
            {
                string lastChar = equip.m_BoneTextureName.Substring(equip.m_BoneTextureName.Length - 1, 1);
                int test = 0;
                if (int.TryParse(lastChar, out test))
                {
                    suffix = "_" + test;
                }
            }
        }

        return suffix;
    }

    private void dragCallback()
    {
        // This is the offset needed to pull the content back inside the panel. A y below
        // RANK_DISTANCE means the list was dragged more than one row spacing beyond its bounds.
        Vector3 v = ScrollView.panel.CalculateConstrainOffset(ScrollView.bounds.min,ScrollView.bounds.max);
        if (v.y < RANK_DISTANCE && this.updateFlag)
        {
            IntegrationRankManager.requestRank(curNumber + 1);
            Util.getChildren(this.goLoading.gameObject, "Label", 1).GetComponent<UILabel>().text = "Loading...";
        }
    }

    private void clickHead(GameObject go)
    {
        // CellList.Count serves as the not-found value. Rows are matched through the clicked head
        // box's parent, and row order follows roleList order.
        int index = CellList.Count;
        for (int i = 0;i < CellList.Count; i++)
        {
            if (go.transform.parent.gameObject == CellList[i])
            {
                index = i;
                break;
            }
        }
        if (index < CellList.Count)
        {
            FormationPanel.OpenPanel(roleList[index]);
        }
    }

    private void Awake()
    {
        if (ScrollView != null)
        {
            ScrollView.onDragFinished = dragCallback;
        }
        this.MyRank.text = Language.Lang(1570320,888);
    }

    public void append(List<ArenaInfo> infos)
    {
        // Checked before AddRange, so only the first batch resets the scroll position.
        bool initFlag = roleList.Count == 0;
        roleList.AddRange(infos);

        int oldNumber = curNumber;
        // Rows are built only up to MAX_NUMBER, though roleList keeps every entry. For example,
        // with 40 rows and a batch of 20, curNumber becomes 50 and only infos[0] to infos[9] get
        // rows.
        curNumber = Mathf.Min(curNumber + infos.Count, MAX_NUMBER);
        for (int i = oldNumber; i < curNumber; i++)
        {
            ArenaInfo item = infos[i - oldNumber];

            string clothingStr = ArenaManager.Instance.getArenaClothingSuffix(item);
            item = ArenaManager.Instance.adjustArenaInfo(item);

            string strPetWord = Language.Lang(1570193);//Pet

            GameObject newObject = (GameObject)Instantiate(Cell_Example);
            CellList.Add(newObject);
            newObject.SetActive(true);
            newObject.transform.parent = Grid.transform;
            newObject.transform.localScale = Vector3.one;
            newObject.transform.localPosition = new Vector3(0, RANK_DISTANCE * i, 0);

            UIColleagueItem.ItemAsset quality = UIColleagueItem.GetItemAsset((eQuality)item.quality);
            Util.getChildren(newObject, "HeadBG", 0).GetComponent<UISprite>().color = quality.Bg;
            Util.getChildren(newObject, "Quality", 0).GetComponent<UISprite>().spriteName = ConstantManager.Instance.mQulityIcon[item.quality];

            UILabel _rank = Util.getChildren(newObject, "Rank", 0).GetComponent<UILabel>();
            UISprite _crown = Util.getChildren(newObject, "Crown", 0).GetComponent<UISprite>();
            // Ranks 1 to 3 show the crown at CROWN_RECOURCE[rank - 1] and leave the rank label as
            // it is. Higher rank numbers show the number and hide the crown.
            if (item.rank <= 3)
            {
                _crown.spriteName = CROWN_RECOURCE[item.rank - 1];
            }
            else
            {
                _rank.text = item.rank + "";
                _crown.gameObject.SetActive(false);
            }

            GameObject HeadBox = Util.getChildren(newObject, "HeadBox", 0);
            UIEventListener UIEventListener = HeadBox.GetComponent<UIEventListener>();
            UIEventListener.onClick = clickHead;
            RoleData jobData = RoleCache.instance.GetRoleData(item.jobid);
            if (jobData != null)
            {
                UITexture tex = Util.getChildren(newObject, "HeadIcon", 0).GetComponent<UITexture>();
                string avatorName = jobData.avatorName + clothingStr;
                tex.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + avatorName) as Texture;
                UISprite job = Util.getChildren(newObject, "Job", 0).GetComponent<UISprite>();
                job.spriteName = UIRole.GetFunctionAsset(jobData.job);
                job.gameObject.SetActive(false);    //保存着数据模块，示意图暂不实现显示
                UILabel gang = Util.getChildren(newObject, "Gang", 0).GetComponent<UILabel>();
                gang.text = Language.Lang(1570194, strPetWord);
                UILabel info = Util.getChildren(newObject, "Info", 0).GetComponent<UILabel>();
                info.text = "LV." + item.level + " " + item.name;
                // Overwrites the text set from the pet word above, so the society name is what
                // stays on the label.
                gang.text = item.societyName;
            }
            
            Util.getChildren(newObject, "FightingValue", 0).GetComponent<UILabel>().text = item.fightCapacity + "";
        }
        Cell_Example.SetActive(false);

        // Places the loading node 40 units above the next free row slot, for example -145 * 20 +
        // 40 = -2860 after 20 rows.
        this.goLoading.transform.localPosition = new Vector3(0, RANK_DISTANCE * curNumber + 40, 0);
        Util.getChildren(this.goLoading.gameObject, "Label", 1).GetComponent<UILabel>().text = Language.Lang(1570195);//Load More
        // A page shorter than REQUEST_NUMBER, or reaching the cap, ends paging. Nothing here sets
        // updateFlag back to true, so the loading node stays hidden after that.
        if (infos.Count<REQUEST_NUMBER || curNumber >= MAX_NUMBER)
        {
            this.updateFlag = false;
        }
        this.goLoading.gameObject.SetActive(this.updateFlag);

        if (initFlag)
        {
            ScrollView.ResetPosition();
        }
    }

    public void OnClick_Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.ArenaGameRankPanel);
    }
}
