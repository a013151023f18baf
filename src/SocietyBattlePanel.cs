/*
 * Drives the society war lobby screen: it requests war state, renders it and keeps timers ticking.
 * OpenPanel records which panel to return to and sends the info request; DoOpenPanel, given the
 * server reply, hides that return panel, shows this one and calls refresh. refresh resets buttons,
 * labels and effects, sets them from the war status, then starts a 0.33 s interval that runs
 * delayRefresh on the stored curSocietyWarInfo. The static backPanelType carries over between
 * openings, and OnClick_Back reads it to decide what to restore. Most button handlers forward to
 * SocietyBattleManager requests.
 */
using rpc;
using System;
using UnityEngine;


public class SocietyBattlePanel : ViewPanel
{
    public UILabel Score;
    public UILabel TodayTimes;

    public UILabel SocietyName;

    public UILabel OwnDescription;
    public UILabel OwnTime;

    public UILabel Description1;
    public UILabel Description2;

    public UILabel Introduction;

    public UILabel Status;

    public GameObject BtnApply;
    public GameObject BtnCallFriend;
	public UILabel BtnBattleText;
    public GameObject FireEffect;
    public GameObject LightEffect;
    public GameObject NewAchievement;
    
    public UITexture MapBG;

    public GameObject Shielding;

    /// <summary>
    /// Map textures: index 0 is used by default, index 1 while the war is running or has ended.
    /// </summary>
    private static string[] BG_RESOURCES = new string[] { "UI_Gild_war_map", "UI_Gild_war_map2" };

    /// <summary>
    /// Panel to restore on Back; static, so it survives this panel being closed and reopened.
    /// </summary>
    private static ePanelType backPanelType = ePanelType.UnknownPanel;
    public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel)
    {
        // Passing UnknownPanel keeps the previously stored return panel instead of overwriting it.
        backPanelType = (panelType == ePanelType.UnknownPanel) ? backPanelType : panelType; 
        // The panel itself is shown only once the reply reaches DoOpenPanel.
        SocietyBattleManager.Instance.OnProtocol_C2S_SocietyWarInfo();
    }

    public static void DoOpenPanel(S2C_SocietyWarInfo msg)
    {
        UIManager.Instance.SetPanelActive(backPanelType, false);
        SocietyBattlePanel panel = UIManager.Instance.ShowPanel(ePanelType.SocietyBattlePanel) as SocietyBattlePanel;
        panel.refresh(msg.info);
    }

    public static void SetNewIconOfSocietyBattle()
    {
        var panel = UIManager.Instance.GetPanel(ePanelType.SocietyBattlePanel) as SocietyBattlePanel;
        if (panel != null)
        {
            // The new-achievement marker shows while at least one society battle achievement can
            // be claimed, and the society panel's marker is then refreshed as well.
            panel.NewAchievement.SetActive(AchievementCall.Instance.societyBattleCanGotNum > 0);
        }
        SocietyPanel.SetNewIconOfSociety();
    }

    #region 外部引用 材料文件
    public Transform accountRoot;
    /// <summary>
    /// Editor-only helper that fills accountRoot from the child named AccountRoot.
    /// </summary>
    [ContextMenu("MyReset")]
    void MyReset()
    {
        accountRoot = transform.Find("AccountRoot");
    }
    #endregion


    void Awake()
    {
        // Shows the medal counter under accountRoot as soon as the panel object wakes.
        UICount.Show(accountRoot, UICountType.Medal);
    }

    void Start()
    {
        SetNewIconOfSocietyBattle();
    }

    public SocietyWarInfo curSocietyWarInfo;

    private object refreshTimer;

    /// <summary>
    /// Runs once from refresh and then on each timer tick, overwriting OwnTime, OwnDescription and,
    /// in the ready and running states, Description1.
    /// </summary>
    private void delayRefresh()
    {
        // Seconds since the current holder took the society title. Past ShowOwnMaxSecond the
        // elapsed time is blanked and a fixed text is shown instead.
        int curTime = GlobalManager.Instance.GetTimeSecond() - curSocietyWarInfo.MasterSocietyTime;
        if (curTime > SocietyBattleManager.Instance.ShowOwnMaxSecond)
        {
            OwnTime.text = String.Empty;
            OwnDescription.text = Language.Lang(1000000384);
        }
        else
        {
            OwnTime.text = Language.Lang(1000000383) + Util.FormatTime(curTime);
            OwnDescription.text = String.Empty;
        }

        if (curSocietyWarInfo.status == ESocietyWarStatus.War_Ready)
        {
            // Countdown to the fight start, clamped at 0 so it never shows negative seconds.
            Description1.text = Language.Lang(1000000396, Mathf.Max(curSocietyWarInfo.StartFightTime - GlobalManager.Instance.GetTimeSecond(), 0));
        }
        if (curSocietyWarInfo.status == ESocietyWarStatus.War_Running)
        {
            // During the first 5 seconds after the fight starts a different text is shown, then
            // the regular running text.
            String lang = (GlobalManager.Instance.GetTimeSecond() - curSocietyWarInfo.StartFightTime <= 5) ? Language.Lang(1000000397) : Language.Lang(1000000360);
            Description1.text = lang;
        }
    }


    public void refresh(SocietyWarInfo info)
    {
        Shielding.SetActive(false);
        curSocietyWarInfo = info;
        // True when the player's society is not the current holder; it picks the apply and
        // call-friend paths and the battle button text.
        bool isOpen = (Account.instance.mSocietyGuid != info.MasterSocietyGUID);
        
        Score.text = Language.Lang(1000000339) + "：" + info.Score;
        // Remaining attempts over the daily maximum: MaxTimes 5 with UsedTimes 2 shows "3/5".
        TodayTimes.text = Language.Lang(1571041) + "  " + (info.MaxTimes - info.UsedTimes) + "/" + info.MaxTimes;

        SocietyName.text = Language.Lang(1570473) + " [ " + info.MasterSocietyName + " ] ";

        var beginTime = Util.FormatTime(SocietyBattleManager.Instance.RegisterStartSecond, "HH:mm");
        var endTime = Util.FormatTime(SocietyBattleManager.Instance.RegisterEndSecond, "HH:mm");

        Introduction.text = Language.Lang(1000000340, new string[] { beginTime + "-" + endTime});

        // Factors are turned into percentage bonuses rounded to two places: a DamageAdditionFactor
        // of 1.1234 shows 12.34.
        Status.text = Language.Lang(1000000813, info.MasterSocietyRound,
            Math.Round((info.DamageAdditionFactor - 1) * 100, 2),
            Math.Round((info.LifeAdditionFactor - 1) * 100, 2));

        // Everything status-dependent is reset before the switch, so a status change from a
        // previous refresh does not leave buttons, tweens or effects behind.
        BtnApply.SetActive(false);
        BtnCallFriend.SetActive(false);
        Description1.text = string.Empty;
        Description1.transform.localScale = Vector3.one;
        Description1.GetComponent<TweenScale>().enabled = false;
        Description2.text = string.Empty;

        string bgResource = BG_RESOURCES[0];
        FireEffect.SetActive(false);
        LightEffect.SetActive(false);
        switch (info.status)
        {
            case ESocietyWarStatus.War_NotStart:
                Description2.text = Language.Lang(1000000341);
                break;
            case ESocietyWarStatus.War_IsRegister:
                if (info.registered)
                {
                    Description1.text = Language.Lang(1000000355, Util.FormatTime(SocietyBattleManager.Instance.WarStartSecond, "HH:mm"));
                }
                else
                {
                    // Unregistered, not-holder players see the apply button only when their own
                    // member record exists and has a Profession above 0.
                    if (isOpen)
                    {
						BtnApply.SetActive (SocietyPanel.MySocietyMemeber != null && SocietyPanel.MySocietyMemeber.Profession > 0);
                        Description1.text = Language.Lang(1000000348, Util.FormatTime(SocietyBattleManager.Instance.WarStartSecond, "HH:mm"));
                    }
                    else
                    {
                        Description1.text = Language.Lang(1000000350, Util.FormatTime(SocietyBattleManager.Instance.WarStartSecond, "HH:mm"));
                    }
                }
                break;
            case ESocietyWarStatus.War_Ready:
                Description1.GetComponent<TweenScale>().enabled = true;
                break;
            case ESocietyWarStatus.War_Running:
                bgResource = BG_RESOURCES[1];
                FireEffect.SetActive(true);
                Description1.text = Language.Lang(1000000360);
                Description1.GetComponent<TweenScale>().enabled = true;
                // Call-friend appears for the holder or a registered society; the light effect
                // shows only while attempts remain.
                if (!isOpen || info.registered)
                {
                    BtnCallFriend.SetActive(true);
                    LightEffect.SetActive(info.UsedTimes < info.MaxTimes);
                }
                break;
            case ESocietyWarStatus.War_End:
                bgResource = BG_RESOURCES[1];
                FireEffect.SetActive(true);
                Description1.text = Language.Lang(1000000364);
                break;
            case ESocietyWarStatus.War_Over:
                Description2.text = Language.Lang(1000000365);
                break;
        }
        MapBG.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/SocietyBattle/" + bgResource) as Texture;
        BtnBattleText.text = isOpen ? Language.Lang(1000000342) : Language.Lang(1000000343);
        delayRefresh();
        // The previous interval is removed before a new one is set, so repeated refreshes do not
        // stack timers.
        MyTimer.Remove(gameObject, refreshTimer);
        refreshTimer = MyTimer.SetInterval(gameObject, 0.33f, new OneParamCallback<object>((object o) =>
        {
            delayRefresh();
        }
        ));
    }


    public void OnClick_Apply()
    {
        // Registration is sent only from the confirm callback; the other callback does nothing.
        MsgBox.Show(Language.Lang(1000000353), new OneParamCallback<string>(MsgBox.Null),
            new OneParamCallback<string>((string param) =>
            {
                SocietyBattleManager.Instance.OnProtocol_C2S_RegisterSocietyWar();
            }));
    }

    public void OnClick_CallFriend()
    {
        // Both the request and the popup happen only when MyLock.Hold grants the hold for this
        // button.
        if (MyLock.Hold(gameObject, "OnClick_CallFriend", 1))
        {
            SocietyBattleManager.Instance.OnProtocol_C2S_CallSocietyMember();
            MsgPopPanel.PopMsg(Language.Lang(1000000504), 1, true);
        }
    }

    public void OnClick_Rewards()
    {
        RulePanel.ShowWithLanguage(1000000454, 1000000500, null);
    }

    public void OnClick_Achievement()
    {
        // The achievement panel gets the account's society score and this war's score, and is told
        // to return here; achievement data is requested afterwards.
        AchievementPanel.OpenSocietyBattle(ePanelType.SocietyBattlePanel, Account.instance.mSocietyScore,
            curSocietyWarInfo.Score);
        SocietyBattleManager.Instance.OnProtocol_C2S_SocietyWarAchievement();
    }

    public void OnClick_Scoreboard()
    {
        IntegrationRankManager.Instance.OnProtocol_C2S_SocietyScoreRank();
    }

    public void OnClick_Battle()
    {
        if (MyLock.Hold(gameObject, "OnClick_Battle", 1))
            SocietyBattleManager.Instance.OnProtocol_C2S_EnterSocietyWar();
    }

    public void OnClick_Back()
    {
        UIManager.Instance.ClosePanel(ePanelType.SocietyBattlePanel);

        // If the return panel is the society panel and it no longer exists, it is reopened with
        // the main panel as its own back target and the scene map object.
        if (backPanelType == ePanelType.SocietyPanel &&
            UIManager.Instance.GetPanel(backPanelType) == null)
        {
            SocietyPanel.OpenPanel(ePanelType.MainPanel, SceneManager.instance.scene.map.gameObject);
        }
        else if (backPanelType == ePanelType.MainPanel)
        {
            UIManager.Instance.ShowPanel(backPanelType);
            // Returning to the main panel also reactivates the scene map object.
            SceneManager.instance.scene.map.gameObject.SetActive(true);
        }
        else
        {
            UIManager.Instance.ShowPanel(backPanelType);
        }
    }
}
