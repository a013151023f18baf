/*
 * One reward row in an activity award list. Awake finds the Get button, the four RewardData slots
 * "items/0" to "items/3" and the labels "Label0" and "Label1". The owning panel then fills the
 * public fields, sets rewardCount and ButtonStatus, and calls RegGetButtonEvent. A click shows the
 * loading layer and sends C2S_ActivityHarvestAward with this row's activityId and awardId. While
 * enabled, the row listens for the harvest reply and updates its own button from it.
 */
using UnityEngine;
using rpc;
using CydaVik;

public class ActivityAwardItem : MonoBehaviour
{
	private const int DoNotGetted = 1571116;
	private const int UnGetted = 1571116;
	private const int Getted = 1570876;

	[HideInInspector] public UISprite sprite;
	[HideInInspector] public int activityId;
	[HideInInspector] public int awardId;
	UIButton getButton;
	
	[HideInInspector] public RewardData[] rewardDatas = new RewardData[4];
	[HideInInspector] public UILabel[] lables = new UILabel[2];
	
	/// <summary>
	/// Write-only. Only value 1 enables the button; 0, 2 and any other value disable it. 2 shows
	/// the collected text.
	/// </summary>
	public int ButtonStatus {
		set {
			if(value == 1) getButton.isEnabled = true;
			else getButton.isEnabled = false;
			
			UILabel label = getButton.transform.FindComponent<UILabel>("Label");
			switch(value)
			{
			case 0:
                label.text = Language.Lang(DoNotGetted);
				break;
			case 1:
				label.text = Language.Lang(UnGetted);
				break;
			case 2:
				label.text = Language.Lang(Getted);
				break;
			default:
                label.text = Language.Lang(DoNotGetted);
				break;
			}
		}
	}
	
	/// <summary>
	/// For example, value 2 activates slots 0 and 1 and hides slots 2 and 3. Any value of 4 or more
	/// shows all four slots.
	/// </summary>
	public int rewardCount {
		set {
			int i = 0;
			for(;i < value && i < 4; i ++)
			{
				rewardDatas[i].gameObject.SetActive(true);
			}
			
			for(;i < 4; i ++)
			{
				rewardDatas[i].gameObject.SetActive(false);
			}
		}
	}
	
	public void RegGetButtonEvent()
	{
		EventDelegate.Set(getButton.onClick, GetAward);
	}
	
	void GetAward()
	{
		ShieldingPanel.ShowLoadingLayer(true);
		C2S_ActivityHarvestAward msg = new C2S_ActivityHarvestAward ();
		msg.m_Id = activityId;
		msg.m_awardId = awardId;
		UnityNetWork.instance.SendRPC<C2S_ActivityHarvestAward>(msg);
	}
	
	void OnRecvActivityHarvestAward(S2C_ActivityHarvestAward msg)
	{
		//排除错误的广播消息
		if(msg.m_awardId != awardId || msg.m_Id != activityId) return;
		
		// The reply reaches every enabled row, so rows whose ids differ return first. Only the
		// matching row hides the loading layer.
		ShieldingPanel.ShowLoadingLayer(false);
		// Success and mail delivery both mark the row as collected (2). The three failure results
		// reset it to 0. Any other result leaves the button unchanged.
		switch(msg.m_Rst)
		{
		case ActivityRst.EAct_Success:
		case ActivityRst.EAct_AwardBySendMail:
			ButtonStatus = 2;
			break;
		case ActivityRst.EAct_UnAct:
		case ActivityRst.EAct_ActClose:
		case ActivityRst.EAct_Unknow:
			ButtonStatus = 0;
			break;
		}
	}

	void Awake()
	{
		getButton = transform.FindComponent<UIButton>("Get");
		sprite = transform.FindComponent<UISprite>("Sprite");
		for(int i = 0; i < rewardDatas.Length; i ++)
		{
			rewardDatas[i] = transform.FindComponent<RewardData>("items/"+i);
		}
		for(int i = 0; i < lables.Length; i ++)
		{
			lables[i] = transform.FindComponent<UILabel>("Label"+i);
		}
	}

	void OnEnable()
	{
		ActivityManager.onRecvActivityHarvestAward += OnRecvActivityHarvestAward;
	}

	void OnDisable()
	{
		ActivityManager.onRecvActivityHarvestAward -= OnRecvActivityHarvestAward;
	}
}
