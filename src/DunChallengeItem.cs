/*
 * One claim row of a dungeon-challenge activity, with up to four reward slots, a progress label
 * and a claim button that follows the LTG_TowerAward task value for its award id. The owner sets
 * the public ids and counters, then calls RegGetButtonEvent, UpdateButtonStatus and
 * UpdateLabelName. A click sends a harvest request. While enabled, the row listens for harvest
 * replies, and only the reply matching its activity and award refreshes it and hides the loading
 * layer.
 */
using CydaVik;
using rpc;
using UnityEngine;

public class DunChallengeItem : MonoBehaviour
{
    [HideInInspector]
    public int activityId;
    [HideInInspector]
    public int awardId;
    [HideInInspector]
    public int chapterId;
    [HideInInspector]
    public int curNum;
    [HideInInspector]
    public int numLimit;
    [HideInInspector]
    public int numLimitAhead;
    public UIButton getButton;

    [HideInInspector]
    public const int N_REWARD = 4;
    /// <summary>
    /// Bound in Awake to the children items/0 to items/3.
    /// </summary>
    public RewardData[] rewardDatas = new RewardData[N_REWARD];
    public UILabel[] lables = new UILabel[2];
    public UISprite[] sprites = new UISprite[2];

    const int UnGetted = 1571116;
    const int Getted = 1570876;

    public int rewardCount
    {
        // Shows slots 0 to value-1 and hides the rest up to index 3, so a value of 2 shows items/0
        // and items/1. A value above N_REWARD indexes past the array.
        set
        {
            int i = 0;
            for (; i < value; i++)
            {
                rewardDatas[i].gameObject.SetActive(true);
            }
            for (; i < 4; i++)
            {
                rewardDatas[i].gameObject.SetActive(false);
            }
        }
    }

    public void RegGetButtonEvent()
    {
        EventDelegate.Set(getButton.onClick, new EventDelegate.Callback(GetAward));
    }

    public void UpdateButtonStatus()
    {
        var ret = AccountTaskValue.GetInstance().GetTaskValue((int)eTaskValueGroup.LTG_TowerAward, awardId);
        if (ret == (int)eDunChallengeState.NoGet || ret == (int)eDunChallengeState.CanGet)//这两种情况
        {
            getButton.isEnabled = true;
        }
        else  //两种情况：1 领取过的不能按 2 还不到领取条件不能按
        {
            getButton.isEnabled = false;
        }

        UILabel l = UnityEngineExtension.FindComponent<UILabel>(getButton.transform, "Label");
        // A claimed award hides the button and shows sprites[0]. Any other state shows the button
        // with the unclaimed text and hides both sprites.
        if (ret == (int)(eDunChallengeState.Getted))
        {
            NGUITools.SetActive(getButton.gameObject, false);
            NGUITools.SetActive(sprites[0].gameObject, true);
            NGUITools.SetActive(sprites[1].gameObject, false);
        }
        else
        {
            l.text = Language.Lang(UnGetted);
            NGUITools.SetActive(getButton.gameObject, true);
            NGUITools.SetActive(sprites[0].gameObject, false);
            NGUITools.SetActive(sprites[1].gameObject, false);
        }
    }

    public void UpdateLabelName()
    {
        Chapter chapter = LevelManager.Instance.GetChapterById(chapterId);
        if (chapter != null)
        {
            Area area = LevelManager.Instance.GetAreaByChapterId(chapterId);
            if (area != null)
            {
                // The title is the area name, a dash, then the chapter name, and it is set only
                // when both are found.
                lables[0].text = string.Format("{0}-{1}", Language.Lang(area.name_id), Language.Lang(chapter.name_id));
            }
        }

        // Progress counts toward numLimitAhead first, then toward numLimit. Example with ahead 5
        // and limit 10: curNum 3 gives (2, 5), and curNum 7 gives (3, 10).
        if (curNum < numLimitAhead)
        {
            lables[1].text = string.Format(Language.Lang(1000000955, (numLimitAhead - curNum), numLimitAhead));
        }
        else if (curNum < numLimit)
        {
            lables[1].text = string.Format(Language.Lang(1000000956, (numLimit - curNum), numLimit));
        }
        else
        {
            lables[1].text = string.Format(Language.Lang(1000000956, (numLimit - curNum), numLimit));
            var ret = AccountTaskValue.GetInstance().GetTaskValue((int)eTaskValueGroup.LTG_TowerAward, awardId);
            // At or past the limit, state 0 or claimed hides the button and shows sprites[1],
            // which overrides what UpdateButtonStatus set.
            if (ret == 0 || ret == (int)(eDunChallengeState.Getted))
            {
                NGUITools.SetActive(getButton.gameObject, false);
                NGUITools.SetActive(sprites[0].gameObject, false);
                NGUITools.SetActive(sprites[1].gameObject, true);
            }
        }
    }

    private void GetAward()
    {
        // The loading layer stays up until the matching harvest reply arrives.
        ShieldingPanel.ShowLoadingLayer(true);
        C2S_ActivityHarvestAward request = new C2S_ActivityHarvestAward();
        request.m_Id = activityId;
        request.m_awardId = awardId;
        UnityNetWork.instance.SendRPC<C2S_ActivityHarvestAward>(request);
    }

    private void OnRecvActivityHarvestAward(S2C_ActivityHarvestAward msg)
    {
        // Each enabled row is subscribed to the same event, so each one filters for its own award.
        if (msg.m_awardId != awardId || msg.m_Id != activityId)
            return;

        ShieldingPanel.ShowLoadingLayer(false);

        // The label update runs after the button update, so its sprite choice wins for finished
        // rows.
        UpdateButtonStatus();
        UpdateLabelName();
        // When ActivityDunChallenge reports nothing left to claim, key activityId + 1 in task
        // group 4 is set to 1 and activity 12's list flag is hidden.
        if (!ActivityDunChallenge.instance.UpdateNewFlag())
        {
            AccountTaskValue.GetInstance().SetTaskValue(4, activityId + 1, 1, true);
            ActivityListPanel.ShowNewFlag(12, false);
        }
    }

    private void Awake()
    {
        for (int i = 0; i < rewardDatas.Length; i++)
            rewardDatas[i] = UnityEngineExtension.FindComponent<RewardData>(transform, "items/" + i);
    }

    private void OnEnable()
    {
        ActivityManager.onRecvActivityHarvestAward += OnRecvActivityHarvestAward;
    }

    private void OnDisable()
    {
        ActivityManager.onRecvActivityHarvestAward -= OnRecvActivityHarvestAward;
    }
}
