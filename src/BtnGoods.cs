/*
 * Shows one shop entry from a Goods record and turns a click on it into one of three outcomes: a
 * clothing try-on, a purchase-limit warning, or a purchase confirmation. SetGoods fills every
 * label, icon and badge and works out bFree from the account's ShopGoodsInfo list. OnClickBtn
 * later reads that bFree to choose the price shown and to decide whether the limit blocks the
 * click. Confirming the dialog calls ConfirmBuy, which passes the goods to ShopManager.BuyGoods.
 * Two static fields shared by all instances hold the headwear and weapon rows whose selection
 * markers are showing, so selecting a new one hides the previous marker.
 */
using rpc;
using UnityEngine;

public class BtnGoods : MonoBehaviour
{
    public Goods goods;
    public GameObject bgRoot;
    public UISprite icon;
    public UITexture textureIcon;
    public UITexture textureIconT1;
    public UITexture textureIconT2;
    public UITexture textureIconT3;
    public UISprite spriteIcon;
    public UISprite spriteIconT1;
    public UISprite spriteIconT2;
    public UISprite spriteIconT3;
    public UILabel name;
    public UILabel describe;
    public UISprite currencyIcon;
    public UILabel currencyNum;
    /// <summary>
    /// Marker of the last clicked headwear row, shared by every BtnGoods instance; OnClickBtn hides
    /// it before pointing it at the new row.
    /// </summary>
    private static GameObject bChooseBtnGoods_Cloth;
    /// <summary>
    /// Same as the headwear field, but for the last clicked weapon row.
    /// </summary>
    private static GameObject bChooseBtnGoods_Weapon;
    public GameObject bChoosePic;
    public GameObject freePic;
    public GameObject firstRechargePic;
    public GameObject newPic;
    public UIAtlas UIShopAtlas;
    /// <summary>
    /// Set by SetGoods when a free purchase is available right now; OnClickBtn uses it to show a
    /// price of 0 and to skip the purchase-limit block.
    /// </summary>
    private bool bFree;

    /// <summary>
    /// Callback of the confirmation dialog; the string argument is ignored. While GuidManager
    /// reports IsGuid, the two GuideID/Step/goods-id combinations below buy a different goods
    /// record fetched from ShopManager instead of this row's goods; every other case buys
    /// this.goods.
    /// </summary>
    private void ConfirmBuy(string param)
    {
        if (GuidManager.Instance.IsGuid)
        {
            Goods goodsInfo = this.goods;
            if (((GuidManager.Instance.GuideID == 0x2714) && (GuidManager.Instance.Step == 6)) && (this.goods.id == 610003))
            {
                goodsInfo = ShopManager.Instance.GetGoods(610001);
            }
            else if (((GuidManager.Instance.GuideID == 0x2716) && (GuidManager.Instance.Step == 5)) && (this.goods.id == 610004))
            {
                goodsInfo = ShopManager.Instance.GetGoods(610002);
            }
            ShopManager.Instance.BuyGoods(goodsInfo);
        }
        else
        {
            ShopManager.Instance.BuyGoods(this.goods);
        }
    }

    /// <summary>
    /// Handles a click on the row. Two specific goods ids are first gated by a function-unlock
    /// check; if locked, a message naming the unlocking task is shown and nothing else happens.
    /// Clothing is then tried on rather than bought. Otherwise a reached purchase limit shows a pop
    /// message, and anything else opens a confirm dialog whose OK calls ConfirmBuy.
    /// </summary>
    public void OnClickBtn()
    {
        if ((this.goods.id == 0x94ed5) || (this.goods.id == 0x94ed6))
        {
            // Each of the two ids has its own unlock setting, and the message text uses the nameId
            // of the task that GlobalSetting links to that setting.
            if ((this.goods.id == 0x94ed5) && !InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_ShopBuyEquipPro))
            {
                MsgBox.Show(Language.Lang(1570103, new object[] { Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_ShopBuyEquipPro).nameId, new object[0]) }), new OneParamCallback<string>(MsgBox.Null));
                return;
            }
            if ((this.goods.id == 0x94ed6) && !InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_ShopBuyEquip))
            {
                MsgBox.Show(Language.Lang(1570103, new object[] { Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_ShopBuyEquip).nameId, new object[0]) }), new OneParamCallback<string>(MsgBox.Null));
                return;
            }
        }
        // Clothing is never bought from here: the shop panel previews it and the row's selection
        // marker may move.
        if (this.goods.subShopType == Goods.SubShopType.Clothing)
        {
            ShopPanel panel = UIManager.Instance.GetPanel(ePanelType.ShopPanel) as ShopPanel;
            panel.TryClothing(this.goods);
            Equip itemData = ItemFactory.Instance.GetItemData(this.goods.itemId) as Equip;
            // Only headwear and weapons track a selected row; other equip types are previewed
            // without moving any marker.
            if (itemData.m_EquipType == eEquipType.Clothing_HeadWear)
            {
                if (bChooseBtnGoods_Cloth != null)
                {
                    bChooseBtnGoods_Cloth.SetActive(false);
                }
                bChooseBtnGoods_Cloth = this.bChoosePic;
                bChooseBtnGoods_Cloth.SetActive(true);
            }
            else if (itemData.m_EquipType == eEquipType.Clothing_Weapons)
            {
                if (bChooseBtnGoods_Weapon != null)
                {
                    bChooseBtnGoods_Weapon.SetActive(false);
                }
                bChooseBtnGoods_Weapon = this.bChoosePic;
                bChooseBtnGoods_Weapon.SetActive(true);
            }
        }
        else if (!this.bFree && this.goods.IsLimit)
        {
            MsgManager.Instance.ShowPopMsg(1570620, new object[0]);
        }
        else
        {
            // The dialog text receives the price (0 when free), the currency name and the
            // localized goods name; Cancel calls MsgBox.Null and OK calls ConfirmBuy.
            MsgBox.Show(Language.Lang(1570106, new object[] { !this.bFree ? this.goods.CurrencyNum : 0f, ShopManager.Instance.GetCurrencyTypeName(this.goods.currencyType), Language.Lang(this.goods.nameId, new object[0]) }), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(this.ConfirmBuy));
        }
    }

    /// <summary>
    /// Hides the headwear and weapon selection markers, if any row has been selected.
    /// </summary>
    public static void ResetChooseBtn()
    {
        if (bChooseBtnGoods_Cloth != null)
        {
            bChooseBtnGoods_Cloth.SetActive(false);
        }
        if (bChooseBtnGoods_Weapon != null)
        {
            bChooseBtnGoods_Weapon.SetActive(false);
        }
    }

    /// <summary>
    /// Binds the row to a goods record and rebuilds its whole display. It must run before
    /// OnClickBtn, which relies on the goods and bFree set here. Later steps overwrite earlier
    /// label text, so order matters: the currency label starts as the price, may become the name
    /// for bundle goods, and may then take a free prefix, a sold-out text or a remaining-count
    /// suffix.
    /// </summary>
    public void SetGoods(Goods goods)
    {
        this.goods = goods;
        BoxCollider boxCollider = base.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = true;
        }
        // Every background child is hidden and only the child named by goods.color is shown, so
        // goods.color must match a child name under bgRoot for Find to return an object.
        foreach (Transform child in this.bgRoot.transform)
        {
            child.gameObject.SetActive(false);
        }
        this.bgRoot.transform.Find(goods.color).gameObject.SetActive(true);
        this.name.text = Language.Lang(goods.nameId, new object[0]);
        this.describe.text = Language.Lang(goods.DescriptionId, new object[0]);
        if (goods.subShopType == Goods.SubShopType.Gem)
        {
            // Gem goods switch the currency icon to the shop atlas before the sprite name is set;
            // other types keep whatever atlas the icon already has.
            this.currencyIcon.atlas = this.UIShopAtlas;
        }
        // The currency type indexes ConstantManager's icon table to get the sprite name.
        this.currencyIcon.spriteName = ConstantManager.Instance.mCurrencyIcon[goods.currencyType];
        this.currencyNum.text = string.Empty + goods.CurrencyNum;
        // When buy10GoodesId is anything other than -1, the localized goods name replaces the
        // price.
        if (goods.buy10GoodesId != -1)
        {
            this.currencyNum.text = this.name.text;
        }
        this.bFree = false;
        // An entry with a positive free count starts as free. It loses that status when its
        // account record shows the free count used up (checked only when isFreeCountReset is set),
        // or when the cooldown since the last free use is still running. For example,
        // mShopFreeLastTime 1000 with freeColdTime 600 keeps it paid until GetTimeSecond reaches
        // 1600. With no record for this id it stays free.
        if (goods.normalFreeCount > 0)
        {
            this.bFree = true;
            for (int i = 0; i != Account.instance.mShopGoodsInfo.Count; i++)
            {
                ShopGoodsInfo info = Account.instance.mShopGoodsInfo[i];
                if (info.mShopId == goods.id)
                {
                    if (goods.isFreeCountReset && (info.mShopFreeCount >= goods.normalFreeCount))
                    {
                        this.bFree = false;
                    }
                    else if ((info.mShopFreeLastTime + goods.freeColdTime) > GlobalManager.Instance.GetTimeSecond())
                    {
                        this.bFree = false;
                    }
                    break;
                }
            }
            if (this.bFree)
            {
                // The free text, wrapped in NGUI color markup, is placed ahead of the goods name
                // and replaces the price.
                this.currencyNum.text = "[FFFF26]" + Language.Lang(1570613, new object[0]) + "[-]" + this.name.text;
            }
        }
        this.freePic.SetActive(this.bFree);
        // Only paid entries get the first-recharge badge, bonus lines and limit counter; free
        // entries keep the free text.
        if (!this.bFree)
        {
            this.describe.color = Color.black;
            this.firstRechargePic.SetActive(false);
            // A first-recharge record exists only for some goods ids. When one does, the label
            // tint becomes white and the base text is wrapped in black markup, so the appended
            // bonus lines can carry their own markup colors.
            ShopManager.sFirstRechage firstRecharge = ShopManager.Instance.GetFirstRecharge(goods.id);
            if (firstRecharge != null)
            {
                // A task value of 0 in group 6 at the record's rateIndex selects the
                // first-recharge numbers; any other value falls to the normal recharge numbers,
                // shown only when positive.
                bool bonusUnclaimed = AccountTaskValue.GetInstance().GetTaskValue(6, firstRecharge.rateIndex) == 0;
                this.firstRechargePic.SetActive(bonusUnclaimed && (firstRecharge.firstRechargeNum > 0));
                this.describe.color = Color.white;
                this.describe.text = "[000000]" + this.describe.text + "[-]";
                if (bonusUnclaimed)
                {
                    if (firstRecharge.firstRechargeNum > 0)
                    {
                        this.describe.text += "[FFEB13]\n+" + firstRecharge.firstRechargeNum + "(" + Language.Lang(1570614, new object[0]) + ")[-]";
                        this.describe.text += "\n[FF0000]" + Language.Lang(1570684, new object[0]) + firstRecharge.firstRechageTotalNum + Language.Lang(1570157, new object[0]) + "[-]";
                    }
                }
                else if (firstRecharge.normalRechargeNum > 0)
                {
                    this.describe.text += "[FFEB13]\n+" + firstRecharge.normalRechargeNum + "(" + Language.Lang(1570616, new object[0]) + ")[-]";
                    this.describe.text += "\n[FF0000]" + Language.Lang(1570684, new object[0]) + firstRecharge.normalRechageTotalNum + Language.Lang(1570157, new object[0]) + "[-]";
                }
            }
            // The sold-out text replaces the price. Otherwise a positive limit appends
            // remaining/total: LimitNum 5 with 2 bought shows (3/5), and with no account record it
            // shows (5/5).
            if (goods.IsLimit)
            {
                this.currencyNum.text = Language.Lang(1570620, new object[0]);
            }
            else if (goods.LimitNum > 0)
            {
                bool found = false;
                for (int j = 0; j != Account.instance.mShopGoodsInfo.Count; j++)
                {
                    ShopGoodsInfo info = Account.instance.mShopGoodsInfo[j];
                    if (info.mShopId == goods.id)
                    {
                        this.currencyNum.text += "[FFEB13] (" + (goods.LimitNum - info.mShopBuyCount) + "/" + goods.LimitNum + ")[-]";
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    this.currencyNum.text += "[FFEB13] (" + goods.LimitNum + "/" + goods.LimitNum + ")[-]";
                }
            }
        }
        // The new-on-sale badge follows the account's flag for this id on every rebind.
        if (Account.instance.isNewOnSaleGoods(goods.id))
        {
            NGUITools.SetActive(this.newPic, true);
        }
        else
        {
            NGUITools.SetActive(this.newPic, false);
        }
        // Clothing names get a duration suffix. A value of 0 hours selects one localized text; a
        // positive value is shown in whole days by integer division (72 hours gives 3, 30 hours
        // gives 1); a negative value adds nothing.
        if (goods.subShopType == Goods.SubShopType.Clothing)
        {
            ItemBase itemData = ItemFactory.Instance.GetItemData(goods.itemId);
            if (itemData.m_TimeLimitHours == 0)
            {
                this.name.text = this.name.text + "\n[00FFFF](" + Language.Lang(1570782, new object[0]) + ")[-]";
            }
            else if (itemData.m_TimeLimitHours > 0)
            {
                int days = itemData.m_TimeLimitHours / 0x18;
                this.name.text += "\n[00FFFF](" + days + Language.Lang(1570785, new object[0]) + ")[-]";
            }
            // If the item is already in the storehouse, in the bag or equipped on the main role,
            // the row shows as owned: the description is replaced, clicks are blocked and the
            // sprite under the "color" child is greyed.
            if (((StoreHouseManager.Instance.GetItemByTemplateId(goods.itemId) != null) || (BagManager.Instance.GetItemByTemplateId(goods.itemId) != null)) || (Account.instance.mPlayer.getMainRole().GetEquipByTemplateId(goods.itemId) != null))
            {
                this.describe.text = Language.Lang(1570336, new object[0]);
                // Disabling the collider blocks clicks; the start of this method turns it back on,
                // so a rebind re-enables it.
                base.GetComponent<BoxCollider>().enabled = false;
                UISprite colorSprite = base.transform.Find("color").gameObject.GetComponentInChildren<UISprite>();
                colorSprite.color = new Color32(0x9a, 0x9a, 0x9a, 0xff);
            }
        }
        // Only the main icon widget that matches the icon type is enabled, and None hides all
        // three; the T1 to T3 frame widgets are never enabled or disabled here.
        switch (goods.iconType)
        {
            case Goods.GoodsIconType.None:
                this.icon.enabled = false;
                this.textureIcon.enabled = false;
                this.spriteIcon.enabled = false;
                break;

            case Goods.GoodsIconType.Shop:
                this.spriteIcon.enabled = false;
                this.textureIcon.enabled = false;
                this.icon.enabled = true;
                this.icon.spriteName = goods.icon;
                this.icon.MakePixelPerfect();
                break;

            case Goods.GoodsIconType.Item:
            {
                this.spriteIcon.enabled = false;
                this.icon.enabled = false;
                this.textureIcon.enabled = true;
                // Item icons load synchronously from the Texture/ resources by the goods icon
                // path. Partner fragments also get quality-indexed frame textures and a fragment
                // overlay.
                this.textureIcon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + goods.icon) as Texture;
                ItemBase itemData = ItemFactory.Instance.GetItemData(goods.itemId);
                if ((itemData != null) && (itemData.m_ItemType == eItemType.PartnerFragment))
                {
                    this.textureIconT1.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuangg" + ((int) itemData.m_Quality)) as Texture;
                    this.textureIconT2.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuang" + ((int) itemData.m_Quality)) as Texture;
                    this.textureIconT3.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_Common_Fragment") as Texture;
                }
                break;
            }
            case Goods.GoodsIconType.Item4Sprite:
            {
                // Item4Sprite uses the same quality-indexed frame names, as sprites; itemData must
                // exist here because its quality is read without a null check.
                ItemBase itemData = ItemFactory.Instance.GetItemData(goods.itemId);
                this.icon.enabled = false;
                this.textureIcon.enabled = false;
                this.spriteIcon.enabled = true;
                this.spriteIcon.spriteName = goods.icon;
                this.spriteIcon.MakePixelPerfect();
                this.spriteIconT1.spriteName = "UI_common_kuangg" + ((int)itemData.m_Quality);
                this.spriteIconT2.spriteName = "UI_common_kuang" + ((int)itemData.m_Quality);
                this.spriteIconT3.spriteName = "UI_Common_Fragment";
                break;
            }
        }
    }
}
