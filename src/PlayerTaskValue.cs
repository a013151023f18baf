/*
 * Keeps the player-scoped task values as a singleton, using the same key table as the account
 * version. A single push updates one entry and raises onHandleS2C. A PlayerProtoDB snapshot
 * replaces the whole table without raising the event.
 */
using rpc;
public class PlayerTaskValue : TaskValue {

	static PlayerTaskValue m_Instance = new PlayerTaskValue();
		public static PlayerTaskValue GetInstance()
    {
        return m_Instance;
    }

	public override void HandleS2C(object o)
	{
		S2C_PlayerTaskValue t = (S2C_PlayerTaskValue)o;
		m_Tasks[t.task.task_id] = t.task.task_value;
		if (onHandleS2C != null) {
			int group = 0;
			int id = 0;
			ToGroupAndId (t.task.task_id, out group, out id);
			onHandleS2C (group, id, t.task.task_value);
		}
	}
	
	public override void HandleS2CList(object protoData)
	{
		// Clearing comes before the null check, so a null snapshot leaves the table empty.
		m_Tasks.Clear();
		
		if(protoData == null)
		{
			return;
		}
		
		PlayerProtoDB db = (PlayerProtoDB)protoData;
		foreach (var item in db.tasks) {
			m_Tasks.Add(item.task_id, item.task_value);
		}
		
	}

	/// <summary>
	/// This static event belongs to this class alone, so subscribers here never hear account-task
	/// updates.
	/// </summary>
	static public event OnHandleS2C onHandleS2C;

	protected override void C2S(int key, int value)
	{
		C2S_PlayerTaskValue msg = new C2S_PlayerTaskValue();
		msg.task = new rpc.TaskValue();
		msg.task.task_id = key;
		msg.task.task_value = value;
		CydaVik.UnityNetWork.instance.SendRPC<C2S_PlayerTaskValue>(msg);
	}
}
