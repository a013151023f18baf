/*
 * Shows how many snowman attacks are left and offers to buy more. times reads the used count from
 * the account task values, and currTimes subtracts it from SnowmanPanel.instance.attackTimes.
 * m_CurrTimes caches the used count, so the buy button appears and a purchase proceeds only when
 * every attack is used. Pushes of the attack-times task value received while enabled refresh the
 * label and the button.
 */
using System;
using UnityEngine;

public class SnowmanAttackTimes : MonoBehaviour
{
    public const int buyTimesGoodsId = 650024;
    public UILabel attackTimes;
    public UIButton addAttackTimes;

    int m_CurrTimes;

    public int times
    {
        get
        {
            return AccountTaskValue.GetInstance().GetTaskValue(
                TaskData.eCategoryType.SNOWMAN,
                TaskData.eValueId.SNOWMAN_ATTACK_TIMES);
        }
    }

    public int currTimes
    {
        get
        {
            int attack = SnowmanPanel.instance.attackTimes;
            // Clamped at zero: 5 allowed with 7 used shows 0.
            int currTimes = attack - times;
            if (currTimes < 0)
            {
                return 0;
            }
            return currTimes;
        }
    }

    public void UpdateTimes()
    {
        attackTimes.text = currTimes.ToString();
        m_CurrTimes = times;
        LayoutView();
    }

    private void Reset()
    {
        // Unity calls Reset in the editor; it wires the label, the button and the click handler.
        attackTimes = transform.FindComponent<UILabel>("AttackTimes");
        addAttackTimes = transform.FindComponent<UIButton>("AttackTimes/Add");
        EventDelegate.Set(addAttackTimes.onClick, OnAddAttackTimes);
    }

    private void Awake()
    {
        // Awake reads SnowmanPanel.instance, so that panel must exist before this component wakes.
        UpdateTimes();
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
        OnAddAttackTimesWithAction(null);
    }

    public void OnAddAttackTimesWithAction(Action buy)
    {
        // Price rises with each purchase: one plus the recorded buy count, so 2 earlier buys make
        // it 3.
        var goods = Account.instance.mShopGoodsInfo.Find(a =>
        {
            return a.mShopId == buyTimesGoodsId;
        });
        int price = 1;
        if (goods != null)
        {
            price += goods.mShopBuyCount;
        }

        var goodsConfig = ShopManager.Instance.GetGoods(buyTimesGoodsId);

        MsgBox.Show(Language.Lang(1571047, goodsConfig.CurrencyNum, price),
            new OneParamCallback<string>(MsgBox.Null),
            Language.Lang(1510091),
            new OneParamCallback<string>(param =>
            {
                // The optional buy action runs after BuyTimes even when BuyTimes returns without
                // buying.
                BuyTimes(param);

                if (buy != null)
                {
                    buy();
                }
            }),
            Language.Lang(1570250));
    }

    void BuyTimes(string param)
    {
        int attack = SnowmanPanel.instance.attackTimes;
        // Rechecks the cached used count, so the purchase is sent only while every attack is used.
        if (m_CurrTimes != attack)
        {
            return;
        }
        var goodsConfig = ShopManager.Instance.GetGoods(buyTimesGoodsId);
        ShopManager.Instance.BuyGoods(goodsConfig);
    }

    void OnHandleS2C(int group, int id, int value)
    {
        if (group == TaskData.eCategoryType.SNOWMAN
            && id == TaskData.eValueId.SNOWMAN_ATTACK_TIMES)
        {
            m_CurrTimes = times;
            attackTimes.text = currTimes.ToString();
            LayoutView();
        }
    }

    void LayoutView()
    {
        int attack = SnowmanPanel.instance.attackTimes;
        if (m_CurrTimes == attack)
        {
            addAttackTimes.gameObject.SetActive(true);
        }
        else
        {
            addAttackTimes.gameObject.SetActive(false);
        }
    }
}
