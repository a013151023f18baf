/*
 * Requests the rotor activity leaderboard when the panel wakes and rebuilds its rows when the
 * reply arrives. Awake sends C2S_ActivityRotorRank and records the live instance. The static
 * HandleMsg routes the S2C reply to that instance, and FillRank sorts the entries, destroys the
 * old rows, clones the hidden Cell template once per entry and then raises filledRank. Each
 * ActivityRotorRankCell shows a crown or a number for its zero-based rank, a head texture built
 * from job and clothing, and quality colours. A clicked cell reports its rank through
 * showEndAward.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;
using CydaVik;
using System.Timers;
using System;

public class ActivityRotorRank:MonoBehaviour {
    public UIScrollView scrollView;
    public UIGrid grid;
    public GameObject cellPrefab;

    /// <summary>
    /// Raised after each rebuild with the new row objects, so listeners can work on rows that
    /// already exist.
    /// </summary>
    public static event Action<List<GameObject>> filledRank;
    private static ActivityRotorRank m_Instance;
    private List<GameObject> m_ActivityRotorRankCells = new List<GameObject>();
    private void Reset() 
    {
        this.scrollView = this.transform.FindComponent<UIScrollView>("Scroll View");
        this.grid = this.transform.FindComponent<UIGrid>("Scroll View/Grid");
        this.cellPrefab = this.transform.Find("Cell").gameObject;
    }
    private void Awake() 
    {
        C2S_ActivityRotorRank request = new C2S_ActivityRotorRank();
        ShieldingPanel.ShowLoadingLayer(true);
        UnityNetWork.instance.SendRPC<C2S_ActivityRotorRank>(request);
        // The template is a scene child used only as a clone source. Hiding it keeps it out of the
        // grid, and clones made from it start inactive until Fill has populated them.
        this.cellPrefab.SetActive(false);
        m_Instance = this;
    }
    public static void HandleMsg(object o) {
        // A reply that arrives after the panel was destroyed is dropped; Unity's null check also
        // treats a destroyed instance as missing.
        if (!m_Instance) {
            return;
        }
        ShieldingPanel.ShowLoadingLayer(false);
        S2C_ActivityRotorRank arr = (S2C_ActivityRotorRank)o;
        m_Instance.FillRank(arr);
    }
    private void FillRank(S2C_ActivityRotorRank arr) {
        // Sorted by ascending rank, so the first row is the best; rank 0 is first place.
        arr.infos.Sort((x, y) => x.rank - y.rank);

        foreach (var cell in m_ActivityRotorRankCells) {
            GameObject.Destroy(cell);
        }

        // Destroy only takes effect at the end of the frame, so rows are rebuilt in the deferred
        // callback to keep the grid from laying out dying cells alongside new ones.
        this.StartWaitForEndOfFrame(() => {

            m_ActivityRotorRankCells.Clear();
            foreach (ActivityRotorRankInfo info in arr.infos) {
                GameObject cellObj = NGUITools.AddChild(grid.gameObject, cellPrefab);
                ActivityRotorRankCell cell = cellObj.GetComponent<ActivityRotorRankCell>();
                m_ActivityRotorRankCells.Add(cell.gameObject);
                cell.Fill(info.rank, info.name, info.score, info.jobId, info.clothing_c_id, info.quality);
                cell.gameObject.SetActive(true);
            }
            this.scrollView.ResetPosition();
            // The scroll is reset first, then the grid places rows in creation order, which is the
            // sorted rank order.
            this.grid.Reposition();
            if (filledRank != null) {
                filledRank(m_ActivityRotorRankCells);
            }
        });
    }
}

public class ActivityRotorRankCell :MonoBehaviour{
    public UISprite rankSprite;//1,2,3的奖杯
    public UILabel rankTxt;//奖杯上的文字
    public UITexture headIcon;
    public UISprite headBg;
    public UISprite headQuality;
    public UILabel name;
    public UILabel score;

    public GameObject mySelf;
    public static event Action<int> showEndAward;
    /// <summary>
    /// Zero-based rank as received, passed unchanged to showEndAward listeners.
    /// </summary>
    private int m_Rank;
    public void Reset() 
    {
        this.rankSprite = this.transform.FindComponent<UISprite>("RankSprite");
        this.rankTxt = this.transform.FindComponent<UILabel>("RankTxt");
        this.headIcon = this.transform.FindComponent<UITexture>("Head/Icon");
        this.headBg = this.transform.FindComponent<UISprite>("Head/BG");
        this.headQuality = this.transform.FindComponent<UISprite>("Head/Quality");
        this.name = this.transform.FindComponent<UILabel>("Name");
        this.score = this.transform.FindComponent<UILabel>("Score");
        this.mySelf = this.transform.Find("MySelf").gameObject;

        // Clicks on the cell's own button are routed to ShowEndAward.
        var btn = this.GetComponent<UIButton>();
        EventDelegate.Set(btn.onClick, ShowEndAward);
    }

    private static string[] CROWN_RECOURCE = new string[] { "UI_top_rank1_icon", "UI_top_rank2_icon", "UI_top_rank3_icon" };
    public void Fill(int rank, string name, int score,int jobId,int clothing_c_id,int quality) {
        m_Rank = rank;
        // Ranks 0, 1 and 2 index the three crown sprites, and the number label is hidden for them
        // but still filled below. Example: rank 0 shows UI_top_rank1_icon, and rank 7 shows the
        // label "8".
        if (rank < 3) {
            this.rankTxt.gameObject.SetActive(false);
            this.rankSprite.gameObject.SetActive(true);
            this.rankSprite.spriteName = CROWN_RECOURCE[rank];
        }
        else {
            this.rankTxt.gameObject.SetActive(true);
            this.rankSprite.gameObject.SetActive(false);
        }
        rank = rank + 1;
        this.rankTxt.text = rank + "";
        string head_suffix = SetHeadTexture(jobId, clothing_c_id, headIcon);
        // Quality is cast to eQuality and mapped to the background colour and frame sprite that
        // UIColleagueItem also uses.
        UIColleagueItem.ItemAsset itemAsset = UIColleagueItem.GetItemAsset((eQuality)quality);
        this.headBg.color = itemAsset.Bg;
        this.headQuality.spriteName = itemAsset.Level;
        this.name.text = name;
        this.score.text = score + "";
    }

    /// <summary>
    /// 设置头像，返回后缀_1或_2或_3
    /// </summary>
    /// <returns>The head texture.</returns>
    /// <param name="jobId">Job identifier.</param>
    /// <param name="clothing_c_id">Clothing c identifier.</param>
    /// <param name="icon">Icon.</param>
    private string SetHeadTexture(int jobId,int clothing_c_id,UITexture icon)
    {
        string skinSuffix = string.Empty;
        // Clothing id 0 leaves the suffix empty, so the job's base avatar texture is loaded.
        if (clothing_c_id != 0)
        {
            Equip equip = (Equip)ItemFactory.Instance.CreateItem(clothing_c_id);
            if (equip != null)
            {
                // The last character of the bone texture name picks the skin variant: a name
                // ending in 2 yields "_2", and a non-digit ending leaves no suffix.
                string str = equip.m_BoneTextureName.Substring(equip.m_BoneTextureName.Length - 1, 1);
                int skinNum = 0;
                if (int.TryParse(str, out skinNum)) skinSuffix = "_" + skinNum;
            }
        }
        //如果没有装备，就显示起始皮肤（玩家选择的职业的起始皮肤）
        RoleData roleData = RoleCache.instance.GetRoleData(jobId);
        string head_icon = roleData.avatorName + skinSuffix;
        // The path is Texture/ followed by the role's avatar name and the suffix.
        icon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + head_icon) as Texture;
        return skinSuffix;
    }
    private void ShowEndAward() {
        if (showEndAward != null) {
            showEndAward(m_Rank);
        }
    }
}
