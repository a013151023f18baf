/*
 * Queues achievement rewards for the reward notice. addAchieveReward only appends to the queue.
 * showRewardNotice opens the notice for the head entry when no notice panel is open, no plot is
 * playing and the queue is not empty, and it leaves that entry queued for RewardNotice to remove.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SyviZo
{
	public class sAchieveRewardInfo
	{
		public int m_AchieveID;
	}

	public class RewardNoticeManager
	{
	
		private static RewardNoticeManager m_self = null;
		public static RewardNoticeManager Instance
		{
			get
			{
				if (m_self == null)
				{
					m_self = new RewardNoticeManager();
				}
			
				return m_self;
			}
		}

		
		public List<sAchieveRewardInfo> msAchieveRewardInfoList = new List<sAchieveRewardInfo>();
		// 战报服务器推送，用以显示成就奖励
		public sAchieveRewardInfo mAchieveInfo;

		public bool showing = false;



		public void addAchieveReward(sAchieveRewardInfo info)
		{
			msAchieveRewardInfoList.Add(info);
		}
		
		
		public void showRewardNotice()
		{
			if ( !UIManager.Instance.hasPanel(ePanelType.RewardNotice) 
			    && ! PlotManager.Instance.IsPlaying && msAchieveRewardInfoList.Count >= 1)
			{
				showing = true;
				mAchieveInfo = msAchieveRewardInfoList[0] ;
				
				UIManager.Instance.ShowPanel(ePanelType.RewardNotice, 0);
			}
			
		}
		
		
	}

}
