/*
 * Lists activity achievements as claimable prize rows and lets the player claim them from the
 * server. The static local dictionary is built from the achievement cache, and the remote one
 * comes from the server list passed to DoOpenPanel. OpenPanel requests that list on first use and
 * reuses it afterwards. OnClickClose clears both, so the next open rebuilds them. ModifyPrize
 * applies single server updates, refreshes the matching row and sets the all-complete task flag
 * that IsAllComplete reads. Rows are keyed by achievement id, or by the group's first member for
 * grouped achievements.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrizePanel : ViewPanel
{
	private class AchieveAllData
	{
		public AchieveData achieveData;
		public rpc.Achievement achievement;
		
		public AchieveAllData(AchieveData achieveData, rpc.Achievement achievement)
		{
			this.achieveData = achieveData;
			this.achievement = achievement;
		}
	}
	
	public UILabel Title;
	public UIScrollView PrizeView;
	public UIGrid PrizeGrid;
	public GameObject prizeCell;

	private Dictionary<int, GameObject> contents;
	private int curPrizeId;
	/// <summary>
	/// The panel and object hidden on open and restored on close. Static, so a later open with no
	/// arguments reuses them.
	/// </summary>
	private static ePanelType backPanelType;
	private static GameObject backGo;

	/// <summary>
	/// Activity achievements by id, built from the cache. Used as the fallback state when the
	/// server has sent no entry.
	/// </summary>
	private static Dictionary<int, AchieveData> localPrizeDict;
	private static Dictionary<int, rpc.Achievement> remotePrizeDict;
	
	/// <summary>
	/// Passing UnknownPanel or null keeps the earlier back panel or object.
	/// </summary>
	public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, GameObject go = null)
	{
		backPanelType = panelType == ePanelType.UnknownPanel ? backPanelType : panelType;
		backGo = go != null ? go : backGo;
		
		if (localPrizeDict == null)
		{
			localPrizeDict = new Dictionary<int, AchieveData>();
			foreach (var ad in AchievementCache.instance.Datas.Values)
			{
				if (ad.m_AchieveSpecies == rpc.AchievementSpecies.AMS_Activitie)
				{
					localPrizeDict.Add(ad.m_AchieveID, ad);
				}
			}
		}

		// With no server data yet, it sends the request and shows a loading layer. Otherwise it
		// opens straight away with the cached data.
		if (remotePrizeDict == null)
		{
			GameClient.instance.OnProtocol_C2S_OpenServiceActivities();
			ShieldingPanel.ShowLoadingLayer(true);
		}
		else
		{
			DoOpenPanel(null);
		}
	}
	
	/// <summary>
	/// A null list keeps the current remote dictionary; a non-null list replaces it. Duplicate ids
	/// in the list make Add throw.
	/// </summary>
	public static void DoOpenPanel(List<rpc.Achievement> list)
	{
		if (list != null)
		{
			remotePrizeDict = new Dictionary<int, rpc.Achievement>();
			for (int i = 0; i < list.Count; i++)
			{
				remotePrizeDict.Add(list[i].AchieveID, list[i]);
			}
		}
		
		ShieldingPanel.ShowLoadingLayer(false);
		UIManager.Instance.SetPanelActive(backPanelType, false);
		backGo.SetActive(false);
		PrizePanel panel	= UIManager.Instance.ShowPanel(ePanelType.PrizePanel) as PrizePanel;
		panel.Init();
	}
	
	/// <summary>
	/// Ignored until the panel has fetched server data.
	/// </summary>
	public static void ModifyPrize(rpc.Achievement achievement)
	{
		if (remotePrizeDict != null)
		{
			remotePrizeDict[achievement.AchieveID] = achievement;
			PrizePanel panel = UIManager.Instance.GetPanel(ePanelType.PrizePanel) as PrizePanel;
			if (panel != null)
			{
				panel.UpdateElement(achievement);
			}

			//检查点击领取后，后端数据是否为全部完成
			var isAllComplete = true;
			// Every local achievement must be neither claimable nor unfinished. Any CanGot or
			// CanotGot state blocks the flag.
			foreach (var achieveID in localPrizeDict.Keys)
			{
				var state = GetRewardState(achieveID);
				if (state == rpc.RewardState.RS_CanotGot || state == rpc.RewardState.RS_CanGot)
				{
					isAllComplete = false;
					break;
				}
			}

			if(isAllComplete)
			{
				if(AccountTaskValue.GetInstance().GetTaskValue(100,2) != 1)
				{
					AccountTaskValue.GetInstance().SetTaskValue(100,2,1);
				}
				MainPanel.isRefreshLeftMenu = true;
			}
		}
	}

	public static bool IsAllComplete()
	{
		return AccountTaskValue.GetInstance().GetTaskValue(100,2) == 1;
	}
	
	/// <summary>
	/// A server state overrides the cache default.
	/// </summary>
	private static rpc.RewardState GetRewardState(int achievementId)
	{
		if (remotePrizeDict.ContainsKey(achievementId))
		{
			return remotePrizeDict[achievementId].rewardstate;
		}
		else
		{
			return localPrizeDict[achievementId].m_RewardState;
		}
	}
	
	void Awake()
	{
		contents	= new Dictionary<int, GameObject>();
		prizeCell.SetActive(false);
	}
	
	private void Init()
	{
		InitPrizeArea();
	}
	
	/// <summary>
	/// Claimed prizes are skipped. Within a nonzero group, only the first unclaimed member in
	/// dictionary order gets a row.
	/// </summary>
	private void InitPrizeArea()
	{
		var tempList = new List<AchieveData>();
		foreach(var ad in localPrizeDict.Values)
		{
			tempList.Add(ad);
		}
		var groupIDList = new List<int>();
		var data = new List<AchieveAllData>();
		//选出需要显示的
		foreach (var achieveData in tempList)
		{
			if(remotePrizeDict.ContainsKey(achieveData.m_AchieveID))
			{
				if(remotePrizeDict[achieveData.m_AchieveID].rewardstate == rpc.RewardState.Rs_Got)
				{	//已领取
					continue;
				}
				else
				{
					if(achieveData.m_AchieveGroup != 0)
					{
						if(groupIDList.Contains(achieveData.m_AchieveGroup))
						{	//组ID重复
							continue;
						}
						else
						{
							groupIDList.Add(achieveData.m_AchieveGroup);
						}
					}
					data.Add(new AchieveAllData(achieveData, remotePrizeDict[achieveData.m_AchieveID]));
				}
			}
			else
			{
				if(achieveData.m_AchieveGroup != 0)
				{
					if(groupIDList.Contains(achieveData.m_AchieveGroup))
					{	//组ID重复
						continue;
					}
					else
					{
						groupIDList.Add(achieveData.m_AchieveGroup);
					}
				}
				data.Add(new AchieveAllData(achieveData, null));
			}
		}

		//排序
		data.Sort(delegate(AchieveAllData a, AchieveAllData b) {
			rpc.RewardState ras = a.achieveData.m_RewardState;
			rpc.RewardState rbs = b.achieveData.m_RewardState;

			if (a.achievement != null) ras = a.achievement.rewardstate;
			if (b.achievement != null) rbs = b.achievement.rewardstate;
			
			if (ras == rbs)
			{
				return 0;
			}
			else if (ras == rpc.RewardState.RS_CanGot)
			{
				return -1;
			}
			else if (ras == rpc.RewardState.RS_CanotGot && rbs == rpc.RewardState.Rs_Got)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		});

		//显示
		for (int i = 0; i < data.Count; ++i)
		{
			GameObject content				= NGUITools.AddChild(PrizeGrid.gameObject, prizeCell);
			content.SetActive(true);
			StorageData storageData		= content.GetComponent<StorageData>();
			var temp = data[i];
			if(temp.achievement != null)
			{
				storageData.setData(temp.achieveData, temp.achievement);
			}
			else
			{
				storageData.setData(temp.achieveData);
			}
			
			UIEventTrigger btn			= storageData.getRewardBtn.GetComponent<UIEventTrigger>();
			btn.onClick.Clear();
			// temp is declared inside the loop, so each button claims its own row's id.
			btn.onClick.Add(new EventDelegate(delegate(){
				GetPrize(temp.achieveData.m_AchieveID);
			}));

			if(temp.achieveData.m_AchieveGroup != 0)
			{
				// Grouped rows are keyed by the group's sub id 1 member, so UpdateElement can find
				// the row whichever member is shown.
				var achievement	= AchievementCache.instance.GroupDatas[temp.achieveData.m_AchieveGroup][1];//找到组第一个成就
				contents.Add(achievement.m_AchieveID, content);
			}
			else
			{
				contents.Add(temp.achieveData.m_AchieveID, content);
			}
		}
		
		PrizeView.ResetPosition();
	}
	
	private void GetPrize(int id)
	{
		// Sends nothing unless the server reports the prize as claimable. curPrizeId is kept for
		// DoGetPrize's reward display.
		if (remotePrizeDict.ContainsKey(id) && remotePrizeDict[id].rewardstate == rpc.RewardState.RS_CanGot)
		{
			curPrizeId = id;
			GameClient.instance.OnProtocol_C2S_GetActivitieRewards(id);
			ShieldingPanel.ShowLoadingLayer(true);
		}
	}
	
	public void DoGetPrize(rpc.S2C_GetActivitieRewards msg)
	{
		ShieldingPanel.ShowLoadingLayer(false);
		// Other results only remove the loading layer.
		switch (msg.result)
		{
			case rpc.EGetRewardResult.EGR_Ok:
				AchievementRewardManager.Instance.m_AchieveID = curPrizeId;
				AchievementRewardManager.Instance.ShowReward();
				break;
			case rpc.EGetRewardResult.EGR_BagFreeNotEnough:
				MsgPopPanel.PopMsg(Language.Lang(1570791));
				break;
			case rpc.EGetRewardResult.EGR_RoleBagNotEnough:
				MsgPopPanel.PopMsg(Language.Lang(1570790));
				break;
			case rpc.EGetRewardResult.EGR_MoneyLimit:
				rpc.CurrencyType currencyType = (rpc.CurrencyType)msg.currencyType;
				MsgPopPanel.PopMsg(Language.Lang(1570776, ConstantManager.Instance.mCurrencyName[currencyType]));
				break;
		}
	}
	
	/// <summary>
	/// After a group member is claimed, the group's row moves on to the next sub id when that member
	/// is an event prize, and its button is rebound to claim that id. Otherwise the row is
	/// refreshed with the changed achievement.
	/// </summary>
	private void UpdateElement(rpc.Achievement achievement)
	{
		var tempAchieve1 = localPrizeDict[achievement.AchieveID];
		var tempID		= achievement.AchieveID;
		if(tempAchieve1.m_AchieveGroup != 0)
		{
			var achievement1	= AchievementCache.instance.GroupDatas[tempAchieve1.m_AchieveGroup][1];//找到组第一个成就
			tempID		= achievement1.m_AchieveID;
			// The next member in the group. For example, claiming sub 2 looks for sub 3.
			var subid	= tempAchieve1.m_AchieveGroupSubId + 1;
			if(achievement.rewardstate == rpc.RewardState.Rs_Got && AchievementCache.instance.GroupDatas[tempAchieve1.m_AchieveGroup].ContainsKey(subid))
			{
				var tempAchieve2 = AchievementCache.instance.GroupDatas[tempAchieve1.m_AchieveGroup][subid];
				if(localPrizeDict.ContainsKey(tempAchieve2.m_AchieveID))
				{
					var content1 = contents[achievement1.m_AchieveID];
					var tempData		= content1.GetComponent<StorageData>();
					var btn			= tempData.getRewardBtn.GetComponent<UIEventTrigger>();
					btn.onClick.Clear();
					btn.onClick.Add(new EventDelegate(delegate(){
						GetPrize(tempAchieve2.m_AchieveID);
					}));
					if(remotePrizeDict.ContainsKey(tempAchieve2.m_AchieveID))
					{
						tempData.setData(tempAchieve2, remotePrizeDict[tempAchieve2.m_AchieveID]);
					}
					else
					{
						tempData.setData(tempAchieve2);
					}
					return;
				}
			}
		}
		
		// Non-grouped prizes, and grouped ones with no next activity member, refresh the row in
		// place.
		GameObject content = contents[tempID];
		StorageData data		= content.GetComponent<StorageData>();
		data.setData(localPrizeDict[achievement.AchieveID], achievement);
	}
	
	public void OnClickClose()
	{
		UIManager.Instance.ClosePanel(ePanelType.PrizePanel);
		UIManager.Instance.SetPanelActive(backPanelType, true);
		Util.ShowGameObject(backGo);
		
		// Clearing these forces a fresh cache build and server request on the next OpenPanel.
		localPrizeDict = null;
		remotePrizeDict = null;
	}
}
