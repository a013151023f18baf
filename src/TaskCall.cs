/*
 * Keeps the client's task state in one shared instance and exchanges task messages with the
 * server. The notify, accept and completion handlers store ids from server messages and refresh
 * the main panel when it is active, while AcceptTask and FinishedTask send the matching requests.
 * OpenPanel finishes a task whose goal is opening a given panel.
 */
using UnityEngine;
using CydaVik;
using rpc;


public class TaskCall
{

    /// <summary>
    /// Set when the server confirms an accepted task; nothing here clears it.
    /// </summary>
    public bool NewTask = false;
    private static TaskCall mInstance = null;
    public TaskNotify task = new TaskNotify();
    
    /// <summary>
    /// Cleared while an automatic accept request is outstanding, and set again by the next notify.
    /// </summary>
    public bool canAcceptTask = true;
    
    private TaskCall() { }
    public int curTaskID = -1;
    public int nowTaskID = -1;  
    public int notAcceptTask = -1;
 
    
    public static TaskCall Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new TaskCall();
            return mInstance;
        }
    }


    public void AcceptTask(int taskID)
    {
        C2S_AcceptTask msg = new C2S_AcceptTask();
        msg.mTaskID = taskID;
        UnityNetWork.instance.SendRPC<C2S_AcceptTask>(msg);
    }


    public bool checkTaskIsOver(int taskID)  
      {
        int taskid = task.mTaskID;;
        // A task counts as over when the current task id is greater than the one asked about, so
        // ids are treated as increasing.
        if (taskid > taskID) 
         return true;
         return false;
    } 
    
    public void OnTaskNotify(object o)
    {
        S2C_TaskNotify retMsg = (S2C_TaskNotify)o;

        this.task.mTaskID = retMsg.mTaskID;
        this.task.mMessage = retMsg.message;
        this.task.taskCompleted = retMsg.taskCompleted;

        canAcceptTask = true;
        if(UIManager.Instance.GetPanelActive(ePanelType.MainPanel))
        {
            MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
            mainPanel.SetTask();
            // A completed task triggers an accept request for the same id, but only while the main
            // panel is active.
            if (task.taskCompleted )
		    {
                canAcceptTask = false;
			    AcceptTask(task.mTaskID);
		    }      
     }
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.None,eGuideTriggerType.AcceptTask);   

     }

    /// <summary>
    /// 请求 时候的返回。
    /// </summary>
    /// <param name="o"></param>
    public void OnNotAcceptTask(object o)
    {
        S2C_SendNotAcceptTask retMsg = (S2C_SendNotAcceptTask)o;

        this.notAcceptTask = retMsg.taskID;

        // The id is passed on to the panel only when it is above the highest id in the task cache;
        // otherwise it is just logged.
        if (notAcceptTask > TaskCache.instance.GetMaxTaskID())
        {
            if (UIManager.Instance.GetPanelActive(ePanelType.MainPanel))
            {
                MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
                mainPanel.SetTask();
            }
        }
        else
        {
            Debug.Log("任务ID有错");
        }
  }

    
    public void OnAcceptTask(object o)
    {

        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.None, eGuideTriggerType.AcceptTask);        
        S2C_AcceptTask retMsg = (S2C_AcceptTask)o;
        NewTask = true;
        nowTaskID = retMsg.mTaskID;
        TaskData data = TaskCache.instance.GetTaskData(retMsg.mTaskID);
        // Dungeon tasks also set the static battle flag, and set the panel's icon flag when the
        // panel exists.
        if(data!=null && data.operationID == TaskOperationID.TASK_FINISH_DUNGEON)
        {
            MainPanel.NewBattleTask = true;
            if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
            {
                ((MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel)).NewBattleTaskIcon = true;
            }
        }
    }

    public void OnNotifyTaskCompleted(object o)
    {
        S2C_NotifyTaskCompleted retMsg = (S2C_NotifyTaskCompleted)o;

        this.curTaskID = retMsg.mTaskID;
    }

    public void FinishedTask(int taskID)
    {
        C2S_FinishedTask msg = new C2S_FinishedTask();
        msg.mTaskID = taskID;
        UnityNetWork.instance.SendRPC<C2S_FinishedTask>(msg);
    }

    public void OpenPanel(ePanelType panelType)
    {
        TaskData data = TaskCache.instance.GetTaskData(task.mTaskID);
        if (data != null && data.operationID == TaskOperationID.TASK_OPEN_PANEL)
        {
            // Finishes the current task only when its operation is opening a panel and the opened
            // panel matches its parameter.
            if( panelType == data.OperationParam)
            {
                FinishedTask(data.taskId);
            }
        }
    }
}
