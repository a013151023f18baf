/*
 * Collects a free-text feedback message, sends it to the server and throttles repeat submissions.
 * OnSubmit checks the length and a static cooldown flag, then shows a blocking overlay for up to
 * 30 seconds and sends the request. The reply reaches the static OnResult, which forwards it to
 * the live instance. There the overlay is cleared, a localized result is shown and a 30-second
 * cooldown starts. The cooldown flag and instance pointer are static, so the throttle outlasts a
 * close and reopen.
 */
using UnityEngine;
using System.Collections.Generic;
using CydaVik;
using rpc;

public class FeedbackPanel : ViewPanel
{
    public UIInput input;
    public GameObject forbid;

    /// <summary>
    /// Set after each server reply and cleared by the timer 30 seconds later; until then OnSubmit
    /// refuses to send.
    /// </summary>
    static bool m_SumbitedIn30Sec = false;

    private static FeedbackPanel m_Instance = null;

    /// <summary>
    /// Timer callback created once and reused for every reply.
    /// </summary>
    private static OneParamCallback<object> sz;

    public static void OnResult(object o)
    {
        // Unity's bool conversion also treats a destroyed panel as absent; in either case the
        // reply is dropped.
        if (!m_Instance)
            return;
        m_Instance.OnResult((S2C_Feedback)o);
    }

    Dictionary<FeedbackResult, int> m_Langs = new Dictionary<FeedbackResult, int>();

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor; it wires fields and
    /// click handlers by child path.
    /// </summary>
    public void Reset()
    {
        input = transform.FindComponent<UIInput>("Bg/Input");
        forbid = transform.Find("Forbid").gameObject;

        UIEventTrigger close = transform.FindComponent<UIEventTrigger>("Bg/Close");
        EventDelegate.Set(close.onClick, Close);

        UIEventTrigger submit = transform.FindComponent<UIEventTrigger>("Bg/Submit");
        EventDelegate.Set(submit.onClick, OnSubmit);

        type = ePanelType.FeedbackPanel;
    }

    void Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.FeedbackPanel);
    }

    void OnSubmit()
    {
        if (input.value.Length == 0)
        {
            MsgPopPanel.PopMsg(Language.Lang(1000000947), 1, true);
        }
        else if (input.value.Length < 30)
        {
            MsgPopPanel.PopMsg(Language.Lang(1000000948), 1, true);
        }
        else if (m_SumbitedIn30Sec)
        {
            MsgPopPanel.PopMsg(Language.Lang(m_Langs[FeedbackResult.FR_Waiting]), 1, true);
        }
        else
        {
            // The overlay stays until a reply arrives or 30 seconds pass, whichever comes first;
            // OnResult cancels the pending UnForbid.
            forbid.SetActive(true);
            Invoke("UnForbid", 30);

            C2S_Feedback feedback = new C2S_Feedback();
            feedback.content = input.value;
            UnityNetWork.instance.SendRPC<C2S_Feedback>(feedback);
        }
    }

    void OnResult(S2C_Feedback feedback)
    {
        CancelInvoke("UnForbid");
        UnForbid();

        m_SumbitedIn30Sec = true;
        // m_Langs holds only the three results added in Awake.
        MsgPopPanel.PopMsg(Language.Lang(m_Langs[feedback.result]), 1, true);

        // Only a success closes the panel; on other results the typed text stays in the input.
        if (feedback.result == FeedbackResult.FR_Success)
            Close();

        float time = 30;
        if (sz == null) sz = o => { m_SumbitedIn30Sec = false; };
        MyTimer.SetTimeout(time, sz, null);
    }

    void UnForbid()
    {
        forbid.SetActive(false);
    }

    void Awake()
    {
        // Makes this panel the target of the static OnResult.
        m_Instance = this;
        input.defaultText = Language.Lang(1000000946);
        m_Langs.Add(FeedbackResult.FR_Success, 1000000949);
        m_Langs.Add(FeedbackResult.FR_Busy, 1000000951);
        m_Langs.Add(FeedbackResult.FR_Waiting, 1000000952);

        forbid.SetActive(false);
    }
}
