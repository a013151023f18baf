/*
 * A lane that queues barrage texts and spawns Barrage children from the mBarrage prefab.
 * addBarrageText clears canAddBarrage, which Update sets again only once no barrage is live.
 * Update then spawns the head of the queue each frame while the flag holds. Each spawned barrage
 * calls back Finished to be destroyed and ShowNext to spawn the next queued text.
 */
using UnityEngine;
using System.Collections.Generic;

public class Runway : MonoBehaviour
{
    public GameObject mBarrage;
    public List<Barrage> mBarrageList = new List<Barrage>();
    public List<BarrageManager.BarrageInfo> mBarrageTextList = new List<BarrageManager.BarrageInfo>();
    public bool canAddBarrage = true;
    public void Finished(Barrage barrage)
    {
        Destroy(barrage.transform.gameObject);
        mBarrageList.Remove(barrage);
    }

    public void FinishAll()
    {
        // Only live barrages are destroyed. Queued texts remain, so Update can still spawn them.
        foreach (Barrage b in mBarrageList)
        {
            Destroy(b.transform.gameObject);
        }
        mBarrageList.Clear();
    }

    /// <summary>
    /// True only when nothing is live and nothing is queued.
    /// </summary>
    public bool NoBarrage()
    {
        if (mBarrageList.Count <= 0 && mBarrageTextList.Count <= 0)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// The index is ignored. It spawns the next queued text, if any.
    /// </summary>
    public void ShowNext(int index)
    {
        ShowBarrage();
    }


    void Update()
    {
        if (mBarrageList.Count <= 0 && !canAddBarrage)
        {
            canAddBarrage = true;
        }
        if (mBarrageTextList.Count > 0 && canAddBarrage)
        {
            ShowBarrage();

        }
    }

    public void addBarrageText(string text, int caption = 0)
    {
        mBarrageTextList.Add(new BarrageManager.BarrageInfo() { caption = caption, barrageMsg = text });
        // Blocks Update from spawning until the lane has no live barrage.
        canAddBarrage = false;
    }

    /// <summary>
    /// Spawns only when the lane is idle but texts are waiting.
    /// </summary>
    public void hasShowBarrage()
    {
        if (mBarrageTextList.Count > 0 && mBarrageList.Count <= 0)
        {
            ShowBarrage();
        }
    }

    public void ShowBarrage()
    {
        if (mBarrageTextList.Count > 0)
        {
            GameObject o = Instantiate(mBarrage) as GameObject;
            o.transform.parent = transform;
            o.transform.localScale = Vector3.one;
            Barrage bg = o.GetComponent<Barrage>();
            bg.SetBarrageInfo(mBarrageTextList[0].caption, mBarrageTextList[0].barrageMsg);
            bg.initPos();
            bg.onFinished = Finished;
            bg.onShowNext = ShowNext;
            bg.mEnable = true;
            mBarrageList.Add(bg);
            // Position in mBarrageList at spawn time, for example 0 when the lane was empty.
            bg.index = mBarrageList.IndexOf(bg);
            mBarrageTextList.RemoveAt(0);
        }
    }
}
