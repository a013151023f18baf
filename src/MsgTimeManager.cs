/*
 * A lazily created singleton that limits how often messages can be sent, using a countdown in
 * seconds. A one-second System.Timers.Timer decrements the remaining interval. When the count
 * drops below zero, the tick clamps it to 0, stops the timer and sets CanSendMessage back to true.
 * Apart from the public setter, that tick is the only place that sets it true. ResetTimer restarts
 * the count from GlobalSetting's TeamMateMsgSendInterval. OpenTimer resumes the count without
 * resetting it.
 */
using System.Timers;

/// <summary>
/// 消息计时器
/// </summary>
public class MsgTimeManager
{
    private static MsgTimeManager _instance;
    /// <summary>
    /// 服务器定义的两次发送消息至少间隔的时间
    /// </summary>
    private int _sendTimeInterval;
    /// <summary>
    /// 用来计算时间，控制显示的计时器
    /// </summary>
    private System.Timers.Timer timerShowMessage;
    /// <summary>
    /// 用来计算时间，控制发送的计时器
    /// </summary>
    private System.Timers.Timer timerSendMessage;
    /// <summary>
    /// 能否发送消息
    /// </summary>
    private bool canSendMessage;

    private MsgTimeManager()
    {
        _sendTimeInterval = GlobalSetting.Instance.TeamMateMsgSendInterval;
        timerSendMessage = new Timer(1000);
        timerSendMessage.Elapsed += new ElapsedEventHandler(SendMessage);
        timerSendMessage.Start();
        // Calling Start and then setting Enabled to false leaves the timer stopped until
        // ResetTimer or OpenTimer enables it. Sending is allowed from the start.
        timerSendMessage.Enabled = false;
        canSendMessage = true;
    }


    public static MsgTimeManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MsgTimeManager();
            }
            return _instance;
        }
    }
    /// <summary>
    /// 发送消息的时间控制
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SendMessage(object sender, ElapsedEventArgs e)
    {
        // With an interval of 3, the ticks read 2, 1, 0 and -1. The fourth tick clamps the count
        // to 0, disables the timer and allows sending again, so the wait is one tick longer than
        // the setting.
        _sendTimeInterval--;
        if (_sendTimeInterval < 0)
        {
            _sendTimeInterval = 0;
            timerSendMessage.Enabled = false;
            canSendMessage = true;
        }
    }
    /// <summary>
    /// 能否发送消息
    /// </summary>
    public bool CanSendMessage
    {
        get { return canSendMessage; }
        set { canSendMessage = value; }
    }
    /// <summary>
    /// 距可发送消息剩余时间
    /// </summary>
    public int SendTimeInterval
    {
        get { return _sendTimeInterval; }
    }
    /// <summary>
    /// 重置计时器
    /// </summary>
    public void ResetTimer()
    {
        if (!timerSendMessage.Enabled)
        {
            timerSendMessage.Enabled = true;
        }
        // The count goes back to the full setting even in the middle of a countdown.
        _sendTimeInterval = GlobalSetting.Instance.TeamMateMsgSendInterval;
    }
    /// <summary>
    /// 开启计时器
    /// </summary>
    public void OpenTimer()
    {
        if (!timerSendMessage.Enabled)
        {
            timerSendMessage.Enabled = true;
        }
    }
}
