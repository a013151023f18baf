/*
 * Runs one large shop button whose free-purchase state changes over time. InitData binds a Goods
 * record and sets the title, price, description and icons by currency and shop active type. It
 * then finds the account's ShopGoodsInfo for the id and calls FlashBtnFreeData, which picks among
 * free, cooling-down, used-up and paid displays and sets bFree. FixedUpdate counts down while the
 * cooldown runs and calls FlashBtnFreeData again when it ends. OnClickBuy opens a dialog whose OK
 * goes through ConfirmBuy, which checks storage space, and then ConfirmBuyWithNoSpace, which sends
 * a free or paid buy.
 */
using rpc;
using System;
using UnityEngine;

public class BtnGoods_Big : MonoBehaviour
{
    /// <summary>
    /// Last button that sent a purchase through the normal path of ConfirmBuyWithNoSpace; it is
    /// public and static, so it can be read without an instance reference.
    /// </summary>
    public static BtnGoods_Big curBtnGoods_Big = null;
    private bool bFree;
    /// <summary>
    /// True only while FlashBtnFreeData has found the free cooldown still running; FixedUpdate
    /// ticks the countdown only then.
    /// </summary>
    private bool bFreeTiming;
    public UISprite Bg;
    public UISprite CurrencyIcon;
    public UISprite CurrencyIcon2;
    public UISprite GoodsIcon;
    public Goods goods;
    public UILabel Label_Content;
    public UILabel Label_FreeText;
    public UILabel Label_FreeTime;
    public UILabel Label_Price;
    public UILabel Label_Title;
    /// <summary>
    /// Account record for this goods id, found by InitData; when it is null, FlashBtnFreeData
    /// treats the free uses as untouched.
    /// </summary>
    private ShopGoodsInfo shopGoodsInfo;

    /// <summary>
    /// When CheckStore fails, a message box is shown and its callback still continues to
    /// ConfirmBuyWithNoSpace; otherwise the purchase continues directly. The default param lets it
    /// be called with no argument.
    /// </summary>
    public void ConfirmBuy(string param = "")
    {
        if (!ShopManager.Instance.CheckStore(this.goods))
        {
            MsgBox.Show(Language.Lang(1570830, new object[0]), new OneParamCallback<string>(this.ConfirmBuyWithNoSpace));
        }
        else
        {
            this.ConfirmBuyWithNoSpace(string.Empty);
        }
    }

    private void ConfirmBuyWithNoSpace(string param)
    {
        // With OpenGuide and IsGuid set, GuideID 9, step 7 and this goods id, a different goods
        // record is bought by protocol and curBtnGoods_Big is left unchanged.
        if (((InitGame.instance.OpenGuide && GuidManager.Instance.IsGuid) && ((GuidManager.Instance.GuideID == 9) && (this.goods.id == 610002))) && (GuidManager.Instance.Step == 7))
        {
            ShopManager.Instance.OnProtocol_c2s_BuyItem(ShopManager.Instance.GetGoods(690011));
        }
        else
        {
            // Free entries send the buy request directly through OnProtocol_c2s_BuyItem; paid ones
            // go through BuyGoods.
            if (this.bFree)
            {
                ShopManager.Instance.OnProtocol_c2s_BuyItem(this.goods);
            }
            else
            {
                ShopManager.Instance.BuyGoods(this.goods);
            }
            curBtnGoods_Big = this;
        }
    }

    /// <summary>
    /// Remaining seconds are the cooldown end minus now: a last free use at 1000, freeColdTime 600
    /// and now 1450 give 150, which is shown as a countdown. At 0 or below, the display is
    /// recomputed, which turns the timer off and shows the entry as free or used up.
    /// </summary>
    private void FixedUpdate()
    {
        if ((this.shopGoodsInfo != null) && this.bFreeTiming)
        {
            int secondsLeft = (this.shopGoodsInfo.mShopFreeLastTime + this.goods.freeColdTime) - GlobalManager.Instance.GetTimeSecond();
            if (secondsLeft <= 0)
            {
                this.FlashBtnFreeData();
            }
            else
            {
                this.Label_FreeTime.text = ConstantManager.Instance.GetCountDownTimeString(secondsLeft);
            }
        }
    }

    /// <summary>
    /// Chooses one of five displays and sets bFree. With no free count the button is paid, shows
    /// the price and adds remaining/total when limited. With no account record it is free, showing
    /// the full count when isFreeCountReset is set. When free uses are used up and forceShowFree is
    /// off, it is paid with a used-up text. While the cooldown runs it is paid, the countdown shows
    /// and bFreeTiming turns on. Otherwise it is free and shows the remaining uses: 3 allowed with
    /// 1 used shows (2/3).
    /// </summary>
    private void FlashBtnFreeData()
    {
        if (this.goods.normalFreeCount <= 0)
        {
            this.Label_FreeTime.gameObject.SetActive(false);
            this.Label_FreeText.text = string.Empty;
            this.Label_Price.gameObject.SetActive(true);
            this.bFree = false;
            if (this.goods.LimitNum > 0)
            {
                int boughtCount = (this.shopGoodsInfo == null) ? 0 : this.shopGoodsInfo.mShopBuyCount;
                this.Label_FreeText.text = "(" + (this.goods.LimitNum - boughtCount) + "/" + this.goods.LimitNum + ")";
                this.Label_FreeText.transform.localPosition = new Vector3(100f, -215f, 0f);
            }
        }
        else if (this.shopGoodsInfo == null)
        {
            this.Label_FreeTime.gameObject.SetActive(false);
            this.Label_FreeText.text = Language.Lang(1570581, new object[0]) + (!this.goods.isFreeCountReset ? string.Empty : (" (" + this.goods.normalFreeCount + "/" + this.goods.normalFreeCount + ")"));
            this.Label_FreeText.transform.localPosition = new Vector3(0f, -215f, 0f);
            this.Label_Price.gameObject.SetActive(false);
            this.bFree = true;
        }
        else
        {
            this.bFreeTiming = false;
            this.bFree = false;
            if (!this.goods.forceShowFree && (this.shopGoodsInfo.mShopFreeCount >= this.goods.normalFreeCount))
            {
                this.Label_FreeTime.gameObject.SetActive(false);
                this.Label_FreeText.text = Language.Lang(1570583, new object[0]);
                this.Label_FreeText.transform.localPosition = new Vector3(0f, -157f, 0f);
                this.Label_Price.gameObject.SetActive(true);
            }
            else if ((this.shopGoodsInfo.mShopFreeLastTime + this.goods.freeColdTime) > GlobalManager.Instance.GetTimeSecond())
            {
                this.Label_FreeTime.gameObject.SetActive(true);
                this.Label_FreeText.text = Language.Lang(1570581, new object[0]) + (!this.goods.isFreeCountReset ? string.Empty : (" (" + (this.goods.normalFreeCount - this.shopGoodsInfo.mShopFreeCount) + "/" + this.goods.normalFreeCount + ")"));
                this.Label_FreeText.transform.localPosition = new Vector3(0f, -157f, 0f);
                this.Label_Price.gameObject.SetActive(true);
                this.bFreeTiming = true;
            }
            else
            {
                this.Label_FreeTime.gameObject.SetActive(false);
                this.Label_FreeText.text = Language.Lang(1570581, new object[0]) + (!this.goods.isFreeCountReset ? string.Empty : (" (" + (this.goods.normalFreeCount - this.shopGoodsInfo.mShopFreeCount) + "/" + this.goods.normalFreeCount + ")"));
                this.Label_FreeText.transform.localPosition = new Vector3(0f, -215f, 0f);
                this.Label_Price.gameObject.SetActive(false);
                this.bFree = true;
            }
        }
    }

    /// <summary>
    /// A null goods hides the whole button and stores null, which PartnerAndEquip_3rdPage.FlashData
    /// passes back in later to keep it hidden. Otherwise texts and sprites are chosen by two tests:
    /// gem versus other currency, and ESAT_LotteryOnce versus other. shopGoodsInfo is cleared
    /// before the lookup so a previous binding's record is not reused.
    /// </summary>
    public void InitData(Goods goods)
    {
        base.gameObject.SetActive(goods != null);
        if (goods == null)
        {
            this.goods = goods;
        }
        else
        {
            this.shopGoodsInfo = null;
            this.goods = goods;
            this.Label_Title.text = (goods.currencyType != CurrencyType.CT_Gem) ? ((goods.shopActiveType != EShopActiveType.ESAT_LotteryOnce) ? Language.Lang(1570580, new object[0]) : Language.Lang(1570579, new object[0])) : ((goods.shopActiveType != EShopActiveType.ESAT_LotteryOnce) ? Language.Lang(1570578, new object[0]) : Language.Lang(1570577, new object[0]));
            this.Label_Price.text = string.Empty + goods.CurrencyNum;
            // GetCountItemDesc with count 0 only decides the source of the text. A positive result
            // shows the goods' count-based DescriptionId; otherwise a fixed text is chosen by
            // active type and currency.
            int descriptionId = ShopManager.Instance.GetCountItemDesc(goods.id, 0);
            if (descriptionId > 0)
            {
                descriptionId = goods.DescriptionId;
                this.Label_Content.text = Language.Lang(descriptionId, new object[0]);
            }
            else
            {
                this.Label_Content.text = (goods.shopActiveType != EShopActiveType.ESAT_LotteryOnce) ? ((goods.currencyType != CurrencyType.CT_Gem) ? Language.Lang(3200074, new object[0]) : Language.Lang(3200075, new object[0])) : ((goods.currencyType != CurrencyType.CT_Gem) ? Language.Lang(3200118, new object[0]) : Language.Lang(3200119, new object[0]));
            }
            // The content's parent object is hidden when the localized text is empty.
            this.Label_Content.transform.parent.gameObject.SetActive(this.Label_Content.text.Length > 0);
            base.GetComponent<UIButton>().normalSprite = this.Bg.spriteName;
            this.CurrencyIcon.spriteName = (goods.currencyType != CurrencyType.CT_Gem) ? "UI_common_free_Money_icon" : "UI_common_free_ruby_icon";
            this.CurrencyIcon.MakePixelPerfect();
            this.CurrencyIcon2.spriteName = (goods.currencyType != CurrencyType.CT_Gem) ? ((goods.shopActiveType != EShopActiveType.ESAT_LotteryOnce) ? "UI_shop_button_gold_4" : "UI_shop_button_gold_3") : ((goods.shopActiveType != EShopActiveType.ESAT_LotteryOnce) ? "UI_shop_button_ruby_4" : "UI_shop_button_ruby_2");
            this.CurrencyIcon2.MakePixelPerfect();
            Vector3 localPosition = this.CurrencyIcon2.transform.localPosition;
            // The secondary currency icon keeps its distance from centre but changes side: x is
            // positive for ESAT_LotteryOnce and negative otherwise, so either -40 or 40 becomes 40
            // for ESAT_LotteryOnce.
            localPosition.x = (goods.shopActiveType != EShopActiveType.ESAT_LotteryOnce) ? -Math.Abs(localPosition.x) : Math.Abs(localPosition.x);
            this.CurrencyIcon2.transform.localPosition = localPosition;
            this.GoodsIcon.spriteName = (goods.shopActiveType != EShopActiveType.ESAT_LotteryOnce) ? "UI_shop_tenlianchou_huoban" : "UI_shop_danchou_huoban";
            this.GoodsIcon.MakePixelPerfect();
            for (int i = 0; i != Account.instance.mShopGoodsInfo.Count; i++)
            {
                ShopGoodsInfo info = Account.instance.mShopGoodsInfo[i];
                if (info.mShopId == goods.id)
                {
                    this.shopGoodsInfo = info;
                    break;
                }
            }
            this.FlashBtnFreeData();
        }
    }

    /// <summary>
    /// While free, used-up free uses (unless forceShowFree is set) show a pop message, and anything
    /// else asks for confirmation by goods name. While paid, a reached purchase limit shows the
    /// same pop message; otherwise the dialog shows the price, currency name and goods name. Both
    /// dialogs call ConfirmBuy on OK.
    /// </summary>
    public void OnClickBuy()
    {
        if (this.bFree)
        {
            if (!goods.forceShowFree && (((shopGoodsInfo != null) && (goods.normalFreeCount > 0)) && (shopGoodsInfo.mShopFreeCount >= goods.normalFreeCount)))
            {
                MsgPopPanel.PopMsg(Language.Lang(1570620, new object[0]), 1f, true);
            }
            else
            {
                MsgBox.Show(Language.Lang(1570805, new object[] { Language.Lang(this.goods.nameId, new object[0]) }), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(this.ConfirmBuy));
            }
        }
        else if ((((shopGoodsInfo != null) && (goods.LimitNum > 0)) && (shopGoodsInfo.mShopBuyCount >= goods.LimitNum)))
        {
            MsgPopPanel.PopMsg(Language.Lang(1570620, new object[0]), 1f, true);
        }
        else
        {
            MsgBox.Show(Language.Lang(1570106, new object[] { !this.bFree ? this.goods.CurrencyNum : 0f, ShopManager.Instance.GetCurrencyTypeName(this.goods.currencyType), Language.Lang(this.goods.nameId, new object[0]) }), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(this.ConfirmBuy));
        }
    }
}
