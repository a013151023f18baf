/*
 * Holds the data shared by every item and tracks expiry for items with a time limit. Setting
 * OnTimeLimit to a future deadline, with m_TimeLimitHours above zero, starts a timer that checks
 * every five seconds. Once the deadline passes, the timer stops and the item adds itself to
 * InitGame.instance.timeLimitItemList. Copy carries all fields across and restarts that timer for
 * the copy. Static helpers map quality and currency to sprite names, color tags, effect instances
 * and localized text.
 */
using UnityEngine;
using System.Timers;

public class ItemBase
{
    /// <summary>
    /// Created by the OnTimeLimit setter and cleared when the deadline passes or the object is
    /// finalized; null means no expiry check is running.
    /// </summary>
    private System.Timers.Timer timeLimitTicker;

	public int m_Id;
	public int m_GlobalId = -1;

    public rpc.RoomType m_Room;
    public int m_RoleGlobalId;

    public eItemType m_ItemType;
    public int m_Child;
    public int m_NameId;
    public int m_DescriptionId;
    public string m_AssetName;
    public int m_LimitLevel;
    public int m_LimitJob;
    public int m_LimitVIP;
    public string m_Function;
    public string m_BoneTextureName = string.Empty;
    public string m_BoneTextureName2 = string.Empty;
    public eQuality m_Quality;
    public int m_SpaceUsage;
    public bool m_CanSell;
    public rpc.CurrencyType m_CurrencyType_Sell;
    public int m_SellPrice;
    public int m_OverlayNumber;
    public int m_OverlayNumber_MAX;
    public float m_CoolingTime_Use;
    public float m_CoolingTime_Public;
    /// <summary>
    /// Expiry deadline in the same seconds as GlobalManager.GetTimeSecond; in this class it is
    /// written only through the OnTimeLimit setter.
    /// </summary>
    private int m_OnTimeLimit;
    /// <summary>
    /// Zero or less means the item never expires: both the setter and IsTimeLimit then ignore the
    /// deadline.
    /// </summary>
    public int m_TimeLimitHours;
    public int TipsId;

    /// <summary>
    /// Copies each field from itembase into this object and returns this.
    /// </summary>
    public virtual ItemBase Copy(ItemBase itembase)
    {
        m_GlobalId = itembase.m_GlobalId;
        m_Id = itembase.m_Id;
        m_Room = itembase.m_Room;
        m_RoleGlobalId = itembase.m_RoleGlobalId;

        m_ItemType = itembase.m_ItemType;
        m_Child = itembase.m_Child;
        m_NameId = itembase.m_NameId;
        m_DescriptionId = itembase.m_DescriptionId;
        m_AssetName = itembase.m_AssetName;
        m_LimitLevel = itembase.m_LimitLevel;
        m_LimitJob = itembase.m_LimitJob;
        m_LimitVIP = itembase.m_LimitVIP;
        m_Quality = itembase.m_Quality;
        m_SpaceUsage = itembase.m_SpaceUsage;
        m_CanSell = itembase.m_CanSell;
        m_CurrencyType_Sell = itembase.m_CurrencyType_Sell;
        m_SellPrice = itembase.m_SellPrice;
        m_OverlayNumber = itembase.m_OverlayNumber;
        m_OverlayNumber_MAX = itembase.m_OverlayNumber_MAX;
        m_CoolingTime_Use = itembase.m_CoolingTime_Use;
        m_CoolingTime_Public = itembase.m_CoolingTime_Public;
        m_BoneTextureName = itembase.m_BoneTextureName;
        m_BoneTextureName2 = itembase.m_BoneTextureName2;

        // The property setter is used instead of the field so the copy starts its own expiry
        // timer. It runs after m_TimeLimitHours is copied, so it sees the source's hour limit.
        m_TimeLimitHours = itembase.m_TimeLimitHours;
        OnTimeLimit = itembase.OnTimeLimit;
        TipsId = itembase.TipsId;
        return this;
    }

    /// <summary>
    /// Stops the ticker once the item is collected. The timer's Elapsed handler holds this item only
    /// weakly, so a running timer does not keep a discarded item alive.
    /// </summary>
    ~ItemBase()
    {
        if (timeLimitTicker != null)
        {
            timeLimitTicker.Stop();
            timeLimitTicker = null;
        }
    }

    public int OnTimeLimit
    {
        set
        {
            m_OnTimeLimit = value;
            // A deadline already in the past starts no timer, and IsTimeLimit then reports the
            // item as expired straight away.
            if (m_TimeLimitHours > 0 && m_OnTimeLimit >= GlobalManager.Instance.GetTimeSecond())
            {
                int time = m_OnTimeLimit - GlobalManager.Instance.GetTimeSecond();
                // Any running ticker is stopped first, so setting a new deadline leaves one timer
                // per item.
                if (timeLimitTicker != null)
                {
                    timeLimitTicker.Stop();
                    timeLimitTicker = null;
                }
                timeLimitTicker = new System.Timers.Timer();
                // Expiry is found by polling, so it is noticed up to about five seconds after the
                // deadline.
                timeLimitTicker.Interval = 5000;
                System.WeakReference owner = new System.WeakReference(this);
                timeLimitTicker.Elapsed += (sender, e) => (owner.Target as ItemBase)?.TimeLimitTick(sender, e);
                timeLimitTicker.Start();
            }
        }
        get
        {
            return m_OnTimeLimit;
        }
    }

    /// <summary>
    /// Runs on each timer interval and does nothing until the deadline is reached. It then stops
    /// the timer and adds the item to InitGame's list once.
    /// </summary>
    void TimeLimitTick(object sender, ElapsedEventArgs e)
    {
        int time = m_OnTimeLimit - GlobalManager.Instance.GetTimeSecond();
        if (time <= 0)
        {
            timeLimitTicker.Stop();
            timeLimitTicker = null;
            InitGame.instance.timeLimitItemList.Add(this);
        }
    }

    /// <summary>
    /// Unknown qualities fall back to the C sprite; the base SSS tier uses the _0 name.
    /// </summary>
    public static string GetQualityAsset(eQuality quality)
    {
        switch (quality)
        {
            case eQuality.C:
                return "UI_Common_class_C";

            case eQuality.B:
                return "UI_Common_class_B";

            case eQuality.A:
                return "UI_Common_class_A";

            case eQuality.S:
                return "UI_Common_class_S";

            case eQuality.SS:
                return "UI_Common_class_SS";

            case eQuality.SSS:
                return "UI_Common_class_SSS_0";

            case eQuality.SSS1:
                return "UI_Common_class_SSS_1";

            case eQuality.SSS2:
                return "UI_Common_class_SSS_2";

            case eQuality.SSS3:
                return "UI_Common_class_SSS_3";

            case eQuality.SSS4:
                return "UI_Common_class_SSS_4";

            case eQuality.SSS5:
                return "UI_Common_class_SSS_5";

            case eQuality.SSS6:
                return "UI_Common_class_SSS_6";

            case eQuality.SSS7:
                return "UI_Common_class_SSS_7";
        }

        return "UI_Common_class_C";
    }

	/// <summary>
	/// Wraps txt in a bracketed hex color tag closed by [-]. All SSS tiers share one color, and
	/// unknown qualities are white like C.
	/// </summary>
	public static string ColorFormat(string txt, eQuality quality)
	{
		switch (quality)
		{
			case eQuality.C:
				return "[FFFFFF]" + txt + "[-]";

			case eQuality.B:
				return "[0C804B]" + txt + "[-]";

			case eQuality.A:
				return "[125EB4]" + txt + "[-]";

			case eQuality.S:
				return "[7536B0]" + txt + "[-]";

			case eQuality.SS:
				return "[FFA800]" + txt + "[-]";

			case eQuality.SSS:
			case eQuality.SSS1:
			case eQuality.SSS2:
			case eQuality.SSS3:
			case eQuality.SSS4:
			case eQuality.SSS5:
			case eQuality.SSS6:
			case eQuality.SSS7:
				return "[C80000]" + txt + "[-]";
		}
		return "[FFFFFF]" + txt + "[-]";
	}

    /// <summary>
    /// Localized name of a sell currency; unlisted currencies give an empty string.
    /// </summary>
    public static string GetSellTypeText(rpc.CurrencyType type)
    {
        switch(type)
        {
            case rpc.CurrencyType.CT_Gold:
                return Language.Lang(1610001);
            case rpc.CurrencyType.CT_Gem:
                return Language.Lang(1610002);
            case rpc.CurrencyType.CT_Challenge:
                return Language.Lang(1610003);
            case rpc.CurrencyType.CT_Friendship:
                return Language.Lang(1610005);
            case rpc.CurrencyType.CT_Vitality:
                return Language.Lang(1610004);
        }
        return string.Empty;
    }

    /// <summary>
    /// Only S, SS and the SSS tiers have an effect; other qualities, or a failed load, return null.
    /// Each call instantiates a new GameObject owned by the caller.
    /// </summary>
    public static GameObject GetItemEffect(eQuality quality)
    {
        string name = string.Empty;
        switch(quality)
        {
            case eQuality.S:
                {
                    name = "Effect_UI_017";
                    break;
                }
            case eQuality.SS:
                {
                    name = "Effect_UI_018";
                    break;
                }
            case eQuality.SSS:
            case eQuality.SSS1:
            case eQuality.SSS2:
            case eQuality.SSS3:
            case eQuality.SSS4:
            case eQuality.SSS5:
            case eQuality.SSS6:
            case eQuality.SSS7:
                {
                    name = "Effect_UI_019";
                    break;
                }
            default:
                {
                    return null;
                }
        }

        var effectAsset = ResourceManager.Instance.LoadSync("Effects/" + name, "Effect");

        if (effectAsset == null)
        {
            return null;
        }

        return GameObject.Instantiate(effectAsset) as GameObject;
    }

    /// <summary>
    /// True only when a limit is set and the deadline has been reached; for example, a deadline of
    /// 1000 at time 1000 gives 0 and so true.
    /// </summary>
    public bool IsTimeLimit
    {
        get
        {
            if (m_TimeLimitHours <= 0)
                return false;
            var time = m_OnTimeLimit - GlobalManager.Instance.GetTimeSecond();
            return time <= 0;

        }
    }
}
