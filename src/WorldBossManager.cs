/*
 * Runs the client side of the world boss mode as one shared instance: it sends requests, handles
 * the server's replies and replays a fought battle from recorded events. RequestFight clears the
 * previous battle, and OnUpdateBattleRecords collects timed records. OnWorldBossPlayFight takes
 * the first record as the fighter setup, loads the scene and waits for LoadCompleted. That step
 * prepares the boss actors and starts a countdown to PlayRecord, which plays the records in
 * sequence and arms the timeout and skip timers. A result record or the timeout leads to
 * OnBattleFinish, then the result panel and Quit.
 */
using System.Collections.Generic;
using UnityEngine;
using rpc;
using System;

public class WorldBossManager
{
	public const int WorldBoss_Sum_Of_Attack_Times_Task_Id = 100;

	public const int WorldBoss_Last_Access_Time_Task_Id = 101;

	public const int WorldBoss_Times_Reward_New_Flag_Task_Id = 102;

	public const int WorldBoss_Rule_New_Flag_Task_Id = 103;

	public const int WorldBoss_Attack_Times_Task_Id = 104;

	public const int WorldBoss_Restore_Attack_Times_Start_Time_Task_Id = 105;

	public const int WorldBoss_Now_Is_Best_Period_New_Flag_Task_Id = 106;

	public const int WorldBoss_Client_Request_Times_Reward_On_Enbale_Task_Id = 107;

	public const int WorldBoss_Attack_Times_Reward_Task_Base_Id = 200;

	public const int WorldBoss_Formation_Max_Num = 4;
	
	public const int minLevel = 40;

	public const float updateRate = 5f;

	public const float updateNewFlagRate = 2f;


	private static WorldBossManager m_Instance = new WorldBossManager();

	public static WorldBossManager instance
	{
		get
		{
			return m_Instance;
		}
	}

	private List<Pair<float, object>> m_BattleRecords = new List<Pair<float, object>>();

	private Dictionary<int, Role> m_LeftRoles = new Dictionary<int, Role>();

	private Dictionary<int, Role> m_RightRoles = new Dictionary<int, Role>();

	private List<S2C_SendText> m_Barrages = new List<S2C_SendText>();

	private S2C_WorldBossPlayFight m_WorldBossPlayFightResult;

	private arena_fighter m_FigherInfos;

	private object m_BattleOutTimeTimer;

	private object m_PlayRecordTimer;

	private object m_ShowHomeButtonTimer;

	private object m_RecordFinishTimer;

	private S2C_WorldBossOpenInfo m_OpenInfo;

	public S2C_WorldBossOpenInfo openInfo
	{
		get
		{
			return m_OpenInfo;
		}
	}

	/// <summary>
	/// True while no check-data request is outstanding; RequestCheckData clears it and
	/// OnWorldBossCheckData sets it back.
	/// </summary>
	private bool m_RecvCheckData = true;

	public List<long> guids = new List<long> ();

	private WorldBossManager()
	{

	}

	/// <summary>
	/// Players below minLevel never send this request; otherwise at most one request is in flight
	/// until the reply arrives.
	/// </summary>
	public void RequestCheckData()
	{
		if (Account.instance.mPlayer.getMainRole().mLevel < minLevel)
		{
			return;
		}
		if (m_RecvCheckData)
		{
			m_RecvCheckData = false;
			C2S_WorldBossCheckData c2s_msg = new C2S_WorldBossCheckData();
			CydaVik.UnityNetWork.instance.SendRPC<C2S_WorldBossCheckData>(c2s_msg);
		}
	}

	public void OnWorldBossCheckData(object o)
	{
		m_RecvCheckData = true;
	}

	public void RequestOpenInfo()
	{
		ShieldingPanel.ShowLoadingLayer(true);
		C2S_WorldBossOpenInfo c2s_msg = new C2S_WorldBossOpenInfo();
		CydaVik.UnityNetWork.instance.SendRPC<C2S_WorldBossOpenInfo>(c2s_msg);
	}

	public void RequestFight()
	{
		Clear();
		BattlePanel.battleType = Game2D.MapScaleType.WorldBoss;
		C2S_WorldBossFight c2s_msg = new C2S_WorldBossFight();
		CydaVik.UnityNetWork.instance.SendRPC<C2S_WorldBossFight>(c2s_msg);
	}

	public void OnWorldBossCantAccess(object o)
	{
		var r = (S2C_WorldBossCantAccess)o;
		ShieldingPanel.ShowLoadingLayer(false);
		if (r.reason == WorldBossCantAccessReason.WBCTAR_LevelLimited)
		{
			MsgBox.Show(Language.Lang(1000000439), new OneParamCallback<string>(MsgBox.Null));
		}
	}

	public void OnWorldBossOpenInfo(object o)
	{
		m_OpenInfo = (S2C_WorldBossOpenInfo)o;
		// guids now refers to the same list object as the reply's roleGuid, not a copy.
		guids = m_OpenInfo.roleGuid;
		ShieldingPanel.ShowLoadingLayer(false);
		WorldBossPanel worldBossPanel = UIManager.Instance.ShowPanel(ePanelType.WorldBossPanel) as WorldBossPanel;
		if (WorldBossPanel.instance)
		{
			WorldBossPanel.instance.OnWorldBossOpenInfo(m_OpenInfo);
		}
	}
	public void OnBarrageMsg(S2C_SendText msg)
	{
		// Only world boss channel messages are handled. The player's own messages are queued only
		// while the world boss panel is open, and OnDead shows one per death. Others appear after
		// a random delay of 1 to 5 seconds.
		if (msg.tab != SendTextTabType.STTT_WorldBoss)
		{
			return;
		}
		if (msg.account_id == Account.instance.mAccountGUID)
		{
			if (!WorldBossPanel.instance)
			{
				return;
			}
			m_Barrages.Add(msg);
			return;
		}
		MyTimer.SetTimeout(UnityEngine.Random.Range(1f, 5f), delegate(object o)
		{
			ShowBarrage(msg);
		}, null);
	}
	private void ShowBarrage(S2C_SendText msg)
	{
		MarqueePanel.AddText(OnS2C_SendText.ToString(msg), 1);
	}

	public void OnUpdateBattleRecords(List<Pair<float, object>> records)
	{
		m_BattleRecords.AddRange(records);
	}

	public void OnWorldBossPlayFight(object o)
	{
		// Without collected records there is nothing to replay, so the reply is ignored and its
		// result is not stored.
		if (m_BattleRecords.Count <= 0)
		{
			return;
		}
		m_WorldBossPlayFightResult = (S2C_WorldBossPlayFight)o;
		PreloadingPanel panel = UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel) as PreloadingPanel;
		// The first record's payload is taken as the fighter setup for both sides.
		m_FigherInfos = (arena_fighter)(m_BattleRecords[0].second);
		SceneManager.instance.LoadSceneByMapId(int.Parse(openInfo.map), true);
		DungeonManager.instance.createRoles(m_FigherInfos.attacker, true, false);
		DungeonManager.instance.createRoles(m_FigherInfos.defender, false, false);
		Game2D.SceneController.instance.myActorsEnter();
		Game2D.SceneController.instance.RivalArrival(false);
		BattalManager.initBattlePanel(m_FigherInfos, m_LeftRoles, m_RightRoles);
		panel.registerCallback(LoadCompleted);
	}

	private void LoadCompleted()
	{
		var battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
		if (battlePanel == null)
		{
			return;
		}
		if (!AttackPointBattleUI.TryGen())
		{
			return;
		}
		// Each right-side role is treated as a boss. Its max HP comes from bossMaxHp at the index
		// where bossGuid matches its GUID, and its HP bar and name text are reset to show that
		// value.
		foreach (int rightPos in m_RightRoles.Keys)
		{
			var actor = Game2D.SceneController.instance.actors[rightPos];
			var boss = m_RightRoles[rightPos];
			int index = m_WorldBossPlayFightResult.bossGuid.FindIndex(delegate(long currGuid)
			{
				return currGuid == boss.mGUID;
			});
			actor.myActorVo.maxHp = m_WorldBossPlayFightResult.bossMaxHp[index];
			actor.SetBlood(null);
			actor.percentHp = true;
			if (actor.booldRedBar && actor.booldBar)
			{
				actor.booldRedBar.width = actor.booldBar.width;
			}
			actor.actorBehaviour.nameMesh.text = actor.getHp();
			actor.onDead += OnDead;
			actor.onAddHp += OnAddHp;
		}
		// Playback begins after a 3 second countdown.
		battlePanel.startCountDown(3f, delegate(object o)
		{
			PlayRecord();
		});
		battlePanel.setShowtime(GlobalConfig.Instance.ArenaFightTimeout);
	}
	private void PlayRecord()
	{
		var battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
		if (battlePanel == null)
		{
			return;
		}
		battlePanel.setCountDown(false, 0);

		m_BattleOutTimeTimer = battlePanel.startShowTime(GlobalConfig.Instance.ArenaFightTimeout, delegate(object o)
		{
			OnBattleFinish();
		});

		m_ShowHomeButtonTimer = MyTimer.SetTimeout(GlobalSetting.Instance.ArenaSkipWaitingTime,
			Util.ConstructOneObjectCallback(battlePanel.ShowHomeButton));
		// The serial player runs for the last record's time plus 3 seconds and passes each record
		// to HandleBattleRecord.
		m_PlayRecordTimer =
			MyTimer.PlaySerial(battlePanel.gameObject, m_BattleRecords[m_BattleRecords.Count - 1].first + 3f,
				m_BattleRecords, HandleBattleRecord);
	}

	private void HandleBattleRecord(object param)
	{
		BattalManager.HandleBattleRecord(param);
		var type = param.GetType();
		// A dungeon result record schedules OnBattleFinish 3 seconds later; the timeout timer from
		// PlayRecord is the other route there.
		if (type == typeof (S2C_DungeonResult))
		{
			m_RecordFinishTimer = MyTimer.SetTimeout(3f, delegate(object o)
			{
				OnBattleFinish();
			});
		}
	}

	private void OnDead()
	{
		if (m_Barrages.Count > 0)
		{
			ShowBarrage(m_Barrages[0]);
			m_Barrages.RemoveAt(0);
		}
	}

	private void OnAddHp(float addHp)
	{
		if (AttackPointBattleUI.instance)
		{
			AttackPointBattleUI.instance.AddDamage((int)addHp);
		}
	}

	private void OpenBattleResultPanel()
	{
		RemoveTimer();

		BattleResultPanel br = UIManager.Instance.ShowPanel(ePanelType.BattleResultPanel) as BattleResultPanel;
		br.ShowIntimacy = false;
		br.init(m_WorldBossPlayFightResult.rewardInfos, BattleResultPanel.Type.Battle);
		EventDelegate.Set(br.BtnConfirm.GetComponent<UIButton>().onClick, Quit);
	}

	public void OnBattleFinish()
	{
		var win = m_WorldBossPlayFightResult.rewardInfos.isWin;
		// A win cancels the timers and shows the end panel before the result panel. A loss opens
		// the result panel directly, which cancels the timers itself.
		if (win)
		{
			RemoveTimer();
			BattleEndPanel.Show(win, OpenBattleResultPanel);
		}
		else
		{
			OpenBattleResultPanel();
		}
	}

	/// <summary>
	/// Leaves the dungeon with OnLeaveDungeon as the completion callback, which returns to the main
	/// panel.
	/// </summary>
	public void Quit()
	{
		RemoveTimer();
		DungeonManager.instance.Leave(null, OnLeaveDungeon);

		UIManager.Instance.ClosePanel(ePanelType.BattleResultPanel);
	}

	public void OnLeaveDungeon()
	{
		DungeonManager.instance.Leave();
		WorldBossPanel.OpenPanel(ePanelType.MainPanel);
	}

	private void Clear()
	{
		m_BattleRecords.Clear();
		m_LeftRoles.Clear();
		m_RightRoles.Clear();
		m_Barrages.Clear();
		m_WorldBossPlayFightResult = null;
		m_FigherInfos = null;
		// Since guids shares its list with openInfo.roleGuid after OnWorldBossOpenInfo, this
		// empties that list too.
		guids.Clear();
	}

	/// <summary>
	/// Cancels every stored timer. The playback timer is tied to the battle panel's game object, so
	/// it is removed only while that panel exists.
	/// </summary>
	private void RemoveTimer()
	{
		MyTimer.Remove(m_ShowHomeButtonTimer);
		MyTimer.Remove(m_BattleOutTimeTimer);
		MyTimer.Remove(m_RecordFinishTimer);
		var battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
		if (battlePanel == null)
		{
			return;
		}
		MyTimer.Remove(battlePanel.gameObject, m_PlayRecordTimer);
	}
}
