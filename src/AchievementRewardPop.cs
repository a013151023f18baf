/*
 * Popup that lists the rewards of the achievement whose id AchievementRewardManager holds. Open
 * restarts a three-second countdown and builds one animated slot per reward. FixedUpdate ticks the
 * countdown once per second. The timeout or ClickClose closes the popup, clears the manager's
 * showing flag, and refreshes the achievement panel's badges and current tab.
 */
using rpc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementRewardPop : ViewPanel
{
    private float deltatm;
    public const string NAME = "AchievementRewardPop";
    public GameObject itemGrid;
    public ItemGrid grid;
    public UILabel title;
    public int itemnum;
    /// <summary>
    /// Upper limit on the slots built per popup; the constructor sets it to 5.
    /// </summary>
    public int MAX_ITEM_NUM;
    public List<PopItem> m_ItemList;
    private int deleteTime;

    public AchievementRewardPop()
    {
        this.MAX_ITEM_NUM = 5;
        this.m_ItemList = new List<PopItem>();
        this.deleteTime = 3;
    }

    public void dislayAchievementUi()
    {
        this.itemnum = 0;
        int achieveId = AchievementRewardManager.Instance.m_AchieveID;
        AchieveData data = AchievementCache.instance.getAchievementData(achieveId);
        this.title.text = Language.Lang(data.m_AchieveName, new object[0]);
        // The reward string holds entries separated by ';', each in the form type,id,count, and
        // the value -1 means no item rewards. Entries without exactly three fields are skipped,
        // and a non-numeric field makes int.Parse throw.
        if (data.m_ItemReward != "-1")
        {
            string[] rewardEntries = data.m_ItemReward.Split(new char[] { ';' });
            // The loop stops once MAX_ITEM_NUM slots are built. Skipped entries and unknown types
            // do not count toward that limit.
            for (int i = 0; i < rewardEntries.Length && this.itemnum < this.MAX_ITEM_NUM; i++)
            {
                string[] fields = rewardEntries[i].Split(new char[] { ',' });
                if (fields.Length != 3)
                {
                    continue;
                }
                int rewardType = int.Parse(fields[0]);
                int rewardId = int.Parse(fields[1]);
                int num = int.Parse(fields[2]);
                if (rewardType == 2)
                {
                    CurrencyType currencyType = (CurrencyType) rewardId;
                    GameObject currencyObj = AchievementRewardManager.Instance.GetItemAssets();
                    currencyObj.transform.parent = this.itemGrid.transform;
                    currencyObj.transform.localPosition = Vector3.zero;
                    currencyObj.transform.localScale = Vector3.one;
                    RewardData currencyData = currencyObj.GetComponent<RewardData>();
                    currencyData.SetCurrencyData(currencyType);
                    int amount = 0;
                    // Gold from any achievement other than hero and activity ones is multiplied by
                    // the ratio for the main role's level, then truncated. For example, 333 at a
                    // ratio of 1.5 gives (int)499.5 = 499.
                    if (data.m_AchieveSpecies != AchievementSpecies.AMS_Hero && data.m_AchieveSpecies != AchievementSpecies.AMS_Activitie && currencyType == CurrencyType.CT_Gold)
                    {
                        amount = (int) (num * AchievementCache.instance.RatoDatas[Account.instance.mPlayer.getMainRole().mLevel].moneyRatio);
                    }
                    else
                    {
                        amount = num;
                    }
                    currencyData.mNum = amount;
                    PopItem currencyItem = default(PopItem);
                    currencyItem.item = currencyObj;
                    // Inserting at the front puts the last parsed reward first in the row.
                    this.m_ItemList.Insert(0, currencyItem);
                    this.itemnum += 1;
                }
                else if (rewardType == 1)
                {
                    GameObject itemObj = AchievementRewardManager.Instance.GetItemAssets();
                    itemObj.transform.parent = this.itemGrid.transform;
                    itemObj.transform.localPosition = Vector3.zero;
                    itemObj.transform.localScale = Vector3.one;
                    RewardData itemData = itemObj.GetComponent<RewardData>();
                    itemData.SetItemData(rewardId);
                    itemData.mNum = num;
                    PopItem popItem = default(PopItem);
                    popItem.item = itemObj;
                    this.m_ItemList.Insert(0, popItem);
                    this.itemnum += 1;
                }
            }
        }
        this._updateList();
        this.grid.setPostion();
    }

    public void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed timestep. Any time above one second
        // carries over, so with deleteTime at 3 the popup closes on the third tick, just after
        // three seconds.
        this.deltatm += Time.deltaTime;
        if (this.deltatm > 1f)
        {
            this.deltatm -= 1f;
            this.setcloseCd();
        }
    }

    /// <summary>
    /// Runs the same close steps as the timeout in setcloseCd, but on a player click.
    /// </summary>
    public void ClickClose()
    {
        UIManager.Instance.ClosePanel(ePanelType.AchievementRewardPop, 0f);
        AchievementRewardManager.Instance.showing = false;
        AchievementPanel panel = UIManager.Instance.GetPanel(ePanelType.AchievementPanel) as AchievementPanel;
        if (panel != null)
        {
            panel.InitNewIcon();
            panel.refreshAchievement();
        }
    }

    public override void Open()
    {
        base.Open();
        // The countdown is reset before the UI is built, so each opening gets the full three
        // seconds.
        this.deleteTime = 3;
        this.dislayAchievementUi();
    }

    public void setcloseCd()
    {
        this.deleteTime -= 1;
        if (this.deleteTime <= 0)
        {
            UIManager.Instance.ClosePanel(ePanelType.AchievementRewardPop, 0f);
            AchievementRewardManager.Instance.showing = false;
            AchievementPanel panel = UIManager.Instance.GetPanel(ePanelType.AchievementPanel) as AchievementPanel;
            if (panel != null)
            {
                panel.InitNewIcon();
                panel.refreshAchievement();
            }
        }
    }

    private void _updateList()
    {
        for (int num = 0; num < this.m_ItemList.Count; num++)
        {
            GameObject obj2 = this.m_ItemList[num].item;
            // Slots are placed 140 units apart by list index, so index 2 sits at x = 280. They
            // start at one tenth scale so PlayTween can grow them.
            obj2.transform.localPosition = new Vector3((float) (num * 140), obj2.transform.localPosition.y, obj2.transform.localPosition.z);
            obj2.transform.localRotation = new Quaternion(0f, 0f, -540f, 0f);
            obj2.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            PlayTween tween = obj2.GetComponent<PlayTween>();
            tween.palyTweenRotation();
        }
    }

    public struct PopItem
    {
        public GameObject item;
    }
}
