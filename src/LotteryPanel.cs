/*
 * Shows the result of a shop lottery purchase. It hides the shop while open and reveals each won
 * item and pet one by one on a staggered timer in a two-row grid. It then offers OK and buy-again
 * buttons, which restore the shop panel. InitData must run first, because every delayed callback
 * reads the stored response.
 */
using UnityEngine;

public class LotteryPanel : ViewPanel
{
    public GameObject LotteryItem;

    public GameObject Btn_OK;

    public GameObject Btn_Again;

    public GameObject LocalTimer;

    /// <summary>
    /// Response kept for the delayed reveal callbacks, which index its items and roleinfo lists.
    /// </summary>
    rpc.S2C_BuyItem msgBuyItem;

    private void Awake()
    {
        // The shop panel is hidden for as long as this panel is showing; both button handlers set
        // it active again.
        UIManager.Instance.SetPanelActive(ePanelType.ShopPanel, false);
    }

    void ShowOkBtn()
    {
        // The buttons were activated at scale zero in ShowLotteryItems, so restoring scale one is
        // what makes them visible.
        Btn_Again.transform.localScale = Vector3.one;
        Btn_OK.transform.localScale = Vector3.one;
    }

    public void InitData(rpc.S2C_BuyItem msgBuyItem)
    {
        // A null response leaves the panel empty, with no sound and no buttons.
        if (msgBuyItem == null)
        {
            return;
        }
        this.msgBuyItem = msgBuyItem;
        rpc.EShopActiveType eActiveType = msgBuyItem.eActiveType;
        if (eActiveType == rpc.EShopActiveType.ESAT_LotteryItem)
        {
            // Only the lottery active type schedules the reveal, one second later; other types
            // just play the sound.
            Invoke("ShowLotteryItems", 1f);
        }
        UIMusic.Instance.PlayUISound(eMusicType.TenEvenPumpingLottery,0);
    }

    void ShowItem(int index,int pos)
    {
        // Each reveal is delayed by pos times 0.3 seconds, so pos 3 appears 0.9 seconds after the
        // reveal starts.
        MyTimer.SetTimeout(LocalTimer, pos * 0.3f, (object param) => {
            ItemBase item = ItemFactory.Instance.GetItemData(msgBuyItem.items[index]);
            GameObject itemObj = Instantiate(LotteryItem) as GameObject;
            itemObj.GetComponent<LotteryItem>().InitItem(item);
            itemObj.SetActive(true);
            itemObj.transform.parent = transform;

            // The item starts at zero scale so the bounce tween grows it to full size.
            itemObj.transform.localScale = Vector3.zero;
            // Column is pos % 5 at 200-unit steps from -400 to 400; pos 0–4 go on the row at y
            // 170, and every later pos at y -145. For example, pos 7 lands at (0, -145).
            itemObj.transform.localPosition = new Vector3(-400 + pos % 5 * 200, (pos / 5) == 0 ? 170 : -145, 0);
            TweenScale tween = TweenScale.Begin(itemObj, 0.5f, Vector3.one);
            tween.method = UITweener.Method.BounceIn;
            itemObj.GetComponent<LotteryItem>().ShowEffect(0.5f);
            UIMusic.Instance.PlayUISound(eMusicType.TenEvenPumpingItem, 0);
        });
    }

    void ShowRole(int index,int pos)
    {
        MyTimer.SetTimeout(LocalTimer, pos * 0.3f, (object param) => {
            // A level-1 pet role is built from the cached pet data for the display.
            Role role = new Role();
            role.mRoleID = msgBuyItem.roleinfo[index];
            role.mLevel = 1;
            PetData petData = PetCache.instance.GetPetData(role.mRoleID, role.mLevel);
            role.mName = petData.name;
            role.mJob = (rpc.ERoleJob)petData.jobID;
            role.mRoleTye = rpc.ERoleType.ERT_Pet;
            role.mDuty = (rpc.ERoleDuty)petData.duty;
            role.attr_base.Add(rpc.AttrType.AT_Quality, petData.quality);
            role.attr_base.Add(rpc.AttrType.AT_StrengthenTime, 0);
            GameObject itemObj = Instantiate(LotteryItem) as GameObject;
            itemObj.GetComponent<LotteryItem>().InitRole(role);
            itemObj.SetActive(true);
            itemObj.transform.parent = transform;

            itemObj.transform.localScale = Vector3.zero;
            itemObj.transform.localPosition = new Vector3(-400 + pos % 5 * 200, (pos / 5) == 0 ? 170 : -145, 0);
            TweenScale tween = TweenScale.Begin(itemObj, 0.5f, Vector3.one);
            tween.method = UITweener.Method.BounceIn;
            itemObj.GetComponent<LotteryItem>().ShowEffect(0.5f);

            UIMusic.Instance.PlayUISound(eMusicType.TenEvenPumpingItem, 0);

            // For quality 4 and above, LocalTimer, which carries the pending timeouts, is
            // deactivated while the partner show is open. It is reactivated when the show's
            // background is clicked.
            if (petData.quality >= 4)
            {
                LocalTimer.SetActive(false);
                var PartnerShowInfo = new SyviZo.sPartnerShowInfo();
                PartnerShowInfo.isShow = true;
                PartnerShowInfo.role = role;
                SyviZo.PartnerShowManager.Instance.mInfo = PartnerShowInfo;
                PartnerShow.OpenPanel(null);
                PartnerShow show = UIManager.Instance.GetPanel(ePanelType.PartnerShow) as PartnerShow;
                show.buyAgainBtn.SetActive(false);
                show.okBtn.SetActive(false);
                show.BGEventListener.onClick = (GameObject goParam) =>
                {
                    show.CloseShow();
                    LocalTimer.SetActive(true);
                    // Only the last role in roleinfo brings up the buttons, once its show is
                    // dismissed.
                    if (index == msgBuyItem.roleinfo.Count - 1)
                    {
                        ShowOkBtn();
                    }
                };
            }
            else
            {
                if (index == msgBuyItem.roleinfo.Count - 1)
                {
                    ShowOkBtn();
                }
            }
        });

    }

    void ShowLotteryItems()
    {
        Btn_Again.SetActive(true);
        Btn_Again.transform.localScale = Vector3.zero;
        Btn_OK.SetActive(true);
        Btn_OK.transform.localScale = Vector3.zero;
        // Items take grid slots 0 to count-1, and roles take the slots after them.
        for (int i = 0; i != msgBuyItem.items.Count; ++i)
        {
            ShowItem(i, i);
        }
        int itemCount = msgBuyItem.items.Count;
        for (int i = 0; i != msgBuyItem.roleinfo.Count; ++i)
        {
            ShowRole(i,i+itemCount);
        }
        // With no roles, the buttons come 0.3 seconds after the last item; for 10 items, the last
        // item shows at 2.7 s and the buttons at 3.0 s.
        if (msgBuyItem.roleinfo.Count == 0)
        {
            MyTimer.SetTimeout(LocalTimer, itemCount * 0.3f, (object param) => {
                ShowOkBtn();
            });
        }
    }

    private GameObject CreatItem(ItemBase item)
    {
        // The count label is hidden and the collider disabled, so the icon is display-only.
        GameObject go = BagPanel.GetItemAssets(eUIItemType.Item);
        go.name = "item";
        UIItem uiItem = go.GetComponent<UIItem>();
        uiItem.Init(item);
        uiItem.textCount.gameObject.SetActive(false);
        go.GetComponent<BoxCollider>().enabled = false;
        return go;
    }

    private GameObject CreateRoleItem(Role role)
    {
        // A null role gives a null object.
        if (role == null)
        {
            return null;
        }

        GameObject roleObj = UIRole.New();
        UIRole uiRole = roleObj.GetComponent<UIRole>();
        Vector3 size = uiRole.GetComponent<BoxCollider>().size;
        // The collider is made a 122 by 122 square, keeping its depth.
        size.x = size.y = 122f;
        uiRole.GetComponent<BoxCollider>().size = size;
        uiRole.Init(role, RolesPanelPosType.Main, true);
        uiRole.handler = null;
        uiRole.pressHandler = null;
        uiRole.releaseHandler = null;
        uiRole.duty.gameObject.SetActive(false);
        uiRole.health.gameObject.SetActive(false);
        uiRole.healthBg.gameObject.SetActive(false);
        uiRole.tsfSkillBar.gameObject.SetActive(false);
        uiRole.goCDMask.gameObject.SetActive(false);
        uiRole.txtCD.gameObject.SetActive(false);
        //检测突破和强化
        uiRole.effectAid.SetActive(false);
        uiRole.effectStrength.SetActive(false);
        Colleague col = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
        // Quality comes from the matching colleague; if none is found, it falls back to value 1.
        eQuality quality = (eQuality)(col != null ? (int)col.Quality : 1);
        uiRole.quality.atlas = uiRole.tmpSprite.atlas;
        uiRole.quality.MakePixelPerfect();
        uiRole.box.MakePixelPerfect();
        // The quality icon is shown only for roles that are not the main role.
        if (role.mRoleTye != rpc.ERoleType.ERT_MainRole)
        {
            uiRole.qualityIcon.gameObject.SetActive(true);
            uiRole.qualityIcon.spriteName = ItemBase.GetQualityAsset(quality);
        }
        return roleObj;
    }


    public void OnClick_OK()
    {
        // The panel is closed, the buy result shown, and the shop restored.
        UIManager.Instance.ClosePanel(ePanelType.LotteryPanel);
        ShopManager.Instance.ShowBuyResult();
		UIManager.Instance.SetPanelActive (ePanelType.ShopPanel, true);
	}

    public void OnClick_Again()
    {
		// The purchase is repeated through the current big goods button. If there is none, only
		// the shop is restored.
		UIManager.Instance.SetPanelActive (ePanelType.ShopPanel, true);
		UIManager.Instance.ClosePanel(ePanelType.LotteryPanel);
        BtnGoods_Big btn = BtnGoods_Big.curBtnGoods_Big;
        if (btn == null)
        {
            return;
        }
        btn.ConfirmBuy(string.Empty);
    }


}
