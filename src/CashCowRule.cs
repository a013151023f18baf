/*
 * Shows the cash cow rule text, filled with numbers from the server. Awake sends the first
 * request. m_RecvRuleInfo lets a new request go out only after the previous reply arrived, and the
 * reply clears the blocker and fills the label.
 */
using UnityEngine;

public class CashCowRule : MonoBehaviour
{
    public GameObject   forbid;
    public UILabel      fightRuleContent;

    private static CashCowRule  m_Instance;
    public static CashCowRule instance { get { return m_Instance; } }

    bool                m_OnEnabled;
    /// <summary>
    /// Starts true so the request from Awake is allowed.
    /// </summary>
    bool                m_RecvRuleInfo = true;

    public static void OnCashCowRuleInfo(object o)
    {
        var ruleInfo = (rpc.S2C_CashCowRuleInfo)o;

        if (instance != null)
        {
            instance.OnCashCowRuleInfo(ruleInfo);
        }
    }

    void Reset()
    {
        forbid = transform.Find("Forbid").gameObject;
        fightRuleContent = transform.FindComponent<
            UILabel>("Bg/Scroll View/FightRuleTitle/FightRuleContent");
        var close = transform.FindComponent<UIButton>("Bg/Close");
        EventDelegate.Set(close.onClick, OnClose);
    }

    void Awake()
    {
        m_Instance = this;

        RequestRuleInfo();
    }

    void OnEnable()
    {
        // Skips the first enable, because Awake has just requested.
        if (m_OnEnabled)
        {
            // A task value of 1 on re-enable triggers a fresh request.
            int value = AccountTaskValue.GetInstance().GetTaskValue(
                (int)RefreshType.REFRESH_Other_Com, (int)RefreshOtherType.REFRESH_Other_CashCowCommonFight);
            // 领取每日奖励时需要 重置可战斗次数
            if (value == 1)
            {
                RequestRuleInfo();
            }
        }
        m_OnEnabled = true;
    }

    void RequestRuleInfo()
    {
        // 如果之前没有请求成功, 明天进来不会再请求 当天0点刷新
        if (m_RecvRuleInfo)
        {
            m_RecvRuleInfo = false;
            forbid.SetActive(true);
            // The timer only lifts the blocker; it does not resend the request.
            Invoke("UnForbid", 30.0f);
            var createRPC = new rpc.C2S_CashCowRuleInfo();
            CydaVik.UnityNetWork.instance.
                SendRPC<rpc.C2S_CashCowRuleInfo>(createRPC);
        }
    }

    void OnCashCowRuleInfo(rpc.S2C_CashCowRuleInfo msg)
    {
        m_RecvRuleInfo = true;
        forbid.SetActive(false);
        CancelInvoke("UnForbid");
        // The label text comes from language entry 1000000940, filled with the two numbers from
        // the server.
        fightRuleContent.text = Language.Lang(1000000940,
            msg.dealAttackTimesHour,
            msg.attackTimes);
    }

    void OnClose()
    {
        gameObject.SetActive(false);
    }

    void UnForbid()
    {
        forbid.SetActive(false);
    }
}
