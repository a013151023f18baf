/*
 * Shows one achievement reward notice at a time from the queue in RewardNoticeManager. Open resets
 * a half-second timer and pops one message per reward entry and one for experience. Update counts
 * that timer down, closes the panel and drops the head of the queue. It then either reopens itself
 * for the next entry or, when the queue is empty or a plot is playing, clears the manager's
 * showing flag and refreshes the achievement panel if one exists.
 */
using UnityEngine;
using rpc;
using System;

public class RewardNotice : ViewPanel
{
	public const string NAME = "RewardNotice";
	private float deleteTime = 0.5f;

	public RewardNotice()
	{ 

	}

	// 显示奖励的具体内容
	public void dislayAchievementUi()
	{
		int id = SyviZo.RewardNoticeManager.Instance.mAchieveInfo.m_AchieveID;
		
		AchieveData data = AchievementCache.instance.getAchievementData(id);
		
		//展示奖励
		//道具奖励
		if (data.m_ItemReward != "-1"){
			
			// The reward string holds entries separated by ';', each written as 'type,id,num';
			// entries without exactly three parts are skipped, and int.Parse throws on a part that
			// is not a number.
			string[] single = data.m_ItemReward.Split (new char[]{';'});
			
			
			foreach (string n in single)
			{
				string[] p = n.Split(new char[]{','});


				
				if (p.Length != 3)
				{continue;}
				
				int type = int.Parse(p[0]);
				int _id = int.Parse(p[1]);
				int num = int.Parse(p[2]);



				
				if (type == 2)
				{
					CurrencyType _t = (CurrencyType)_id;
					string tip =ConstantManager.Instance.mCurrencyName[_t];

					//金币转化
					if (data.m_AchieveSpecies != AchievementSpecies.AMS_Hero && _t == CurrencyType.CT_Gold )
					{
						// Gold from non-hero achievements is scaled by the ratio for the main
						// role's level and truncated to an int, so 100 gold at a ratio of 1.5
						// shows 150.
						int moneyAdd = (int) (num * AchievementCache.instance.RatoDatas[Account.instance.mPlayer.getMainRole().mLevel].moneyRatio);
						MsgManager.Instance.ShowPopMsg(1570777, new object[] {tip, moneyAdd});
					}

					else 
					{
						
						MsgManager.Instance.ShowPopMsg(1570777, new object[] {tip, num});
					}
						
				
				}else
					if (type == 1)
					{

						ItemBase tem = ItemFactory.Instance.GetItemData(_id);
						int nametemp = tem.m_NameId;
						MsgManager.Instance.ShowPopMsg(1570777, new object[] {Language.Lang(nametemp), num});
				
					}
				
				
			}


		}

		//经验奖励
		if (data.m_Experience > 0)
		{
			if (data.m_AchieveSpecies != AchievementSpecies.AMS_Hero)
			{
				int expAdd = (int) (data.m_Experience * AchievementCache.instance.RatoDatas[Account.instance.mPlayer.getMainRole().mLevel].expRatio);
				MsgManager.Instance.ShowPopMsg(1570777, new object[] {Language.Lang(1570778), expAdd});
			}
			else
			{
				MsgManager.Instance.ShowPopMsg(1570777, new object[] {Language.Lang(1570778), data.m_Experience});
			}	
		}

	}



	public override void Open()
	{
		base.Open();
		deleteTime = 0.5f;
		dislayAchievementUi();
	}

	public void Update()
	{
		deleteTime -= Time.deltaTime;

		if (deleteTime <= 0)
		{
			


			UIManager.Instance.ClosePanel( ePanelType.RewardNotice, 0);

			// The entry being shown stays at the head of the queue until this point, because new
			// entries are only appended, so it is removed only after its notice has closed.
			SyviZo.RewardNoticeManager.Instance.msAchieveRewardInfoList.RemoveAt( 0 );

			// 推出
			if (SyviZo.RewardNoticeManager.Instance.msAchieveRewardInfoList.Count > 0 && ! PlotManager.Instance.IsPlaying )
			{
				SyviZo.RewardNoticeManager.Instance.mAchieveInfo = SyviZo.RewardNoticeManager.Instance.msAchieveRewardInfoList[0] ;
				
				UIManager.Instance.ShowPanel(ePanelType.RewardNotice, 0);
			}

			else
			{
				SyviZo.RewardNoticeManager.Instance.showing = false;
				
				
				AchievementPanel panel = UIManager.Instance.GetPanel(ePanelType.AchievementPanel) as AchievementPanel;
				
				if (panel != null)
				{
					panel.InitNewIcon();
					panel.refreshAchievement();
					
				}
			}

		}
	}


	public void ClickClose()
	{
		
	}
}
