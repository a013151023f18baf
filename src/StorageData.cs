/*
 * One achievement row. setBaseData styles the row by species, turns the reward string into filled
 * RewardData slots and writes the experience text. Both setData overloads call it first, then work
 * out the progress values, rate text, reward button state and progress bar. achieveid,
 * _achieveValue and _maxachieveValue are kept from the last setData. getRewards claims that
 * achieveid through AchievementCall, and setRewardState switches the row to its claimed look.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using rpc;

public class StorageData : MonoBehaviour
{
    public UISprite Bg;     //Q版奔跑的人
    public UISprite Biaozhi;// 标志
    public UISprite TitleBg;    //装饰（标题的背景图）
    public UISprite Icon;   //任务icon
    public UISprite state;  //圈
    public UISprite state2;  //判
    public UISprite getReward;  //领取奖励btn
    public UILabel  UI_GerReward;
    public UILabel UI_AchieveDescription;   //描述
    public UILabel UI_AchieveName;  //成就名称
    public UILabel UI_AchieveRewardType;    //类型
    public UILabel UI_AchieveRate;  //成就进度
	public UILabel UI_Exp;           //经验值
    public UISprite UI_Icon;          // 奖励icon
    public UISprite UI_item;
    public GameObject getRewardBtn; //按钮
    public GameObject Progress;//进度条
    public UISprite ProgressBar;//进度条
    public UILabel ProgressRatio;//进度条值
    /// <summary>
    /// Progress value shown, already capped at the target by setData.
    /// </summary>
    private int _achieveValue;
    private int _maxachieveValue;
    private int achieveid;
    /// <summary>
    /// Slots filled by index in setBaseData, so the list needs at least as many slots as a reward
    /// string has entries.
    /// </summary>
    public List<RewardData> RewardDatas = new List<RewardData>();  //奖励
    private List<rpc.AttachmentData> attachment = new List<rpc.AttachmentData>();
    /// <summary>
    /// Bubble passes that swap neighbours only when the left one has mType 2 and the right one does
    /// not. This moves every type-2 entry to the end and keeps the other entries in order. Example:
    /// types [2,1,3] become [1,2,3] and then [1,3,2]. Sorts the given list in place.
    /// </summary>
    public void sortAttachment(List<rpc.AttachmentData> attachment) //排序
    {
        for (int i = attachment.Count - 1; i >= 1; i--)
        {
            for (int j = 0; j <= i - 1; j++)
            {
                if (attachment[j].mType == 2 && attachment[j + 1].mType != 2)
                {
                    rpc.AttachmentData temp = attachment[j];
                    attachment[j] = attachment[j + 1];
                    attachment[j + 1] = temp;
                }
            }
        }
    }

    public void setBaseData(AchieveData data)
    {
        // The progress bar starts hidden, and only the SocietyWar species turns it back on.
        // Species without a case keep the sprites from the row's previous data.
        Util.SetActive(Progress, false);
        switch (data.m_AchieveSpecies)
        {
            case AchievementSpecies.AMS_Daily:
                {
                    DisplayDailyUI();
                }
                break;
            case AchievementSpecies.AMS_Weekly:
                {
                    DisplayWeeklyUI();
                }
                break;
            case AchievementSpecies.AMS_Hero:
                {
                    DisplayHeroUI();
                }
                break;
            case AchievementSpecies.AMS_SocietyWar:
                {
                    DisplayDailyUI();
                    Util.SetActive(Progress, true);
                }
                break;
        }
        // Every slot is reset and hidden first, so slots beyond the new reward count cannot show
        // rewards from earlier data.
        for (int i = 0; i < RewardDatas.Count; i++)
        {
            RewardDatas[i].initData();
            RewardDatas[i].gameObject.SetActive(false);//道具不够12个时隐藏
        }
        UI_Icon.spriteName = data.m_AchieveTypeIcon;//成就icon
        // "-1" marks no item reward, so all slots stay hidden.
        if (data.m_ItemReward != "-1")
        {
            // Entries are separated by ';' and each has the form "type,id,num". For example
            // "1,1001,5;2,1,100" gives two attachments. Entries without exactly three fields are
            // skipped, and a non-numeric field makes int.Parse throw.
            string[] reward = data.m_ItemReward.Split(';');
			// The attachment field is reused on every call, so it is cleared before parsing.
			attachment.Clear();
            for (int i = 0; i < reward.Length; i++)
            {
                rpc.AttachmentData temp = new rpc.AttachmentData();
                string[] content = reward[i].Split(',');
                if (content.Length != 3)
                    continue;

                temp.mType = int.Parse(content[0]);
                temp.mId = int.Parse(content[1]);
                temp.mNum = int.Parse(content[2]);
				attachment.Add(temp);
            }
			
            sortAttachment(attachment);//attachment顺序，mType从大到小
            
            // Slot i shows the i-th attachment after sorting, so currency rewards fill the last
            // used slots.
            for (int i = 0; i < attachment.Count; i++)
            {
                {
                    RewardDatas[i].gameObject.SetActive(true);
                    if (attachment[i].mType == 1)//道具
                    {
                        RewardDatas[i].SetItemData(attachment[i].mId);
                        RewardDatas[i].mNum = attachment[i].mNum;
                        RewardDatas[i].showNum(attachment[i].mNum);
                    }
                    else if (attachment[i].mType == 3)//宠物
                    {
                        RewardDatas[i].SetPetData(attachment[i].mId);
                        RewardDatas[i].mNum = attachment[i].mNum;
                        RewardDatas[i].showNum(attachment[i].mNum);
                    }
                    else if (attachment[i].mType == 2)//金钱
                    {
                        // Currency id 1 is scaled by moneyRatio for the main role's level, except
                        // for Hero and Activitie species. For example, 100 with ratio 1.5 shows
                        // 150; the cast truncates fractions. RatoDatas must have an entry for that
                        // level.
                        if (data.m_AchieveSpecies != AchievementSpecies.AMS_Hero && data.m_AchieveSpecies!= AchievementSpecies.AMS_Activitie && attachment[i].mId == 1)
                        {
                            CurrencyType type = (CurrencyType)attachment[i].mId;
                            int num = (int)(attachment[i].mNum * AchievementCache.instance.RatoDatas[Account.instance.mPlayer.getMainRole().mLevel].moneyRatio);
                            RewardDatas[i].SetCurrencyData(type);
                            RewardDatas[i].mNum = num;
                            RewardDatas[i].showNum(num);
                        }
                        else
                        {
                            CurrencyType type = (CurrencyType)attachment[i].mId;
                            int num = attachment[i].mNum;
                            RewardDatas[i].SetCurrencyData(type);
                            RewardDatas[i].mNum = num;
                            RewardDatas[i].showNum(attachment[i].mNum);
                        }

                    }
                    else
                    {
                        // The slot stays in its place but hidden, so later rewards keep their slot
                        // index.
                        RewardDatas[i].gameObject.SetActive(false);//奖励类型都不是，隐藏
                    }
                }
            }
        }
        // Experience shows only when positive and the species is not Activitie. Non-Hero values
        // are scaled by expRatio for the main role's level, so 200 at ratio 1.5 shows 300.
        // [23D287]…[-] is NGUI colour markup.
        if (data.m_Experience > 0 && data.m_AchieveSpecies != AchievementSpecies.AMS_Activitie)
        {
			if(data.m_AchieveSpecies!= AchievementSpecies.AMS_Hero)
            {
                int exp = (int)(data.m_Experience * AchievementCache.instance.RatoDatas[Account.instance.mPlayer.getMainRole().mLevel].expRatio);
                UI_Exp.text = string.Format("[23D287]{0}[-]", Language.Lang(1570298,exp)); 
            }
			else
            {
                UI_Exp.text = string.Format("[23D287]{0}[-]", Language.Lang(1570298, data.m_Experience));
            }
		}
		else 
        {
			UI_Exp.text = string.Empty;
        }
    }
    /// <summary>
    /// Only Progress is null-checked; ProgressBar and ProgressRatio are used whenever it is set.
    /// </summary>
    void setProgressInfo(int value,int maxValue)
    {
        if (Progress)
        {
            // The X scale is the completed fraction: 3 of 10 gives 0.3 and the text "3 / 10".
            ProgressBar.transform.localScale = new Vector3((float)value / (float)maxValue, 1, 1);
            ProgressRatio.text = value + " / " + maxValue;
        }
    }

    public void setData(AchieveData data, Achievement info)//时间成就
    {
        setBaseData(data);
        achieveid = data.m_AchieveID;
        int achieveValue = 0;
        // Adds up AchieveValue over all conditions before comparing the sum with the target.
        for (int i = 0; i < info.achieveContion .Count;i++ )    
        {
            achieveValue += info.achieveContion[i].AchieveValue;
        }
        // Caps at the target. For example, conditions 40 and 70 with target 100 show 100/100, and
        // a single 30 shows 30/100.
        if (achieveValue >= data.m_AchieveTarget)
        {
            _achieveValue = data.m_AchieveTarget;
            _maxachieveValue = data.m_AchieveTarget;
        }
        else
        {
            _achieveValue = achieveValue;
            _maxachieveValue = data.m_AchieveTarget;
        }
        // GetVit ignores the sum and shows 1/1 when AchieveState is set, otherwise 0/1.
        if (data.m_AchieveCategory == AchievementType.AMT_GetVit && info.AchieveState )
        {
            _achieveValue = 1;
            _maxachieveValue = 1;
        }
        else if (data.m_AchieveCategory == AchievementType.AMT_GetVit && !info.AchieveState	)
        {
            _achieveValue = 0;
            _maxachieveValue = 1;
        }
        UI_AchieveName.text = Language.Lang(data.m_AchieveName);                 //名称
        UI_AchieveDescription.text = Language.Lang(data.m_AchieveDescription);   //描述
        string value1;
        string value2;
        // Values above 10000 are shown in ten-thousands with "W", truncated by integer division:
        // 25000 becomes "2W", while 10000 itself stays "10000".
        if (_achieveValue > 10000)
        {
            int value = _achieveValue / 10000;
            value1 = value.ToString() + "W";
        }
        else
        {
            value1 = _achieveValue.ToString();
        }
        if (_maxachieveValue > 10000)
        {
            value2 = (_maxachieveValue / 10000).ToString() + "W";
        }
        else
        {
            value2 = _maxachieveValue.ToString();
        }       
        UI_AchieveRate.text = string.Format("{0}/{1}", value1, value2);        //进度
        // An unlisted reward state leaves the button and marks as setBaseData styled them.
        switch (info.rewardstate)
        {
            case RewardState.RS_CanotGot:
                {
                    getRewardBtn.SetActive(true);
                    getReward.spriteName = "UI_achievement_button_weiwancheng";   //领取奖励
                    UI_GerReward.text = Language.Lang(1570396);
                    state.enabled = false;          //圈圈
                    state2.gameObject.SetActive(false);        //对号
                }
                break;
            case RewardState.RS_CanGot:
                {
                    getRewardBtn.SetActive(true);
                    getReward.spriteName = "UI_common_button_02O_0";
                    UI_GerReward.text = Language.Lang(1570397);
                    state.enabled = true;
                    state2.gameObject.SetActive(false);
                }
                break;
            case RewardState.Rs_Got:
                {
                    getRewardBtn.gameObject.SetActive(false);
                    UI_GerReward.text = string.Empty;
                    state.enabled = false;
                    state2.gameObject.SetActive(true);
                    // Collected rows clear the rate text written just above.
                    UI_AchieveRate.text = string.Empty;
                }
                break;
        }
        // The bar is updated in every state with the capped values.
        setProgressInfo(_achieveValue, _maxachieveValue);
    }
    /// <summary>
    /// Used when no progress info exists. Progress is always 0 against the target, or 0/1 for
    /// GetVit, and the button always shows the not-completed state.
    /// </summary>
    public void setData(AchieveData data)//式资源成就
    {
        setBaseData(data);
        achieveid = data.m_AchieveID;
        _achieveValue = 0;//默认为0
        _maxachieveValue = data.m_AchieveTarget;

        if (data.m_AchieveCategory == AchievementType.AMT_GetVit)
        {
            _achieveValue = 0;
            _maxachieveValue = 1;
        }

        UI_AchieveName.text = Language.Lang(data.m_AchieveName);                 //名称
        UI_AchieveDescription.text = Language.Lang(data.m_AchieveDescription);   //描述
        string value1;
        string value2;
        if (_achieveValue > 10000)
        {
            int value = _achieveValue / 10000;
            value1 = value.ToString() + "W";
        }
        else
        {
            value1 = _achieveValue.ToString();
        }
        if (_maxachieveValue > 10000)
        {
            value2 = (_maxachieveValue / 10000).ToString() + "W";
        }
        else
        {
            value2 = _maxachieveValue.ToString();
        }
        UI_AchieveRate.text = string.Format("{0}/{1}", value1, value2);       //进度
        state.enabled = false;
        state2.gameObject.SetActive(false);
        getRewardBtn.SetActive(true);
        getReward.spriteName = "UI_achievement_button_weiwancheng";   //领取奖励
        UI_GerReward.text = Language.Lang(1570396);
        setProgressInfo(_achieveValue, _maxachieveValue);
    }

    /// <summary>
    /// Uses the id stored by the last setData, which is 0 before any call.
    /// </summary>
    public void getRewards()
    {
        AchievementCall.Instance.GetAchievementReward(achieveid);
    }

    /// <summary>
    /// Applies the same look as the Rs_Got case in setData: button hidden, check mark shown, rate
    /// text cleared.
    /// </summary>
    public void setRewardState()
    {
        UI_GerReward.text = string.Empty;
        getRewardBtn.gameObject.SetActive(false);
        state.enabled = false;
        state2.gameObject.SetActive(true);
        UI_AchieveRate.text = string.Empty;
    }

    /// <summary>
    /// The three Display methods differ only in the Biaozhi and Icon sprites. Each one also shows
    /// the reward button again and resets its sprite.
    /// </summary>
    public void DisplayDailyUI()                    //每日成就
    {
        getRewardBtn.SetActive(true);
        Biaozhi.spriteName = "UI_achievement_daojulan-huang";           //标志
        TitleBg.spriteName = "UI_achievement_deco";                     //装饰
        Icon.spriteName = "UI_achievement_quest_icon_Y";                //任务icon
        state.spriteName = "UI_achievement_complete_ico";
        getReward.spriteName = "UI_achievement_button_weiwancheng";    //领取奖励btn
    }
    public void DisplayWeeklyUI()                   //每周成就
    {
        getRewardBtn.SetActive(true);
        Biaozhi.spriteName = "UI_achievement_daojulan-zi";
        TitleBg.spriteName = "UI_achievement_deco";
        Icon.spriteName = "UI_achievement_quest_icon_V";
        state.spriteName = "UI_achievement_complete_ico";
        getReward.spriteName = "UI_achievement_button_weiwancheng";
    }
    public void DisplayHeroUI()                     //英雄成就
    {
        getRewardBtn.SetActive(true);
        Biaozhi.spriteName = "UI_achievement_daojulan-lv";
        TitleBg.spriteName = "UI_achievement_deco";
        Icon.spriteName = "UI_achievement_quest_icon_G";
        state.spriteName = "UI_achievement_complete_ico";
        getReward.spriteName = "UI_achievement_button_weiwancheng";
    }
}
