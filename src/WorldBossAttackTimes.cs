/*
 * Shows the remaining world-boss attacks as remaining/total, a cooldown clock, and an option to
 * buy more attacks. The used count and the cooldown start and end times come from the daily values
 * in AccountTaskValue. Awake builds the text and starts UpdateTimes once per second, which counts
 * the cooldown down locally. While the component is enabled, onHandleS2C updates resync the used
 * count or the elapsed time. LayoutView shows the clock only while attacks are used, and the buy
 * button only when all of them are used.
 */
using UnityEngine;
using rpc;

/// <summary>
/// 世界BOSS攻击时间总次数查看
/// </summary>
public class WorldBossAttackTimes : MonoBehaviour
{
    // 购买时间的商品ID
    public const int buyTimesGoodsId = 650023;

    public UILabel attackTimes;
    public UILabel coldDown;
    public UIButton addAttackTimes;

    /// <summary>
    /// m_PastTime is the number of seconds elapsed in the current cooldown. m_CurrTimes is the
    /// local copy of the used attack count.
    /// </summary>
    int m_PastTime;
    int m_CurrTimes;

    public int times { 
        get { 
            return AccountTaskValue.GetInstance().GetTaskValue((int)eDailyType.WorldBoss, (int)eWorldBossDaily.Attack_Times_Num);
        }
    }

    public int lastAccessTime {
        get
        {
            return AccountTaskValue.GetInstance().GetTaskValue((int)eDailyType.WorldBoss, (int)eWorldBossDaily.Attack_Cold_End_Time);
        }
    }

    public int restoreTime
    {
        get
        {
            return AccountTaskValue.GetInstance().GetTaskValue((int)eDailyType.WorldBoss, (int)eWorldBossDaily.Attack_Cold_Start_Time);
        }
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset, and this one fills the
    /// fields by child path.
    /// </summary>
    private void Reset()
    {
        attackTimes = transform.FindComponent<UILabel>("AttackTimes");
        coldDown = transform.FindComponent<UILabel>("ColdDown");
        addAttackTimes = transform.FindComponent<UIButton>("AttackTimes/Add");
        EventDelegate.Set(addAttackTimes.onClick, OnAddAttackTimes);
    }

    void Awake()
    {
        int attackCount = WorldBossManager.instance.openInfo.attackTimes;
        attackTimes.text = (attackCount - times).ToString() + '/' + attackCount;
        m_PastTime = lastAccessTime - restoreTime;
        m_CurrTimes = times;
        InvokeRepeating("UpdateTimes", 0f, 1f);
        LayoutView();
    }

    void OnEnable()
    {
        AccountTaskValue.onHandleS2C += OnHandleS2C;
    }

    void OnDisable()
    {
        AccountTaskValue.onHandleS2C -= OnHandleS2C;
    }
    
    void OnAddAttackTimes()
    {
        OnAddAttackTimesWithAction();
    }

    /// <summary>
    /// The dialog text uses the goods' currency amount and the purchase number, which is 1 plus the
    /// number of earlier purchases. The optional callback runs after BuyTimes even when BuyTimes
    /// declines.
    /// </summary>
    public void OnAddAttackTimesWithAction(System.Action buy = null)
    {
        ShopGoodsInfo info = Account.instance.mShopGoodsInfo.Find((ShopGoodsInfo a) => { return a.mShopId == buyTimesGoodsId; });
        int count = 1;
        if (info != null)
        {
            count += info.mShopBuyCount;
        }

        Goods goods = ShopManager.Instance.GetGoods(buyTimesGoodsId);
        MsgBox.Show(Language.Lang(1571047, goods.CurrencyNum, count), MsgBox.Null, Language.Lang(1510091), delegate(string param)
        {
            BuyTimes(param);
            if (buy != null)
            {
                buy();
            }
        }, Language.Lang(1570250));
    }

    /// <summary>
    /// Buys only when the local used count equals the total, that is, when no attacks are left.
    /// </summary>
    void BuyTimes(string param)
    {
        int md = WorldBossManager.instance.openInfo.attackTimes;
        if (m_CurrTimes != md)
        {
            return;
        }

        Goods goods = ShopManager.Instance.GetGoods(buyTimesGoodsId);
        ShopManager.Instance.BuyGoods(goods);
    }

    /// <summary>
    /// Remaining time is attackTimesCd minus m_PastTime. For example, a 600-second cooldown with
    /// 590 seconds passed shows 00:10. At zero, one attack is restored locally and the clock
    /// restarts. Nothing happens while no attacks are used.
    /// </summary>
    void UpdateTimes()
    {
        if (m_CurrTimes == 0)
        {
            return;
        }
        int currSecond = WorldBossManager.instance.openInfo.attackTimesCd - m_PastTime;
        if (currSecond <= 0)
        {
            int all = WorldBossManager.instance.openInfo.attackTimes;
            --m_CurrTimes;
            attackTimes.text = (all - m_CurrTimes).ToString() + '/' + all;
            currSecond = 0;
            m_PastTime = 0;
        }
        coldDown.text = toStr(currSecond);
        LayoutView();
        ++m_PastTime;
    }

    /// <summary>
    /// Formats seconds as two-digit minutes and seconds, so 75 gives 01:15. Minutes are not capped
    /// at 59.
    /// </summary>
    string toStr(int coldDown)
    {
        int currSecond = coldDown;
        int min = currSecond / 60;
        int second = currSecond % 60;
        return (min >= 10 ? min.ToString() : "0" + min.ToString()) + ":" + (second >= 10 ? second.ToString() : "0" + second.ToString());
    }

    void OnHandleS2C(int group, int id, int value)
    {
        if(group == (int)eDailyType.WorldBoss)
        {
            if(id == (int)eWorldBossDaily.Attack_Times_Num)
            {
                int all = WorldBossManager.instance.openInfo.attackTimes;
                m_CurrTimes = times;
                attackTimes.text = (all - times).ToString() + '/' + all;
                LayoutView();
            }
            else if(id == (int)eWorldBossDaily.Attack_Cold_Start_Time || id == (int)eWorldBossDaily.Attack_Cold_End_Time)
            {
                m_PastTime = lastAccessTime - restoreTime;
            }
        }
    }

    void LayoutView()
    {
        if(m_CurrTimes == 0)
        {
            addAttackTimes.gameObject.SetActive(false);
            coldDown.gameObject.SetActive(false);
        }
        else
        {
            coldDown.gameObject.SetActive(true);
            int all = WorldBossManager.instance.openInfo.attackTimes;
            if (m_CurrTimes == all)
            {
                addAttackTimes.gameObject.SetActive(true);
            }
            else
            {
                addAttackTimes.gameObject.SetActive(false);
            }
        }
    }
}
