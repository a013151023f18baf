/*
 * One reward row of the growth-plan activity, with up to four reward slots, two labels and a claim
 * button. Awake binds the button, slots and labels by child name, so RegGetButtonEvent and
 * UpdateButtonStatus work only after it has run. CheckCondition decides whether the award can be
 * claimed by combining awardType and reqValue with the LTG_GrowPlan task values. A click sends a
 * harvest request, and the matching reply refreshes the button.
 */
using CydaVik;
using rpc;
using UnityEngine;

public class GrowRewardItem : MonoBehaviour
{
    [HideInInspector]
    public int activityId;
    [HideInInspector]
    public int awardId;
    private UIButton getButton;
    [HideInInspector]
    public int reqValue;
    [HideInInspector]
    public int awardType;

    [HideInInspector]
    public const int N_REWARD = 4;
    public RewardData[] rewardDatas = new RewardData[N_REWARD];
    [HideInInspector]
    public UILabel[] lables = new UILabel[2];

    const int DoNotGetted = 1571116;
    const int UnGetted = 1571116;
    const int Getted = 1570876;

    /// <summary>
    /// Shows the first value slots and hides the rest up to index 3, so a value of 3 shows items/0
    /// to items/2 and hides items/3.
    /// </summary>
    public int rewardCount
    {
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
        // Key 31 of LTG_GrowPlan is read as buyId. A value of 0 selects the DoNotGetted text
        // whatever the award state.
        int buyId = AccountTaskValue.GetInstance().GetTaskValue((int)eTaskValueGroup.LTG_GrowPlan, 31);
        int awardStatus = AccountTaskValue.GetInstance().GetTaskValue((int)eTaskValueGroup.LTG_GrowPlan, awardId);
        if (CheckCondition())
        {
            getButton.isEnabled = true;
        }
        else
        {
            getButton.isEnabled = false;
        }

        UILabel l = UnityEngineExtension.FindComponent<UILabel>(getButton.transform, "Label");
        if (buyId == 0)
        {
            if (awardStatus == (int)eGrowType.eNoGet)
            {
                l.text = Language.Lang(DoNotGetted);
            }
            else
            {
                l.text = Language.Lang(DoNotGetted);
            }
        }
        else
        {
            // Once buyId is nonzero, the text follows the award state: eNoGet shows UnGetted, and
            // any other state shows Getted.
            if (awardStatus == (int)eGrowType.eNoGet)
            {
                l.text = Language.Lang(UnGetted);
            }
            else
            {
                l.text = Language.Lang(Getted);
            }
        }
    }

    private bool CheckCondition()
    {
        int buyId = AccountTaskValue.GetInstance().GetTaskValue((int)eTaskValueGroup.LTG_GrowPlan, 31);
        int awardStatus = AccountTaskValue.GetInstance().GetTaskValue((int)eTaskValueGroup.LTG_GrowPlan, awardId);

        // A level award needs the main role at or above reqValue, buyId above 0 and status 0.
        // Example with reqValue 30, buyId 1 and status 0: level 35 gives true, and level 29 gives
        // false.
        if (awardType == 0)//the award of require level
        {
            Player playerTemp = Account.instance.mPlayer;
            Role mainRole = playerTemp.getMainRole();
            if (mainRole.mLevel >= reqValue)
            {
                if (buyId > 0 && awardStatus == 0)
                {
                    return true;
                }
            }
        }
        else if (awardType == 1)//the award of net ten purchase
        {
            // A purchase-count award compares ActivityGrowReward's buyCount with reqValue and
            // needs status 0, with no buyId check.
            if (ActivityGrowReward.instance.buyCount >= reqValue)
            {
                if (awardStatus == 0)
                {
                    return true;
                }
            }
        }
        // Any other awardType is never claimable.
        return false;
    }

    private void GetAward()
    {
        ShieldingPanel.ShowLoadingLayer(true);
        C2S_ActivityHarvestAward request = new C2S_ActivityHarvestAward();
        request.m_Id = activityId;
        request.m_awardId = awardId;
        UnityNetWork.instance.SendRPC<C2S_ActivityHarvestAward>(request);
    }

    private void OnRecvActivityHarvestAward(S2C_ActivityHarvestAward msg)
    {
        // Each enabled row is subscribed, so only the row matching both ids clears the loading
        // layer and refreshes.
        if (msg.m_awardId != awardId || msg.m_Id != activityId)
            return;

        ShieldingPanel.ShowLoadingLayer(false);
        UpdateButtonStatus();
    }

    private void Awake()
    {
        getButton = UnityEngineExtension.FindComponent<UIButton>(transform, "Get");

        for (int i = 0; i < rewardDatas.Length; i++)
            rewardDatas[i] = UnityEngineExtension.FindComponent<RewardData>(transform, "items/" + i);

        for (int i = 0; i < lables.Length; i++)
        {
            // The labels come from the children Label0 and Label1.
            lables[i] = UnityEngineExtension.FindComponent<UILabel>(transform, "Label" + i);
        }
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
