using System;
using System.Collections.Generic;
using rpc;

/// <summary>
/// 活动：本地活动配置，和服务器发来的当前活动列表。
/// </summary>
public class ActivityManager
{
	private static ActivityManager m_Instance;
	public static ActivityManager Instance
	{
		get
		{
			if (m_Instance == null)
				m_Instance = new ActivityManager();
			return m_Instance;
		}
	}

	/// <summary>
	/// The running activities the server listed that have local config, in list order.
	/// </summary>
	public static List<ActivityItem> activityItemList = new List<ActivityItem>();
	public static event Action<S2C_ActivityHarvestAward> onRecvActivityHarvestAward;

	/// <summary>
	/// The main screen marks activities new until the list is closed with every activity seen.
	/// </summary>
	public bool newActivity = true;

	private Dictionary<int, ActivityData> m_Datas = new Dictionary<int, ActivityData>();

	/// <summary>
	/// First line is a header; blank rows are skipped and a repeated id keeps the last row.
	/// </summary>
	public void ParseData(string tData)
	{
		string[] lines = tData.Split('\n');
		for (int i = 1; i < lines.Length; i++)
		{
			ActivityData data = ActivityData.NewData(lines[i]);
			if (data != null)
				m_Datas[data.id] = data;
		}
	}

	/// <summary>
	/// Returns null for an activity without config.
	/// </summary>
	public ActivityData GetActivityData(int id)
	{
		ActivityData data;
		m_Datas.TryGetValue(id, out data);
		return data;
	}

	/// <summary>
	/// The listed activity of the id, or null when it is not running.
	/// </summary>
	public static ActivityItem GetActivityItem(int id)
	{
		foreach (ActivityItem item in activityItemList)
		{
			if (item.Id == id)
				return item;
		}
		return null;
	}

	public bool IsRun(int id)
	{
		return GetActivityItem(id) != null;
	}

	/// <summary>
	/// The server's answer to an award claim, handed to the pages listening.
	/// </summary>
	public static void OnRecvActivityHarvestAward(object o)
	{
		if (onRecvActivityHarvestAward != null)
			onRecvActivityHarvestAward((S2C_ActivityHarvestAward)o);
	}
}
