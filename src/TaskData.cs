/// <summary>
/// Builds a task definition from a tab-separated row by reading fixed column positions, with some
/// columns between them left unread.
/// </summary>
public class TaskData
{
	// Task value keys (group, id) the snowman activity reads.
	public static class eCategoryType { public const int SNOWMAN = 19; }
	/// <summary>
	/// Each key aliases a constant on SnowmanManager, so these values change whenever those do.
	/// </summary>
	public static class eValueId
	{
		public const int SNOWMAN_NEW = SnowmanManager.Snowman_Rule_New_Flag_Task_Id;
		public const int SNOWMAN_ATTACK_TIMES = SnowmanManager.Snowman_Attack_Times_Task_Id;
		public const int SNOWMAN_FINAL_AWARDS = SnowmanManager.Snowman_Now_Is_Best_Period_New_Flag_Task_Id;
		public const int SNOWMAN_ACTIVITY_OPEN = SnowmanManager.Snowman_Status;
	}

	public int taskId;//任务ID
	public int nameId;//任务名Txt编号
	public int descId;//描述Txt编号
	public int taskTargettxtId;//目标描述编号
	public TaskOperationID operationID;//要执行的操作ID
	public int taskTarget;//要执行的关联ID，根据操作ID的不同，传入的内容也不同

	public int taskNum;//要执行的次数

	public int DungeonID;//副本ID
	public ePanelType OperationParam;//模块面板Type
	public int eventID;//推送给目标玩家ID
	public int replaceTaskID;//图标跳转后需要替换的新任务
	public int guidID;//图标指向ID，固定UI面板时填写-1
	public ePanelType guidPanel;//图标指向指定界面ID

	/// <summary>
	/// Required columns use int.Parse and throw on bad input, while optional ones use TryParse and
	/// fall back to 0. Columns 5, 10, 11 and 15 are never read.
	/// </summary>
	public static TaskData NewData(string data)
	{
		TaskData d = new TaskData();
		string[] str_array = data.Split(new char[] { '\t' });
		int l = 0;
		d.taskId = int.Parse(str_array[0]);
		d.nameId = int.Parse(str_array[1]);
		d.descId = int.Parse(str_array[2]);
		d.taskTargettxtId = int.Parse(str_array[3]);
		d.operationID = (TaskOperationID)int.Parse(str_array[4]);
		int.TryParse(str_array[6],out d.taskTarget);
		d.taskNum = int.Parse(str_array[7]);

		int.TryParse(str_array[8],out d.DungeonID);
		// The panel column goes through a local, so a failed parse casts 0 to ePanelType.
		int.TryParse(str_array[9],out l);
		d.OperationParam = (ePanelType)l;
		int.TryParse(str_array[12],out d.eventID);
		int.TryParse(str_array[13],out d.replaceTaskID);
		d.guidID = int.Parse(str_array[14]);
		// The panel target in column 16 is read only when guidID is not -1; otherwise guidPanel
		// keeps its default.
		if(d.guidID != -1)
		{
			d.guidPanel = (ePanelType)int.Parse(str_array[16]);
		}
		return d;
	}
}
