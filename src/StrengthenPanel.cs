/*
 * Runs the equipment strengthening panel, where one equip is upgraded by using other equips picked
 * in the bag as materials. InitStrengthen builds the target's icon and progress bar. GetPreData
 * turns the picked materials into a preview of experience, levels gained and gold cost, then
 * SetInfo writes it to the labels and the green bar. Strengthen checks gold and sends the request.
 * Callback and refresh then swap in the returned equip and call LoadStrengthResult, which animates
 * the bar. The TweenProcess callbacks show each level gained and finally recompute the preview,
 * all through the shared preData and equipStrengthen fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using rpc;
using CydaVik;

public class StrengthenPanel : ViewPanel {

    /// <summary>
    /// Pixel width of a full progress bar; a fill rate is multiplied by this, so 0.25 gives a width
    /// of 109.
    /// </summary>
    const int MAX_LINE_WIDE = 437;
    const int MAX_LINE_HEIGHT = 22;
    public const eQuality AUTO_CHOOSE_LIMIT = eQuality.S;

    public UILabel StrengthPoint;
    public UILabel ChooseMatiral;
    public UILabel needMoney;
    public UILabel Label_AddLevel;
    public UILabel property;
    public UILabel Label_Process;
    public UILabel Label_Max;
    public UILabel Label_Strength;

    public UISprite ProcessLine;
    public UISprite ProcessLine_Green;
    public Transform tStrengthen;
    public GameObject HeadIconEffect, ProcessLineEffect, PreEffect, PreEffect2;

    public Equip equipStrengthen;
    private UIItem equipStrengthenItem;
    public GameObject goStrengthenMask;
    public UIButton Btn_Strength;
    public BagPanel bag;

    /// <summary>
    /// Replaced with a new instance on every GetPreData call; the previous instance is kept only
    /// long enough to tell whether the predicted level gain went up.
    /// </summary>
    public SPreData preData;
    bool resultFlag;

    /// <summary>
    /// Preview of the state after using the picked materials: curExp/maxExp fill the bar at the
    /// predicted level, addLevel counts levels gained, and when bMax is set curExp equals maxExp so
    /// the bar reads full.
    /// </summary>
    public class SPreData
    {
        public int curExp;
        public int maxExp;
        public int addLevel;
        public int needMoney;
        public int addExp;
        public bool bMax;
    }

    private void Awake()
    {
        bag.curRole = Account.instance.mPlayer.getMainRole();
        goStrengthenMask.SetActive(false);
    }

    void Start()
    {
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Equip_Strength, eGuideTriggerType.None);
    }

    void FixedUpdate()
    {
        // Checked every physics tick but only assigned on change, so the button is enabled exactly
        // while at least one material is picked.
        bool canEnabled = bag.BeChooseItemIds.Count > 0;
        if (canEnabled != Btn_Strength.isEnabled)
        {
            Btn_Strength.isEnabled = canEnabled;
        }
    }

    public void OnClick_Return()
    {
        UIManager.Instance.ClosePanel(ePanelType.StrengthenPanel);
        ItemParse.Instance.isStrengthItem = false;
        // Shows the storage panel again if it is open, otherwise the roles info panel; the details
        // panel is closed either way.
        if (UIManager.Instance.hasPanel(ePanelType.StoragePanel)) UIManager.Instance.GetPanel(ePanelType.StoragePanel).gameObject.SetActive(true);
        else if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel)) UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).gameObject.SetActive(true);
        if (UIManager.Instance.hasPanel(ePanelType.DetailsPanel))
        {
            UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
        }
    }

    // 初始化
    public void InitStrengthen(Equip equip, bool bInitProcess = true)
    {
        this.equipStrengthen = equip;

        // Removes the previous target icon before a new one is loaded, so repeated calls never
        // stack icons.
        ClearItems(tStrengthen);
        GameObject goStrengthen = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "Item");
        goStrengthen.name = "itemStrengthen";
        // Drag and press-scale are turned off so the target icon stays fixed in its slot.
        goStrengthen.GetComponent<UIDragObject>().enabled = false;
        goStrengthen.GetComponent<UIButtonScale>().enabled = false;
        UIItem itemStrengthen = goStrengthen.GetComponent<UIItem>();
        itemStrengthen.btnItem.onDrag = null;
        itemStrengthen.m_globalId = equip.m_GlobalId;
        itemStrengthen.handler = new ItemClickedHandler(ItemClicked);
        itemStrengthen.Init(equip);
        itemStrengthen.textLevel.text = string.Empty;
        itemStrengthen.disabled = true;
        itemStrengthen.positionType = ePositionType.Strengthen;
        itemStrengthen.sidePositionType = ePositionType.Bag;
        goStrengthen.transform.parent = tStrengthen;
        goStrengthen.transform.localPosition = new Vector3(0, 0, 0);
        goStrengthen.transform.localScale = Vector3.one;
        // Makes the new icon shrink from 1.2 to normal size in 0.08 s.
        TweenScale ts = goStrengthen.AddComponent<TweenScale>();
        ts.from = new Vector3(1.2f, 1.2f, 1.2f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.style = UITweener.Style.Once;
        ts.duration = 0.08f;
        equipStrengthenItem = itemStrengthen;

        StrengthenQuality strengthenQuality = StrengthenManager.Instance.dictQuality[equip.m_Quality];
        Label_Max.text = "(" + Language.Lang(1560016) + " +" + strengthenQuality.maxStrengthen + ")";

        // ResetData passes false so the bar keeps its old width and LoadStrengthResult can animate
        // from there.
        if (bInitProcess)
        {
            GetPreData();
            // Example: curExp 30 and maxExp 120 give a rate of 0.25, a bar 109 px wide and the
            // label "25.0%".
            float rate = (float)preData.curExp / (float)preData.maxExp;
            ProcessLine.SetDimensions((int)(rate * MAX_LINE_WIDE), MAX_LINE_HEIGHT);
            ProcessLine.gameObject.SetActive(rate != 0);
            ProcessLine.GetComponent<TweenProcess>().Init(ProcessLine.width);
            // Registers the bar's callbacks: one runs each time the animated bar reaches full
            // width, the other when the animation ends.
            ProcessLine.GetComponent<TweenProcess>().TweenFinishedHandle = TweenFinished;
            ProcessLine.GetComponent<TweenProcess>().TweenToMaxWideHandle = TweenToMaxWide;
            Label_Process.text = (rate * 100).ToString("f1") + "%";
        }
    }

    void TweenFinished(TweenProcess tp)
    {
        // Ignores tweens that belong to other TweenProcess instances.
        if (ProcessLine.GetComponent<TweenProcess>() == tp)
        {
            if (preData.bMax)
            {
                ProcessLine.SetDimensions(MAX_LINE_WIDE, MAX_LINE_HEIGHT);
                Label_Process.text = "100%";
            }
            // Uses the bar's current width as the new base for the next animation; the bar is
            // hidden if no experience is left on the new level.
            ProcessLine.GetComponent<TweenProcess>().Init(ProcessLine.width);
            if (preData.curExp == 0)
            {
                ProcessLine.gameObject.SetActive(false);
            }
            // Recomputes the preview from the updated equip, which also refreshes every label
            // through SetInfo.
            GetPreData();
        }
    }

    void TweenToMaxWide(TweenProcess tp)
    {
        if (ProcessLine.GetComponent<TweenProcess>() == tp)
        {
            // addLevel still holds the level gain from before the request; it counts down once per
            // bar wrap and stops the effect when it reaches zero.
            if (preData.addLevel <= 0) return;
            StrengthenQuality strengthenQuality = StrengthenManager.Instance.dictQuality[equipStrengthen.m_Quality];
            // Example: an equip now at level 5 after gaining 3 shows +3, +4, then +5 on successive
            // wraps, with "MAX" in place of the cap level.
            int curLevel = equipStrengthen.m_CurLevel - preData.addLevel + 1;
            equipStrengthenItem.textCount.text = "+" + (curLevel != strengthenQuality.maxStrengthen ? curLevel.ToString() : "MAX");
            // Scales the level label up to 3x over 0.5 s; TSEnd sets it back to normal size
            // afterwards.
            TweenScale ts = TweenScale.Begin(equipStrengthenItem.textCount.gameObject, 0.5f, new Vector3(3, 3, 1));
            ts.method = UITweener.Method.EaseOut;
            EventDelegate.Add(ts.onFinished, TSEnd);
            // Turning the effect off and on again restarts it for each level.
            ProcessLineEffect.SetActive(false);
            ProcessLineEffect.SetActive(true);
            preData.addLevel--;
            UIMusic.Instance.PlayUISound(eMusicType.EquipStrengthenPerTime);
        }
    }

    void TSEnd()
    {
        equipStrengthenItem.textCount.transform.localScale = Vector3.one;
    }

    // 强化
    public void LoadStrengthResult(S2C_StrengthenItem msg)
    {
        // Replies for any other equip leave the panel unchanged.
        if (this.equipStrengthen.m_GlobalId != msg.global_id)
        {
            return;
        }
        // 动态播放
        float rate = preData.bMax ? 0 : (float)preData.curExp / (float)preData.maxExp;
        ProcessLine.GetComponent<TweenProcess>().Play((int)((rate + preData.addLevel) * MAX_LINE_WIDE));
        ProcessLine.gameObject.SetActive(true);
        ProcessLine_Green.gameObject.SetActive(false);

        StrengthenQuality strengthenQuality = StrengthenManager.Instance.dictQuality[equipStrengthen.m_Quality];
        // Subtracting the gained levels from the new level shows the starting level before the
        // animation; the text is left empty at level 0.
        int curLevel = equipStrengthen.m_CurLevel - preData.addLevel;
        if (curLevel > 0)
        {
            equipStrengthenItem.textCount.text = "+" + (curLevel != strengthenQuality.maxStrengthen ? curLevel.ToString() : "MAX");
        }
        else
        {
            equipStrengthenItem.textCount.text = string.Empty;
        }
    }

    // 获取预数据
    public void GetPreData()
    {
        SPreData preDataTemp = preData;
        StrengthenQuality strengthenQuality = StrengthenManager.Instance.dictQuality[equipStrengthen.m_Quality];
        preData = new SPreData();
        // At the cap, the bar uses the requirement one index back and is shown as full.
        preData.bMax = equipStrengthen.m_CurLevel == strengthenQuality.maxStrengthen;
        preData.maxExp = strengthenQuality.strengthUpExpList[preData.bMax ? equipStrengthen.m_CurLevel - 1 : equipStrengthen.m_CurLevel];
        preData.curExp = !preData.bMax ? equipStrengthen.curStrengthExp : preData.maxExp;

        if (bag.BeChooseItemIds.Count > 0)
        {
            int addExp = 0;
            // Each material gives strengthPointBase plus inheritRatio of all experience spent on
            // its own levels. For example, level 2 with costs 100 and 150, ratio 0.5 and base 20
            // gives 20 + 125 = 145.
            for (int i = 0; i != bag.BeChooseItemIds.Count; i++)
            {
                Equip equip = BagManager.Instance.GetItem(bag.BeChooseItemIds[i]) as Equip;
                StrengthenQuality sq = StrengthenManager.Instance.dictQuality[equip.m_Quality];
                int tempExp = 0;
                for (int j = 0; j != equip.m_CurLevel; j++)
                {
                    tempExp += sq.strengthUpExpList[j];
                }
                addExp += sq.strengthPointBase + (int)(tempExp * sq.inheritRatio);     //追加
            }
            preData.addExp = addExp;

            // Gold is charged per level in proportion to the share of that level's requirement
            // filled, scaled by the equip's level-limit rate and the level's goldRate. Each step
            // is truncated to an int.
            int totalgold = strengthenQuality.goldConsumeBase;
            float equipLevelRate = StrengthenManager.Instance.dictEquipLevel[equipStrengthen.m_LimitLevel].rate;

            int needGold = 0;
            int strengthenLevel = equipStrengthen.m_CurLevel;
            int nowExp = equipStrengthen.curStrengthExp;
            // Experience left over once the cap is reached is discarded and costs no gold.
            while (addExp > 0 && strengthenLevel < strengthenQuality.maxStrengthen)
            {
                // Only the starting level counts experience the equip already has. Example: need
                // 200, have 50, add 300 → 150 fills it and 150 carries into the next level with
                // nowExp reset.
                int afterCurExp = strengthenQuality.strengthUpExpList[strengthenLevel] - (strengthenLevel != equipStrengthen.m_CurLevel ? 0 : equipStrengthen.curStrengthExp);
                if (addExp >= afterCurExp)
                {
                    needGold += (int)(totalgold * equipLevelRate * StrengthenManager.Instance.dictStrengthenLevel[strengthenLevel].goldRate
                        * afterCurExp / strengthenQuality.strengthUpExpList[strengthenLevel]);
                    addExp -= afterCurExp;
                    strengthenLevel++;
                    nowExp = 0;
                }
                else
                {
                    needGold += (int)(totalgold * equipLevelRate * StrengthenManager.Instance.dictStrengthenLevel[strengthenLevel].goldRate
                        * addExp / strengthenQuality.strengthUpExpList[strengthenLevel]);
                    nowExp += addExp;
                    addExp = 0;
                }
            }

            // Replaces the values set at the top with the predicted level, bar fill and cost;
            // without materials they keep the current state and addLevel stays 0.
            preData.addLevel = strengthenLevel - equipStrengthen.m_CurLevel;
            preData.bMax = strengthenLevel == strengthenQuality.maxStrengthen;
            preData.maxExp = strengthenQuality.strengthUpExpList[preData.bMax ? strengthenLevel - 1 : strengthenLevel];
            preData.curExp = !preData.bMax ? nowExp : preData.maxExp;
            preData.needMoney = needGold;
        }

        if (preData.addLevel > 0)
        {
            // The highlight plays only when the predicted gain rose compared with the last
            // preview, or on the first preview. PreEffect2 marks a preview that reaches the cap.
            if (preDataTemp == null || preDataTemp.addLevel < preData.addLevel)
            {
                // Fades PreEffect in over 0.5 s; a second TweenAlpha waits 0.6 s, fades it out,
                // then PreEffectFinished removes both.
                TweenAlpha ta = TweenAlpha.Begin(PreEffect, 0.5f, 1);
                ta.from = 0;
                ta = PreEffect.AddComponent<TweenAlpha>();
                ta.delay = 0.6f;
                ta.duration = 0.5f;
                ta.from = 1;
                ta.to = 0;
                ta.SetOnFinished(PreEffectFinished);
                PreEffect2.SetActive(equipStrengthen.m_CurLevel + preData.addLevel >= strengthenQuality.maxStrengthen);
            }
            else
            {
                PreEffect2.SetActive(false);
            }
        }
        else
        {
            PreEffect2.SetActive(false);
        }

        SetInfo();
    }

    // 设置信息
    public void SetInfo()
    {

        // Base percentage; it is overwritten below whenever materials add experience.
        Label_Process.text = ((float)preData.curExp / (float)preData.maxExp * 100).ToString("f1") + "%";
        StrengthPoint.text = Language.Lang(1570533, "[f2d796]" + preData.addExp + "[-]");
        // The number of picked materials is shown against a fixed capacity of 16.
        ChooseMatiral.text = Language.Lang(1570563, "[f2d796]" + bag.BeChooseItemIds.Count + " / " + 16 + "[-]");

        // The cost and the strengthen label turn red when the player's money is below the
        // predicted cost.
        if (Account.instance.mMoney < preData.needMoney)
        {
            Label_Strength.color = Color.red;
            needMoney.text = "[FF0000]" + Language.Lang(1570535, "[f2d796]" + preData.needMoney + "[-]") + "[-]";
        }
        else
        {
            Label_Strength.color = Color.white;
            needMoney.text = Language.Lang(1570535, "[f2d796]" + preData.needMoney + "[-]");
        }


        Label_AddLevel.text = Language.Lang(1570538, "[1aea32]" + preData.addLevel + "[-]");
        if (preData.addExp > 0)
        {
            float rate = (preData.bMax ? 0 : (float)preData.curExp / (float)preData.maxExp);
            // The green preview bar is full once any level is gained, otherwise it shows the
            // predicted fill; the percentage adds whole levels, so addLevel 1 with rate 0.3 reads
            // "130.0%".
            ProcessLine_Green.SetDimensions((int)((preData.addLevel <= 0 ? rate : 1) * MAX_LINE_WIDE), MAX_LINE_HEIGHT);
            Label_Process.text = ((preData.addLevel + rate) * 100).ToString("f1") + "%";
            ProcessLine_Green.gameObject.SetActive(ProcessLine_Green.width != 0);
        }
        else
        {
            ProcessLine_Green.gameObject.SetActive(false);
        }

        if (preData.addLevel == 0)
        {
            property.text = string.Empty;
        }
        else
        {
            string text = string.Empty;
            // Stat gains come from the difference in abilityRate between the target level and the
            // current level.
            StrengthenLevel nextLevel = StrengthenManager.Instance.dictStrengthenLevel[equipStrengthen.m_CurLevel + preData.addLevel];
            StrengthenLevel curLevel = StrengthenManager.Instance.dictStrengthenLevel[equipStrengthen.m_CurLevel];
            float abilityRate = nextLevel.abilityRate - curLevel.abilityRate;

            // 基础属性
            if (equipStrengthen.m_RegularProperty.ContainsKey(AttrType.AT_DamageMin))
            {
                float add1 = (equipStrengthen.m_RegularProperty[AttrType.AT_DamageMax] + equipStrengthen.m_RegularProperty[AttrType.AT_DamageMin]) / 2 * abilityRate;
                text += "[583C35]";
                text += Equip.GetMainText1(equipStrengthen.m_EquipType) + "：[-]";
                text += " [1aea32]+" + MyTools.Format(add1, 1) + "[-]\n";
                if (equipStrengthen.m_RegularProperty.ContainsKey(AttrType.AT_DamageSpeed))
                {
                    text += "[583C35]";
                    text += Equip.GetMainText2(equipStrengthen.m_EquipType) + "：[-]";
                    text += abilityRate > 0 ? "[1aea32]+" + MyTools.Format(equipStrengthen.m_RegularProperty[AttrType.AT_DamageSpeed] * abilityRate) + "[-]\n" : string.Empty;
                }
            }
            else if (equipStrengthen.m_RegularProperty.ContainsKey(AttrType.AT_Defense))
            {
                float add1 = equipStrengthen.m_RegularProperty[AttrType.AT_Defense] * abilityRate;
                text += "[583C35]";
                text += Equip.GetMainText1(equipStrengthen.m_EquipType) + "：[-]";
                text += " [1aea32]+" + MyTools.Format(add1, 1) + "[-]\n";
            }

            foreach (var item in equipStrengthen.m_MagicProperty.m_PropertyDic)
            {
                text += "[583C35]";
                text += Equip.GetSuiText(item.Key) + "：[-]";
                text += " [1aea32]+" + MyTools.Format(item.Value.min * abilityRate, 1) + Equip.GetPercent(item.Key) + "[-]\n";
            }
            // Drops the trailing newline of the last stat line.
            property.text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
        }
    }


    private void PreEffectFinished()
    {
        // Removes every TweenAlpha on PreEffect so the next preview starts without leftover
        // tweens.
        TweenAlpha[] taArray = PreEffect.GetComponents<TweenAlpha>();
        for (int i = 0; i != taArray.Length; i++)
        {
            Destroy(taArray[i]);
        }
    }

    private void ClearItems(Transform t)
    {
        // Destroy takes effect only at the end of the frame, so childCount stays constant and
        // every child is removed.
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject childGo = t.GetChild(i).gameObject;
            Destroy(childGo);
        }
    }

    void ItemClicked(ItemBase ib, ePositionType posType, ePositionType sidePosType, GameObject uiItem)
    {
        DetailsPanel.Show(bag.curRole, ib, posType, sidePosType);
    }

    public void Strengthen()
    {
        // Toggles the effect off and on so it restarts on every press.
        HeadIconEffect.SetActive(false);
        HeadIconEffect.SetActive(true);
        PreEffect2.SetActive(false);

        if (bag.BeChooseItemIds.Count == 0)
        {
            return;
        }
        // If gold is short, a message box gives the missing amount and its confirm button opens
        // the shop; no request is sent.
        if (preData.needMoney > Account.instance.mMoney)
        {
            MsgBox.Show(Language.Lang(1570295, preData.needMoney - Account.instance.mMoney), MsgBox.Null, GoToShop);
            return;
        }

        C2S_StrengthenItem accpet = new C2S_StrengthenItem();
        accpet.room = equipStrengthen.m_Room;
        accpet.pos = (int)equipStrengthen.m_CurWearPos;
        accpet.global_id = equipStrengthen.m_GlobalId;
        // Materials are copied into the request before the selection is cleared; the cleared
        // selection then disables the button on the next tick.
        accpet.global_id_material.AddRange(bag.BeChooseItemIds);

        bag.BeChooseItemIds.Clear();
        ItemParse.Instance.isStrengthItem = true;
        if ((bag != null) && bag.curRole != null)
        {
            accpet.owner_id = bag.curRole.mIndex;
        }

        UnityNetWork.instance.SendRPC<C2S_StrengthenItem>(accpet);
        // The loading layer stays until Callback hides it when the reply arrives.
        ShieldingPanel.ShowLoadingLayer(true);
        //播放声音
        MusicManager.Instance.PlaySE("SDE_UI_Dungeon_Reward_Get");
    }

    void GoToShop(string result)
    {
        HeadIconEffect.SetActive(false);
        ProcessLineEffect.SetActive(false);
        ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        // Opens the shop on its currency sub-tab.
        shopPanel.ShowSub(Goods.SubShopType.Currency, 1);
    }

    Equip equip;
    S2C_StrengthenItem strengthenitem = new S2C_StrengthenItem();
    //成功后强化或合成某武器后，要将之前使用的道具从背包中移除提示
    public void Callback(Equip equip, S2C_StrengthenItem msg)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        this.equip = equip;
        this.strengthenitem = msg;
        playeItemffect(equip);
        MyTimer.SetTimeout(this.gameObject, 0.5f, refresh);
    }
    //:移除背包里的道具
    public void playeItemffect(Equip equip)
    {
        try
        {
            // Materials recorded in ItemParse.removeItem play an effect and are destroyed 0.4 s
            // later; the strengthened equip itself is skipped.
            for (int i = 0; i < ItemParse.Instance.removeItem.Count; i++)
            {
                UIItem item = ItemParse.Instance.removeItem[i].GetComponent<UIItem>();
                if (item != null && item.ib.m_GlobalId != equip.m_GlobalId)
                {
                    item.playeffect();
                    MyTimer.SetTimeout(this.gameObject, 0.4f, param =>
                    {
                        Destroy(item.gameObject);
                        var bagScript = this.gameObject.GetComponent<BagPanel>();
                        if (bagScript)
                        {

                            bagScript.RemoveitemsGo(item.gameObject);
                        }
                    });
                }
            }
            // The list is emptied whether the loop ends normally or throws, so a later strengthen
            // never replays old items.
            ItemParse.Instance.removeItem.Clear();
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.Message);
            ItemParse.Instance.removeItem.Clear();
        }
    }
    /// <summary>
    /// 重新刷新数据
    /// </summary>
    /// <param name="param"></param>
    private void refresh(object param)
    {
        //：强化成功:本次装备等级必大于原来装备的等级
        if (equip.m_CurLevel > equipStrengthen.m_CurLevel)
        {
            resultFlag = true;
        }
        else
        {
            resultFlag = false;
        }

        equipStrengthen = equip;
        // Rebuilds the icon and bag lists before LoadStrengthResult uses the old preData to
        // animate from the old level to the new one.
        ResetData();
        LoadStrengthResult(strengthenitem);
    }

    private void ResetData()
    {
        InitStrengthen(equipStrengthen, false);
        BagPanel bagPanel = this.GetComponent<BagPanel>();
        // Clears any locked material, then reloads this bag and, if it is open, the roles info
        // panel's bag so consumed materials disappear.
        bagPanel.lockMeterialId = -1;
        bagPanel.LoadItems(false, -1);
        if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel))
        {
            UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).GetComponent<BagPanel>().LoadItems(false, -1);
        }

        // Plays the success sound only when the level went up; otherwise the fail sound plays.
        if (resultFlag)
        {
            UIMusic.Instance.PlayUISound(eMusicType.EquipStrengthenSuccess);
        }
        else
        {
            UIMusic.Instance.PlayUISound(eMusicType.EquipStrengthenFail);
        }
    }

}
