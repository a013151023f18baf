/*
 * Spending activity panel for activity 2. Awake resolves its labels, scroll view and grid, stores
 * itself in the static instance and sends C2S_ActivityConsume under the loading layer. The static
 * HandleMsg takes the S2C_ActivityConsume reply and fills the live panel. Filling shows the
 * display start and end times, the current spent amount, and one ActivityAwardItem row per award
 * tier.
 */
using UnityEngine;
using rpc;
using CydaVik;

public class ActivityConsume : Activity
{
    public GameObject prefab;

    /// <summary>
    /// Static so that the network handler, which only receives the message object, can reach the
    /// open panel.
    /// </summary>
    static ActivityConsume instance = null;

    private UILabel m_CurrConsume;

    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;

    private UILabel m_StartTime;
    private UILabel m_EndTime;


    protected override int GetActivityId()
    {
        return 2;
    }

    protected override void Awake()
    {
        base.Awake();

        m_StartTime = transform.FindComponent<UILabel>("BG/Top/StartTime");
        m_EndTime = transform.FindComponent<UILabel>("BG/Top/EndTime");

        m_ScrollView = transform.FindComponent<UIScrollView>("BG/Scroll View");
        m_Grid = transform.FindComponent<UIGrid>("BG/Scroll View/Grid");

        m_CurrConsume = transform.FindComponent<UILabel>("BG/Top/CurrConsumeValue");

        C2S_ActivityConsume msg = new C2S_ActivityConsume();
        ShieldingPanel.ShowLoadingLayer(true);
		UnityNetWork.instance.SendRPC<C2S_ActivityConsume>(msg);

        instance = this;
    }

    public static void HandleMsg(object o)
    {
        // Unity's bool conversion treats a destroyed panel as absent. The method then returns
        // before hiding the loading layer.
        if (!instance)
            return;

        ShieldingPanel.ShowLoadingLayer(false);
        S2C_ActivityConsume msg = (S2C_ActivityConsume)o;
        
        instance.FillActivityConsume(msg);
    }

    void FillActivityConsume(S2C_ActivityConsume ac)
    {
        ActivityItem item = ActivityManager.GetActivityItem(2);
        m_StartTime.text =  string.Format("{0:yyyy/MM/dd HH:mm:ss}", GlobalManager.Instance.GetLocalTime(item.showStartTime));
        m_EndTime.text = string.Format("{0:yyyy/MM/dd HH:mm:ss}", GlobalManager.Instance.GetLocalTime(item.showEndTime));

        m_CurrConsume.text = ac.m_consumeNum.ToString();

        // Adds one row per m_award entry. m_awardConsume is read at the same index, so it needs at
        // least as many entries. The first label shows the tier number starting at 1.
        for (int i = 0; i < ac.m_award.Count; i++)
        {
            ActivityAwardItem awardItem = NGUITools.AddChild(m_Grid.gameObject, prefab).GetComponent<ActivityAwardItem>();
            awardItem.lables[0].text = (i + 1).ToString();
            awardItem.lables[1].text = ac.m_awardConsume[i].ToString();

            //Reward
            awardItem.rewardCount = ac.m_award[i].m_Item.Count;
            // Stops at four attachments, the same cap that rewardCount applies to the slots.
            for (int j = 0; j < 4 && j < ac.m_award[i].m_Item.Count; j ++)
            {
                rpc.Attachment attachment = ac.m_award[i].m_Item[j];
                awardItem.rewardDatas[j].SetData(attachment.m_type, attachment.m_Id, attachment.m_num);
            }

            awardItem.ButtonStatus = ac.m_award[i].m_status;

            awardItem.activityId = 2;
            awardItem.awardId = ac.m_award[i].m_awardId;
			// Registered after activityId and awardId are set; GetAward sends those fields when
			// the button is clicked.
			awardItem.RegGetButtonEvent();
        }

        // Reposition lays out the rows just added, and ResetPosition returns the scroll view to
        // its start.
        m_ScrollView.ResetPosition();
        m_Grid.Reposition();
    }
}
