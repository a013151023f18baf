/*
 * Shows the snowman fight rules, filled from the server. Awake sends the first request; later
 * enables request again only when a task value read with keys 19 and 102 equals 1. RequestRuleInfo
 * allows one pending request at a time and shows an overlay for up to 30 seconds, and the reply
 * fills the rule text with two counts.
 */
using CydaVik;
using UnityEngine;

public class SnowmanRule : MonoBehaviour
{
	public GameObject forbid;
	public UILabel fightRuleContent;

	private static SnowmanRule m_Instance;
	public static SnowmanRule instance { get { return m_Instance; } }

	private bool m_OnEnabled;
	/// <summary>
	/// True while no request is pending.
	/// </summary>
	private bool m_RecvRuleInfo = true;

	public static void OnSnowmanRuleInfo(object o)
	{
		var msg = (rpc.S2C_SnowmanRuleInfo)o;
		if (instance != null)
		{
			instance.OnSnowmanRuleInfo(msg);
		}
	}

	void Reset()
	{
		forbid = transform.Find("Forbid").gameObject;
		fightRuleContent = transform.FindComponent<UILabel>("Bg/Scroll View/FightRuleTitle/FightRuleContent");

		UIButton btn = transform.FindComponent<UIButton>("Bg/Close");
		EventDelegate.Set(btn.onClick, OnClose);
	}

	void Awake()
	{
		m_Instance = this;

		RequestRuleInfo();
	}

	void OnEnable()
	{
		if (m_OnEnabled)
		{
			int num = AccountTaskValue.GetInstance().GetTaskValue(19, 102);
			if (num == 1)
			{
				RequestRuleInfo();
			}
		}
		m_OnEnabled = true;
	}

	void RequestRuleInfo()
	{
		// The flag is reset only by the reply, so until one arrives further calls send nothing.
		if (m_RecvRuleInfo)
		{
			m_RecvRuleInfo = false;
			forbid.SetActive(true);
			Invoke("UnForbid", 30);
			var msg = new rpc.C2S_SnowmanRuleInfo();
			UnityNetWork.instance.SendRPC(msg);
		}
	}

	void OnSnowmanRuleInfo(rpc.S2C_SnowmanRuleInfo msg)
	{
		m_RecvRuleInfo = true;
		forbid.SetActive(false);
		CancelInvoke("UnForbid");

		fightRuleContent.text = Language.Lang(1000001049, msg.dealAttackTimesHour, msg.attackTimes);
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
