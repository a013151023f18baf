/*
 * Holds one shop entry's configuration and derives per-account values from it. Four properties
 * combine stored fields with the account's ShopGoodsInfo entry for this id. CurrencyNum gives the
 * rising price, DescriptionId the count-based description, LimitNum the VIP-adjusted purchase
 * limit, and IsLimit whether that limit is reached. Because they read Account.instance and
 * ShopManager on every get, their values follow the account's purchases.
 */
using rpc;
using System;

public class Goods
{
    public int id;
    public string icon;
    public string color;
    public int nameId;
    private int descriptionId;
    public SubShopType subShopType;
    public int itemId;
    public int itemCount;
    public CurrencyType currencyType;
    private float currencyNum;
    private int limitNumNormal;
    public bool isHideNoLimitNum;
    public int onSaleRoleLevel;
    public int onSaleVipLevel;
    public int offSaleRoleLevel;
    public int offSaleVipLevel;
    public VipData.EVipAddShopBuyCount vip_AddLimitNumType;
    public GoodsIconType iconType;
    public bool isShowResult;
    public int normalFreeCount;
    public int freeColdTime;
    public bool isFreeCountReset;
    public bool isPriceUp;
    public EShopActiveType shopActiveType;
    /// <summary>
    /// A value of -1 means none; any other value makes SetGoods show the goods name in place of the
    /// price.
    /// </summary>
    public int buy10GoodesId;
    public eGoodsStoreType storeType;
    public int storeNum;
    public bool forceShowFree;

    public enum eGoodsStoreType
    {
        None,
        Bag,
        Partner,
        BagAndPartner
    }

    public enum GoodsIconType
    {
        None,
        Shop,
        Item,
        Item4Sprite
    }

    public enum SubShopType
    {
        Invisible = -1,
        Main = 0,
        PartnerAndEquip = 1,
        Clothing = 2,
        Medicine = 3,
        Gem = 4,
        Currency = 5,
        Honor = 6,
        Society = 7,
        End = 8
    }

    /// <summary>
    /// With isPriceUp off, the stored price is returned. Otherwise ShopManager prices the goods by
    /// this account's buy count for the id, or by 0 when no record exists. The setter rounds to
    /// three decimals, so 1.23456 is stored as 1.235.
    /// </summary>
    public float CurrencyNum
    {
        get
        {
            if (!this.isPriceUp)
            {
                return this.currencyNum;
            }
            for (int i = 0; i != Account.instance.mShopGoodsInfo.Count; i++)
            {
                ShopGoodsInfo info = Account.instance.mShopGoodsInfo[i];
                if (info.mShopId == this.id)
                {
                    return ShopManager.Instance.GetGoodsPriceUp(this.id, info.mShopBuyCount);
                }
            }
            return ShopManager.Instance.GetGoodsPriceUp(this.id, 0);
        }
        set
        {
            this.currencyNum = (float) Math.Round((double) value, 3);
        }
    }

    /// <summary>
    /// Asks ShopManager for a description by the total bought count, using 0 when there is no
    /// record; a negative answer falls back to the stored descriptionId. The setter sets only that
    /// fallback.
    /// </summary>
    public int DescriptionId
    {
        get
        {
            int countItemDesc = ShopManager.Instance.GetCountItemDesc(this.id, 0);
            for (int i = 0; i != Account.instance.mShopGoodsInfo.Count; i++)
            {
                ShopGoodsInfo info = Account.instance.mShopGoodsInfo[i];
                if (info.mShopId == this.id)
                {
                    countItemDesc = ShopManager.Instance.GetCountItemDesc(this.id, info.mShopBuyCountTotal);
                    break;
                }
            }
            if (countItemDesc < 0)
            {
                countItemDesc = this.descriptionId;
            }
            return countItemDesc;
        }
        set
        {
            this.descriptionId = value;
        }
    }

    /// <summary>
    /// Three VIP add types add the current VIP level's extra count from addBuyCountDic to the base
    /// limit, so a base of 5 plus 2 gives 7. NoAdd and any other type return the base. The setter
    /// stores the base.
    /// </summary>
    public int LimitNum
    {
        get
        {
            VipData vipData = VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel);
            switch (this.vip_AddLimitNumType)
            {
                case VipData.EVipAddShopBuyCount.EVASC_NoAdd:
                    return this.limitNumNormal;

                case VipData.EVipAddShopBuyCount.EVASC_AddBuyMove:
                case VipData.EVipAddShopBuyCount.EVASC_AddBuyChallenge:
                case VipData.EVipAddShopBuyCount.EVASC_AddBuyGold:
                    return this.limitNumNormal + vipData.addBuyCountDic[this.vip_AddLimitNumType];

                default:
                    return this.limitNumNormal;
            }
        }
        set
        {
            this.limitNumNormal = value;
        }
    }

    /// <summary>
    /// Returns false when the base limit is 0 or less, or when no record exists for this id.
    /// Otherwise it is true once buys reach the VIP-adjusted LimitNum, for example 7 bought against
    /// 5 plus 2.
    /// </summary>
    public bool IsLimit
    {
        get
        {
            ShopGoodsInfo info;
            if (this.limitNumNormal <= 0)
            {
                return false;
            }
            if (Account.instance.mShopGoodsInfo.Count == 0)
            {
                return false;
            }
            for (int i = 0; i != Account.instance.mShopGoodsInfo.Count; i++)
            {
                info = Account.instance.mShopGoodsInfo[i];
                if (info.mShopId == this.id)
                {
                    return (info.mShopBuyCount >= this.LimitNum);
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Stored price, without the isPriceUp adjustment.
    /// </summary>
    public float OriginCurrencyNum
    {
        get
        {
            return this.currencyNum;
        }
    }
}
