/*
 * Shows the cumulative-spend activity (id 15): a current total and one row per award tier with its
 * threshold, up to four rewards and a claim button. Awake requests the data and registers the
 * instance. The static HandleMsg passes the reply to FillActivityConsume, which builds the rows
 * and indexes them by award id. When no tier is claimable, the activity's new flag is cleared,
 * both after filling and after each harvest reply received while the panel is enabled.
 */
using CydaVik;
using rpc;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活动-累计消费
/// </summary>
public class ActivityTotalRecharge : Activity
{
    public GameObject prefab;

    UILabel m_CurrConsume; //当前累计消费
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    private Dictionary<int, ActivityAwardItem> m_dicAwardItems = new Dictionary<int, ActivityAwardItem>();  //<awardId, itemComp>: 便于检标红点
    static ActivityTotalRecharge instance;

    protected override int GetActivityId()
    {
        return 15;
    }

    protected override void Awake()
    {
        base.Awake();

        m_ScrollView = this.transform.FindComponent<UIScrollView>("BG/Scroll View");
        m_Grid = this.transform.FindComponent<UIGrid>("BG/Scroll View/Grid");
        m_CurrConsume = this.transform.FindComponent<UILabel>("BG/Top/CurrConsumeValue");

        C2S_ActivityTotalRecharge request = new C2S_ActivityTotalRecharge();
        ShieldingPanel.ShowLoadingLayer(true);
        UnityNetWork.instance.SendRPC<C2S_ActivityTotalRecharge>(request);
        instance = this;
    }

    public static void HandleMsg(object o)
    {
        // A reply that arrives with no live panel is ignored.
        if (!instance) return;
        ShieldingPanel.ShowLoadingLayer(false);
        S2C_ActivityTotalRecharge ac = (S2C_ActivityTotalRecharge)o;
        instance.FillActivityConsume(ac);
    }

    // 填充/更新界面
    private void FillActivityConsume(S2C_ActivityTotalRecharge ac) 
    {
        m_CurrConsume.text = ac.m_consumeNum.ToString();

        // m_awardConsume is read by the same index as m_award, so it needs at least as many
        // entries.
        for (int i = 0; i < ac.m_award.Count; i++)
        {
            GameObject itemObj = NGUITools.AddChild(m_Grid.gameObject, prefab);
            ActivityAwardItem itemComp = itemObj.GetComponent<ActivityAwardItem>();

            // 数量
            itemComp.lables[0].text = (i + 1).ToString();

            //累计消费
            itemComp.lables[1].text = ac.m_awardConsume[i].ToString();

            // 奖励
            itemComp.rewardCount = ac.m_award[i].m_Item.Count;
            // Each row has only four reward slots, so items beyond the fourth in a tier are not
            // shown.
            for (int j = 0; j < 4 && j < ac.m_award[i].m_Item.Count; ++j)
            {
                Attachment data = ac.m_award[i].m_Item[j];
                itemComp.rewardDatas[j].SetData(data.m_type, data.m_Id, data.m_num);
            }

            // 领取按钮状态: 0 - 不可领取, 1 - 可领取, 2 - 已领取
            itemComp.ButtonStatus = ac.m_award[i].m_status;

            // 领取按钮事件
            itemComp.activityId = 15;
            // The claim button sends activityId and awardId in its harvest request. The dictionary
            // below keeps the first row for each award id and feeds HaveReward.
            itemComp.awardId = ac.m_award[i].m_awardId;
            itemComp.RegGetButtonEvent();

            // 便于检查红点
            if (!m_dicAwardItems.ContainsKey(itemComp.awardId))
                m_dicAwardItems.Add(itemComp.awardId, itemComp);
        }

        this.m_ScrollView.ResetPosition();
        this.m_Grid.Reposition();

        // Key 16 is the activity id plus one. Setting it to 1 and hiding the list flag marks
        // activity 15 as having nothing new.
        if (!HaveReward())
        {
            AccountTaskValue.GetInstance().SetTaskValue(4, 16, 1, true);
            ActivityListPanel.ShowNewFlag(15, false); 
        }
    }

    bool HaveReward()
    {
        foreach (var kv in m_dicAwardItems)
        {
            var id = kv.Key;
            // Each tier's claim state sits at its award id plus two in LTG_TotalRecharge, so award
            // 3 is read from key 5. A value of 1 counts as claimable.
            var val = AccountTaskValue.GetInstance().GetTaskValue((int)eTaskValueGroup.LTG_TotalRecharge, (id + 2));
            if (val == 1)
                return true;
        }
        return false;
    }

    void OnRecvActivityHarvestAward(S2C_ActivityHarvestAward msg)
    {
        // The harvest event carries no activity filter here, so a claim reply from any activity
        // rechecks this flag.
        if (!HaveReward())
        {
            AccountTaskValue.GetInstance().SetTaskValue(4, 16, 1, true);
            ActivityListPanel.ShowNewFlag(15, false);
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Subscribing only while enabled pairs with the unsubscribe in OnDisable, so a hidden
        // panel gets no replies.
        ActivityManager.onRecvActivityHarvestAward += OnRecvActivityHarvestAward;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        ActivityManager.onRecvActivityHarvestAward -= OnRecvActivityHarvestAward;
    }

    protected override void OnModified(UIItemActivity data)
    {
    }
}
