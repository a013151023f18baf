/*
 * Drives a stepped ranking view over the arena, society battle and world boss leaderboards.
 * OpenRank closes the panel shown before, records the new type and sends that type's request. The
 * arena request is guarded by isLoading; the other two show the loading layer themselves. The
 * matching server responses build or fill the list panel, and when inteRankPanel is set they also
 * keep it in curpanel and lock it through AdjustPanel, so the next OpenRank can close it. All
 * state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using rpc;
using CydaVik;
using UnityEngine;

public class IntegrationRankManager{
	static IntegrationRankManager _instance=null;
	
	/// <summary>
	/// Rank type currently shown; SwitchRank steps from it and BottonPole reads it. It holds Begin
	/// (0) until OpenRank first sets it.
	/// </summary>
	static RankType curRank;

	/// <summary>
	/// Panel shown inside the combined view, closed and hidden by the next OpenRank. It is only
	/// assigned when inteRankPanel is non-null at response time.
	/// </summary>
	public static ViewPanel curpanel = null;

	public static IntegrationRankPanel inteRankPanel;
	/// <summary>
	/// True from an arena request until its response; a second request while it is set is dropped,
	/// and a response arriving while it is false is ignored.
	/// </summary>
	static bool isLoading;
	/// <summary>
	/// Whether the arena response shows the player's own rank rows; written by
	/// OpenArenaGameRankPanel and read in DoRankResponse.
	/// </summary>
	static bool showMyRank;
    /// <summary>
    /// Begin and End bound the real types, and SwitchRank keeps curRank strictly between them.
    /// </summary>
    public enum RankType { 
		Begin=0,
		Arena=1,
		societyBattle=2,
		WorldBoss=3,
		End=4
	}
	public static IntegrationRankManager Instance{
		get { 
			if(_instance==null)_instance=new IntegrationRankManager();
			return _instance; 
		}
	}

	/// <summary>
	/// Moves one step along RankType. Example: forward from WorldBoss (3) gives 3+1 == End (4), so
	/// nothing happens; backward from Arena (1) gives 1-1 == Begin, so nothing happens; backward
	/// from societyBattle (2) opens Arena.
	/// </summary>
	public static void SwitchRank(bool next){
		if (next) {
			if((int)curRank+1==(int)RankType.End)
				return;
			int nextRank=(int)curRank+1;
			curRank=(RankType)nextRank;
			OpenRank((RankType)nextRank);
		} else {
			if((int)curRank-1==(int)RankType.Begin)
					return;
			int prevRank=(int)curRank-1;
			curRank=(RankType)prevRank;
			OpenRank((RankType)prevRank);
		}
	}
	
	/// <summary>
	/// curRank is set before the switch so the response handlers and BottonPole see the new type.
	/// Begin and End match no case, so for them only the previous panel is closed.
	/// </summary>
	public static void OpenRank(RankType rank=RankType.Arena){
		curRank=rank;
		if(curpanel!=null){
			UIManager.Instance.ClosePanel(curpanel.type);
			curpanel.gameObject.SetActive(false);
		}
		switch (rank) {
		case RankType.Arena:
			OpenArenaGameRankPanel();
			break;

		case RankType.societyBattle:
			Instance.OnProtocol_C2S_SocietyScoreRank();
			break;
		case RankType.WorldBoss:
			Instance.OnProtocol_C2S_WorldBossRank();
			break;
		}
	}

	/// <summary>
	/// Hides the pressed arrow button when curRank sits at either end of the real range, otherwise
	/// shows the other button. Example: at Arena (1), 1-1 == Begin, so the pressed button is
	/// hidden.
	/// </summary>
	public void BottonPole(GameObject pressed,GameObject other){
		if((int)curRank-1==(int)RankType.Begin)
		pressed.SetActive(false);
		else if((int)curRank+1==(int)RankType.End)
			pressed.SetActive(false);
		else other.SetActive(true);
	}
	//--竞技场排行  请求同步
	public void OnProtocol_c2s_arena_rank_info(int index)
	{
		C2S_ArenaSyncRanks msg = new C2S_ArenaSyncRanks();
		msg.rank = index;
		UnityNetWork.instance.SendRPC<C2S_ArenaSyncRanks>(msg);
	}
	//--竞技场排行  返回同步rank列表信息
	public void OnProtocol_s2c_arena_rank_info(object o)
	{
		S2C_ArenaSyncRanks msg = (S2C_ArenaSyncRanks)o;
		DoRankResponse(msg);
	}

	/// <summary>
	/// Keeps one arena request in flight at a time; isLoading stays true until DoRankResponse
	/// clears it.
	/// </summary>
	public static void requestRank(int index) {
		if(!isLoading) {
			isLoading = true;
			Instance.OnProtocol_c2s_arena_rank_info(index);
			
		}
	}

	public static void OpenArenaGameRankPanel(bool showMyRank = true) {
		IntegrationRankManager.showMyRank = showMyRank;
		ShieldingPanel.ShowLoadingLayer(true);
		// Requests index 1; the loading layer shown just above stays up until DoRankResponse hides
		// it.
		requestRank(1);
	}

	/// <summary>
	/// Fills the arena panel, opening it through UIManager if it is not already open.
	/// </summary>
	public static void DoRankResponse(S2C_ArenaSyncRanks msg) {
		if(isLoading) {
			ArenaGameRankPanel panel = UIManager.Instance.GetPanel(ePanelType.ArenaGameRankPanel) as ArenaGameRankPanel;
			// The loading layer from OpenArenaGameRankPanel is hidden whether or not the panel
			// had to be created.
			if(panel == null) 
			{
					panel = UIManager.Instance.ShowPanel(ePanelType.ArenaGameRankPanel) as ArenaGameRankPanel;
			}
			ShieldingPanel.ShowLoadingLayer(false);
			if(inteRankPanel!=null){
				AdjustPanel(panel);
				curpanel=panel;
			}
			// A myRank above 0 shows the own-rank node, while 0 or below shows the description
			// node instead; with showMyRank false both are hidden.
			panel.MyRankNode.SetActive(showMyRank && msg.myRank > 0);
			panel.MyRankDesNode.SetActive(showMyRank && !(msg.myRank > 0));
			panel.Title.text = Language.Lang(1000000592);
			panel.MyRank.text = Language.Lang(1570320, msg.myRank);

			panel.append(msg.infos);

			// Cleared last so requestRank can send again.
			isLoading = false;
		}
	}

	// 世界Boss 排行榜 请求
	public void OnProtocol_C2S_WorldBossRank()
	{
		C2S_WorldBossRankInfo msg = new C2S_WorldBossRankInfo();
		UnityNetWork.instance.SendRPC<C2S_WorldBossRankInfo>(msg);
		ShieldingPanel.ShowLoadingLayer(true);
	}
	// 世界Boss 排行榜 返回
	public void OnProtocol_S2C_WorldBossRank(object o)
	{
		// Hides the loading layer shown by the request, then builds the list; with inteRankPanel
		// set the panel is also kept in curpanel and adjusted.
		ShieldingPanel.ShowLoadingLayer(false);
		S2C_WorldBossRankInfo msg = (S2C_WorldBossRankInfo)o;
		if(inteRankPanel!=null){
			Instance.OpenWordBossRankInThis(msg);
		}
		ViewPanel panel;
		Instance.OpenWordBossRank(msg,out panel);
	}
	void OpenWordBossRankInThis(S2C_WorldBossRankInfo msg){
		OpenWordBossRank(msg,out curpanel);
		AdjustPanel(curpanel);
	}
	/// <summary>
	/// Turns server entries into RankPanel rows. Server ranks are zero-based, so an entry with rank
	/// 0 shows as 1.
	/// </summary>
	void OpenWordBossRank(S2C_WorldBossRankInfo msg,out ViewPanel panel)
	{
		List<RankPanel.RankInfo> infos = new List<RankPanel.RankInfo>();
		for (int i = 0; i < msg.infos.Count; i++)
		{
			WorldBossRankInfo rankInfo = msg.infos[i];
			RankPanel.RankInfo info = new RankPanel.RankInfo();
			info.rank = rankInfo.rank + 1;
			info.secondLine = "LV." + rankInfo.level + " " + rankInfo.name;
			info.thirdLine = Language.Lang(1000000425) + "  " + rankInfo.score;
			info.roleInfo = new rpc.RoleInfo();
			info.roleInfo.PetQuality = rankInfo.quality;
			info.roleInfo.RoleId = rankInfo.jobId;
			
			info.roleInfo.c_info = new ClothingInfo();
			info.roleInfo.c_info.clothing_c_id = rankInfo.clothing_c_id;
			infos.Add(info);
		}
		RankPanel rankPanel=RankPanel.OpenPanel(Language.Lang(1000000423), infos);
		panel=rankPanel;
		// myRank of -1 means no placing and shows a dash; otherwise it is shifted like the list,
		// so 4 shows as 5.
		if (msg.myRank == -1) {
			rankPanel.initBottomInfo(string.Empty, string.Empty, Language.Lang(1000000419) + "-");
		} else {
			rankPanel.initBottomInfo(string.Empty, string.Empty, Language.Lang(1000000419) + (msg.myRank + 1));
		}
	}

	/// <summary>
	/// 社团战的排行 请求
	/// </summary>
	public void OnProtocol_C2S_SocietyScoreRank()
	{
		C2S_SocietyScoreRank msg = new C2S_SocietyScoreRank();
		UnityNetWork.instance.SendRPC<C2S_SocietyScoreRank>(msg);
		ShieldingPanel.ShowLoadingLayer(true);
	}
	/// <summary>
	/// 社团战的排行 返回
	/// </summary>
	public void OnProtocol_S2C_SocietyScoreRank(object o)
	{
		// The list is built for the combined view when inteRankPanel is set, and built separately
		// when a SocietyBattlePanel is open.
		ShieldingPanel.ShowLoadingLayer(false);
		S2C_SocietyScoreRank msg = (S2C_SocietyScoreRank)o;
		if(inteRankPanel!=null){
			OpenSocietyBattleRankInthis(msg);
		}
		SocietyBattlePanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyBattlePanel) as SocietyBattlePanel;
		if(panel!=null){
			ViewPanel _panel;
			OpenSocietyBattleRank(msg,out _panel);
		}

	}
	/// <summary>
	/// 打开本界面
	/// </summary>
	public static void OpenSocietyBattleRankInthis(S2C_SocietyScoreRank info, Action finishCallback=null)
	{
		OpenSocietyBattleRank(info,out curpanel);
		AdjustPanel(curpanel);
	}
	/// <summary>
	/// Society ranks are shown as sent, without the +1 used for world boss ranks. finishCallback is
	/// handed to RankPanel.OpenPanel, and the bottom line shows the player's society name, score
	/// and rank.
	/// </summary>
	public static void OpenSocietyBattleRank(S2C_SocietyScoreRank info,out ViewPanel panel, Action finishCallback=null)
	{
		List<RankPanel.RankInfo> infos = new List<RankPanel.RankInfo>();
		for (int i = 0; i < info.ranks.Count; i++)
		{
			SocietyScoreRank rankInfo = info.ranks[i];
			RankPanel.RankInfo rInfo = new RankPanel.RankInfo();
			rInfo.rank = rankInfo.rank ;
			rInfo.firstLine = Language.Lang(1570473) + "：" + rankInfo.societyName;
			rInfo.secondLine = Language.Lang(1570623) + "：" + "LV." + rankInfo.chairmanLevel + " " + rankInfo.chairmanName;
			rInfo.thirdLine = Language.Lang(1000000506) + "  " + rankInfo.score;
			infos.Add(rInfo);
		}
		RankPanel rankPanel=RankPanel.OpenPanel(Language.Lang(1000000505), infos, null, finishCallback);
		panel=rankPanel;
		// Moves the middle text 30 units right after the panel opens.
		rankPanel.MiddleText.transform.localPosition += new Vector3(30,0,0);
			rankPanel.initBottomInfo(Language.Lang(1000000507)+"："+info.mySociety.societyName, Language.Lang(1000000506)+"："+info.mySociety.score, Language.Lang(1000000508)+"："+info.mySociety.rank);
	}
	/// <summary>
	/// 把3个榜单 关掉关闭按钮
	/// </summary>
	/// <param name="panel"></param>
	public static void AdjustPanel(ViewPanel panel){
		// Locks a panel into the combined view: with its collider off and its close button under
		// BG hidden, it is closed only through OpenRank. The lookup expects BG/Btn_Close to exist.
		panel.collider.enabled=false;
		panel.gameObject.transform.FindChild("BG").FindChild("Btn_Close").gameObject.SetActive(false);
		//竞技场排行榜界面有特殊处理
		if(panel.type==ePanelType.ArenaGameRankPanel){
			panel.gameObject.transform.FindChild("Block").gameObject.SetActive(false);
		}
	}

}
