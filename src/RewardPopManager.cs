/*
 * Singleton front end for the reward pop panel: AddPopReward opens the panel (ShowPanel hands it
 * back) and queues one reward on it, and ShowPopReward starts the panel's scale tween, or closes
 * the panel when nothing was queued.
 */
using UnityEngine;
using rpc;

public class RewardPopManager
{
    // 是否自动模式显示伙伴
    public bool ShowPartnerWithPartnerShowManager = true;

	static RewardPopManager m_Instance = new RewardPopManager();
	public static RewardPopManager Instance { get { return m_Instance; } }

    public void AddPopReward(int type,int nId,int num)
    {
        RewardPopPanel panel = (RewardPopPanel)UIManager.Instance.ShowPanel(ePanelType.RewardPopPanel, 0);
        panel.AddReward(type,nId,num);
    }

    public void ShowPopReward()
    {
        RewardPopPanel panel = (RewardPopPanel)UIManager.Instance.ShowPanel(ePanelType.RewardPopPanel, 0);
        if (panel.m_ItemList.Count != 0)
        {
            panel.PlayTween();
        }
        else
        {
            UIManager.Instance.ClosePanel(ePanelType.RewardPopPanel, 0);
        }
    }

	/// <summary>
	/// Maps a reward type to a mail item type; any type other than money, item or pet maps to
	/// MIT_UnKnow.
	/// </summary>
	public static rpc.MailItemType convertType(rpc.ERewardType rewardType)
	{
		switch(rewardType)
		{
		case rpc.ERewardType.ERewardType_Money:
			return rpc.MailItemType.MIT_Currency;
		case rpc.ERewardType.ERewardType_Item:
			return rpc.MailItemType.MIT_Item;
		case rpc.ERewardType.ERewardType_Pet:
			return rpc.MailItemType.MIT_Pet;
		}

		return rpc.MailItemType.MIT_UnKnow;
	}
}
