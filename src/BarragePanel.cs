/*
 * Hands queued barrage texts to the runway lanes. On each frame, while the queue has items and
 * distribution is allowed, an empty lane is preferred. When there is none, every lane that can
 * accept a text gets one. When no lane accepts, distribution pauses for 0.5 seconds before trying
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class BarragePanel : ViewPanel {

    public List<Runway> mRunwayList;

    /// <summary>
    /// False while the pause after a failed distribution is running.
    /// </summary>
    private bool CanDistribution = true;

    /// <summary>
    /// Remaining pause in seconds, restored to 0.5 each time the pause ends.
    /// </summary>
    private float deletime = 0.5f;

    public override void Open()
    {

    }

    void Update()
    {
        if (!CanDistribution)
        {
            deletime -= Time.deltaTime;
            if (deletime <= 0)
            {
                deletime = 0.5f;
                CanDistribution = true;
            }
        }

        if (BarrageManager.Instance.GetBarrageTextList().Count > 0 && CanDistribution)
        {
            Distribution();
        }
    }

    /// <summary>
    /// Drops every pending text and finishes all items on every lane.
    /// </summary>
    public void Finish()
    {
        BarrageManager.Instance.Clear();
        foreach (Runway var in mRunwayList)
        {
            var.FinishAll();
        }
    }

    /// <summary>
    /// The first loop places at most one text, on the first empty lane, and returns. The second
    /// loop can give one text to each accepting lane in the same call. CanDistribution stays false
    /// only when no lane is empty or accepting.
    /// </summary>
    public void Distribution()
    {
        //判断还有哪条弹幕没有在显示的，优先显示在空白的弹幕道上
        CanDistribution = false;
        for (int i = 0; i < mRunwayList.Count; i++)
        {

            if (mRunwayList[i].NoBarrage())
            {
                CanDistribution = true;
                if (BarrageManager.Instance.GetBarrageTextList().Count > 0)
                {
                    BarrageManager.BarrageInfo msg = BarrageManager.Instance.GetBarrageTextList()[0];
                    mRunwayList[i].addBarrageText(msg.barrageMsg, msg.caption);
                    // The entry is removed only after it has been handed to a lane, so an entry
                    // stays queued until a lane takes it.
                    BarrageManager.Instance.GetBarrageTextList().RemoveAt(0);
                    mRunwayList[i].hasShowBarrage();
                    return;
                }
            }
        }

        for (int i = 0; i < mRunwayList.Count; i++)
        {
            if ( mRunwayList[i].canAddBarrage)
            {
                CanDistribution = true;
                if (BarrageManager.Instance.GetBarrageTextList().Count > 0)
                {
                    BarrageManager.BarrageInfo msg = BarrageManager.Instance.GetBarrageTextList()[0];
                    mRunwayList[i].addBarrageText(msg.barrageMsg, msg.caption);
                    BarrageManager.Instance.GetBarrageTextList().RemoveAt(0);
                    mRunwayList[i].hasShowBarrage();
                }
            }
        }
    }
}
