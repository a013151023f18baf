/*
 * Holds the client-side state of the society war and drives it through paired send and receive
 * handlers. Each C2S method builds an rpc message and sends it, often showing a loading layer that
 * the matching S2C handler hides. The fight loop runs as follows: doAction sends a do-action
 * request, and the reply first clears the previous playback. The reply then plays a fight from
 * battleRecords, opens the shop with the cached buyInfo, or leaves the war. When a fight's
 * playback completes, it calls doAction again. Schedule times from the config are seconds into the
 * day and are used in the popup messages.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

#region manager
public class SocietyBattleManager
{
	/// <summary>
	/// Seconds counted from the start of the day, built as hour * 3600 + minutes * 60; for example,
	/// hour 20 and minutes 30 give 73800. Util.FormatTime turns them back into "HH:mm" for popups.
	/// </summary>
	public long RegisterStartSecond;
	public long RegisterEndSecond;
	public long WarStartSecond;
	public long WarEndSecond;
	public long WarFinishSecond;
	/// <summary>
	/// Built from hours only, with no minutes part.
	/// </summary>
	public long ShowOwnMaxSecond;
	public int MaxWarTimes;
	public int ShopSecond;
	public float ChairmanGain;
	public float ElderGain;
	public float MemberGain;
	/// <summary>
	/// Replaced by each S2C_SocietyWarState push, and read by SocietyWarNew.
	/// </summary>
	public rpc.ESocietyWarStatus societyWarStatus = rpc.ESocietyWarStatus.War_NotStart;
	private static SocietyBattleManager sInstance = null;
	public rpc.SocietyChairmanInfo societyChairmanInfo = null;
	public bool bRegistered = false;
	/// <summary>
	/// Backing field for societyWarTimes, whose setter also refreshes the society icon.
	/// </summary>
	private int m_societyWarTimes = 0;
	private Dictionary<int, Role> leftRoleList = new Dictionary<int, Role>();
	private Dictionary<int, Role> rightRoleList = new Dictionary<int, Role>();
	
	/// <summary>
	/// Timed playback entries: first is the time offset and second is the payload. fight casts the
	/// first entry's payload to rpc.arena_fighter, and playRecords uses the last entry's time to
	/// size the playback.
	/// </summary>
	List<Pair<float, object>> battleRecords = new List<Pair<float, object>>();
	
	/// <summary>
	/// Last buy info pushed by the server, handed to the shop when a do-action reply has type
	/// SWAT_BuyInfo.
	/// </summary>
	rpc.S2C_SocietyWarBuyInfo buyInfo = new rpc.S2C_SocietyWarBuyInfo();
	/// <summary>
	/// True from sending a do-action request until its reply arrives, so a reconnect during that
	/// window can resend it.
	/// </summary>
	private bool sendingAction = false;
	
	public static SocietyBattleManager Instance
	{
		get
		{
			if (null == sInstance)
			{
				sInstance = new SocietyBattleManager();
			}
			
			return sInstance;
		}
	}
	
	public void ParseConfig(string text)
	{
		// Indexing throws KeyNotFoundException if any key below is missing from the text. The
		// float values parse with InvariantCulture, so "1.5" reads the same on any device locale.
		Dictionary<string, string> dict = Util.ParseKeyAndValue(text, "=", "\n");
		RegisterStartSecond = Util.IntParse(dict["RegisterStartHour"]) * 3600
			+ Util.IntParse(dict["RegisterStartMinutes"]) * 60;
		RegisterEndSecond = Util.IntParse(dict["RegisterEndHour"]) * 3600
			+ Util.IntParse(dict["RegisterEndMinutes"]) * 60;
		WarStartSecond = Util.IntParse(dict["WarStartHour"]) * 3600
			+ Util.IntParse(dict["WarStartMinutes"]) * 60;
		WarEndSecond = Util.IntParse(dict["WarEndHour"]) * 3600
			+ Util.IntParse(dict["WarEndMinutes"]) * 60;
		WarFinishSecond = Util.IntParse(dict["WarFinishHour"]) * 3600
			+ Util.IntParse(dict["WarFinishMinutes"]) * 60;
		ShowOwnMaxSecond = Util.IntParse(dict["ShowOwnMaxHour"]) * 3600;
		MaxWarTimes = Util.IntParse(dict["MaxWarTimes"]);
		ShopSecond = Util.IntParse(dict["ShopSecond"]);
		ChairmanGain = float.Parse(dict["ChairmanGain"], CultureInfo.InvariantCulture);
		ElderGain = float.Parse(dict["ElderGain"], CultureInfo.InvariantCulture);
		MemberGain = float.Parse(dict["MemberGain"], CultureInfo.InvariantCulture);
	}
	
	public int societyWarTimes
	{
		get
		{
			return m_societyWarTimes;
		}
		set
		{
			m_societyWarTimes = value;
			// Every change refreshes the society "new" icon, which depends on the remaining count
			// through SocietyWarNew.
			SocietyPanel.SetNewIconOfSociety();
		}
	}
	
	public bool SocietyWarNew
	{
		get
		{
			// True when the player is in a society, the war is running, the player is registered
			// and has tries left. It is also true whenever achievement rewards are claimable,
			// regardless of war state.
			return (Account.instance.mSocietyGuid != 0
				&& societyWarStatus == rpc.ESocietyWarStatus.War_Running && bRegistered && societyWarTimes > 0)
				|| AchievementCall.Instance.societyBattleCanGotNum > 0;
		}
	}
	
	#region recv protocol
	public void OnProtocol_S2C_SocietyChairmanInfo(object param)
	{
		rpc.S2C_SocietyChairmanInfo info = (rpc.S2C_SocietyChairmanInfo)param;
		societyChairmanInfo = info.chairman;
	}
	
	public void OnProtocol_C2S_SocietyWarInfo()
	{
		rpc.C2S_SocietyWarInfo msg = new rpc.C2S_SocietyWarInfo();
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyWarInfo>(msg);
		ShieldingPanel.ShowLoadingLayer(true);
	}
	
	public void OnProtocol_S2C_SocietyWarInfo(object param)
	{
		ShieldingPanel.ShowLoadingLayer(false);
		rpc.S2C_SocietyWarInfo msg = (rpc.S2C_SocietyWarInfo)param;
		// Result values other than these two hide the loading layer and do nothing else.
		switch (msg.result)
		{
		case rpc.ESocietyWarInfoResult.SWIR_Ok:
			{
				SocietyBattlePanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyBattlePanel) as SocietyBattlePanel;
				// Opens the panel with the reply if it is closed; otherwise it refreshes the open
				// panel with the new info.
				if (panel == null)
				{
					SocietyBattlePanel.DoOpenPanel(msg);
				}
				else
				{
					panel.refresh(msg.info);
				}
			}
			break;
		case rpc.ESocietyWarInfoResult.SWIR_NotOpen:
			MsgPopPanel.PopMsg(Language.Lang(1000000917, msg.CountDown), 1f);
			break;
		}
	}
	
	public void OnProtocol_S2C_SocietyWarState(object param)
	{
		rpc.S2C_SocietyWarState msg = (rpc.S2C_SocietyWarState)param;
		societyWarStatus = msg.state;
		SocietyPanel.SetNewIconOfSociety();
		SocietyBattlePanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyBattlePanel) as SocietyBattlePanel;
		// A state change re-requests the full war info only while the war panel is open.
		if (panel != null)
		{
			OnProtocol_C2S_SocietyWarInfo();
			ShieldingPanel.ShowLoadingLayerEx(true, 0f, 0f);
			ShieldingPanel.ShowLoadingLayerEx(true, 2f, 0.85f);
		}
		
		// The end of a war clears the local registration flag, so SocietyWarNew turns false until
		// the player registers again.
		if (msg.state == rpc.ESocietyWarStatus.War_End)
		{
			bRegistered = false;
		}
	}
	
	public void OnProtocol_C2S_RegisterSocietyWar()
	{
		rpc.C2S_RegisterSocietyWar msg = new rpc.C2S_RegisterSocietyWar();
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_RegisterSocietyWar>(msg);
		ShieldingPanel.ShowLoadingLayer(true);
	}
	
	public void OnProtocol_S2C_RegisterSocietyWar(object param)
	{
		ShieldingPanel.ShowLoadingLayer(false);
		rpc.S2C_RegisterSocietyWar msg = (rpc.S2C_RegisterSocietyWar)param;
		// Registration state is updated before the panel check, so it stays correct even when no
		// panel is open.
		bRegistered = msg.result == rpc.ERegisterSocietyWarResult.RSF_Ok;
		SocietyPanel.SetNewIconOfSociety();
		SocietyBattlePanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyBattlePanel) as SocietyBattlePanel;
		if (panel == null)
		{
			return;
		}
		switch (msg.result)
		{
		case rpc.ERegisterSocietyWarResult.RSF_Ok:
			{
				// Marks the cached info as registered and redraws it locally instead of requesting
				// the info again.
				panel.curSocietyWarInfo.registered = true;
				panel.refresh(panel.curSocietyWarInfo);
			}
			break;
		case rpc.ERegisterSocietyWarResult.RSF_NotRegisterTime:
			{
				// Shows the registration window, for example "20:00——20:30" for 72000 and 73800
				// seconds.
				string timeStr = Util.FormatTime(RegisterStartSecond, "HH:mm") + "——" + Util.FormatTime(RegisterEndSecond, "HH:mm");
				MsgPopPanel.PopMsg(Language.Lang(1000000352, timeStr), 1.5f);
			}
			break;
		case rpc.ERegisterSocietyWarResult.RSF_SocietyMemberNotEnough:
			{
				MsgPopPanel.PopMsg(Language.Lang(1000000354), 1.5f);
			}
			break;
		}
	}
	
	public void OnProtocol_C2S_CallSocietyMember()
	{
		rpc.C2S_CallSocietyMember msg = new rpc.C2S_CallSocietyMember();
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_CallSocietyMember>(msg);
	}
	
	public void OnProtocol_S2C_CallSocietyMember(object param)
	{
		rpc.S2C_CallSocietyMember msg = (rpc.S2C_CallSocietyMember)param;
	}
	
	public void OnProtocol_C2S_SocietyWarAchievement()
	{
		rpc.C2S_SocietyWarAchievement msg = new rpc.C2S_SocietyWarAchievement();
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyWarAchievement>(msg);
		ShieldingPanel.ShowLoadingLayer(true);
	}
	public void OnProtocol_S2C_SocietyWarAchievement(object param)
	{
		ShieldingPanel.ShowLoadingLayer(false);
		rpc.S2C_SocietyWarAchievement msg = (rpc.S2C_SocietyWarAchievement)param;
		AchievementCache.instance.setAchievementdata(msg.achievement);
	}
	
	public void OnProtocol_C2S_EnterSocietyWar()
	{
		rpc.C2S_EnterSocietyWar msg = new rpc.C2S_EnterSocietyWar();
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_EnterSocietyWar>(msg);
		ShieldingPanel.ShowLoadingLayerEx(true, 0.2f, 0.85f);
	}
	
	public void OnProtocol_S2C_EnterSocietyWar(object param)
	{
		// RSW_Ok starts the do-action loop. RSW_NotSocietyMember and RSW_AlreadyEnter show
		// nothing; other results show a popup.
		ShieldingPanel.ShowLoadingLayer(false);
		rpc.S2C_EnterSocietyWar msg = (rpc.S2C_EnterSocietyWar)param;
		
		switch (msg.result)
		{
		case rpc.EnterSocietyWarResult.RSW_Ok:
			{
				doAction();
			}
			break;
		case rpc.EnterSocietyWarResult.RSW_IsIdleState:
			{
				MsgPopPanel.PopMsg(Language.Lang(1000000347), 1.5f);
			}
			break;
		case rpc.EnterSocietyWarResult.RSW_IsRegisterState:
		case rpc.EnterSocietyWarResult.RSW_NotStartWar:
			{
				MsgPopPanel.PopMsg(Language.Lang(1000000358,Util.FormatTime(WarStartSecond, "HH:mm")), 1.5f);
			}
			break;
		case rpc.EnterSocietyWarResult.RSW_IsPleaseRegister:
			{
				MsgPopPanel.PopMsg(Language.Lang(1000000351), 1.5f);
			}
			break;
		case rpc.EnterSocietyWarResult.RSW_NotRegister:
			{
				MsgPopPanel.PopMsg(Language.Lang(1000000361), 1.5f);
			}
			break;
		case rpc.EnterSocietyWarResult.RSW_NotSocietyMember:
			{
			}
			break;
		case rpc.EnterSocietyWarResult.RSW_NotEnoughTimes:
		{
			MsgPopPanel.PopMsg(Language.Lang(1000000362,MaxWarTimes), 1.5f);
		}
			break;
		case rpc.EnterSocietyWarResult.RSW_AlreadyEnter:
			{
			}
			break;
		case rpc.EnterSocietyWarResult.RSW_IsClose:
			{
				MsgPopPanel.PopMsg(Language.Lang(1000000364), 1.5f);
			}
			break;
		case rpc.EnterSocietyWarResult.RSW_IsOver:
			{
				MsgPopPanel.PopMsg(Language.Lang(1000000365), 1.5f);
			}
			break;
		}
	}
	
	public void OnProtocol_S2C_SocietyWarPrepare(object param)
	{
		ShieldingPanel.ShowLoadingLayer(false);
		rpc.S2C_SocietyWarPrepare msg = (rpc.S2C_SocietyWarPrepare)param;
		
		PreloadingPanel panel = UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel) as PreloadingPanel;
		// Sets the battle type so the reconnect handler recognizes this battle. It hides the war
		// panel until the preloading callback shows it again.
		panel.roles = msg.RoleIDs;
		panel.SetSkillIds(msg.SkillIDs);
		BattlePanel.battleType = Game2D.MapScaleType.SocietyBattle;
		UIManager.Instance.SetPanelActive(ePanelType.SocietyBattlePanel, false);
		panel.registerCallback(new NoParamCallback(()=>{
			UIManager.Instance.SetPanelActive(ePanelType.SocietyBattlePanel, true);
		}));
	}
	
	public void OnProtocol_S2C_SocietyWarBuyInfo(object param)
	{
		buyInfo = (rpc.S2C_SocietyWarBuyInfo)param;
	}
	
	public void OnProtocol_C2S_SocietyWarBuy(List<int> items)
	{
		rpc.C2S_SocietyWarBuy msg = new rpc.C2S_SocietyWarBuy();
		msg.items.AddRange(items);
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyWarBuy>(msg);
	}
	
	public void OnProtocol_S2C_SocietyWarBuy(object param)
	{
		rpc.S2C_SocietyWarBuy msg = (rpc.S2C_SocietyWarBuy)param;
	}
	
	public void OnProtocol_S2C_SocietyWarActionResult(object param)
	{
		rpc.S2C_SocietyWarActionResult msg = (rpc.S2C_SocietyWarActionResult)param;
		// The result panel opens only from the callback, after the win or loss display.
		BattleEndPanel.Show (msg.isWin, () => {
			SocietyBattleResultPanel.OpenPanel(msg);
		}, 0f);
	}
	
	public void OnProtocol_C2S_CancelSocietyWar()
	{
		rpc.C2S_CancelSocietyWar msg = new rpc.C2S_CancelSocietyWar();
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_CancelSocietyWar>(msg);
	}
	
	public void OnProtocol_C2S_LeaveSocietyWar()
	{
		rpc.C2S_LeaveSocietyWar msg = new rpc.C2S_LeaveSocietyWar();
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_LeaveSocietyWar>(msg);
	}
	
	public void OnProtocol_C2S_SocietyWarDoAction()
	{
		// Set before sending and cleared in the reply handler; OnProtocol_S2C_SocietyWarReConnect
		// checks it to decide whether to resend.
		sendingAction = true;
		rpc.C2S_SocietyWarDoAction msg = new rpc.C2S_SocietyWarDoAction();
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_SocietyWarDoAction>(msg);
	}
	
	public void OnProtocol_S2C_SocietyWarDoAction(object param)
	{
		sendingAction = false;
		rpc.S2C_SocietyWarDoAction msg = (rpc.S2C_SocietyWarDoAction)param;
		// Closes any open shop and stops the previous playback timer before handling the next
		// step. SWAT_Final does nothing beyond this step.
		clear();
		switch (msg.type)
		{
		case rpc.SocietyWarActionType.SWAT_Fight:
			fight(msg);
			break;
		case rpc.SocietyWarActionType.SWAT_BuyInfo:
			// Hands doAction to the shop as its callback, so the next action request comes from
			// the shop side.
			BattleShopPanel.OpenPanel(buyInfo, doAction);
			break;
		case rpc.SocietyWarActionType.SWAT_Final:
			break;
		case rpc.SocietyWarActionType.SWAT_Fail:
			finish();
			break;
		}
	}
	
	public void OnProtocol_S2C_SocietyWarReConnect(object param)
	{
		rpc.S2C_SocietyWarReConnect msg = (rpc.S2C_SocietyWarReConnect)param;
		// Ignored unless the last battle set up was a society battle.
		if (BattlePanel.battleType != Game2D.MapScaleType.SocietyBattle)
		{
			return;
		}
		BattlePanel panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
		if (panel != null)
		{
			// If the server still has the player in the war, an unanswered action is resent. If
			// the server has the player out, the battle is left and the war panel reopens. With no
			// battle panel open but the player still in, the client asks to leave.
			if (msg.isIn)
			{
				if (sendingAction)
				{
					doAction();
				}
			}else
			{
				finish();
				UIManager.Instance.ShowPanel(ePanelType.SocietyBattlePanel, 0);
			}
		}else if (msg.isIn)
		{
			OnProtocol_C2S_LeaveSocietyWar();
		}
		
	}
	#endregion
	
	/// <summary>
	/// Returns null when the id is absent. isLeft chooses the player's side (leftRoleList) or the
	/// enemy side (rightRoleList).
	/// </summary>
	public Role getRoleById(int roleId, bool isLeft = true)
	{
		Role role = null;
		Dictionary<int, Role> dict = isLeft ? leftRoleList : rightRoleList;
		if (dict.ContainsKey(roleId))
		{
			role = dict[roleId];
		}
		return role;
	}
	
	private void fight(rpc.S2C_SocietyWarDoAction msg)
	{
		// With no records, it returns without any playback.
		if (battleRecords.Count <= 0)
		{
			return;
		}
		// The first record's payload must be an rpc.arena_fighter, or the cast throws.
		// UpdateBattleRecords keeps this by restarting the list whenever a batch begins with one.
		rpc.arena_fighter figherInfos = (rpc.arena_fighter)battleRecords[0].second;
		// Round 1 loads the scene, creates the attacker players and sets up the left side, then
		// plays after preloading. Later rounds reuse the loaded scene and play immediately.
		if (msg.currRound == 1)
		{
			rpc.S2C_DungeonRoles roles = new rpc.S2C_DungeonRoles();
			roles.roleinfos.AddRange(figherInfos.attacker);
			
			Dungeon dungeon = LevelManager.Instance.GetDungeonById(11103001);
			SceneManager.instance.PrepareLoadScene(dungeon.chapterId, dungeon.id);
			DungeonManager.instance.CreatePlayers(roles);
			
			BattalManager.initBattlePanel(figherInfos, leftRoleList, null);
            PreloadingPanel panel = UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel) as PreloadingPanel;
			panel.registerCallback(new NoParamCallback(()=>{
				playRecords(msg, figherInfos);
			}));
		}else
		{
			playRecords(msg, figherInfos);
		}
	}
	
	private void playRecords(rpc.S2C_SocietyWarDoAction msg, rpc.arena_fighter figherInfos)
	{
		BattlePanel panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
		if (panel == null)
		{
			return;
		}
		// Only the right side is set up here, so each round brings in that round's defenders.
		BattalManager.initBattlePanel(figherInfos, null, rightRoleList);
		panel.EndAllSkillCD();
		panel.EnemyInfo.text = "[00FF84]"+Language.Lang(1570473) + "：" +msg.societyName+"[-]";
		
		rpc.S2C_DungeonAction actionMsg = new rpc.S2C_DungeonAction();
		actionMsg.actionType = 2;
		// Passes the current round and the maximum round along with the defender role infos to the
		// rival creation.
		actionMsg.param2 = msg.currRound;
		actionMsg.param3 = msg.maxRound;
		actionMsg.roleinfos.AddRange(figherInfos.defender);
		DungeonManager.instance.CreateRival(actionMsg);

		Game2D.SceneController.instance.scene.Invoke("CallSceneControllerMove", 1f);
		// Playback length is the last record's time plus 3 seconds; a last record at 12.5 gives
		// 15.5. The completion callback calls doAction, which requests the next round.
		playTimer = MyTimer.PlaySerial(panel.gameObject, battleRecords[battleRecords.Count-1].first + 3f, battleRecords, BattalManager.HandleBattleRecord, delegate(object param){
			doAction();
		}, 4.5f, false);
	}
	
	/// <summary>
	/// Stored so clear can remove the running playback.
	/// </summary>
	object playTimer = null;

    private void doAction()
    {
        OnProtocol_C2S_SocietyWarDoAction();
    }
	
	private void clear()
	{
		UIManager.Instance.ClosePanel(ePanelType.BattleShopPanel);
		BattlePanel battle = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
		if (battle != null)
		{
			// The timer is removed only when a battle panel exists, because it was attached to
			// that panel's game object.
			MyTimer.Remove(battle.gameObject, playTimer);
		}
	}
	
	public void cancel()
	{
		// Sends the cancel request, then a do-action request, and only then removes the playback.
		OnProtocol_C2S_CancelSocietyWar();
		
		doAction();
		clear();
	}
	
	public void finish()
	{
		// Sends the leave request, then leaves the battle. The callback reopens the war panel if
		// the player is still in a society; otherwise it returns to the main panel and reactivates
		// the map.
		OnProtocol_C2S_LeaveSocietyWar();
		BattalManager.LeaveBattle(()=>{
			if (Account.instance.mSocietyGuid != 0)
			{
				SocietyBattlePanel.OpenPanel();
			}else
			{
				UIManager.Instance.ShowPanel(ePanelType.MainPanel);
				SceneManager.instance.scene.setMapActive(true);
			}
		});
	}
	
	public void UpdateBattleRecords(List<Pair<float, object>> records)
	{
		// An empty batch is ignored. A batch starting with an rpc.arena_fighter replaces the list;
		// any other batch is appended to the current fight.
		if (records.Count > 0)
		{
			if (records[0].second.GetType() == typeof(rpc.arena_fighter))
			{
				battleRecords.Clear();
			}
			battleRecords.AddRange(records);
		}
	}
}
#endregion
