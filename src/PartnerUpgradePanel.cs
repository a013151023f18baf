/*
 * Previews and performs feeding experience items to the selected role, which is either the main
 * role or a partner. Awake resolves the role and Init sets its level cap and draws the starting
 * state. FlashPreUpgradeData turns the bag's selected entries into a predicted level gain, exp and
 * gold cost in preUpgradeData and shows them. OnClick_Upgrade checks that prediction and DoUpgrade
 * sends C2S_FeedExp. The server reply reaches callback, and Update waits 0.5s before
 * playeItemffect animates the bar and consumes the item icons. TweenProcess callbacks step the
 * shown level, and ResetData or TweenFinished return the panel to idle; bUpgradeing blocks a
 * second request until then.
 */
using rpc;
using System.Collections.Generic;
using UnityEngine;
public class PartnerUpgradePanel : ViewPanel
{
    /// <summary>
    /// Panel re-activated by OnClick_Back after this one closes; UnknownPanel means none.
    /// </summary>
    public ePanelType showPanel;
    /// <summary>
    /// Full pixel width of both progress bars; every bar width is a fraction of a level times this
    /// value, at the fixed height below.
    /// </summary>
    public const int MAX_LINE_WIDE = 437;
    public const int MAX_LINE_HEIGHT = 22;
    public GameObject HeadIcon;
    public UILabel Label_AddExp;
    public UILabel Label_AddLevel;
    public UILabel Label_CurLevel;
    public UILabel Label_FreeExp;
    public UILabel Label_NeedMoney;
    public UILabel Label_Process;
    public UISprite ProcessLine;
    public UISprite ProcessLine_Green;
    public GameObject HeadIconEffect;
    public GameObject ProcessLineEffect;
    public GameObject PreEffect;
    public GameObject PreEffect2;
    /// <summary>
    /// True for ERT_MainRole and ERT_Unknown; selects the player level tables, the free-exp label
    /// and the tiered GetFeedExpCost pricing instead of the flat partner price.
    /// </summary>
    private bool isMainRole;
    private int quality;
    private Role BeUpgradeRole;
    private UIRole BeUpgradeRoleUIItem;
    /// <summary>
    /// Set in Init; for partners it is also capped at the main role's level.
    /// </summary>
    private int beUpgradeRoleMaxLevel;
    public PartnerUpgradeBag bag;
    /// <summary>
    /// Role re-fetched in callback after a successful feed; ResetData copies it into BeUpgradeRole,
    /// and TweenToMaxWide reads its already-raised level.
    /// </summary>
    private Role role;
    /// <summary>
    /// Countdown in seconds that Update runs before playing the item effect; restored to 0.5 each
    /// time it fires.
    /// </summary>
    private float deletime = 0.5f;
    private bool playeffect;
    private bool resultFlag;
    /// <summary>
    /// Levels the bar animation has not yet passed; TweenToMaxWide decrements it so the shown level
    /// counts up to role.mLevel.
    /// </summary>
    private int tmpAddLevel;
    public UILabel Label_Upgrade;
    /// <summary>
    /// Guards OnClick_Upgrade against repeat sends; set by DoUpgrade and cleared by OnClick_Back, a
    /// failed reply or TweenFinished.
    /// </summary>
    public bool bUpgradeing;
    /// <summary>
    /// Prediction for the selected items; currUpgradeData keeps the role's exp as of Init and only
    /// decides whether the base bar stays visible.
    /// </summary>
    public SPreUpgradeData preUpgradeData;
    public SPreUpgradeData currUpgradeData;

    /// <summary>
    /// Runs before Init, which depends on BeUpgradeRole, isMainRole and quality being set here.
    /// </summary>
    private void Awake()
    {
        this.BeUpgradeRole = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
        this.isMainRole = (this.BeUpgradeRole.mRoleTye == ERoleType.ERT_MainRole) || (this.BeUpgradeRole.mRoleTye == ERoleType.ERT_Unknown);
        this.quality = (int) this.BeUpgradeRole.getRoleBaseValue(AttrType.AT_Quality);
    }

    /// <summary>
    /// The string parameter lets this serve as a MsgBox confirm callback; the value is ignored.
    /// </summary>
    private void DoUpgrade(string result)
    {
        // Turning the effect off and on again restarts it.
        this.HeadIconEffect.SetActive(false);
        this.HeadIconEffect.SetActive(true);
        this.PreEffect2.SetActive(false);
        C2S_FeedExp packet = new C2S_FeedExp();
        // -1 marks a feed to the main role; partners are addressed by their role index.
        if (this.isMainRole)
        {
            packet.pet_globalid = -1;
        }
        else
        {
            packet.pet_globalid = this.BeUpgradeRole.mIndex;
        }
        FeedItem item = null;
        bool merged = false;
        // Merges selected entries by item id into one FeedItem each, so entries with ids 5, 5 and
        // 9 send [5 x2, 9 x1]; each entry counts as one unit.
        using (Dictionary<string, BeChooseItemInfo>.ValueCollection.Enumerator enumerator = this.bag.BeChooseItemDict.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                BeChooseItemInfo current = enumerator.Current;
                merged = false;
                for (int i = 0; i < packet.items.Count; i++)
                {
                    if (packet.items[i].item_id == current.itemID)
                    {
                        packet.items[i].item_num++;
                        merged = true;
                        break;
                    }
                }
                if (!merged)
                {
                    item = new FeedItem();
                    item.item_id = current.itemID;
                    item.item_num++;
                    packet.items.Add(item);
                }
            }
        }
        CydaVik.UnityNetWork.instance.SendRPC<C2S_FeedExp>(packet);
        // The loading layer stays up until callback hides it.
        ShieldingPanel.ShowLoadingLayer(true);
        if (!this.bUpgradeing)
        {
            this.bUpgradeing = true;
        }
        MusicManager.Instance.PlaySE("SDE_UI_Dungeon_Reward_Get", 0f, false, 0f);
    }

    /// <summary>
    /// Redraws the labels from the role's actual exp rather than the preview and hides the green
    /// preview bar; used at Init and after ResetData.
    /// </summary>
    private void FlashBeUpgradeRoleInfo()
    {
        float fraction;
        if (this.preUpgradeData.bMax)
        {
            this.ProcessLine.SetDimensions(MAX_LINE_WIDE, MAX_LINE_HEIGHT);
            this.ProcessLine.gameObject.SetActive(true);
            this.Label_Process.text = "MAX";
        }
        else
        {
            // Percent of the current level, e.g. 30 of 120 exp shows "25.0%".
            fraction = ((float) this.BeUpgradeRole.mCurExperience) / ((float) this.BeUpgradeRole.mMaxExperience);
            this.Label_Process.text = (fraction * 100f).ToString("f1") + "%";
        }
        // The [rrggbb]...[-] pairs are colour markup around each inserted value.
        this.Label_AddExp.text = Language.Lang(0x17f79a, new object[] { "[f2d796]" + this.preUpgradeData.addExp + "[-]" });
        this.Label_AddLevel.text = Language.Lang(0x17f79b, new object[] { "[f2d796]" + this.preUpgradeData.addLevel + "[-]" });
        this.Label_CurLevel.text = Language.Lang(0x17f79c, new object[] { "[f2d796]" + this.BeUpgradeRole.mLevel + "[-]", "[f2d796]" + this.beUpgradeRoleMaxLevel + "[-]" });
        long cost = 0L;
        if (this.isMainRole)
        {
            // Free exp still left today after this feed: allowance minus exp already fed minus the
            // preview, floored at 0. For example, allowance 1000, fed 300 and adding 500 shows
            // 200.
            long freeExpLeft = (Account.instance.mPlayer.feedInfo.feed_freeexp - Account.instance.mPlayer.feedInfo.feed_exp) - this.preUpgradeData.addExp;
            if (freeExpLeft < 0L)
            {
                freeExpLeft = 0L;
            }
            this.Label_FreeExp.text = Language.Lang(0x17f88a, new object[] { "[f2d796]" + freeExpLeft + "[-]", "[f2d796]" + Account.instance.mPlayer.feedInfo.feed_freeexp + "[-]" });
            cost = this.GetFeedExpCost(Account.instance.mPlayer.feedInfo.feed_exp, Account.instance.mPlayer.feedInfo.feed_freeexp, this.preUpgradeData.addExp);
        }
        else
        {
            // Partners pay a flat ExpToGold per exp point, truncated to a whole amount.
            cost = (long) (this.preUpgradeData.addExp * GlobalConfig.Instance.ExpToGold);
        }
        // Only recolours the cost and button; OnClick_Upgrade is what refuses the feed.
        if (Account.instance.mMoney < cost)
        {
            this.Label_NeedMoney.text = Language.Lang(0x17f7b2, new object[] { "[ff0000]" + cost + "[-]" });
            this.Label_Upgrade.color = Color.red;
        }
        else
        {
            this.Label_Upgrade.color = Color.white;
            this.Label_NeedMoney.text = Language.Lang(0x17f7b2, new object[] { "[0097DA]" + cost + "[-]" });
        }
        this.ProcessLine_Green.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same labels as FlashBeUpgradeRoleInfo, but also sizes the green preview bar from
    /// preUpgradeData.
    /// </summary>
    private void FlashPartnerInfo()
    {
        this.Label_AddExp.text = Language.Lang(0x17f79a, new object[] { "[f2d796]" + this.preUpgradeData.addExp + "[-]" });
        this.Label_AddLevel.text = Language.Lang(0x17f79b, new object[] { "[f2d796]" + this.preUpgradeData.addLevel + "[-]" });
        this.Label_CurLevel.text = Language.Lang(0x17f79c, new object[] { "[f2d796]" + this.BeUpgradeRole.mLevel + "[-]", "[f2d796]" + this.beUpgradeRoleMaxLevel + "[-]" });
        long cost = 0L;
        if (this.isMainRole)
        {
            long freeExpLeft = (Account.instance.mPlayer.feedInfo.feed_freeexp - Account.instance.mPlayer.feedInfo.feed_exp) - this.preUpgradeData.addExp;
            if (freeExpLeft < 0L)
            {
                freeExpLeft = 0L;
            }
            this.Label_FreeExp.text = Language.Lang(0x17f88a, new object[] { "[f2d796]" + freeExpLeft + "[-]", "[f2d796]" + Account.instance.mPlayer.feedInfo.feed_freeexp + "[-]" });
            cost = this.GetFeedExpCost(Account.instance.mPlayer.feedInfo.feed_exp, Account.instance.mPlayer.feedInfo.feed_freeexp, this.preUpgradeData.addExp);
        }
        else
        {
            cost = (long) (this.preUpgradeData.addExp * GlobalConfig.Instance.ExpToGold);
        }
        if (Account.instance.mMoney < cost)
        {
            this.Label_NeedMoney.text = Language.Lang(0x17f7b2, new object[] { "[ff0000]" + cost + "[-]" });
            this.Label_Upgrade.color = Color.red;
        }
        else
        {
            this.Label_Upgrade.color = Color.white;
            this.Label_NeedMoney.text = Language.Lang(0x17f7b2, new object[] { "[0097DA]" + cost + "[-]" });
        }
        float fraction = 0f;
        // When levels are gained the fraction counts whole levels plus the partial one. addLevel 2
        // with 30 of 120 gives 2.25, which shows "225.0%" with a full green bar, and the base bar
        // is hidden.
        if (this.preUpgradeData.addLevel > 0)
        {
            this.ProcessLine.gameObject.SetActive(false);
            fraction = this.preUpgradeData.addLevel + ((this.preUpgradeData.curExp * 1f) / ((float) this.preUpgradeData.maxExp));
        }
        else
        {
            fraction = (this.preUpgradeData.curExp * 1f) / ((float) this.preUpgradeData.maxExp);
            // The base bar stays visible only if the role had exp when Init ran.
            if (this.currUpgradeData.curExp != 0)
            {
                this.ProcessLine.gameObject.SetActive(true);
            }
            else
            {
                this.ProcessLine.gameObject.SetActive(false);
            }
        }
        if (this.preUpgradeData.addExp > 0L)
        {
            this.ProcessLine_Green.gameObject.SetActive(true);
        }
        else
        {
            this.ProcessLine_Green.gameObject.SetActive(false);
        }
        // Clamped to 1 so the green bar never exceeds MAX_LINE_WIDE.
        this.ProcessLine_Green.SetDimensions((int) (((fraction >= 1f) ? 1f : fraction) * MAX_LINE_WIDE), MAX_LINE_HEIGHT);
        this.Label_Process.text = (fraction * 100f).ToString("f1") + "%";
    }

    /// <summary>
    /// Rebuilds preUpgradeData from the bag's selected entries, shows it through FlashPartnerInfo
    /// and primes tmpAddLevel for the animation.
    /// </summary>
    public void FlashPreUpgradeData()
    {
        if (this.bag.BeChooseItemDict.Count > 0)
        {
            // The previous prediction is kept so the level-up flash plays only when the predicted
            // gain grows.
            int prevAddLevel = this.preUpgradeData.addLevel;
            int expLeft = 0;
            using (Dictionary<string, BeChooseItemInfo>.ValueCollection.Enumerator enumerator = this.bag.BeChooseItemDict.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BeChooseItemInfo current = enumerator.Current;
                    // Total exp of all selected entries, each entry counted once.
                    expLeft += ItemFactory.Instance.getExppotionByItemId(current.itemID).exp;
                }
            }
            this.preUpgradeData.addExp = expLeft;
            this.preUpgradeData.curExp = this.BeUpgradeRole.mCurExperience;
            PetData petData = null;
            PlayerData playerData = null;
            this.preUpgradeData.addLevel = 0;
            // Walks levels upward spending exp. A level is gained when its requirement minus
            // curExp fits in what is left, which then zeroes curExp. Otherwise the rest becomes
            // curExp with that level's requirement as maxExp. For example, curExp 50, requirements
            // 100, 200, 300 and 400 exp gain two levels and end at 150/300. If every level up to
            // the cap is paid, maxExp keeps its earlier value.
            for (int i = this.BeUpgradeRole.mLevel; i <= this.beUpgradeRoleMaxLevel; i++)
            {
                if (this.isMainRole)
                {
                    // Main-role requirements come from the player table by quality, level and job;
                    // partner requirements come from PetCache by role id.
                    playerData = PlayerDataManager.Instance.GetPlayerData(this.quality, i, this.BeUpgradeRole.mJob);
                    if ((playerData.levelExperience - this.preUpgradeData.curExp) <= expLeft)
                    {
                        this.preUpgradeData.addLevel++;
                        expLeft -= playerData.levelExperience - this.preUpgradeData.curExp;
                        this.preUpgradeData.curExp = 0;
                    }
                    else
                    {
                        this.preUpgradeData.curExp += expLeft;
                        this.preUpgradeData.maxExp = playerData.levelExperience;
                        break;
                    }
                    continue;
                }
                petData = PetCache.instance.GetPetData(this.BeUpgradeRole.mRoleID, i);
                if ((petData.levelExperience - this.preUpgradeData.curExp) <= expLeft)
                {
                    this.preUpgradeData.addLevel++;
                    expLeft -= petData.levelExperience - this.preUpgradeData.curExp;
                    this.preUpgradeData.curExp = 0;
                }
                else
                {
                    this.preUpgradeData.curExp += expLeft;
                    this.preUpgradeData.maxExp = petData.levelExperience;
                    break;
                }
            }
            // Fades PreEffect in over 0.5s, then a second TweenAlpha fades it out after 0.6s.
            // PreEffectFinished then strips both tween components so the next flash starts clean.
            if ((this.preUpgradeData.addLevel > 0) && (prevAddLevel < this.preUpgradeData.addLevel))
            {
                TweenAlpha.Begin(this.PreEffect, 0.5f, 1f).from = 0f;
                TweenAlpha alpha = this.PreEffect.AddComponent<TweenAlpha>();
                alpha.delay = 0.6f;
                alpha.duration = 0.5f;
                alpha.from = 1f;
                alpha.to = 0f;
                alpha.SetOnFinished(new EventDelegate.Callback(this.PreEffectFinished));
            }
            // Predicts reaching the cap when the current level plus the gain meets
            // beUpgradeRoleMaxLevel.
            this.preUpgradeData.bMax = ((this.BeUpgradeRole.mLevel + this.preUpgradeData.addLevel) >= this.beUpgradeRoleMaxLevel) ? true : false;
        }
        else
        {
            // With nothing selected the preview falls back to the role's real state.
            this.preUpgradeData.addLevel = 0;
            this.preUpgradeData.addExp = 0L;
            this.preUpgradeData.curExp = this.BeUpgradeRole.mCurExperience;
            this.preUpgradeData.maxExp = this.BeUpgradeRole.mMaxExperience;
            this.preUpgradeData.bMax = this.BeUpgradeRole.mLevel == this.beUpgradeRoleMaxLevel;
        }
        this.FlashPartnerInfo();
        this.tmpAddLevel = this.preUpgradeData.addLevel;
    }

    /// <summary>
    /// Only exp fed today beyond the free allowance costs gold, with each further paid point priced
    /// ExpToGold2 higher than the one before it.
    /// </summary>
    public long GetFeedExpCost(long nExpToday, long nFreeExpToday, long nAddExp)
    {
        // Index of the last paid point counted past the allowance. Zero or less means the whole
        // feed is free; for example, allowance 1000, fed 900 and adding 300 gives 200.
        long lastPaid = (nAddExp + nExpToday) - nFreeExpToday;
        if (lastPaid <= 0L)
        {
            return 0L;
        }
        float expToGold = GlobalConfig.Instance.ExpToGold;
        float expToGold2 = GlobalConfig.Instance.ExpToGold2;
        // Already past the allowance, numbering resumes after today's paid points, so fed 1200
        // with allowance 1000 starts at 201; otherwise it starts at 1.
        long firstPaid = (nExpToday > nFreeExpToday) ? ((nExpToday - nFreeExpToday) + 1L) : 1L;
        // Arithmetic-series sum over the paid exp points firstPaid..lastPaid: first term costs
        // ExpToGold, each later point adds ExpToGold2, times the count (lastPaid - firstPaid + 1),
        // halved. Example: ExpToGold 1, ExpToGold2 0.5, nothing used today, free 0, add 4 gives
        // firstPaid 1, lastPaid 4, cost (2 + 3*0.5)*4/2 = 7.
        return (long) (((2f * expToGold) + ((firstPaid + lastPaid) - 2) * expToGold2) * ((lastPaid - firstPaid) + 1) / 2f);
    }

    /// <summary>
    /// Must follow Awake; sets the level cap, seeds both exp snapshots, and builds the icon and
    /// bar.
    /// </summary>
    public void Init()
    {
        if (this.isMainRole)
        {
            this.beUpgradeRoleMaxLevel = PlayerDataManager.Instance.GetPlayerMaxLevel(this.quality, this.BeUpgradeRole.mJob);
            this.Label_FreeExp.gameObject.SetActive(true);
        }
        else
        {
            // A partner can never be predicted past the main role's level.
            this.beUpgradeRoleMaxLevel = Mathf.Min(PetCache.instance.GetPetMaxLevel(this.BeUpgradeRole.mRoleID), Account.instance.mPlayer.getMainRole().mLevel);
            this.Label_FreeExp.gameObject.SetActive(false);
        }
        // A new struct zeroes addLevel, addExp and bMax before the fields below are set.
        this.preUpgradeData = new SPreUpgradeData();
        this.preUpgradeData.curExp = this.BeUpgradeRole.mCurExperience;
        this.preUpgradeData.maxExp = this.BeUpgradeRole.mMaxExperience;
        this.currUpgradeData.curExp = this.BeUpgradeRole.mCurExperience;
        this.currUpgradeData.maxExp = this.BeUpgradeRole.mMaxExperience;
        if (this.BeUpgradeRole.mLevel == this.beUpgradeRoleMaxLevel)
        {
            this.preUpgradeData.bMax = true;
        }
        this.InitBeUpgradeRoleHeadIcon();
        this.InitBeUpgradeRoleInfo();
    }

    private void InitBeUpgradeRoleHeadIcon()
    {
        // Removes any earlier icon so repeated calls from Init and ResetData do not stack them;
        // Unity destroys it at the end of the frame.
        Transform oldIcon = this.HeadIcon.transform.FindChild("BeUpgradeRole");
        if (oldIcon != null)
        {
            Object.Destroy(oldIcon.gameObject);
        }
        GameObject roleIcon = UIRole.New();
        roleIcon.name = "BeUpgradeRole";
        roleIcon.transform.parent = this.HeadIcon.transform;
        roleIcon.transform.localPosition = Vector3.zero;
        roleIcon.transform.localScale = Vector3.one;
        this.BeUpgradeRoleUIItem = roleIcon.GetComponent<UIRole>();
        Vector3 size = this.BeUpgradeRoleUIItem.GetComponent<BoxCollider>().size;
        size.x = size.y = 122f;
        this.BeUpgradeRoleUIItem.GetComponent<BoxCollider>().size = size;
        this.BeUpgradeRoleUIItem.Init(this.BeUpgradeRole, RolesPanelPosType.Main, false);
    }

    private void InitBeUpgradeRoleInfo()
    {
        // Bar width is floored at 7 so tiny progress still shows, e.g. 1 of 120 gives 3 and is
        // raised to 7; at zero exp the bar is hidden instead.
        float f = ((float) this.BeUpgradeRole.mCurExperience) / ((float) this.BeUpgradeRole.mMaxExperience);
        int width = (int) (f * MAX_LINE_WIDE);
        this.ProcessLine.SetDimensions((width < 7) ? 7 : width, MAX_LINE_HEIGHT);
        this.ProcessLine.gameObject.SetActive(f != 0f);
        // Restarts the tween from the current width and hooks its level-crossing and finish
        // callbacks to this panel.
        this.ProcessLine.GetComponent<TweenProcess>().Init(this.ProcessLine.width);
        this.ProcessLine.GetComponent<TweenProcess>().TweenFinishedHandle = new TweenFinished(this.TweenFinished);
        this.ProcessLine.GetComponent<TweenProcess>().TweenToMaxWideHandle = new TweenToMaxWide(this.TweenToMaxWide);
        this.FlashBeUpgradeRoleInfo();
    }

    private void LoadExpMedicinePage()
    {
    }

    /// <summary>
    /// Clearing bUpgradeing first means a later reopen is not left blocked.
    /// </summary>
    private void OnClick_Back()
    {
        this.bUpgradeing = false;
        UIManager.Instance.ClosePanel(ePanelType.PartnerUpgradePanel, 0f);
        if (this.showPanel != ePanelType.UnknownPanel)
        {
            UIManager.Instance.SetPanelActive(this.showPanel, true);
        }
    }

    /// <summary>
    /// Checks run in order: not already sending, some exp selected, enough gold (else offers the
    /// shop), and no gain past the main role's level (else asks to confirm, with DoUpgrade as the
    /// confirm action).
    /// </summary>
    private void OnClick_Upgrade()
    {
        if (!this.bUpgradeing)
        {
            if (this.preUpgradeData.addExp <= 0L)
            {
                MsgBox.Show(Language.Lang(0x17f7af, new object[0]), new OneParamCallback<string>(MsgBox.Null));
            }
            else
            {
                long cost = 0L;
                if (this.isMainRole)
                {
                    cost = this.GetFeedExpCost(Account.instance.mPlayer.feedInfo.feed_exp, Account.instance.mPlayer.feedInfo.feed_freeexp, this.preUpgradeData.addExp);
                }
                else
                {
                    cost = (long) (this.preUpgradeData.addExp * GlobalConfig.Instance.ExpToGold);
                }
                if (cost > Account.instance.mMoney)
                {
                    MsgBox.Show(Language.Lang(0x17f7b7, new object[0]), null, new OneParamCallback<string>(this.openShopPanel));
                }
                else
                {
                    int mLevel = Account.instance.mPlayer.getMainRole().mLevel;
                    if ((this.BeUpgradeRole.mLevel + this.preUpgradeData.addLevel) <= mLevel)
                    {
                        this.DoUpgrade(string.Empty);
                    }
                    else
                    {
                        MsgBox.Show(Language.Lang(0x17f8e4, new object[0]), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(this.DoUpgrade));
                    }
                }
            }
        }
    }

    /// <summary>
    /// The string comes from the MsgBox callback and is ignored; opens the currency tab of the
    /// shop.
    /// </summary>
    public void openShopPanel(string result)
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Currency, 1);
    }

    /// <summary>
    /// Started by Update 0.5s after a successful reply. It tweens the bar to (fraction + addLevel)
    /// * MAX_LINE_WIDE, so 2.25 levels targets 983 px.
    /// </summary>
    public void playeItemffect()
    {
        try
        {
            float fraction = ((float) this.preUpgradeData.curExp) / ((float) this.preUpgradeData.maxExp);
            this.ProcessLine.GetComponent<TweenProcess>().Play((int) ((fraction + this.preUpgradeData.addLevel) * MAX_LINE_WIDE));
            this.ProcessLine.gameObject.SetActive(true);
            // Plays the effect on each consumed item icon and destroys it after 0.4s, clears the
            // selection, then schedules ResetData 0.5s later.
            for (int i = 0; i < this.bag.uiItemList.Count; i++)
            {
                UIItem uiItem = this.bag.uiItemList[i].GetComponent<UIItem>();
                if (this.bag.BeChooseItemDict.ContainsKey(uiItem.beChooseItemKey))
                {
                    uiItem.playeffect();
                    Object.Destroy(uiItem.gameObject, 0.4f);
                }
            }
            this.bag.BeChooseItemDict.Clear();
            MyTimer.SetTimeout(base.gameObject, 0.5f, Util.ConstructOneObjectCallback(new NoParamCallback(this.ResetData)), null);
        }
        catch (System.Exception exception)
        {
            Debug.LogWarning(exception.Message);
            ItemParse.Instance.removeItem.Clear();
        }
    }

    private void PreEffectFinished()
    {
        // Removes every TweenAlpha on PreEffect, including the one TweenAlpha.Begin added.
        TweenAlpha[] components = this.PreEffect.GetComponents<TweenAlpha>();
        for (int i = 0; i != components.Length; i++)
        {
            Object.Destroy(components[i]);
        }
    }

    public void ResetBag()
    {
        this.bag.LoadItems(false, -1);
    }

    /// <summary>
    /// Swaps in the refreshed role, zeroes the preview, reloads this object's PartnerUpgradeBag and
    /// its select-all page record, and redraws the info and icon. It also reloads the
    /// RolesInfoPanel bag when that panel exists, then plays a success or fail sound from
    /// resultFlag.
    /// </summary>
    private void ResetData()
    {
        this.BeUpgradeRole = this.role;
        if (this.BeUpgradeRole.mLevel == this.beUpgradeRoleMaxLevel)
        {
            this.preUpgradeData.bMax = true;
        }
        this.preUpgradeData.addLevel = 0;
        this.preUpgradeData.addExp = 0L;
        this.preUpgradeData.curExp = this.BeUpgradeRole.mCurExperience;
        this.preUpgradeData.maxExp = this.BeUpgradeRole.mMaxExperience;
        PartnerUpgradeBag upgradeBag = base.GetComponent<PartnerUpgradeBag>();
        upgradeBag.BeChooseItemDict.Clear();
        upgradeBag.LoadItems(false, -1);
        upgradeBag.beSelectAllPageNum.Clear();
        this.FlashBeUpgradeRoleInfo();
        this.InitBeUpgradeRoleHeadIcon();
        if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel))
        {
            UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).GetComponent<BagPanel>().LoadItems(false, -1);
        }
        if (this.resultFlag)
        {
            UIMusic.Instance.PlayUISound(eMusicType.EquipStrengthenSuccess, 0f);
        }
        else
        {
            UIMusic.Instance.PlayUISound(eMusicType.EquipStrengthenFail, 0f);
        }
    }

    /// <summary>
    /// Skips the level-up animation by stopping the tween and resetting at once; does nothing if no
    /// tween is playing.
    /// </summary>
    public void StopOverUpgradeAnim()
    {
        TweenProcess tween = this.ProcessLine.GetComponent<TweenProcess>();
        if (tween.IsPlaying())
        {
            tween.stopPlay();
            this.ResetData();
        }
    }

    private void Start()
    {
    }

    private void TSEnd()
    {
        // Restores the name label's scale after the level-up pop.
        this.BeUpgradeRoleUIItem.name.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Only the progress bar's own tween counts. The preview is rebuilt from the now-empty
    /// selection and tmpAddLevel is zeroed. Then the bar is either pinned full as "MAX" or re-based
    /// for the next tween.
    /// </summary>
    private void TweenFinished(TweenProcess tp)
    {
        if (this.ProcessLine.GetComponent<TweenProcess>() == tp)
        {
            this.FlashPreUpgradeData();
            this.tmpAddLevel = 0;
            if (this.preUpgradeData.bMax)
            {
                this.ProcessLine.SetDimensions(MAX_LINE_WIDE, MAX_LINE_HEIGHT);
                this.ProcessLine.gameObject.SetActive(true);
                this.Label_Process.text = "MAX";
            }
            else
            {
                this.ProcessLine.GetComponent<TweenProcess>().Init(this.ProcessLine.width);
                if (this.BeUpgradeRole.mCurExperience == 0)
                {
                    this.ProcessLine.gameObject.SetActive(false);
                }
            }
        }
        // Cleared for any finished tween, which unblocks OnClick_Upgrade.
        this.bUpgradeing = false;
    }

    /// <summary>
    /// Runs each time the bar tween crosses a full level. For example, a role now at 12 after
    /// gaining 2 shows 11 and then 12.
    /// </summary>
    private void TweenToMaxWide(TweenProcess tp)
    {
        if (this.ProcessLine.GetComponent<TweenProcess>() == tp)
        {
            UIMusic.Instance.PlayUISound(eMusicType.RoleLevelUp, 0f);
            this.tmpAddLevel--;
            // Main-role names come from the monster config for its job, replacing mName when
            // found. Other roles use the colleague by role id, else the monster config by role id.
            // Every name is prefixed with its quality colour.
            if ((this.role.mRoleTye == ERoleType.ERT_MainRole) || (this.role.mRoleTye == ERoleType.ERT_Unknown))
            {
                this.BeUpgradeRoleUIItem.name.text = ConstantManager.Instance.mColorDict[(int) this.role.getRoleBaseValue(AttrType.AT_Quality)] + string.Format("{0}.{1}", this.role.mLevel - this.tmpAddLevel, this.role.mName) + "[-]";
                MonsterManager.MonsterConfig monsterConfigById = MonsterManager.Instance.getMonsterConfigById((int) this.role.mJob);
                if (monsterConfigById != null)
                {
                    this.BeUpgradeRoleUIItem.name.text = ConstantManager.Instance.mColorDict[(int) this.role.getRoleBaseValue(AttrType.AT_Quality)] + string.Format("{0}.{1}", this.role.mLevel - this.tmpAddLevel, Language.Lang(monsterConfigById.nameId, new object[0])) + "[-]";
                }
            }
            else
            {
                Colleague colleagueById = ColleagueManager.Instance.GetColleagueById(this.role.mRoleID);
                if (colleagueById != null)
                {
                    this.BeUpgradeRoleUIItem.name.text = ConstantManager.Instance.mColorDict[(int) this.role.getRoleBaseValue(AttrType.AT_Quality)] + string.Format("{0}.{1}", this.role.mLevel - this.tmpAddLevel, Language.Lang(colleagueById.Name, new object[0])) + "[-]";
                }
                else
                {
                    MonsterManager.MonsterConfig monsterConfig = MonsterManager.Instance.getMonsterConfigById(this.role.mRoleID);
                    if (monsterConfig != null)
                    {
                        this.BeUpgradeRoleUIItem.name.text = ConstantManager.Instance.mColorDict[(int) this.role.getRoleBaseValue(AttrType.AT_Quality)] + string.Format("{0}.{1}", this.role.mLevel - this.tmpAddLevel, Language.Lang(monsterConfig.nameId, new object[0])) + "[-]";
                    }
                }
            }
            // Pops the name to 3x over 0.5s, TSEnd snaps it back, and the bar effect restarts.
            TweenScale scale = TweenScale.Begin(this.BeUpgradeRoleUIItem.name.gameObject, 0.5f, new Vector3(3f, 3f, 1f));
            scale.method = UITweener.Method.EaseOut;
            EventDelegate.Add(scale.onFinished, new EventDelegate.Callback(this.TSEnd));
            this.ProcessLineEffect.SetActive(false);
            this.ProcessLineEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Delays playeItemffect by deletime after callback sets playeffect, so it fires once per
    /// successful reply.
    /// </summary>
    private void Update()
    {
        if (this.playeffect)
        {
            this.deletime -= Time.deltaTime;
            if (this.deletime <= 0f)
            {
                this.deletime = 0.5f;
                this.playeffect = false;
                this.playeItemffect();
            }
        }
    }

    /// <summary>
    /// Handles the server's feed reply; the loading layer is hidden either way.
    /// </summary>
    public void callback(S2C_FeedExp msg)
    {
        this.resultFlag = msg.ok;
        if (this.resultFlag)
        {
            this.role = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
            this.playeffect = true;
            if (this.isMainRole)
            {
                // Adds this feed to today's fed exp locally so the next GetFeedExpCost prices from
                // the new total.
                Account.instance.mPlayer.feedInfo.feed_exp += (int) this.preUpgradeData.addExp;
            }
        }
        else
        {
            // A failed feed unblocks the button without playing any effect.
            this.bUpgradeing = false;
        }
        ShieldingPanel.ShowLoadingLayer(false);
    }

    /// <summary>
    /// curExp and maxExp are the exp within the predicted final level and that level's requirement.
    /// addLevel is the levels gained, addExp the selected total, and bMax whether the cap is
    /// reached.
    /// </summary>
    public struct SPreUpgradeData
    {
        public int curExp;
        public int maxExp;
        public int addLevel;
        public long addExp;
        public bool bMax;
    }
}
