/*
 * Redeems an activation card for activity 9. UseCard reads the input field, accepts only codes of
 * exactly 12 characters, lowercases them and sends C2S_UseActivateCard. The static Handle_UseCard
 * turns the S2C_UseActivateCard result code into a popup.
 */
using UnityEngine;
using rpc;
using System;
using CydaVik;

public class ActivityActivateCard :Activity
{
	public UIInput m_input;

	void Start () 
	{
	
	}

	protected override int GetActivityId()
	{
        return 9;
	}

	protected override void Awake()
	{
		base.Awake();
		UIButton button = transform.FindComponent<UIButton> ("BG/Sprite");
		// EventDelegate.Set replaces the click list, so UseCard is the button's only click
		// handler.
		EventDelegate.Set(button.onClick, UseCard);
	}

	public void UseCard()
	{
		if (m_input) 
		{
			string sValue = m_input.value;
			if (sValue == string.Empty) 
			{
				MsgPopPanel.PopMsg(Language.Lang(1571137),1f,true);
				return;
			}
			if (CheckCard(sValue) == true) 
			{
				// Lowercasing comes after the length check, so the server receives the code in
				// lower case whatever case was typed.
				sValue = sValue.ToLower();
				C2S_UseActivateCard msg = new C2S_UseActivateCard();
				msg.CardId = sValue;
				UnityNetWork.instance.SendRPC<C2S_UseActivateCard> (msg);
			}
			else 
			{
				MsgPopPanel.PopMsg(Language.Lang(1571139),1f,true);
			}
		}
        else
        {
            Debug.LogError("ActivityActivateCard.UseCard");
        }
	}

	bool CheckCard(string sValue)
	{
		if (sValue.Length != 12) 
		{
			return false;
		} else {
			return true;
		}
	}

	public static void Handle_UseCard(object obj)
	{
		S2C_UseActivateCard data = (S2C_UseActivateCard)obj;
		//rst>0为礼包ID
        if (data.rst > 0)
		{
			MsgPopPanel.PopMsg(Language.Lang(1571140), 1f, true);			
		}
		else
		{
			// A positive rst shows the success message. Among zero and negative codes, -4 shows
			// its own message, while -3 and every other code show the invalid-card message.
			switch(data.rst)
			{
				case -4://卡号已使用
				{
					MsgPopPanel.PopMsg(Language.Lang(1571138), 1f, true);
					break;
				}
				case -3://无效
				{
					MsgPopPanel.PopMsg(Language.Lang(1571139), 1f, true);
					break;
				}
				default:
				{
					MsgPopPanel.PopMsg(Language.Lang(1571139), 1f, true);
					break;
				}
			}
		}
	}
}
