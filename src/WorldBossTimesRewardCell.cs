/*
 * One row of the world boss reward list: Init fills its labels and clones a reward template for
 * each entry, SetStatus shows exactly one of claimed, claimable or in progress, and a click on the
 * Get button raises onRewardGet with this cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldBossTimesRewardCell : MonoBehaviour
{
    public int index;
    public UILabel title;
    public UILabel content;
    public UILabel progress;
    public UIButton rewardUnderway;
    public UIButton rewardGet;
    public GameObject rewardGetted;
    public GameObject rewardRoot;
    public UIGrid rewardGrid;
    public GameObject rewardCell;

    private int m_Target;
    public event Action<WorldBossTimesRewardCell> onRewardGet;

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor; it looks up child
    /// objects by fixed paths and binds the Get click, replacing any earlier handler.
    /// </summary>
    void Reset()
    {
        title = transform.FindComponent<UILabel>("TitleBg/Title");
        content = transform.FindComponent<UILabel>("Content");
        progress = transform.FindComponent<UILabel>("Progress");
        rewardGet = transform.FindComponent<UIButton>("Get");
        rewardUnderway = transform.FindComponent<UIButton>("Underway");
        rewardGetted = transform.Find("Getted").gameObject;
        rewardRoot = transform.Find("Reward").gameObject;
        rewardGrid = rewardRoot.GetComponent<UIGrid>();
        rewardCell = transform.Find("Reward/Cell").gameObject;

        EventDelegate.Set(rewardGet.onClick, OnRewardGet);
    }

    public void Init(int index, string title, string content, int curr, int target, bool getted, List<rpc.RewardObject> rewards)
    {
        this.index = index;
        this.title.text = title;
        this.content.text = content;

        m_Target = target;
        SetStatus(curr, getted);

        foreach (var ach in rewards)
        {
            // Each call adds new clones without removing earlier ones; clones are activated
            // explicitly because the template is hidden after the first Init.
            var go = NGUITools.AddChild(rewardRoot, rewardCell);
            go.SetActive(true);
            var item = go.GetComponent<RewardData>();
            item.SetData(ach);
        }
        rewardGrid.Reposition();
        rewardCell.SetActive(false);
    }

    public void SetStatus(int curr, bool getted)
    {
        // All four indicators are hidden first so that only the chosen state stays visible; a
        // claimed row shows no progress.
        rewardGetted.SetActive(false);
        rewardGet.gameObject.SetActive(false);
        rewardUnderway.gameObject.SetActive(false);
        progress.gameObject.SetActive(false);

        if (getted)
        {
            rewardGetted.SetActive(true);
        }
        else
        {
            // Progress is clamped at the target: curr 7 with target 5 shows 5/5 and the Get
            // button, while curr 3 shows 3/5 and Underway.
            if (curr >= m_Target)
            {
                progress.text = m_Target + "/" + m_Target;
                progress.gameObject.SetActive(true);
                rewardGet.gameObject.SetActive(true);
            }
            else
            {
                progress.text = curr + "/" + m_Target;
                progress.gameObject.SetActive(true);
                rewardUnderway.gameObject.SetActive(true);
            }
        }
    }

    private void OnRewardGet()
    {
        if (onRewardGet != null)
            onRewardGet(this);
    }
}
