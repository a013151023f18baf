/*
 * Runs the panel where an equip is upgraded by consuming star stones chosen in the bag. GetPreData
 * adds up the value of the chosen stones against the cost of the current equip to build a preview,
 * and SetInfo draws that preview as a label and a green bar. Combine sends the chosen ids to the
 * server. Callback receives the result, and after a 0.5 s countdown Update compares item ids to
 * tell success from failure, then rebuilds the panel through ResetData and animates the main bar.
 * SelectAll fills or undoes the selection for the current bag page, using per-page flags.
 */
using System.Collections.Generic;
using System;
using rpc;
using UnityEngine;


public class CombineStarStonePanel : ViewPanel
{
    /// <summary>
    /// Pixel width of a full progress bar; a fill ratio is turned into a width as (int)(ratio *
    /// 437).
    /// </summary>
    private const int MAX_LINE_WIDE = 437;
    private const int MAX_LINE_HEIGHT = 22;
    /// <summary>
    /// Cap on how many materials one-click selection may hold chosen at once.
    /// </summary>
    private const int MAX_CHOOSESTRENG = 16;

    public UILabel Label_Process;
    public UILabel Label_Max;
    public UILabel Label_Strength;
    public UILabel Label_OldProperty;
    public UILabel Label_NewProperty;
    public UISprite ProcessLine;
    public UISprite ProcessLine_Green;
    public Transform tSrcStrengthen;
    public Transform tDstStrengthen;

    public GameObject HeadIconEffect;
    public GameObject ProcessLineEffect;
    public GameObject PreEffect;
    public GameObject PreEffect2;
    public Equip equipCombine;
    public UIButton Btn_Strength;
    public BagPanel bag;
    public SPreData preData;

    /// <summary>
    /// Set in Update by comparing item ids before ResetData runs, because ResetData reads it to
    /// pick the success or failure sound.
    /// </summary>
    private bool resultFlag = false;
    /// <summary>
    /// Holds the latest server reply until Update replays it into LoadStrengthResult after the
    /// delay.
    /// </summary>
    private rpc.S2C_CombineStarStone strengthenitem = new rpc.S2C_CombineStarStone();
    private Equip equip;

    /// <summary>
    /// Countdown in seconds between Callback and the result refresh; Update sets it back to 0.5
    /// after firing.
    /// </summary>
    private float deletime = 0.5f;
    private bool playeffect = false;

    private bool strengthenAutoSelected = false;
    /// <summary>
    /// Per bag page, records whether one-click selection has filled that page, so that SelectAll
    /// can decide between selecting and undoing.
    /// </summary>
    private Dictionary<int, bool> pageSelected = new Dictionary<int, bool>();
    /// <summary>
    /// While true, SelectAll never takes its undo branch; each successful auto-selection clears it.
    /// </summary>
    public bool manualSeleted = false;
    
    private void Awake()
    {
        // Binds the bag to the main role so that Combine can fill owner_id.
        bag.curRole = Account.instance.mPlayer.getMainRole();
    }

    private void FixedUpdate()
    {
        // Polled each physics step so the button is enabled only while at least one material is
        // chosen; it is written only when the state changes.
        bool bbool = bag.BeChooseItemIds.Count > 0;
        if (bbool != Btn_Strength.isEnabled)
            Btn_Strength.isEnabled = bbool;
    }

    public void OnClick_Return()
    {
        UIManager.Instance.ClosePanel(ePanelType.CombineStarStonePanel);
        ItemParse.Instance.isStrengthItem = false;
        // The storage panel takes priority, so at most one of the two underlying panels is shown
        // again.
        if (UIManager.Instance.hasPanel(ePanelType.StoragePanel))
        {
            UIManager.Instance.GetPanel(ePanelType.StoragePanel).gameObject.SetActive(true);
        }
        else if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel))
        {
            UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).gameObject.SetActive(true);
        }
        if (UIManager.Instance.hasPanel(ePanelType.DetailsPanel))
            UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);

    }

    // 界面装备列
    public void InitCombine(Equip equip, bool bInitProcess = true)
    {
        equipCombine = equip;
        // The source slot shows the current equip and the destination slot shows the item whose id
        // is one higher; when no such item exists, CreateItem(int) returns and the destination
        // stays empty.
        ClearItems(tSrcStrengthen);
        ClearItems(tDstStrengthen);
        CreateItem(tSrcStrengthen, equip);
        CreateItem(tDstStrengthen, equip.m_Id + 1);

        float f;
        if (bInitProcess)
        {
            // 强化进度从 0 ~ 1
            GetPreData();
            // Example: curExp 30 and maxExp 120 give f = 0.25, a width of (int)(0.25 * 437) = 109
            // and the label "25.0%".
            f = (float)preData.curExp / (float)preData.maxExp;
            ProcessLine.SetDimensions( (int)(f * MAX_LINE_WIDE), MAX_LINE_HEIGHT);
            ProcessLine.gameObject.SetActive(f != 0f);
            // The tween starts from the current width, and both handlers are hooked here so that a
            // later Play in LoadStrengthResult reports back to this panel.
            ProcessLine.GetComponent<TweenProcess>().Init(ProcessLine.width);
            ProcessLine.GetComponent<TweenProcess>().TweenFinishedHandle = TweenFinished;
            ProcessLine.GetComponent<TweenProcess>().TweenToMaxWideHandle = TweenToMaxWide;

            Label_Process.text = ((f * 100f).ToString("f1") + "%");
        }

        Label_OldProperty.text = GetProperty(equip);
        ItemBase nextItem = ItemFactory.Instance.GetItemData(equip.m_Id + 1);
        if (nextItem == null)
        {
            Label_NewProperty.text = string.Empty;
        }
        else
        {
            Label_NewProperty.text = GetTmpProperty((Equip)nextItem);
        }
    }

    private void TweenFinished(TweenProcess tp)
    {
        // Reacts only to the main bar's tween, not to other TweenProcess instances.
        if (ProcessLine.GetComponent<TweenProcess>() == tp)
        {
            // When the preview reached the cap, the bar snaps to full width and the label reads
            // 100%.
            if (preData.bMax)
            {
                ProcessLine.SetDimensions(MAX_LINE_WIDE, MAX_LINE_HEIGHT);
                Label_Process.text = "100%";
            }
            // Re-initialising from the settled width makes the next Play start from here.
            ProcessLine.GetComponent<TweenProcess>().Init(ProcessLine.width);
            if (preData.curExp == 0)
            {
                ProcessLine.gameObject.SetActive(false);
            }
            // Combine has already emptied the selection, so this recompute has addExp 0 and hides
            // the green bar.
            GetPreData();
        }
		
    }

    private void TweenToMaxWide(TweenProcess tp)
    {
        if (ProcessLine.GetComponent<TweenProcess>() == tp)
        {
            // Switching the effect off and then on restarts it each time the bar reaches full
            // width, together with the sound.
            ProcessLineEffect.SetActive(false);
            ProcessLineEffect.SetActive(true);
            UIMusic.Instance.PlayUISound(eMusicType.EquipStrengthenPerTime);
        }
    }

    public void LoadStrengthResult(rpc.S2C_CombineStarStone msg)
    {
        // Replies for any item other than the one on display are ignored.
        if (equipCombine.m_GlobalId != msg.global_id)
            return;
        // preData here was rebuilt by ResetData from the new equip with no materials chosen; a
        // full preview animates the bar down to zero width.
        float f = preData.bMax ? 0 : (float)preData.curExp / (float)preData.maxExp;
        ProcessLine.GetComponent<TweenProcess>().Play((int)(f * MAX_LINE_WIDE));
        if (preData.curExp == 0)
        {
            ProcessLine.gameObject.SetActive(false);
        }
        else
        {
            ProcessLine.gameObject.SetActive(true);
        }
        ProcessLine_Green.gameObject.SetActive(false);
    }

    /// <summary>
    /// 获得所选信息
    /// </summary>
    public void GetPreData()
    {
        // A fresh object on each call, so addExp stays 0 when nothing is chosen.
        preData = new SPreData();
        preData.maxExp = StarStoneManager.Instance.GetStarStoneCost(equipCombine.m_Id);
        if (bag.BeChooseItemIds.Count > 0)
        {
            int addExp = 0;
            for (int i = 0; i != bag.BeChooseItemIds.Count; i++)
            {
                var equip = BagManager.Instance.GetItem(bag.BeChooseItemIds[i]) as Equip;
                // Each chosen material adds the star stone value looked up by its item id.
                var count = StarStoneManager.Instance.GetStarStoneValue(equip.m_Id);
                addExp += count;
            }
            preData.addExp = addExp;
        }

        // Example: maxExp 100, current strength exp 40, stones worth 30 and 50 give 120 ≥ 100, so
        // curExp is capped at 100 and bMax is true.
        if (preData.addExp + equipCombine.curStrengthExp >= preData.maxExp)
        {
            preData.curExp = preData.maxExp;
            preData.bMax = true;
        }
        else
        {
            preData.curExp = preData.addExp + equipCombine.curStrengthExp;
            preData.bMax = false;
        }

        if (preData.bMax)
        {
            // PreEffect fades in over 0.5 s, then a second TweenAlpha waits 0.6 s and fades it
            // out. PreEffectFinished destroys every TweenAlpha on PreEffect, so the components
            // added by repeated full previews do not build up.
            TweenAlpha ta = TweenAlpha.Begin(PreEffect, 0.5f, 1f);
            ta.from = 0f;
            TweenAlpha ta2 = PreEffect.AddComponent<TweenAlpha>();
            ta2.delay = 0.6f;
            ta2.duration = 0.5f;
            ta2.from = 1f;
            ta2.to = 0f;
            ta2.SetOnFinished(new EventDelegate.Callback(PreEffectFinished));
            PreEffect2.SetActive(true);
        }
        else
        {
            PreEffect2.SetActive(false);
        }
        SetInfo();
    }

	void PreEffectFinished() {
		TweenAlpha[] tas = PreEffect.GetComponents<TweenAlpha> ();
		for(int i = 0; i != tas.Length; ++i) {
			Destroy(tas[i]);
		}
    }

    /// <summary>
    /// 设置信息
    /// </summary>
    public void SetInfo()
    {
        // The label always shows the capped preview ratio, including chosen materials.
        Label_Process.text = (((float)preData.curExp / (float)preData.maxExp) * 100f).ToString("f1") + "%";
        
        if (preData.addExp > 0)
        {
            // The green bar marks the previewed progress; it is drawn at full width once the cap
            // is reached and hidden when the width rounds to 0.
            float f = preData.bMax ? 1f : ((float)preData.curExp / (float)preData.maxExp);
            ProcessLine_Green.SetDimensions((int)(f * MAX_LINE_WIDE), MAX_LINE_HEIGHT);
            ProcessLine_Green.gameObject.SetActive(ProcessLine_Green.width != 0);
        }
        else
        {
            ProcessLine_Green.gameObject.SetActive(false);
        }
    }


    public void Combine()
    {

        // The head effect restarts and PreEffect2 hides even when nothing is chosen and the method
        // returns early.
        HeadIconEffect.SetActive(false);
        HeadIconEffect.SetActive(true);
        PreEffect2.SetActive(false);
        
        if (bag.BeChooseItemIds.Count == 0)
        {
            return;
        }
        rpc.C2S_CombineStarStone msg = new rpc.C2S_CombineStarStone();
        msg.room = equipCombine.m_Room;
        msg.pos = (int)equipCombine.m_CurWearPos;
        msg.global_id = equipCombine.m_GlobalId;
        // The ids are copied into the message before the selection list is cleared.
        msg.global_id_material.AddRange(bag.BeChooseItemIds);
        bag.BeChooseItemIds.Clear();
        ItemParse.Instance.isStrengthItem = true;
        if (bag != null && bag.curRole != null)
            msg.owner_id = bag.curRole.mIndex;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_CombineStarStone>(msg);
        // The loading layer stays up until Callback hides it.
        ShieldingPanel.ShowLoadingLayer(true);
        MusicManager.Instance.PlaySE("SDE_UI_Dungeon_Reward_Get", 0.0f, false);
    }



    void ClearItems(Transform t)
    {
        // Unity's Destroy is deferred to the end of the frame, so childCount does not shrink while
        // this loop runs.
        for (int i = 0; i < t.childCount; i++)
        {
            var go = t.GetChild(i).gameObject;
            GameObject.Destroy(go);
        }
    }

    void CreateItem(Transform t, Equip equip)
    {
        // Builds a display-only copy of the equip instance: drag and button scale are off, the
        // level text is blank, and it pops from 1.2 to 1 scale over 0.08 s.
        GameObject go = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "Item");
        go.name = "itemStrengthen";
        go.GetComponent<UIDragObject>().enabled = false;
        go.GetComponent<UIButtonScale>().enabled = false;
        UIItem item = go.GetComponent<UIItem>();
        item.btnItem.onDrag = null;
        item.m_globalId = equip.m_GlobalId;
        item.Init(equip, null, false);
		item.textLevel.text = string.Empty;
        item.disabled = true;
        item.positionType = ePositionType.Strengthen;
        item.sidePositionType = ePositionType.Bag;
        go.transform.parent = t;
        go.transform.localPosition = new Vector3(0f, 0f, 0f);
        go.transform.localScale = Vector3.one;
        TweenScale ts = go.AddComponent<TweenScale>();
        ts.from = new Vector3(1.2f, 1.2f, 1.2f);
        ts.to = new Vector3(1.0f, 1.0f, 1.0f);
        ts.style = UITweener.Style.Once;
        ts.duration = 0.08f;
    }

    void CreateItem(Transform t, int itemId)
    {
        // Same as the Equip overload but built from the item template by id, with no global id; it
        // does nothing for an unknown id.
        ItemBase item = ItemFactory.Instance.GetItemData(itemId);
        if (item == null)
        {
            return;
        }
        GameObject go = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "Item");
        go.name = "itemStrengthen";
        go.GetComponent<UIDragObject>().enabled = false;
        go.GetComponent<UIButtonScale>().enabled = false;
        UIItem uiItem = go.GetComponent<UIItem>();
        uiItem.btnItem.onDrag = null;
        uiItem.Init(item, 0);
        uiItem.textLevel.text = string.Empty;
        uiItem.disabled = true;
        uiItem.positionType = ePositionType.Strengthen;
        uiItem.sidePositionType = ePositionType.Bag;
        go.transform.parent = t;
        go.transform.localPosition = new Vector3(0f, 0f, 0f);
        go.transform.localScale = Vector3.one;
        TweenScale ts = go.AddComponent<TweenScale>();
        ts.from = new Vector3(1.2f, 1.2f, 1.2f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.style = UITweener.Style.Once;
        ts.duration = 0.08f;
    }
    
    /// <summary>
    /// Receives the server result: hides the loading layer, stores the result for Update, starts
    /// the countdown and plays the material removal effects at once.
    /// </summary>
    public void Callback(Equip equip, rpc.S2C_CombineStarStone msg)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        this.equip = equip;
        this.strengthenitem = msg;
        playeffect = true;
        playeItemffect(equip);
    }
    public void playeItemffect(Equip equip)
    {
        try
        {
            for (int i = 0; i < ItemParse.Instance.removeItem.Count; i++)
            {
                var comp = ItemParse.Instance.removeItem[i].GetComponent<UIItem>();
                // Each consumed material plays its effect and is destroyed after 0.4 s, except an
                // entry whose global id matches the resulting equip.
                if (comp != null && comp.ib.m_GlobalId != equip.m_GlobalId)
                {
                    comp.playeffect();
                    GameObject.Destroy(comp.gameObject, 0.4f);
                }
            }
            ItemParse.Instance.removeItem.Clear();
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.Message);
            // The list is cleared on failure as well, so stale entries do not replay on the next
            // result.
            ItemParse.Instance.removeItem.Clear();
        }
    }

    void Update()
    {
        if (playeffect)
        {
            deletime -= Time.deltaTime;
            if (deletime <= 0)
            {
                deletime = 0.5f;
                playeffect = false;
                ////播放强化成功的特效
                ////判断强化成显示那种特效
                //如果equip id 没改变那说明没强化成功
                //改变id说明强化成功
                resultFlag = equipCombine.m_Id != equip.m_Id;
                if (resultFlag)
                {
                    ItemFactory.Instance.ShowItem(equip);
                }
                // equipCombine is replaced before ResetData and LoadStrengthResult, so both work
                // on the resulting equip and the global id check in LoadStrengthResult compares
                // against it.
                this.equipCombine = this.equip;
                ResetData();
                LoadStrengthResult(strengthenitem);

            }
        }
    }

    private void ResetData()
    {
        //这里界面需要做一些刷新操作//
        this.InitCombine(this.equipCombine);
        // Uses the BagPanel on this same GameObject, clears its material lock, locks the upgraded
        // equip, then reloads it and, if open, the roles info bag.
        BagPanel parent = base.GetComponent<BagPanel>();

        parent.lockMeterialId = -1;
        parent.lockStrengthenId = equipCombine.m_GlobalId;
        parent.LoadItems(false);
        if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel))
            UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).GetComponent<BagPanel>().LoadItems(false);
        if (resultFlag)
        {
            UIMusic.Instance.PlayUISound(eMusicType.EquipStrengthenSuccess);
        }
        else
        {
            UIMusic.Instance.PlayUISound(eMusicType.EquipStrengthenFail);
        }
    }
    
    private string GetProperty(Equip equip)
    {
        // Builds one line per property of this equip instance from the range minimum, tags the
        // main attribute with a localized suffix and wraps each line in an NGUI colour tag closed
        // by [-]; the trailing newline is dropped, and an empty dictionary yields an empty string.
        string str = string.Empty;
        rpc.AttrType mainAttr = UIItem.GetEquipMainProperty(equip);		
        foreach (KeyValuePair<rpc.AttrType, sRange> pair in equip.m_MagicProperty.m_PropertyDic)
        {
            str = str + "[f3ed4a]" + Equip.GetSuiText(pair.Key) + " " + MyTools.Fmt(pair.Value.min, 2) + Equip.GetPercent(pair.Key) + "[-]";
            if (pair.Key == mainAttr)
            {
                str = str + " " + Language.Lang(1571230);
            }
            str = str + "\n";
        }
        return ((str.Length <= 0) ? str : str.Substring(0, str.Length - 1));
    }

    private string GetTmpProperty(Equip equip)
    {
        string str = string.Empty;
        rpc.AttrType mainAttr = UIItem.GetEquipMainProperty(equip);
        // Reads the template properties for the next item's type, id and quality instead of an
        // instance's own; it returns an empty string when none exist.
        MagicProperty property = ItemFactory.Instance.GetMagicProperty(equip.m_EquipType, equip.m_Id, equip.m_Quality);
        if (property == null)
        {
            return str;
        }
        foreach (KeyValuePair<rpc.AttrType, sRange> pair in property.m_PropertyDic)
        {
            str = str + "[f3ed4a]" + Equip.GetSuiText(pair.Key) + " " + MyTools.Fmt(pair.Value.min, 2) + Equip.GetPercent(pair.Key) + "[-]";
            if (pair.Key == mainAttr)
            {
                str = str + " " + Language.Lang(1571230);
            }
            str = str + "\n";
        }
        return ((str.Length <= 0) ? str : str.Substring(0, str.Length - 1));
    }

    private int GetCantAutoChooseReasonLangId(UIItem[] items)
    {
        // Returns 0 when one-click selection may run, otherwise a language id for the message. The
        // checks run in order: preview already full, selection at the cap, then no eligible item
        // on the page.
        if (preData.bMax)
        {
            return 1510081;
        }
        if (bag.BeChooseItemIds.Count >= MAX_CHOOSESTRENG)
        {
            return 1000001038;
        }
        
        int matchMaxCnt = 0;
        int matchCnt = 0;
        foreach (var uiItem in items)
        {
            ItemBase iBase = uiItem.ib;
            int instanceId = uiItem.ib.m_GlobalId;
            if (iBase.m_ItemType != eItemType.Equip) continue;
            var equip = iBase as Equip;
            // Eligible materials are equips whose star stone level is not above the target's, with
            // the same equip type and quality below SSS; SelectAll applies the same filter.
            if (Equip.GetStarStoneLevel(equipCombine) < Equip.GetStarStoneLevel(equip)) continue;
            if (equipCombine.m_EquipType != equip.m_EquipType) continue;
            int qu = (int)(equip).m_Quality;
            if (qu >= (int)eQuality.SSS) continue;

            if (preData.bMax) continue;
            if (!bag.BeChooseItemIds.Contains(instanceId))
            {
                ++matchMaxCnt;
            }
            ++matchCnt;        
        }

        if (matchCnt == 0) return 1000001039;
        // Side effect: if every eligible item is already chosen, the page counts as auto-selected,
        // so SelectAll takes the undo branch. Example: three eligible items, all chosen, give
        // matchCnt 3 and matchMaxCnt 0.
        if (matchMaxCnt == 0)
        {
            manualSeleted = false;
            strengthenAutoSelected = true;
        }
        return 0;
    }

    // 一键选择按钮使用
    public void SelectAll()
    {
        // Only items under Bag/BackpackerBar, the visible page, are considered.
        var uiitems = UnityEngineExtension.FindComponentsInChildren<UIItem>(transform, "Bag/BackpackerBar");
        if (uiitems == null) return;
        
        // Loads the current page's flag before GetCantAutoChooseReasonLangId, which may override
        // it.
        strengthenAutoSelected = pageSelected.ContainsKey(bag.currentPage)? pageSelected[bag.currentPage] :false;
        int langId = GetCantAutoChooseReasonLangId(uiitems);
        
        if (!manualSeleted && strengthenAutoSelected)
        {
            // 撤销
            strengthenAutoSelected = false;
            // Undo clears every chosen id, including ones from other pages, but unmarks only the
            // visible items, then forgets the flags for all pages.
            bag.BeChooseItemIds.Clear();
            foreach (var uiitem in uiitems)
            {
                if(uiitem != null)bag.SetBiaoJiActive(uiitem.gameObject, false);
            }

            pageSelected.Clear();
            GetPreData();
            strengthenAutoSelected = false;

            return;
        }
        if (langId != 0)
        {
            // The page is marked as not selected, and the reason pops up.
            pageSelected[bag.currentPage] = false;
            MsgPopPanel.PopMsg(Language.Lang(langId), false);
        }
        else
        {
            // 选中
            foreach (var uiItem in uiitems)
            {
                ItemBase iBase = uiItem.ib;
                int instanceId = uiItem.ib.m_GlobalId;
                if (iBase.m_ItemType != eItemType.Equip) continue;

                var equip = iBase as Equip;
                if (Equip.GetStarStoneLevel(equipCombine) < Equip.GetStarStoneLevel(equip)) continue;
                if (equipCombine.m_EquipType != equip.m_EquipType) continue;
                int qu = (int)(equip).m_Quality;
                if (qu >= (int)eQuality.SSS) continue;

                if (preData.bMax) continue;
                if (!bag.BeChooseItemIds.Contains(instanceId))
                {
                    // Already-chosen items are still marked; new ones stop being added at the cap.
                    if (bag.BeChooseItemIds.Count >= MAX_CHOOSESTRENG) continue;
                    bag.BeChooseItemIds.Add(instanceId);
                }
                bag.SetBiaoJiActive(uiItem.gameObject, true);
                // The preview is recomputed after each addition, so bMax stops further picks once
                // the cap is reached. No new item is added once MAX_CHOOSESTRENG are chosen.
                GetPreData();
            }
            
            pageSelected[bag.currentPage] = true;
            manualSeleted = false;
            strengthenAutoSelected = true;
        }
    }
    
    /// <summary>
    /// Preview state: curExp is the current plus added exp capped at maxExp, addExp is the sum of
    /// the chosen materials, and bMax is set once the cap is reached.
    /// </summary>
    public class SPreData
    {
        public int curExp;
        public int maxExp;
        public int needMoney;
        public int addExp;
        public bool bMax;
    }

   
}
