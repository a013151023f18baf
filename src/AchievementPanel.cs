/*
 * Drives the achievement screen. OpenPanel remembers and hides the calling panel, shows this one,
 * and can ask the server for data; ClickClose later shows the calling panel again. Each tab
 * handler copies its category from AchievementCache into CurDisplayList and reinitialises the
 * UITableView. The table view's updateCell binds each row and wires its reward button. A reward
 * click sends a claim only for a claimable entry, and AchievementCall and AchievementRewardPop
 * later call back into setAchieveData, InitNewIcon and refreshAchievement. mDisplaySpecies records
 * which tab is showing so it can be rebuilt.
 */
using rpc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementPanel : ViewPanel
{
    public UILabel AchievementValue;
    public UIGrid DailyStorageGrid;
    public UIGrid WeeklyStorageGrid;
    public UIGrid HeroStorageGrid;
    public GameObject DailyBar;
    public GameObject WeeklyBar;
    public GameObject HeroBar;
    private Vector3 mGridinitPos;
    /// <summary>
    /// Tab currently shown. refreshAchievement rebuilds from this value, and AMS_UnKnow, which Open
    /// sets, makes it do nothing.
    /// </summary>
    public AchievementSpecies mDisplaySpecies;
    public Dictionary<AchievementType, int> AchieveDisplay;
    public ClipPanelPlugin mClipPanelPlugin;
    public GameObject mAchievements;
    public Dictionary<int, GameObject> mAchieveData;
    public const string NAME = "AchievementPanel";
    public SetButton daily;
    public SetButton weekly;
    public SetButton hero;
    public GameObject NewDaily;
    public UILabel NewDailyLabel;
    public GameObject NewWeekly;
    public UILabel NewWeeklyLabel;
    public GameObject NewHero;
    public UILabel NewHeroLabel;
    public UILabel Title;
    public UILabel MySocietyScore;
    public UILabel AllSocietyScore;
    public UILabel SocietyDescription;
    public ClipPanelPlugin DailyPlugin;
    public UITableView AchievementView;
    public GameObject AchievementCell;
    public List<AchieveData> CurDisplayList;
    /// <summary>
    /// This is static, so every instance shares it, and it holds the panel passed to the most
    /// recent OpenPanel call.
    /// </summary>
    private static ePanelType backPanelType;
    private int curAchievementId;
    private static UITableView.ReturnVector2Delegate nn;

    public AchievementPanel()
    {
        this.AchieveDisplay = new Dictionary<AchievementType, int>();
        this.mAchieveData = new Dictionary<int, GameObject>();
        this.CurDisplayList = new List<AchieveData>();
    }

    /// <summary>
    /// Hero and weekly bars start hidden; every tab handler below activates only the daily bar.
    /// </summary>
    private void Awake()
    {
        this.HeroBar.SetActive(false);
        this.WeeklyBar.SetActive(false);
    }

    private void Start()
    {
        this.InitNewIcon();
    }

    public override void Close()
    {
        base.Close();
        if (base.gameObject.activeSelf)
        {
            base.gameObject.SetActive(false);
        }
    }

    public void ClickClose()
    {
        // The previous panel is shown before this one closes, which restores the screen that
        // OpenPanel hid.
        UIManager.Instance.ShowPanel(backPanelType, 0f);
        UIManager.Instance.ClosePanel(ePanelType.AchievementPanel, 0f);
    }

    public void ClickHero()
    {
        this.daily.setSelect(false, false);
        this.weekly.setSelect(false, false);
        this.hero.setSelect(true, false);
        this.DailyBar.SetActive(true);
        // Set before initAchievementArea so that a later refreshAchievement rebuilds this same
        // tab.
        this.mDisplaySpecies = AchievementSpecies.AMS_Hero;
        this.initAchievementArea(AchievementCache.instance.HeroDataList);
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Achievement_Challenge, eGuideTriggerType.None);
    }

    public void ClickDaily()
    {
        this.daily.setSelect(true, false);
        this.weekly.setSelect(false, false);
        this.hero.setSelect(false, false);
        this.DailyBar.SetActive(true);
        this.mDisplaySpecies = AchievementSpecies.AMS_Daily;
        this.initAchievementArea(AchievementCache.instance.DailyDataList);
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Achievement_Day, eGuideTriggerType.None);
    }

    public void ClickWeekly()
    {
        this.daily.setSelect(false, false);
        this.weekly.setSelect(true, false);
        this.hero.setSelect(false, false);
        this.DailyBar.SetActive(true);
        this.mDisplaySpecies = AchievementSpecies.AMS_Weekly;
        this.initAchievementArea(AchievementCache.instance.WeeklyDataList);
    }

    public void ClickSocietyBattle()
    {
        this.DailyBar.SetActive(true);
        this.mDisplaySpecies = AchievementSpecies.AMS_SocietyWar;
        this.initAchievementArea(AchievementCache.instance.SocietyBattleDataList);
    }

    /// <summary>
    /// Switches to the society battle layout. It hides the tab buttons, sets a 1200 by 550 clip
    /// region, shifts the list and bar, and fills the texts with both scores after a full-width
    /// colon. It does not fill the list; ClickSocietyBattle does that.
    /// </summary>
    private void setSocietyBattleStyle(int mySocietyScore, int allSocietyScore)
    {
        this.daily.gameObject.SetActive(false);
        this.weekly.gameObject.SetActive(false);
        this.hero.gameObject.SetActive(false);
        this.AchievementView.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 1200f, 550f);
        this.AchievementView.transform.localPosition = new Vector3(0f, -20f, 0f);
        this.DailyBar.transform.localScale = new Vector3(1f, 0.9649123f, 1f);
        this.DailyBar.transform.localPosition = new Vector3(602f, -64f, 0f);
        this.Title.text = Language.Lang(1000000385, new object[0]);
        this.MySocietyScore.text = Language.Lang(1000000386, new object[0]) + "：" + mySocietyScore;
        this.AllSocietyScore.text = Language.Lang(1000000387, new object[0]) + "：" + allSocietyScore;
        this.SocietyDescription.text = Language.Lang(1000000388, new object[0]);
        this.mDisplaySpecies = AchievementSpecies.AMS_SocietyWar;
    }

    private void initAchievementArea(List<AchieveData> datas)
    {
        UITableView.ReturnIntDelegate delegate2;
        UITableView.ReturnVector2Delegate delegate3;
        // Cleared first so the list holds only what SetDisplayData adds for the chosen category.
        this.CurDisplayList.Clear();
        AchievementCache.instance.SetDisplayData(datas, this.CurDisplayList);
        this.AchievementCell.SetActive(false);
        // The count delegate reads CurDisplayList each time it is called, so list changes are seen
        // without calling Init again. Every row has the same 1208 by 135 size.
        delegate2 = () => this.CurDisplayList.Count;
        delegate3 = index => new Vector2(1208f, 135f);
        this.AchievementView.Init(delegate2, delegate3, new OneParamCallback<UITableViewCell>(this.updateCell), null);
        // Scrolls back to the first row, then asks the ClipPanelPlugin to redo its scale reset in
        // its next LateUpdate.
        this.AchievementView.ResetPosition();
        this.DailyPlugin.needReposition = true;
    }

    private void updateCell(UITableViewCell cell)
    {
        int index = cell.Index;
        cell.gameObject.SetActive(true);
        GameObject node = cell.gameObject.GetComponent<ReferenceNode>().Node;
        node.SetActive(true);
        // The row collider is on only when the list has more than four entries: with 4 entries it
        // is off, with 5 it is on.
        node.GetComponent<BoxCollider>().enabled = this.CurDisplayList.Count > 4;
        // A cell whose index is past the end of the list stays active but gets no new data.
        if (index < this.CurDisplayList.Count)
        {
            StorageData storage = node.GetComponent<StorageData>();
            AchieveData data = this.CurDisplayList[index];
            if (data != null)
            {
                // If the server has sent a record for this id, the record is passed along with the
                // configuration entry; otherwise setData gets the configuration entry alone.
                if (AchievementCache.instance.Achievementdata.ContainsKey(data.m_AchieveID))
                {
                    storage.setData(data, AchievementCache.instance.Achievementdata[data.m_AchieveID]);
                }
                else
                {
                    storage.setData(data);
                }
            }
            UIEventTrigger trigger = storage.getRewardBtn.GetComponent<UIEventTrigger>();
            // Clearing first stops a reused cell from firing handlers left over from an earlier
            // binding. The lambda captures this row's data.
            trigger.onClick.Clear();
            trigger.onClick.Add(new EventDelegate(new EventDelegate.Callback(() => this.getAchievement(data.m_AchieveID))));
        }
    }

    private void getAchievement(int id)
    {
        // A claim is sent only when the cache has the id and its state is RS_CanGot; any other
        // click does nothing.
        if (AchievementCache.instance.Achievementdata.ContainsKey(id) && AchievementCache.instance.Achievementdata[id].rewardstate == RewardState.RS_CanGot)
        {
            this.curAchievementId = id;
            AchievementCall.Instance.GetAchievementReward(id);
            // The loading layer shown here is hidden again in
            // AchievementCall.OnGetAchievementReward.
            ShieldingPanel.ShowLoadingLayer(true);
        }
    }

    public void InitNewIcon()
    {
        this.NewDailyAchievementIcon();
        this.NewWeeklyAchievementIcon();
        this.NewHeroAchievementIcon();
    }

    /// <summary>
    /// The badge is visible only for a count above zero, but the label is written even when the
    /// count is 0; the weekly and hero versions below follow the same rule.
    /// </summary>
    public void NewDailyAchievementIcon()
    {
        if (AchievementCache.instance.DailyCanGot > 0)
        {
            this.NewDaily.gameObject.SetActive(true);
        }
        else
        {
            this.NewDaily.gameObject.SetActive(false);
        }
        this.NewDailyLabel.text = AchievementCache.instance.DailyCanGot.ToString();
    }

    public void NewHeroAchievementIcon()
    {
        if (AchievementCache.instance.HeroCanGot > 0)
        {
            this.NewHero.gameObject.SetActive(true);
        }
        else
        {
            this.NewHero.gameObject.SetActive(false);
        }
        this.NewHeroLabel.text = AchievementCache.instance.HeroCanGot.ToString();
    }

    public void NewWeeklyAchievementIcon()
    {
        if (AchievementCache.instance.WeeklyCanGot > 0)
        {
            this.NewWeekly.gameObject.SetActive(true);
        }
        else
        {
            this.NewWeekly.gameObject.SetActive(false);
        }
        this.NewWeeklyLabel.text = AchievementCache.instance.WeeklyCanGot.ToString();
    }

    /// <summary>
    /// Passing false for bRequest opens the panel without asking the server, as OpenSocietyBattle
    /// does.
    /// </summary>
    public static AchievementPanel OpenPanel(ePanelType panelType, bool bRequest = true)
    {
        backPanelType = panelType;
        // The calling panel is hidden but not closed, so ClickClose can show it again.
        UIManager.Instance.SetPanelActive(backPanelType, false);
        AchievementPanel panel = UIManager.Instance.ShowPanel(ePanelType.AchievementPanel, 0f) as AchievementPanel;
        if (bRequest)
        {
            panel.request();
        }
        return panel;
    }

    public static AchievementPanel OpenSocietyBattle(ePanelType panelType, int mySocietyScore, int allSocietyScore)
    {
        // The society style is applied after OpenPanel returns, so its layout and mDisplaySpecies
        // settings override anything set while opening.
        AchievementPanel panel = OpenPanel(panelType, false);
        panel.setSocietyBattleStyle(mySocietyScore, allSocietyScore);
        return panel;
    }

    public override void Open()
    {
        base.Open();
        // Resets the tab marker and highlights the daily button. The list itself is not built
        // until a tab handler runs.
        this.mDisplaySpecies = AchievementSpecies.AMS_UnKnow;
        this.InitNewIcon();
        this.daily.setSelect(true, false);
        this.weekly.setSelect(false, false);
        this.hero.setSelect(false, false);
        if (!base.gameObject.activeSelf)
        {
            base.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Rebuilds the tab named by mDisplaySpecies by rerunning its click handler. AMS_UnKnow and any
    /// unlisted value leave the view as it is.
    /// </summary>
    public void refreshAchievement()
    {
        switch (this.mDisplaySpecies)
        {
            case AchievementSpecies.AMS_Daily:
                this.ClickDaily();
                break;

            case AchievementSpecies.AMS_Weekly:
                this.ClickWeekly();
                break;

            case AchievementSpecies.AMS_Hero:
                this.ClickHero();
                break;

            case AchievementSpecies.AMS_SocietyWar:
                this.ClickSocietyBattle();
                break;
        }
    }

    private void request()
    {
        AchievementCall.Instance.GetAchievementInfo();
    }

    public void ResetSize()
    {
        this.mClipPanelPlugin.needReposition = true;
    }

    public void setAchieveData(rpc.Achievement data)
    {
    }

    /// <summary>
    /// Marks the achievement finished in the cache. If mAchieveData has a row object under that id,
    /// it also refreshes that row's reward state.
    /// </summary>
    public void setAchieveData(int id)
    {
        AchievementCache.instance.setAchievementfinish(id);
        if (this.mAchieveData.ContainsKey(id))
        {
            this.mAchieveData[id].GetComponent<StorageData>().setRewardState();
        }
    }

    public void setAchievementValue()
    {
        // Shows the account's achievement value, then a space, then a localized label.
        this.AchievementValue.text = string.Format("{0} {1}", Account.instance.mAchievementValue, Language.Lang(1570417, new object[0]));
    }
}
