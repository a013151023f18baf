/*
 * Shows a bar of resource counters under a given parent. Show loads the bar prefab, parents it,
 * lays out only the requested counters from right to left, and matches the parent's layer and draw
 * depth. Each counter is the child indexed by its UICountType value minus one. Start fills the
 * totals once, Update rewrites the countdown labels every frame, and the click handlers open shop
 * pages.
 */
using System;
using UnityEngine;

public class UICount : ViewPanel
{
    /// <summary>
    /// Horizontal spacing between shown counters, in local units.
    /// </summary>
    private const int DISTANCE = 160;

    public UILabel[] txts;
    public UILabel[] cds;
    public UISprite[] bgs;
    public UISprite[] icons;
    public GameObject[] goItems;


    /// <summary>
    /// Editor Reset callback that rebuilds the arrays from the children in hierarchy order, so
    /// child n must be the counter for UICountType value n+1.
    /// </summary>
    void Reset()
    {
        int i = 0;
        int count = transform.childCount;

        txts = new UILabel[count];
        cds = new UILabel[count];
        bgs = new UISprite[count];
        icons = new UISprite[count];
        goItems = new GameObject[count];

        // Each child needs Txt, Bg and Icon children; Find returns null otherwise, and
        // GetComponent on it throws.
        foreach (Transform item in transform)
        {
            txts[i] = item.Find("Txt").GetComponent<UILabel>();
            // Only some counters have a countdown label; for the rest, that slot stays null.
            if (item.Find("CD"))
            {
                cds[i] = item.Find("CD").GetComponent<UILabel>();
            }
            else
            {
                cds[i] = null;
            }
            bgs[i] = item.Find("Bg").GetComponent<UISprite>();
            icons[i] = item.Find("Icon").GetComponent<UISprite>();
            goItems[i] = item.gameObject;

            ++i;
        }
    }

    /// <summary>
    /// Counters are placed in the order given, not by enum value, and any counter not listed stays
    /// hidden.
    /// </summary>
    public static void Show(Transform tsfParent, params UICountType[] arrShowType)
    {
        GameObject obj = UIManager.Instance.LoadSync(ePanelAttribution.GameUI,"NewUI/GameUI/ElementsForUI/", "Account");
        UICount ua = obj.GetComponent<UICount>();

        if (ua == null)
        {
            return;
        }


        obj.transform.parent = tsfParent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        //显示需要显示的控件
        for (int i = 0; i < arrShowType.Length; ++i)
        {
            // Like the text setters, indexes goItems by the enum value minus 1.
            GameObject goItem = ua.goItems[(int)arrShowType[i] - 1];
            // Example: three types put the first at x 0, the second at -160 and the third at -320.
            goItem.transform.localPosition = new Vector3(i * -DISTANCE, 0f, 0f);
            goItem.transform.localScale = Vector3.one;
            goItem.gameObject.SetActive(true);
        }



        // Puts the whole bar on the parent's layer.
        MyTools.ChangeLayer(obj, tsfParent.gameObject.layer, false);
        UIWidget widMain = tsfParent.GetComponent<UIWidget>();
        // Without a UIWidget on the parent, the depths stay as they are in the prefab.
        if (widMain)
        {
            int depth = widMain.depth;

            for (int i = 0; i < ua.bgs.Length; ++i)
            {
                // The background sits at the parent's depth, the icon one above and the text two
                // above, so text draws over icon over background. This is done for every counter,
                // shown or not.
                ua.bgs[i].depth = depth;
                ua.icons[i].depth = depth + 1;
                ua.txts[i].depth = depth + 2;
            }
        }     
    }

    void Awake()
    {
        // Ticket and Action countdowns start blank, so these two children must have a CD label or
        // this throws.
        cds[(int)UICountType.Ticket - 1].text = string.Empty;
        cds[(int)UICountType.Action - 1].text = string.Empty;

        // Every counter starts hidden; only Show turns any on.
        for (int i = 0; i < goItems.Length; ++i)
        {
            goItems[i].SetActive(false);
        }
    }

    void Start()
    {
        FlashData();
    }

    /// <summary>
    /// Pulls every total from Account and GlobalConfig. Start calls it once, and nothing else here
    /// rewrites these labels, so callers call it again to show later changes.
    /// </summary>
    public void FlashData()
    {
        SetHonor(Account.instance.mHonorPoint);
        SetFriendShip(Account.instance.mFriendShip, GlobalConfig.Instance.maxFriendShip);
        SetGem(Account.instance.mGoldMoney);
        SetGold(Account.instance.mMoney);
        SetTicket(Account.instance.mChallengeTicket, GlobalConfig.Instance.maxChallengeTicket);
        SetAction(Account.instance.mVitality, GlobalConfig.Instance.maxVitality);
        SetSweep(Account.instance.mSweepTicket, GlobalConfig.Instance.MaxSweepTicket);
        SetMedal(Account.instance.mSocietyMedal);
        SetStarChen(Account.instance.mStarChen);
        SetStarDebris(Account.instance.mStarDebris);
    }

    private void SetHonor(int value)
    {
        string str = value.ToString();
        // Values above 999999 are shortened to ten-thousands with one truncated decimal: 1234567
        // has length 7, giving 123, then 4, so it shows 123.4W.
        if (value > 999999)
        {
            str = str.Substring(0, str.Length - 4) + "." + str.Substring(str.Length - 4, 1) + "W";
        }

        txts[(int)UICountType.Honor - 1].text = str;
    }

    private void SetFriendShip(int value, int max)
    {
        // The max argument is not shown; only the current amount is written.
        txts[(int)UICountType.Friendship - 1].text = value + "";
    }

    private void SetGem(int value)
    {
        string str = value.ToString();
        if (value > 999999)
        {
            str = str.Substring(0, str.Length - 4) + "." + str.Substring(str.Length - 4, 1) + "W";
        }

        txts[(int)UICountType.Gem - 1].text = str;
    }

    private void SetGold(int value)
    {
        string str = value.ToString();
        if (value > 999999)
        {
            str = str.Substring(0, str.Length - 4) + "." + str.Substring(str.Length - 4, 1) + "W";
        }

        txts[(int)UICountType.Gold - 1].text = str;
    }

    private void SetAction(int value, int max)
    {
        // The max is wrapped in NGUI colour markup, so it shows grey after the current value, for
        // example 5/[969696]10[-].
        txts[(int)UICountType.Action - 1].text = value + "/[969696]" + max + "[-]";
    }

    private void SetTicket(int value, int max)
    {
        txts[(int)UICountType.Ticket - 1].text = value + "/[969696]" + max + "[-]";
    }
    private void SetSweep(int value, int max)
    {
        txts[(int)UICountType.Sweep - 1].text = value + "/[969696]" + max + "[-]";
    }

    private void SetMedal(int value)
    {
        string str = value.ToString();
        if (value > 999999)
        {
            str = str.Substring(0, str.Length - 4) + "." + str.Substring(str.Length - 4, 1) + "W";
        }

        txts[(int)UICountType.Medal - 1].text = str;
    }

    private void SetStarChen(int value)
    {
        string str = value.ToString();
        if (value > 999999)
        {
            str = str.Substring(0, str.Length - 4) + "." + str.Substring(str.Length - 4, 1) + "W";
        }

        txts[(int)UICountType.StarChen - 1].text = str;
    }

    private void SetStarDebris(int value)
    {
        string str = value.ToString();
        if (value > 999999)
        {
            str = str.Substring(0, str.Length - 4) + "." + str.Substring(str.Length - 4, 1) + "W";
        }

        txts[(int)UICountType.StarDebris - 1].text = str;
    }

    private void SetActionTime(int value)
    {
        // A negative time blanks the countdown.
        if (value < 0)
        {
            cds[(int)UICountType.Action - 1].text = string.Empty;
            return;
        }

        // Converts seconds to zero-padded mm:ss, so 125 gives 02:05. Minutes are not capped, so
        // 6000 gives 100:00.
        int iMinute = value / 60;
        int iSecond = value % 60;

        cds[(int)UICountType.Action - 1].text = (iMinute >= 10 ? iMinute.ToString() : "0" + iMinute.ToString()) + ":" + (iSecond >= 10 ? iSecond.ToString() : "0" + iSecond.ToString());
    }

    private void SetTicketTime(int value)
    {
        if (value < 0)
        {
            cds[(int)UICountType.Ticket - 1].text = string.Empty;
            return;
        }

        int iMinute = value / 60;
        int iSecond = value % 60;

        cds[(int)UICountType.Ticket - 1].text = (iMinute >= 10 ? iMinute.ToString() : "0" + iMinute.ToString()) + ":" + (iSecond >= 10 ? iSecond.ToString() : "0" + iSecond.ToString());
    }

    private void SetSweepTime(int value)
    {
        if (value < 0)
        {
            cds[(int)UICountType.Sweep - 1].text = string.Empty;
            return;
        }

        int iMinute = value / 60;
        int iSecond = value % 60;

        cds[(int)UICountType.Sweep - 1].text = (iMinute >= 10 ? iMinute.ToString() : "0" + iMinute.ToString()) + ":" + (iSecond >= 10 ? iSecond.ToString() : "0" + iSecond.ToString());
    }

    void Update()
    {
        // Countdown seconds are read from GameClient each frame, so the labels follow it without
        // any event.
        SetActionTime(GameClient.instance.actionTime);
        SetTicketTime(GameClient.instance.ticketTime);
        SetSweepTime(GameClient.instance.sweepTime);
    }

    /// <summary>
    /// Each click handler opens the shop panel with no delay and selects a sub-shop; the Currency
    /// pages also take a goods entry looked up by id.
    /// </summary>
    public void Honor_Click()
    {
        ShopPanel sp=UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        sp.ShowSub(Goods.SubShopType.Honor, 1);
    }

    public void FriendShip_Click()
    {
    }

    public void StarChen_Click()
    {

    }

    public void StarDebris_Click()
    {

    }

    public void Gem_Click()
    {
        ShopPanel sp = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        sp.ShowSub(Goods.SubShopType.Gem, 1);
    }

    public void Gold_Click()
    {
        ShopPanel sp = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        sp.ShowSub(Goods.SubShopType.Currency, ShopManager.Instance.GetGoods(650003));
    }

    public void Ticket_Click()
    {
        ShopPanel sp = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        sp.ShowSub(Goods.SubShopType.Currency, ShopManager.Instance.GetGoods(650002));
    }

    public void Action_Click()
    {
        ShopPanel sp = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        sp.ShowSub(Goods.SubShopType.Currency, ShopManager.Instance.GetGoods(650001));
    }

    public void Sweep_Click()
    {
        ShopPanel sp = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        sp.ShowSub(Goods.SubShopType.Currency, ShopManager.Instance.GetGoods(650008));
    }

    public void Medal_Click()
    {
        ShopPanel sp = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;

        sp.ShowSub(Goods.SubShopType.Society, 1);
    }
}
