/*
 * Shows how many cash-cow attacks remain today and offers to buy more once they are used up. The
 * times property reads the used count from task values. Awake and OnHandleS2C render
 * remaining/maximum and store the used count in m_CurrTimes, and LayoutView shows the add button
 * only when used equals the daily maximum. A purchase goes through a confirmation box and then
 * ShopManager, and the result comes back as a task-value change.
 */
using UnityEngine;
using rpc;

public class CashCowAttackTimes : MonoBehaviour
{
    public const int buyTimesGoodsId = 650024;   //购买次数的商品ID
    public UILabel attackTimes;
    public UIButton addAttackTimes;
    private int m_CurrTimes;  //记录当前剩余进入次数

    public int times
    {
        get
        {
            // Counts attacks already used today, not attacks left.
            return AccountTaskValue.GetInstance().GetTaskValue((int)eTaskValueGroup.LTG_CASHCOW, (int)eTaskCashCow.LTG_CASHCOW_DAILYTIMES);//获取魔方挑战次数
        }
    }

    private void Reset()
    {
        attackTimes = this.transform.FindComponent<UILabel>("AttackTimes");

        addAttackTimes = this.transform.FindComponent<UIButton>("AttackTimes/Add");
        EventDelegate.Set(addAttackTimes.onClick, OnAddAttackTimes);
    }

    private void Awake()
    {
        var a = CashCowManager.instance.openInfo.attackTimes;
        // Example: a maximum of 3 with 1 used renders "2/3".
        attackTimes.text = (a - times).ToString() + "/" + a;
        m_CurrTimes = times;
        LayoutView();
    }

    private void OnEnable()
    {
        AccountTaskValue.onHandleS2C += OnHandleS2C;
    }

    private void OnDisable()
    {
        AccountTaskValue.onHandleS2C -= OnHandleS2C;
    }

    private void OnAddAttackTimes()
    {
        OnAddAttackTimesWithAction(null);
    }

    public void OnAddAttackTimesWithAction(System.Action buy)
    {
        var shopInfo = Account.instance.mShopGoodsInfo.Find((a) => { return a.mShopId == buyTimesGoodsId; });
        int buyNum = 1;
        // buyNum is the purchase about to be made, one past today's purchase count, and it appears
        // in the confirmation text.
        if (shopInfo != null) buyNum += shopInfo.mShopBuyCount;

        var item = ShopManager.Instance.GetGoods(buyTimesGoodsId);
        MsgBox.Show(Language.Lang(1571047, item.CurrencyNum, buyNum), MsgBox.Null, Language.Lang(1510091), (param) =>
        {
            BuyTimes(param);
            // The optional callback runs after BuyTimes even when BuyTimes declined to buy.
            if (buy != null) buy();
        }, Language.Lang(1570250));
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    /// <param name="param"></param>
    private void BuyTimes(string param)
    {
        var times=CashCowManager.instance.openInfo.attackTimes;
        // This local times hides the property and holds the maximum, so a purchase goes ahead only
        // when every attack is used.
        if (m_CurrTimes != times) return;
        var shopId = 650024;  //购买次数的商品ID
        Goods item = ShopManager.Instance.GetGoods(shopId);
        ShopManager.Instance.BuyGoods(item);
    }

    private void OnHandleS2C(int group, int id, int value)
    {
        if (group == (int)eTaskValueGroup.LTG_CASHCOW && id == (int)eTaskCashCow.LTG_CASHCOW_DAILYTIMES)
        {
            var times = CashCowManager.instance.openInfo.attackTimes;
            // this.times is the used count, and the local times is the maximum.
            m_CurrTimes = this.times;
            attackTimes.text = (times - this.times).ToString() + "/" + times;
            LayoutView();
        }
    }

    private void LayoutView()
    {
        var times = CashCowManager.instance.openInfo.attackTimes;
        if (m_CurrTimes == times) addAttackTimes.gameObject.SetActive(true);
        else addAttackTimes.gameObject.SetActive(false);
    }
}
