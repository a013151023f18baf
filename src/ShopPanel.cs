/*
 * Runs the shop screen: it hides the scene map and other root UI panels while open, lists goods
 * for one shop tab at a time, and puts everything back on close. ShowSub is the central path: it
 * tears down the previous tab's views, takes the tab's goods from ShopManager, and builds a paged
 * grid of goods buttons inside the scroll view. It then shows the currency indicators those goods
 * use and scrolls either to the first page or to a requested page. The PartnerAndEquip tab swaps
 * the scroll view for a separate third-page view. The Clothing tab adds a try-on actor and its own
 * page width. curShopType, curSubGrid and curPage carry state between these calls, and Close
 * undoes what Awake hid.
 */
using System;
using UnityEngine;
using rpc;
using System.Collections.Generic;

public class ShopPanel : ViewPanel
{
    public UIScrollView scrollView;
    public GameObject mainGrid;
    public GameObject subGrid;
    public GameObject curSubGrid;
    public PartnerAndEquip_3rdPage partnerAndEquip_3rdPage;
    public GameObject clothingBG;
    public UILabel clothingPriceLB;
    /// <summary>
    /// Preview actor for the Clothing tab. It is created once, on the first ShowClothing, and
    /// reused after that; ResetClothing and TryClothing need it to exist.
    /// </summary>
    private Game2D.Actor clothingActor;
    /// <summary>
    /// Outfit and weapon goods currently tried on. Their prices are added together for the price
    /// label and for BuyClothing, and both are cleared on reset or when the Clothing tab is left.
    /// </summary>
    private Goods goodsClothing;
    private Goods goodsWeaponClothing;
    public GameObject gridPageNum;
    public UISprite[] gridPages;
    /// <summary>
    /// 1-based index of the highlighted page dot, or 0 after RemovePageNum; CurPageNum compares
    /// against it to skip repainting.
    /// </summary>
    public int curPage;

    public GameObject container_Goods;
    public GameObject btn_Goods;

    public UIGrid currencyGrid;
    public GameObject currency_Move;
    public GameObject currency_Challenge;
    public GameObject currency_Gold;
    public GameObject currency_Gem;
    public GameObject currency_Friend;
    public GameObject currency_Horner;
    public GameObject currency_Medal;
    public Goods.SubShopType curShopType;

    /// <summary>
    /// Maps each tab type to its toggle button, filled in Awake with seven tabs; any type passed to
    /// SetPressTagBtn must be one of these keys or the indexer throws.
    /// </summary>
    private Dictionary<Goods.SubShopType, UIToggle> tags = new Dictionary<Goods.SubShopType, UIToggle>();

    public UILabel Label_VipExp;
    public UISprite Sprite_VipExpLine;
    public Sprite_VipIcon vipIcon;
    public GameObject vipNewPic;
	public UILabel Description;


    /// <summary>
    /// The clip region read in Awake; RemoveClothing restores scrollViewRange from it after
    /// ShowClothing has narrowed the width.
    /// </summary>
    private Vector4 originScrollViewRange;
    private Vector4 scrollViewRange;

    /// <summary>
    /// Root UI panels that were active when the shop opened and that Awake hid; Close reactivates
    /// them.
    /// </summary>
    List<GameObject> activeGo = new List<GameObject>();
    bool bHaveMainPanel;
    bool mainPanelActive;
    bool mapActive;
    /// <summary>
    /// One-shot callback and panel to show on Close; Close resets both after using them.
    /// </summary>
    NoParamCallback callback;
    ePanelType callbackpanel;
    /// <summary>
    /// Opens the shop on a given tab and page, replacing the default tab chosen in Awake, and
    /// records what Close should run or show afterwards.
    /// </summary>
    public static void OpenPanel(Goods.SubShopType gds = Goods.SubShopType.Currency, int page = 1,
        ePanelType panel = ePanelType.UnknownPanel, NoParamCallback callback = null)
    {
        ShopPanel shop = (ShopPanel)UIManager.Instance.ShowPanel(ePanelType.ShopPanel);
        shop.ShowSub(gds, page);
        if (callback != null)
        {
            shop.callback = callback;
        }
        if (panel != ePanelType.UnknownPanel)
        {
            shop.callbackpanel = panel;
        }
    }

    /// <summary>
    /// Hides the scene map and every other root UI child except the overlay panels named below,
    /// remembering the previous states so Close can restore them. The main panel is closed through
    /// UIManager rather than deactivated, and only its active flag is kept.
    /// </summary>
    void Awake()
    {
        mapActive = SceneManager.instance.scene.map.gameObject.activeSelf;
        SceneManager.instance.scene.map.gameObject.SetActive(false);
        GameObject root = GameObject.Find("UIRootAnchor");
        // Children that were already inactive are not recorded, so Close will not turn on anything
        // that was hidden before the shop opened.
        for (int i = 0; i != root.transform.childCount; ++i)
        {
            Transform child = root.transform.GetChild(i);
            if (child != transform)
            {
                if (child.name == "MainPanel(Clone)")
                {
                    bHaveMainPanel = true;
                    mainPanelActive = child.gameObject.activeSelf;
                    UIManager.Instance.ClosePanel(ePanelType.MainPanel);
                }
                else if (child.name != "LacePanel(Clone)" &&
                    child.name != "MarqueePanel(Clone)" &&
                    child.name != "ShieldingPanel(Clone)" &&
                    child.name != "BarragePanel(Clone)")
                {
                    if (child.gameObject.activeSelf)
                    {
                        activeGo.Add(child.gameObject);
                    }
                    child.gameObject.SetActive(false);
                }
            }
        }

        tags.Clear();
        tags.Add(Goods.SubShopType.Currency, transform.FindComponent<UIToggle>("Grid_TagBtn/Btn_Currency"));
        tags.Add(Goods.SubShopType.Honor, transform.FindComponent<UIToggle>("Grid_TagBtn/Guide_Shop_Btn_Honor"));
        tags.Add(Goods.SubShopType.Gem, transform.FindComponent<UIToggle>("Grid_TagBtn/Btn_Gem"));
        tags.Add(Goods.SubShopType.Medicine, transform.FindComponent<UIToggle>("Grid_TagBtn/Btn_Medicine"));
        tags.Add(Goods.SubShopType.PartnerAndEquip, transform.FindComponent<UIToggle>("Grid_TagBtn/Guide_Shop_Btn_PartnerAndEquip"));
        tags.Add(Goods.SubShopType.Clothing, transform.FindComponent<UIToggle>("Grid_TagBtn/Btn_Clothing"));
        tags.Add(Goods.SubShopType.Society, transform.FindComponent<UIToggle>("Grid_TagBtn/Btn_Society"));

        // Both ranges start from the panel's current clip region; scrollViewRange is the one later
        // changed for the Clothing layout.
        originScrollViewRange = scrollViewRange = scrollView.GetComponent<UIPanel>().baseClipRegion;

        FlashCurrency();

        ClearCurrency();

        subGrid.SetActive(false);

        // Default tab; OpenPanel's own ShowSub call replaces it.
        ShowSub(Goods.SubShopType.PartnerAndEquip);

        FlashVIP(0, null);

        FlashSubNewFlag();

        // The subscription is removed in OnDestroy, so the handler does not outlive the panel.
        OZEventManager.Instance.register(OZEventManager.szEventIDs.kEvent_VipPlatformUpdate, FlashVIP);
    }

    void Start()
    {
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Shop);
    }

    void OnDestroy()
    {
        OZEventManager.Instance.unregister(OZEventManager.szEventIDs.kEvent_VipPlatformUpdate, FlashVIP);
    }

    /// <summary>
    /// Event handler signature; the arguments are ignored and everything is read from Account. The
    /// bar spans 300 units: with VipExp 150 and needGem 600 for the next level, the width is 300 *
    /// 150 / 600 = 75.
    /// </summary>
    void FlashVIP(int i, params object[] args)
    {
        int vipLevel = Account.instance.VipInfo.VipLevel;
        // At max level the "next" level is the current one, so needGem is still valid. curExp is
        // then set to needGem, which fills the bar, and the text label is hidden.
        int nextLevel = VipConfig.Instance.IsMax(vipLevel) ? vipLevel : vipLevel + 1;
        VipData vipNextData = VipConfig.Instance.GetVipData(nextLevel);
        Label_VipExp.text = Account.instance.VipInfo.VipExp + " / " + vipNextData.needGem;

        Label_VipExp.gameObject.SetActive(!VipConfig.Instance.IsMax(vipLevel));
        float curExp = !VipConfig.Instance.IsMax(vipLevel) ? Account.instance.VipInfo.VipExp : vipNextData.needGem;
        Sprite_VipExpLine.width = (int)(300f * curExp / vipNextData.needGem);
        Sprite_VipExpLine.gameObject.SetActive(Account.instance.VipInfo.VipExp > 0);

        vipIcon.FlashVip(vipLevel);
        vipNewPic.SetActive(Account.instance.HaveVipGift);
    }

    /// <summary>
    /// Recomputes the page dot every frame so it follows the player's scrolling.
    /// </summary>
    void LateUpdate()
    {
        RefreshPage();
    }

    /// <summary>
    /// Turns the scroll view's x position into a 1-based page number, using integer division that
    /// truncates toward zero. For Clothing, pages are 836 wide with a 418 offset: at x = 200, X =
    /// -618 and -618 / 836 = 0, so the result is page 1. For other tabs, at x = -2509, -2509 /
    /// -1252 = 2, so the result is page 2.
    /// </summary>
    private void RefreshPage()
    {
        if (curShopType == Goods.SubShopType.Main)
            return;
        if (!gridPageNum.activeSelf)
            return;

        if (curShopType == Goods.SubShopType.Clothing)
        {
            int X = -418 - (int)scrollView.transform.localPosition.x;
            int curPage = X / 836 + 1;
            CurPageNum(curPage);
        }
        else
        {
            int X = (int)scrollView.transform.localPosition.x;
            int curPage = X / -1252;
            CurPageNum(curPage);
        }
    }

    /// <summary>
    /// Clears every toggle before setting the requested one, so at most one tab shows as pressed.
    /// </summary>
    public void SetPressTagBtn(Goods.SubShopType subShopType)
    {
        foreach (var tag in tags.Values)
        {
            if (tag.value == true)
                tag.value = false;
        }
        tags[subShopType].value = true;
    }

    /// <summary>
    /// Pushes all account balances into the labels. Types without a case in SetCurrency, such as
    /// CT_StarChen and CT_StarDebris, change no label.
    /// </summary>
    public void FlashCurrency()
    {
        SetCurrency(CurrencyType.CT_Gold, Account.instance.mMoney);
        SetCurrency(CurrencyType.CT_Gem, Account.instance.mGoldMoney);
        SetCurrency(CurrencyType.CT_Challenge, Account.instance.mChallengeTicket);
        SetCurrency(CurrencyType.CT_Friendship, Account.instance.mFriendShip);
        SetCurrency(CurrencyType.CT_Vitality, Account.instance.mVitality);
        SetCurrency(CurrencyType.CT_HonorPoint, Account.instance.mHonorPoint);
        SetCurrency(CurrencyType.CT_SocietyMedal, Account.instance.mSocietyMedal);
        SetCurrency(CurrencyType.CT_StarChen, Account.instance.mStarChen);
        SetCurrency(CurrencyType.CT_StarDebris, Account.instance.mStarDebris);
    }

    private void ClearCurrency()
    {
        currency_Move.SetActive(false);
        currency_Challenge.SetActive(false);
        currency_Gold.SetActive(false);
        currency_Gem.SetActive(false);
        currency_Friend.SetActive(false);
        currency_Horner.SetActive(false);
        currency_Medal.SetActive(false);
    }

    /// <summary>
    /// Uses curShopType as it stands when called, so from ShowSub it removes the new-on-sale ids of
    /// the tab being left, since curShopType has not been updated yet. Ids with no matching goods
    /// are kept. The loop walks backwards so that RemoveAt does not skip entries.
    /// </summary>
    private void ClearNewOnSaleGoods()
    {
        List<int> goodsIdList = Account.instance.getNewOnSaleGoods();
        for (int i = goodsIdList.Count - 1; i >= 0; i--)
        {
            Goods goods = ShopManager.Instance.GetGoods(goodsIdList[i]);
            if (goods == null) continue;
            if (goods.subShopType == curShopType)
            {
                goodsIdList.RemoveAt(i);
            }
        }
        FlashSubNewFlag();
    }

    /// <summary>
    /// Activates the indicator for one currency and recenters the currency bar from the count of
    /// active children. With 2 visible, the bar goes to x = 580 - 2 * 200 = 180. A type without a
    /// case changes no indicator but still recenters.
    /// </summary>
    private void ShowCurrency(CurrencyType currencyType)
    {
        Vector3 _pos = currency_Gold.transform.localPosition;
        _pos.x = 0f;
        currency_Gold.transform.localPosition = _pos;

        _pos.x = 210f;
        currency_Gold.transform.localPosition = _pos;

        _pos.x = 420f;
        currency_Gold.transform.localPosition = _pos;

        _pos.x = 630f;
        currency_Gold.transform.localPosition = _pos;

        _pos.x = 840f;
        currency_Gold.transform.localPosition = _pos;

        _pos.x = 1050f;
        currency_Gold.transform.localPosition = _pos;
        switch (currencyType)
        {
            case CurrencyType.CT_Gold:
                currency_Gold.SetActive(true);
                break;
            case CurrencyType.CT_Gem:
                currency_Gem.SetActive(true);
                break;
            case CurrencyType.CT_Challenge:
                currency_Challenge.SetActive(true);
                break;
            case CurrencyType.CT_Friendship:
                currency_Friend.SetActive(true);
                break;
            case CurrencyType.CT_Vitality:
                currency_Move.SetActive(true);
                break;
            case CurrencyType.CT_HonorPoint:
                currency_Horner.SetActive(true);
                break;
            case CurrencyType.CT_SocietyMedal:
                currency_Medal.SetActive(true);
                break;
        }
        int num = 0;
        for (int i = 0; i != currencyGrid.transform.childCount; ++i)
        {
            if (currencyGrid.transform.GetChild(i).gameObject.activeInHierarchy)
            {
                ++num;
            }
        }
        currencyGrid.transform.localPosition = new Vector3(580 - num * 200, 313f);
    }

    private void SetCurrency(CurrencyType currencyType, int num)
    {
        // Writes the amount into the first UILabel found under the indicator, inactive ones
        // included.
        switch (currencyType)
        {
            case CurrencyType.CT_Gold:
                currency_Gold.GetComponentsInChildren<UILabel>(true)[0].text = string.Empty + num;
                break;
            case CurrencyType.CT_Gem:
                currency_Gem.GetComponentsInChildren<UILabel>(true)[0].text = string.Empty + num;
                break;
            case CurrencyType.CT_Challenge:
                currency_Challenge.GetComponentsInChildren<UILabel>(true)[0].text = string.Empty + num;
                break;
            case CurrencyType.CT_Friendship:
                currency_Friend.GetComponentsInChildren<UILabel>(true)[0].text = string.Empty + num;
                break;
            case CurrencyType.CT_Vitality:
                currency_Move.GetComponentsInChildren<UILabel>(true)[0].text = string.Empty + num;
                break;
            case CurrencyType.CT_HonorPoint:
                currency_Horner.GetComponentsInChildren<UILabel>(true)[0].text = string.Empty + num;
                break;
            case CurrencyType.CT_SocietyMedal:
                currency_Medal.GetComponentsInChildren<UILabel>(true)[0].text = string.Empty + num;
                break;
        }
    }

    public void OutShowClothing()
    {
        ShowSub(Goods.SubShopType.Clothing);
    }

    /// <summary>
    /// Tabs are shown in groups: only the group that contains the requested type is visible. Its
    /// tabs are laid out 190 units apart in array order, so Honor, fifth in the first group, sits
    /// at x = 760. A type in no group leaves every tab hidden.
    /// </summary>
    private void showCurGroup(Goods.SubShopType subShopType)
    {

        Goods.SubShopType[][] groups = new Goods.SubShopType[][] {
            new Goods.SubShopType[]{
                Goods.SubShopType.PartnerAndEquip,
                Goods.SubShopType.Clothing,
                Goods.SubShopType.Currency,
                Goods.SubShopType.Medicine,
                Goods.SubShopType.Honor,
                Goods.SubShopType.Gem,
            },
            new Goods.SubShopType[]{
                Goods.SubShopType.Society,
            }
        };

        int groupIndex = -1;
        for (int i = 0; i < groups.Length; i++)
        {
            for (int j = 0; j < groups[i].Length; j++)
            {
                tags[groups[i][j]].gameObject.SetActive(false);
                if (subShopType == groups[i][j])
                {
                    groupIndex = i;
                }
            }
        }

        if (groupIndex != -1)
        {
            Goods.SubShopType[] group = groups[groupIndex];
            for (int k = 0; k < group.Length; k++)
            {
                tags[group[k]].gameObject.SetActive(true);
                tags[group[k]].transform.localPosition = new Vector3(190 * k, 0);
            }
        }
    }

    /// <summary>
    /// Opens the tab containing the given goods, on the page that holds it. index is the goods'
    /// 1-based position, so the 8th item gives (8 - 1) / 6 + 1 = page 2. If the goods is not found,
    /// index ends equal to the list count, which gives the last page. Only the four six-per-page
    /// tabs use the page; the others open at page 1.
    /// </summary>
    public void ShowSub(Goods.SubShopType subShopType, Goods goods)
    {
        int index = 0;
        foreach (var g in ShopManager.Instance.GetGoodsList(subShopType))
        {
            ++index;
            if (g.id == goods.id)
                break;
        }

        switch (subShopType)
        {
            case Goods.SubShopType.Currency:
            case Goods.SubShopType.Medicine:
            case Goods.SubShopType.Honor:
            case Goods.SubShopType.Gem:
                ShowSub(subShopType, (index - 1) / 6 + 1);
                break;
            default:
                ShowSub(subShopType);
                break;
        }        
    }

    /// <summary>
    /// Rebuilds the view for a tab. The teardown steps run before curShopType changes, because
    /// RemoveSub and ClearNewOnSaleGoods act on the previous tab. A null goods list stops after
    /// teardown, so no grid is built.
    /// </summary>
    public void ShowSub(Goods.SubShopType subShopType, int page = 1)
    {
        showCurGroup(subShopType);
        SetPressTagBtn(subShopType);

        Remove3rdPage();
        RemoveSub();
        ClearCurrency();
        ClearNewOnSaleGoods();

        curShopType = subShopType;

        var goodsList = ShopManager.Instance.GetGoodsList(subShopType);
        if (goodsList == null)
            return;
		Description.text = string.Empty;
        switch (subShopType)
        {
            // Keeps only clothing whose job mask includes every bit of the main role's job. With
            // job 2, m_LimitJob 6 passes (6 & 2 = 2) and 5 fails (5 & 2 = 0). Items that are not
            // Equip are dropped.
            case Goods.SubShopType.Clothing:
                var goodsList1 = goodsList;
                goodsList = new List<Goods>();
                int job = (int)Account.instance.mPlayer.getMainRole().mJob;
                for (int i = 0; i != goodsList1.Count; ++i)
                {
                    var equip = ItemFactory.Instance.GetItemData(goodsList1[i].itemId) as Equip;
                    if (equip == null || (equip.m_LimitJob & job) != job) continue;
                    goodsList.Add(goodsList1[i]);
                }
                break;
            case Goods.SubShopType.Gem:
                ShowCurrency(CurrencyType.CT_Gem);
                break;
            case Goods.SubShopType.Currency:
                break;
            case Goods.SubShopType.PartnerAndEquip:
                Show3rdPage(goodsList);
                break;
            case Goods.SubShopType.Society:
                Description.text = Language.Lang(1000000389);
                break;
        }

        scrollView.contentPivot = UIWidget.Pivot.Left;
        // The template clone's first child is destroyed, and new page containers are added in its
        // place.
        GameObject grid = Instantiate(subGrid) as GameObject;
        GameObject.Destroy(grid.transform.GetChild(0).gameObject);
        grid.SetActive(true);
        grid.transform.parent = scrollView.transform.parent;
        grid.transform.localPosition = Vector3.zero;
        grid.transform.localScale = Vector3.one;

        GameObject goodsGrid = null;
        for (int i = 0; i != goodsList.Count; ++i)
        {
            // Goods go six to a container, in a 3 x 2 layout: x = -414, 0, 414 by column, y = 133
            // for the first row and -133 for the second. Item 7 (i = 7, j = 1) lands at (0, 133)
            // in the second container.
            int j = i % 6;
            if (j == 0)
            {
                goodsGrid = Instantiate(container_Goods) as GameObject;
                goodsGrid.SetActive(true);
                Destroy(goodsGrid.transform.GetChild(0).gameObject);
                goodsGrid.transform.parent = grid.transform;
                goodsGrid.transform.localPosition = Vector3.zero;
                goodsGrid.transform.localScale = Vector3.one;
            }
            GameObject go = Instantiate(btn_Goods) as GameObject;
            go.name = "Btn_Goods_" + goodsList[i].id;
            go.SetActive(true);
            go.transform.parent = goodsGrid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3((j % 3) * 414 + -414, (j / 3) == 0 ? 133 : -133, 0);
            go.GetComponent<BtnGoods>().SetGoods(goodsList[i]);
            // Each goods' currency indicator is switched on, so the bar ends up showing every
            // currency used on this tab.
            ShowCurrency(goodsList[i].currencyType);
        }

        grid.transform.parent = scrollView.transform;
        grid.transform.localPosition = new Vector3(0, -10, 0);
        currencyGrid.Reposition();

        // Page count at six per page, using truncating division: 13 goods give 3 pages, and an
        // empty list gives (-1) / 6 + 1 = 1.
        ShowPageNum((goodsList.Count - 1) / 6 + 1);
        CurPageNum(page);
        // Page 1 resets the scroll position and re-enables centering shortly after. Other pages
        // wait briefly, then jump to the page with ChoeseRange, which cancels that centering.
        if (page == 1)
        {
            Resize();
            scrollView.ResetPosition();
            Invoke("SetSubCenterChild", 0.0002f);
        }
        else
        {
            MyTimer.SetTimeout(this.gameObject, 0.002f, delegate(object o)
            {
                ChoeseRange(page);
            });
        }
        curSubGrid = grid;

        Invoke("CheckSubShopGuid", 0.1f);
        switch (subShopType)
        {
            case Goods.SubShopType.PartnerAndEquip:
                RemovePageNum();
                GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Shop_PartnerAndEquip);
                break;
            case Goods.SubShopType.Honor:
                GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Shop_Honor);
                break;
            // Clothing shows four goods per page, so the dot count computed above is replaced: 9
            // items give (9 - 1) / 4 + 1 = 3.
            case Goods.SubShopType.Clothing:
                ShowClothing();
                ShowPageNum((goodsList.Count - 1) / 4 + 1);
                CurPageNum(1);
                break;
        }
    }

    /// <summary>
    /// Does nothing until a grid has been built; otherwise it also clears the clothing view and
    /// page dots before destroying the grid.
    /// </summary>
    private void RemoveSub()
    {
        if (curSubGrid == null)
        {
            return;
        }
        RemoveClothing();
        RemovePageNum();
        Destroy(curSubGrid);
        curSubGrid = null;
    }

    /// <summary>
    /// Refreshes the visible goods after a data change, either through the third-page view or by
    /// giving each button its own goods again, inactive buttons included.
    /// </summary>
    public void FlashSub()
    {
        switch (curShopType)
        {
            case Goods.SubShopType.PartnerAndEquip:
                partnerAndEquip_3rdPage.FlashData();
                break;
            default:
                var btnList = scrollView.GetComponentsInChildren<BtnGoods>(true);
                for (int i = 0; i != btnList.Length; ++i)
                {
                    btnList[i].SetGoods(btnList[i].goods);
                }
                break;
        }
        FlashSubNewFlag();
    }

    /// <summary>
    /// Shows a tab's "new" marker from ShopManager's new-on-sale state; tabs without a child named
    /// "new" are skipped.
    /// </summary>
    private void FlashSubNewFlag()
    {
        foreach (var pair in tags)
        {
            var icon = pair.Value.transform.FindChild("new");
            if (icon == null) continue;
            if (ShopManager.Instance.IsNewOnSale(pair.Key))
            {
                NGUITools.SetActive(icon.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(icon.gameObject, false);
            }
        }
    }

    /// <summary>
    /// Turns centering back on for the grid, the scroll view's first child, except on Clothing,
    /// whose pages do not line up with the six-per-page centering.
    /// </summary>
    private void SetSubCenterChild()
    {
        if (curShopType == Goods.SubShopType.Clothing)
            return;
        scrollView.transform.GetChild(0).GetComponent<UICenterOnChild>().enabled = true;
       
    }

    /// <summary>
    /// Flags the plugin to reposition, then reapplies the clip a moment later so it is sized after
    /// that has happened.
    /// </summary>
    private void Resize()
    {
        scrollView.GetComponent<ClipPanelPlugin>().needReposition = true;
        Invoke("ReClipRange", 0.01f);
    }

    /// <summary>
    /// Scales the clip height by the grid's y scale: a height of 500 with scale 0.8 becomes 400.
    /// </summary>
    private void ReClipRange()
    {
        Vector4 range = scrollViewRange;
        range.w = range.w * scrollView.transform.GetChild(0).localScale.y;
        scrollView.GetComponent<UIPanel>().baseClipRegion = range;
    }

    /// <summary>
    /// Jumps straight to a page. Centering is switched off and its pending re-enable cancelled
    /// first, so the jump is not pulled back; centering is then re-enabled after 0.02 s. Page 2
    /// gives x = -2509 and clip offset 14 + 2509 = 2523, which RefreshPage reads back as page 2.
    /// PartnerAndEquip and Clothing are not moved.
    /// </summary>
    private void ChoeseRange(int pageNum, UIScrollView scroll_View = null)
    {
        scrollView.transform.GetChild(0).GetComponent<UICenterOnChild>().enabled = false;
        CancelInvoke("SetSubCenterChild");
        UIScrollView _ScrollView = scroll_View == null ? scrollView : scroll_View;
        if (_ScrollView != null && curShopType != Goods.SubShopType.PartnerAndEquip && curShopType != Goods.SubShopType.Clothing)
        {
            Vector3 _scrollViewPos = _ScrollView.gameObject.transform.localPosition;
            _scrollViewPos.x = -1254.5f * pageNum;
            _ScrollView.gameObject.transform.localPosition = _scrollViewPos;
            _ScrollView.gameObject.GetComponent<UIPanel>().clipOffset = new Vector2(14 + 1254.5f * pageNum, 0);
            CurPageNum(pageNum);
        }
        Invoke("SetSubCenterChild", 0.02f);

        RefreshPage();
    }

    private void CheckSubShopGuid()
    {

    }

    /// <summary>
    /// Shows one dot per page, with at most six; a count above six still shows six. Dots are placed
    /// 40 apart from right to left before the grid repositions them.
    /// </summary>
    private void ShowPageNum(int Count)
    {
        gridPageNum.SetActive(true);
        for (int i = 0; i != 6; ++i)
        {
            bool b = i < Count;
            gridPages[i].gameObject.SetActive(b);
            if (b)
            {
                Vector3 _pos = gridPages[i].transform.localPosition;
                _pos.x = 40 * (5 - i);
                gridPages[i].transform.localPosition = _pos;
            }
        }
        gridPageNum.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Highlights dot curPage (1-based) in orange and every other dot in white. A repeated value is
    /// skipped, and a value outside 1..6 leaves every dot white.
    /// </summary>
    private void CurPageNum(int curPage)
    {
        if (this.curPage == curPage) return;

        for (int i = 0; i != 6; ++i)
        {
            var p = i + 1;
            gridPages[i].spriteName = "UI_shop_button_page_0";
            gridPages[i].color = (p != curPage) ? new Color32(255, 255, 255, 255) : new Color32(255, 124, 26, 255);
        }
        this.curPage = curPage;
    }

    /// <summary>
    /// Resetting curPage to 0 makes the next CurPageNum call repaint, even for the same page.
    /// </summary>
    private void RemovePageNum()
    {
        gridPageNum.SetActive(false);
        curPage = 0;
    }

    /// <summary>
    /// Hides the scroll view and page dots and hands the goods list to the third-page view instead.
    /// </summary>
    public void Show3rdPage(List<Goods> goodsList)
    {
        gridPageNum.SetActive(false);

        scrollView.gameObject.SetActive(false);
        partnerAndEquip_3rdPage.gameObject.SetActive(true);
        partnerAndEquip_3rdPage.InitData(goodsList);

        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Shop_3rd);
    }

    /// <summary>
    /// Restores the scroll view. Page dots come back for any tab except Main.
    /// </summary>
    public void Remove3rdPage()
    {
        partnerAndEquip_3rdPage.gameObject.SetActive(false);
        scrollView.gameObject.SetActive(true);
        if (curShopType != Goods.SubShopType.Main)
        {
            gridPageNum.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the try-on area with the player's current look. It shifts the scroll view right to
    /// make room and narrows the stored clip width to 836, the page width RefreshPage uses for
    /// Clothing.
    /// </summary>
    public void ShowClothing()
    {
        clothingBG.SetActive(true);
        if (clothingActor == null)
        {
            Game2D.ActorVo avo = new Game2D.ActorVo();
            avo.Copy(Account.instance.mPlayer.getMainRole().actorVo);
            // The copied actor data is given this index before the UI actor is created.
            avo.index = -110;
            clothingActor = Game2D.SceneController.instance.CreateActorUI(avo, clothingBG, new Vector3(0f, 60f, 0f), true, true);
            clothingActor.gameObject.AddComponent<SetRenderQueue>().RenderQueue = 3010;
        }
        ResetClothing();
        Vector3 _pos = scrollView.transform.localPosition;
        _pos.x = 200f;
        scrollView.transform.localPosition = _pos;
        scrollViewRange.z = 836f;
    }

    /// <summary>
    /// Returns early when the try-on area is already hidden, so calls from RemoveSub on other tabs
    /// change nothing. Otherwise it undoes ShowClothing's offset and width, then re-clips.
    /// </summary>
    public void RemoveClothing()
    {
        if (!clothingBG.activeSelf) return;
        clothingBG.SetActive(false);
        goodsClothing = goodsWeaponClothing = null;
        scrollView.ResetPosition();
        Vector3 _pos = scrollView.transform.localPosition;
        _pos.x = -1040f;
        scrollView.transform.localPosition = _pos;
        scrollViewRange = originScrollViewRange;
        Resize();
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Dresses the preview actor in one goods. Items that are not Equip, or whose job mask does not
    /// include the actor's job, are ignored. Only the first wear position is used: outfits change
    /// the bone set, weapons change both the main and deputy textures. The price label shows the
    /// sum of both current picks, rounded to 3 decimals.
    /// </summary>
    public void TryClothing(Goods goods)
    {
        var equip = ItemFactory.Instance.CreateItem(goods.itemId) as Equip;
        if (equip == null || (equip.m_LimitJob & (int)clothingActor.actor.job) != (int)clothingActor.actor.job)
            return;
        equip.m_TimeLimitHours = 0;
        eEquipWearPos pos = equip.m_EquipWearPos[0];
        RoleData roleData = RoleCache.instance.GetRoleData(clothingActor.actor.id);
        string[] wearName = Role.GetClothName(pos, equip, roleData);
        switch (pos)
        {
            case eEquipWearPos.Clothing_Cloth:
                {
                    clothingActor.actor.clothBoneName = wearName[0];
                    clothingActor.ChangeBone(clothingActor.actor.clothBoneName, roleData.uiScale);
                    goodsClothing = goods;
                }
                break;
            case eEquipWearPos.Clothing_Weapons:
                {
                    clothingActor.actor.mainWeaponTextureName = wearName[0];
                    clothingActor.actor.deputyWeaponTextureName = wearName[1];
                    clothingActor.ChangeCloth(eEquipWearPos.Weapon_Main, clothingActor.actor.mainWeaponTextureName, clothingActor.actor.job);
                    clothingActor.ChangeCloth(eEquipWearPos.Weapon_Deputy, clothingActor.actor.deputyWeaponTextureName, clothingActor.actor.job);
                    goodsWeaponClothing = goods;
                }
                break;
        }
        float priceNum = 0;
        if (goodsClothing != null)
        {
            priceNum += goodsClothing.CurrencyNum;
        }
        if (goodsWeaponClothing != null)
        {
            priceNum += goodsWeaponClothing.CurrencyNum;
        }
        clothingPriceLB.text = Language.Lang(1570122, Math.Round(priceNum, 3));
    }

    /// <summary>
    /// Puts the preview back into the main role's own clothing and clears both picks, the
    /// chosen-button state and the price. clothingActor must already exist.
    /// </summary>
    public void ResetClothing()
    {
        RoleData roleData = RoleCache.instance.GetRoleData(clothingActor.actor.id);
        clothingActor.actor.SetClothing(Account.instance.mPlayer.getMainRole().actorVo);
        clothingActor.ChangeBone(clothingActor.actor.clothBoneName, roleData.uiScale);
        goodsClothing = goodsWeaponClothing = null;
        BtnGoods.ResetChooseBtn();
        clothingPriceLB.text = Language.Lang(1570122, 0);
    }

    /// <summary>
    /// Needs at least one pick. The combined price is checked against mGoldMoney, the balance
    /// FlashCurrency shows as CT_Gem. If it is too low, the prompt can lead to the gem shop;
    /// otherwise it asks for confirmation before ConfirmBuyClothing runs.
    /// </summary>
    public void BuyClothing()
    {
        if (goodsClothing == null && goodsWeaponClothing == null) return;
        float priceNum = 0;
        if (goodsClothing != null)
        {
            priceNum += goodsClothing.CurrencyNum;
        }
        if (goodsWeaponClothing != null)
        {
            priceNum += goodsWeaponClothing.CurrencyNum;
        }
        priceNum = (float)Math.Round(priceNum, 3);
        if (priceNum > Account.instance.mGoldMoney)
        {
            MsgBox.Show(Language.Lang(1570104), MsgBox.Null, ShopManager.Instance.GoGemShop);
        }
        else
        {
            MsgBox.Show(Language.Lang(1570124, priceNum), MsgBox.Null, ConfirmBuyClothing);
        }
    }

    /// <summary>
    /// Confirm handler: sends a purchase for each pick slot, then resets the preview.
    /// </summary>
    private void ConfirmBuyClothing(string param)
    {
        ShopManager.Instance.BuyGoods(goodsClothing);
        ShopManager.Instance.BuyGoods(goodsWeaponClothing);
        ResetClothing();
    }

    /// <summary>
    /// Order matters here: the map and hidden panels come back first, skipping destroyed ones and
    /// this panel. The shop then closes, after which the return panel and the callback each run
    /// once. The main panel is shown last, with the active state it had when the shop opened.
    /// </summary>
    public void Close()
    {
        SceneManager.instance.scene.map.gameObject.SetActive(mapActive);
        for (int i = 0; i != activeGo.Count; ++i)
        {
            if (activeGo[i] == null) continue;
            var transform = activeGo[i].transform;
            if (transform != this.transform)
            {
                transform.gameObject.SetActive(true);
                // A restored partner leveling panel also asks for its partner data again.
                if (transform.gameObject.name.Contains("PartnerLevelingPanel"))
                {
                    PartnerLevelingControl.Instance.SocietyGetPartnerSysinfo(PartnerForcePanelType.StarPurify);
                }
            }
        }
        activeGo.Clear();
        ClearNewOnSaleGoods();
        UIManager.Instance.ClosePanel(ePanelType.ShopPanel);
        if (callbackpanel != ePanelType.UnknownPanel)
        {
            UIManager.Instance.ShowPanel(callbackpanel);
            callbackpanel = ePanelType.UnknownPanel;
        }
        if (callback != null)
        {
            callback();
            callback = null;
        }
        if (bHaveMainPanel)
        {
            UIManager.Instance.ShowPanel(ePanelType.MainPanel).gameObject.SetActive(mainPanelActive);
        }
    }

    #region Btn Click

    public void OnClick_Close()
    {
        Close();
    }

    public void OnClick_Close3rdPage()
    {
        Remove3rdPage();
    }

    /// <summary>
    /// The tab handlers ignore clicks on the tab already open, so the grid is not rebuilt for
    /// nothing.
    /// </summary>
    public void OnClick_Gem()
    {
        if (curShopType == Goods.SubShopType.Gem)
            return;
        ShowSub(Goods.SubShopType.Gem);
    }

    public void OnClick_PartnerAndEquip()
    {
        if (curShopType == Goods.SubShopType.PartnerAndEquip)
            return;
        ShowSub(Goods.SubShopType.PartnerAndEquip);
    }

    public void OnClick_Clothing()
    {
        if (curShopType == Goods.SubShopType.Clothing)
            return;
        ShowSub(Goods.SubShopType.Clothing);
    }

    public void OnClick_Currency()
    {
        if (curShopType == Goods.SubShopType.Currency)
            return;
        ShowSub(Goods.SubShopType.Currency);
    }

    public void OnClick_Honor()
    {
        if (curShopType == Goods.SubShopType.Honor)
            return;
        ShowSub(Goods.SubShopType.Honor);
    }

    public void OnClick_Medicine()
    {
        if (curShopType == Goods.SubShopType.Medicine)
            return;
        ShowSub(Goods.SubShopType.Medicine);
    }

    public void OnClick_ShowVip()
    {
        UIManager.Instance.ShowPanel(ePanelType.VipPanel);
    }

    public void OnClick_Society()
    {
        if (curShopType == Goods.SubShopType.Society)
            return;
        ShowSub(Goods.SubShopType.Society);
    }
    #endregion
}
