/*
 * Keeps the account-scoped task values as a singleton on top of the shared TaskValue table. Server
 * pushes for one task and full AccountProtoDB snapshots write into that table, and each stored
 * entry raises onHandleS2C with its packed key split back into group and id. Local changes that
 * the config marks for sync go back to the server as C2S_AccountTaskValue.
 */
using rpc;
public class AccountTaskValue : TaskValue {

	static AccountTaskValue m_Instance = new AccountTaskValue();
	public static AccountTaskValue GetInstance()
	{
	    return m_Instance;
	}

	static public event OnHandleS2C onHandleS2C;

	public override void HandleS2C(object o)
	{
		S2C_AccountTaskValue t = (S2C_AccountTaskValue)o;
		// The indexer overwrites an existing entry, so repeated pushes for one task just update
		// it.
		m_Tasks[t.task.task_id] = t.task.task_value;
        if (onHandleS2C != null)
        {
            int group = 0;
            int id = 0;
            ToGroupAndId(t.task.task_id, out group, out id);
            onHandleS2C(group, id, t.task.task_value);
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

		AccountProtoDB db = (AccountProtoDB)protoData;
		foreach (var item in db.tasks) {
			// Dictionary.Add throws if the snapshot carries the same task_id twice.
			m_Tasks.Add(item.task_id, item.task_value);
            if (onHandleS2C != null)
            {
                int group = 0;
                int id = 0;
                ToGroupAndId(item.task_id, out group, out id);
                onHandleS2C(group, id, item.task_value);
            }
		}

	}

	protected override void C2S(int key, int value)
	{
		C2S_AccountTaskValue msg = new C2S_AccountTaskValue();
		msg.task = new rpc.TaskValue();
		msg.task.task_id = key;
		msg.task.task_value = value;
		CydaVik.UnityNetWork.instance.SendRPC<C2S_AccountTaskValue>(msg);
	}
}
