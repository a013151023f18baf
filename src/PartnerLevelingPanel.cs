/*
 * A panel with two tabs, one for publishing (leveling) and one for receiving (undertake).
 * OpenPanel stores a callback, calls it with false, shows the panel and requests partner info.
 * OnClose_Click later calls the same callback with true. Each tab click switches the visible area,
 * the action button text, the state and the labels, then requests info again with its own
 * argument. The action button either publishes the chosen roles or receives the selected society
 * partner, and plays a role voice when one is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartnerLevelingPanel : ViewPanel
{
	enum PartnerLevelingState
	{
		PLS_Publish = 0,
		PLS_Receive = 1
	}
	PartnerLevelingState partnerlevelingState;
	
	public GameObject Leveling;
	public GameObject Undertake;
	
	public SetButton LevelingBtn;
	public SetButton UndertakeBtn;
	
	public SetButton SortLevelBtn;
	public SetButton SortQualityBtn;
	
	public UILabel LeUndertakeBtn;

	public Roleview roleinfo;
	public PartnerView partnerleveling;
	public PartnerView partnerUndertake;
	
	public PartnerView societypartner;
	
	public UILabel partner_list;
	public UILabel Partnernumber;

	/// <summary>
	/// Static, so the callback persists across panel instances; the default keeps calls valid when
	/// none is given.
	/// </summary>
	static OneParamCallback<bool> setActiveCallback = Util.DefaultOneParamCallback;
	public static void OpenPanel(OneParamCallback<bool> callback)
	{
		setActiveCallback = callback ?? Util.DefaultOneParamCallback;
		setActiveCallback(false);
		
		UIManager.Instance.ShowPanel(ePanelType.PartnerLevelingPanel);
		PartnerLevelingControl.Instance.SocietyGetPartnerSysinfo(7);
	}	

	
	// Use this for initialization
	void Start ()
	{
		// The initial layout matches PLS_Publish, which is also the default value of
		// partnerlevelingState.
		LevelingBtn.setSelect(true);
		UndertakeBtn.setSelect(false);
		Leveling.SetActive(true);
		Undertake.SetActive(false);
		SortLevelBtn.setSelect(true);
		SortQualityBtn.setSelect(false);		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public override void Open()
	{
		base.Open();
		SocietyPanel.SetNoticeCallBackPartner(false);
	}
	void setPanelActive(bool flag)
	{
		UIManager.Instance.SetPanelActive(ePanelType.PartnerLevelingPanel, flag);
	}
	public void OnLeveling_Click()
	{
		LevelingBtn.setSelect(true);
		UndertakeBtn.setSelect(false);
		Leveling.SetActive(true);
		Undertake.SetActive(false);
		LeUndertakeBtn.text = Language.Lang(1570703);
		partnerlevelingState = PartnerLevelingState.PLS_Publish;
		setLalbel();
		PartnerLevelingControl.Instance.SocietyGetPartnerSysinfo(1);
	}
	public void OnUndertake_Click()
	{
		LevelingBtn.setSelect(false);
		UndertakeBtn.setSelect(true);
		Leveling.SetActive(false);
		Undertake.SetActive(true);
		LeUndertakeBtn.text = Language.Lang(1570601);
		partnerlevelingState = PartnerLevelingState.PLS_Receive;	
		setLalbel();
		PartnerLevelingControl.Instance.SocietyGetPartnerSysinfo(6);
	}
	/// <summary>
	/// Publish mode shows the publish slot counts and the player's pet count against the global
	/// maximum plus the VIP bonus. Receive mode shows the receive slot counts and
	/// SocietyPartnerNumber.
	/// </summary>
	public void setLalbel()
	{	
		if (partnerlevelingState == PartnerLevelingState.PLS_Publish)
		{
			partner_list.text = Language.Lang(1570704, PartnerLevelingData.Instance.PublishEmptyPos, PartnerLevelingData.Instance.PublishPosMax);
			Partnernumber.text = Language.Lang(1570705, Account.instance.mPlayer.mPetNum , GlobalConfig.Instance.maxPetNum + (VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel).addPartnerCount_TopLimit));
		}
		else
		{
			partner_list.text = Language.Lang(1570704, PartnerLevelingData.Instance.ReceiveEmptyPos, PartnerLevelingData.Instance.ReceivePosMax);
			Partnernumber.text = Language.Lang(1570706, PartnerLevelingData.Instance.SocietyPartnerNumber);		
		}

	}
	public void OnClose_Click()
	{
		UIManager.Instance.ClosePanel(ePanelType.PartnerLevelingPanel);
		setActiveCallback(true);
		SocietyPanel.SetNoticeCallBackPartner(false);
	}
	/// <summary>
	/// The sort click only updates the buttons and forwards to the two views; societypartner
	/// toggles the shared sort type in PartnerLevelingData.
	/// </summary>
	public void OnSortLevel_Click()
	{
		SortLevelBtn.setSelect(true);
		SortQualityBtn.setSelect(false);
	
		roleinfo.OnClickSortLevel();
		societypartner.OnClickSortLevel();
	}
	public void OnSortQuality_Click()
	{
		SortLevelBtn.setSelect(false);
		SortQualityBtn.setSelect(true);
	
		roleinfo.OnClickSortQuality();
		societypartner.OnClickSortQuality();
	}
	public void OnLevelingOrUndertake_Click()
	{
		if (partnerlevelingState == PartnerLevelingState.PLS_Publish)
		{
			List<int> rolesindex = roleinfo.GetchooseRolesIndex();
			// With no roles chosen, a message pops up and nothing is published.
			if (rolesindex.Count <= 0)
			{
				MsgPopPanel.PopMsg(1570779);
				return;
			}
			// Sends one publish request for each chosen role.
			foreach (int index in rolesindex)
			{
				Role role = Account.instance.mPlayer.getRoleByIdx(index);
				PartnerLevelingControl.Instance.SocietyPublishPartner(role.mGUID);
			}
			// t1 报名随机播
			int randomIndex = UnityEngine.Random.Range(0, rolesindex.Count);
			Role temp = Account.instance.mPlayer.getRoleByIdx(rolesindex[randomIndex]);
			roleinfo.clearChooseRoles();
			RoleData mm = RoleCache.instance.GetRoleData(temp.mRoleID);
			int voiceid = mm.voiceId;
			// A voiceId of -1 means the role has no voice line.
			if(voiceid != -1)
			{
				VoiceData vdata = VoiceCache.instance.GetVoiceData(voiceid);
				MusicManager.Instance.PlayVoice(vdata.reviveV);
			}
		}
		else if (partnerlevelingState == PartnerLevelingState.PLS_Receive)
		{
			// A nonzero PartnerGuid is required. It is reset to 0 right after the request, so a
			// second click without a new selection shows message 1570801.
			if (PartnerLevelingData.Instance.selectSocietyPartner.PartnerGuid != 0)
			{	
				PartnerLevelingControl.Instance.SocietyReceivePartner(PartnerLevelingData.Instance.selectSocietyPartner.PartnerGuid);
				// 雇佣伙伴成功 随机播
				RoleData mm = RoleCache.instance.GetRoleData(PartnerLevelingData.Instance.selectSocietyPartner.PartnerIndex);
				int voiceid = mm.voiceId;
				PartnerLevelingData.Instance.selectSocietyPartner.PartnerGuid = 0;
				if(voiceid != -1)
				{
					VoiceData vdata = VoiceCache.instance.GetVoiceData(voiceid);
					MusicManager.Instance.PlayVoice(vdata.reviveV);
				}
			}
			else
			{
				MsgPopPanel.PopMsg(1570801);
			}
		}
	}
}
