/// <summary>
/// Task notification with id, completion flag and a message string.
/// </summary>
public struct TaskNotify
{
	public int mTaskID;
	public bool taskCompleted;
	public string mMessage;
}
