using System.Collections.Generic;

/// <summary>
/// 任务数据
/// </summary>
public class TaskCache
{
	private static TaskCache mInstance;
	private Dictionary<int, TaskData> datas = new Dictionary<int, TaskData>();

	public static TaskCache instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new TaskCache();
			return mInstance;
		}
	}

	/// <summary>
	/// First line is a header; blank rows are skipped and a repeated id keeps the last row.
	/// </summary>
	public void Parse(string text)
	{
		string[] strs = text.Split('\n');
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i].Trim().Length == 0)
				continue;
			TaskData data = TaskData.NewData(strs[i].TrimEnd('\r'));
			if (data != null)
				datas[data.taskId] = data;
		}
	}

	public TaskData GetTaskData(int id)
	{
		TaskData data;
		datas.TryGetValue(id, out data);
		return data;
	}

	/// <summary>
	/// The dungeon the task leads to, 0 for an unknown task.
	/// </summary>
	public int GetDungeonId(int taskId)
	{
		TaskData data = GetTaskData(taskId);
		return data != null ? data.DungeonID : 0;
	}

	/// <summary>
	/// The story event the task plays, 0 for an unknown task.
	/// </summary>
	public int GetEventID(int taskId)
	{
		TaskData data = GetTaskData(taskId);
		return data != null ? data.eventID : 0;
	}

	public int GetMaxTaskID()
	{
		int max = 0;
		foreach (int id in datas.Keys)
		{
			if (id > max)
				max = id;
		}
		return max;
	}
}
