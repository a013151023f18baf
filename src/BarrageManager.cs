/*
 * Shared queue of pending barrage texts that BarragePanel consumes from the front. DealMsg turns
 * incoming server text messages into queue entries.
 */
using rpc;
using System.Collections.Generic;

public class BarrageManager {

    public struct BarrageInfo
    {
        public int caption;
        public string barrageMsg;
    }

    /// <summary>
    /// Created eagerly, so Instance is never null.
    /// </summary>
    private static BarrageManager m_Instance = new BarrageManager();
    public static BarrageManager Instance
    {
        get
        {
            return m_Instance; 
        }
    }

    private List<BarrageInfo> m_BarrageTextList = new List<BarrageInfo>();

    public void Clear()
    {
        m_BarrageTextList.Clear();
    }

    /// <summary>
    /// Returns the live list itself. The panel reads and removes entries directly through it.
    /// </summary>
    public List<BarrageInfo> GetBarrageTextList()
    {
        return m_BarrageTextList;
    }

    public void AddBarrageText(string text,int caption = 1)
    {
        m_BarrageTextList.Add(new BarrageInfo()
            {
                caption = caption,
                barrageMsg = text
            });
    }

    /// <summary>
    /// Ordinary barrage text is queued once with caption 1. The extended tab is queued five times
    /// with caption 2. Any other tab is ignored.
    /// </summary>
    public static void DealMsg(rpc.S2C_SendText msg)
    {
        if (msg.tab == SendTextTabType.STTT_Barrage)
        {
            m_Instance.AddBarrageText(OnS2C_SendText.ToString(msg));
        }
        else if (msg.tab == SendTextTabType.STTT_BarrageEx)
        {
            string text = OnS2C_SendText.ToString(msg);
            for (int i = 0; i < 5; i++)
            {
                m_Instance.AddBarrageText(text,2);
            }
        }
    }

}
