/*
 * Connects the achievement screens to the server. The request methods send RPC messages. Each On*
 * handler receives a server reply as object, casts it to its message type, and updates
 * AchievementCache, any open panels and the badges. A reward claim runs through
 * GetAchievementReward and then OnGetAchievementReward, which hides the loading layer that
 * AchievementPanel showed before sending. OnModifyAchievementCanGotNum stores the claimable counts
 * in public fields that other screens read.
 */
using CydaVik;
using rpc;
using System;
using UnityEngine;

public class AchievementCall
{
    private static AchievementCall mInstance;
    public int CanGotNum;
    public int activitiesCanGotNum;
    public bool activitiesNewIcon;
    public int societyBattleCanGotNum;

    public AchievementCall()
    {
    }

    public void GetAchievementInfo()
    {
        // Send failures are logged, not rethrown, so a panel opening without data carries on; the
        // reply comes through OnGetAchievementInfo.
        try
        {
            C2S_GetAchievement request = new C2S_GetAchievement();
            UnityNetWork.instance.SendRPC<C2S_GetAchievement>(request);
        }
        catch (Exception exception)
        {
            Debug.LogException(exception);
        }
    }

    /// <summary>
    /// This only sends the claim, and the result comes back through OnGetAchievementReward. Unlike
    /// GetAchievementInfo, any exception from SendRPC reaches the caller.
    /// </summary>
    public void GetAchievementReward(int achieveid)
    {
        C2S_GetRewards request = new C2S_GetRewards();
        request.AchieveID = achieveid;
        UnityNetWork.instance.SendRPC<C2S_GetRewards>(request);
    }

    public void OnGetAchievementInfo(object o)
    {
        // The cast throws InvalidCastException if another message type is passed in.
        S2C_GetAchievement achievement = (S2C_GetAchievement) o;
        AchievementCache.instance.setAchievementdata(achievement.achieve.achievement);
        ShieldingPanel.ShowLoadingLayer(false);
    }

    public void OnGetAchievementReward(object o)
    {
        S2C_GetRewards rewards = (S2C_GetRewards) o;
        // The layer is hidden before the switch, so the loading layer from
        // AchievementPanel.getAchievement is cleared for every result, including codes with no
        // case.
        ShieldingPanel.ShowLoadingLayer(false);
        switch (rewards.result)
        {
            case EGetRewardResult.EGR_Ok:
            {
                // The id must be stored before ShowReward, because the popup reads m_AchieveID
                // when it opens to build its item list.
                AchievementRewardManager.Instance.m_AchieveID = rewards.AchieveID;
                AchievementRewardManager.Instance.ShowReward();
                // The achievement is marked finished in the cache inside panel.setAchieveData, so
                // that only happens while the achievement panel exists.
                if (UIManager.Instance.hasPanel(ePanelType.AchievementPanel))
                {
                    AchievementPanel panel = UIManager.Instance.GetPanel(ePanelType.AchievementPanel) as AchievementPanel;
                    if (panel != null)
                    {
                        panel.setAchieveData(rewards.AchieveID);
                        panel.AchievementView.ReloadData();
                    }
                }
                UIMusic.Instance.PlayUISound(eMusicType.GetAchievementReward, 0f);
                // A minimal record with only the id and Rs_Got tells PrizePanel that this reward
                // has been taken.
                Achievement prize = new Achievement();
                prize.AchieveID = rewards.AchieveID;
                prize.rewardstate = RewardState.Rs_Got;
                PrizePanel.ModifyPrize(prize);
                break;
            }
            case EGetRewardResult.EGR_BagFreeNotEnough:
                MsgPopPanel.PopMsg(Language.Lang(1570791, new object[0]), 1f, true);
                break;

            case EGetRewardResult.EGR_RoleBagNotEnough:
                MsgPopPanel.PopMsg(Language.Lang(1570790, new object[0]), 1f, true);
                break;

            case EGetRewardResult.EGR_MoneyLimit:
            {
                // The server sends the capped currency as an int, and it is cast to CurrencyType
                // to pick the localized name placed into the message.
                CurrencyType currencyType = (CurrencyType) rewards.currencyType;
                MsgPopPanel.PopMsg(Language.Lang(1570776, new object[]{ConstantManager.Instance.mCurrencyName[currencyType]}), 1f, true);
                break;
            }
            case EGetRewardResult.EGR_GetLimit:
                MsgPopPanel.PopMsg(Language.Lang(1570976, new object[0]), 1f, true);
                // Besides the limit message, the open panel marks the entry finished, recounts its
                // badges and rebuilds its current tab from the cache.
                if (UIManager.Instance.hasPanel(ePanelType.AchievementPanel))
                {
                    AchievementPanel panel = UIManager.Instance.GetPanel(ePanelType.AchievementPanel) as AchievementPanel;
                    if (panel != null)
                    {
                        panel.setAchieveData(rewards.AchieveID);
                        panel.AchievementView.ReloadData();
                        panel.InitNewIcon();
                        panel.refreshAchievement();
                    }
                }
                break;

            case EGetRewardResult.EGR_MustHaveSocietyScore:
                MsgPopPanel.PopMsg(Language.Lang(1000000914, new object[0]), 1f, true);
                break;
        }
    }

    public void OnModifyAchievementCanGotNum(object o)
    {
        S2C_GetAchievementCanGotNum num = (S2C_GetAchievementCanGotNum) o;
        this.CanGotNum = num.achievementCanGotNum;
        this.activitiesCanGotNum = num.activitiesCanGotNum;
        // The activity badge flag arrives as a number, and only the value 1 counts as true.
        this.activitiesNewIcon = 1 == num.activitiesNewIcon;
        // The society battle badge is refreshed only when the count changes. For example, 2
        // followed by 2 does nothing, while 2 followed by 3 refreshes it.
        if (this.societyBattleCanGotNum != num.societyAchieveNum)
        {
            this.societyBattleCanGotNum = num.societyAchieveNum;
            SocietyBattlePanel.SetNewIconOfSocietyBattle();
        }
        Account.instance.mAchievementValue = num.achievementValue;
        // The as cast gives null when no AchievementPanel is returned, so each screen is updated
        // only if it is present.
        AchievementPanel achievementPanel = UIManager.Instance.GetPanel(ePanelType.AchievementPanel) as AchievementPanel;
        if (achievementPanel != null)
        {
            achievementPanel.setAchievementValue();
        }
        MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
        if (mainPanel != null)
        {
            mainPanel.NewAchievementIcon();
            mainPanel.SetPrizeNewIcon();
        }
    }

    public void OnRefreshAchievement(object o)
    {
        S2C_RefreshAchievement achievement = (S2C_RefreshAchievement) o;
        AchievementCache.instance.setAchievementData(achievement.achievement);
        AchievementPanel panel = UIManager.Instance.GetPanel(ePanelType.AchievementPanel) as AchievementPanel;
        if (panel != null)
        {
            panel.setAchieveData(achievement.achievement);
        }
    }

    /// <summary>
    /// Creates the shared instance on first access, and later accesses return that same object.
    /// </summary>
    public static AchievementCall Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new AchievementCall();
            }
            return mInstance;
        }
    }
}
