/*
 * Holds one guide loaded from table data. It stores the guide's trigger, the button it locks and
 * its ordered list of GuideStepData, and SetGuideTriggerType turns the table's trigger label into
 * eGuideTriggerType.
 */
using System.Collections.Generic;

public class GuideData
{
    //引导ID
    public int guideId;
    //引导触发类型
    public eGuideTriggerType guideTriggerType;
    //触发值(等级)
    public int triggerValue;
    //引导结束后是否返回主界面
    public bool isBackToMain;
    //锁住的按钮，锁住后只能点按这个按钮，引导结果后会解除锁定
    public string lockBtn;
    //锁住后到第几步自动解锁
    public int lockStep;
    //已完成的步骤
    public int finishedStepId;

    /// <summary>
    /// Starts empty, so a guide with no steps has a list with zero entries rather than null.
    /// </summary>
    public List<GuideStepData> stepList = new List<GuideStepData>();

    public void SetGuideTriggerType(string guideTriggerType)
    {
        // Labels must match exactly; an unmatched label falls to default and keeps whatever
        // trigger type was already set.
        switch(guideTriggerType)
        {
            case "接受任务触发":
                this.guideTriggerType = eGuideTriggerType.AcceptTask;
                break;
            case "进入关卡触发":
                this.guideTriggerType = eGuideTriggerType.EnterDungeon;
                break;
            case "通过关卡触发":
                this.guideTriggerType = eGuideTriggerType.FinishDungeon;
                break;
            case "通过竞技场触发":
                this.guideTriggerType = eGuideTriggerType.FinishArena;
                break;
            default:
                break;
        }
    }
}
