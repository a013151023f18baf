/*
 * Lists rewards that unlock at attack counts and claims them one at a time. Awake sends the info
 * request; the reply builds one cell per reward, reading the current count from task value
 * (15,100) and each claimed flag from (15,200+index). A claim sends the cell's index, and its
 * reply refreshes that cell and pops up the rewards. The info and claim waits use separate timers,
 * UnForbid0 and UnForbid1, so one reply cancels only its own fallback.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBossTimesReward : MonoBehaviour {
	public GameObject forbid; //已经自动关联
	public UILabel tips; //已经自动关联
	public GameObject cell; //已经自动关联
	public Transform cellRoot; //已经自动关联
	public UIGrid cellGrid; //已经自动关联

	static WorldBossTimesReward m_Instance;
	bool m_OnEnabled = false;
	/// <summary>
	/// In reply order, so a claim reply's index picks the matching cell.
	/// </summary>
	List<WorldBossTimesRewardCell> m_Cells = new List<WorldBossTimesRewardCell>();

	public static WorldBossTimesReward instance {
		get { return m_Instance; }
	}

	public static void OnWorldBossTimesRewardInfo(object o)
	{
		if (!instance)
			return;
		rpc.S2C_WorldBossTimesRewardInfo msg = (rpc.S2C_WorldBossTimesRewardInfo)o;
		instance.OnWorldBossTimesRewardInfo (msg);
	}

	public static void OnWorldBossGetTimesReward(object o)
	{
		if (!instance)
			return;
		rpc.S2C_WorldBossGetTimesReward msg = (rpc.S2C_WorldBossGetTimesReward)o;
		instance.OnWorldBossGetTimesReward (msg);
	}

	void OnRewardGet(WorldBossTimesRewardCell cell){
		this.forbid.SetActive (true);
		this.Invoke ("UnForbid1", 30.0f);
		rpc.C2S_WorldBossGetTimesReward msg = new rpc.C2S_WorldBossGetTimesReward ();
		msg.index = cell.index;
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_WorldBossGetTimesReward> (msg);
	}

	void OnWorldBossGetTimesReward(rpc.S2C_WorldBossGetTimesReward msg){
		int index = msg.index;
		// Reward i keeps its claimed flag at task key 200+i, so reward 3 reads key 203; 1 means
		// claimed.
		int gotBitIndex = index + 200;//领取了没有
		WorldBossTimesRewardCell cellItem = m_Cells [index];
		int  curTimes = AccountTaskValue.GetInstance().GetTaskValue(15, 100);
		int isRewardGot = AccountTaskValue.GetInstance ().GetTaskValue (15, gotBitIndex);

		cellItem.SetStatus (curTimes, isRewardGot == 1 ? true : false);
		this.forbid.SetActive (false);
		this.CancelInvoke ("UnForbid1");

		// Every reward is queued first and then shown as one popup.
		foreach (rpc.RewardObject reward in msg.rewardObjs) {
			RewardPopManager.Instance.AddPopReward ((int)reward.RewardType, reward.Id, reward.Num);
		}
		RewardPopManager.Instance.ShowPopReward ();
	}

	void Reset(){
		this.tips = UnityEngineExtension.FindComponent<UILabel>(this.transform, "Tips"); //Assets/Resources/Prefabs/UI/WoldBoss/WorldBossTimesReward.prefab
		this.forbid = this.transform.Find ("Forbid").gameObject;
		this.cell = this.transform.Find ("ContentBg/Cell").gameObject;
		this.cellRoot = this.transform.Find ("ContentBg/ScrollView/UIGrid");
		this.cellGrid = this.cellRoot.GetComponent <UIGrid> ();
		UIButton closeBt = UnityEngineExtension.FindComponent<UIButton>(this.transform, "CloseBg/Close"); //Assets/Resources/Prefabs/UI/WoldBoss/WorldBossTimesReward.prefab
		EventDelegate.Set (closeBt.onClick,new EventDelegate.Callback (this.OnColse));
	}

	void Awake(){
		m_Instance = this;
		this.cell.SetActive (false);
		RequestTimesRewardInfo ();
	}

	void RequestTimesRewardInfo(){
		this.forbid.SetActive (true);
		this.Invoke ("UnForbid0", 30.0f);
		rpc.C2S_WorldBossTimesRewardInfo msg = new rpc.C2S_WorldBossTimesRewardInfo ();
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_WorldBossTimesRewardInfo> (msg);
	}

	void OnWorldBossTimesRewardInfo(rpc.S2C_WorldBossTimesRewardInfo msg){
		int index = 0;
		// The list is emptied before rebuilding; OnEnable destroys the old row objects before
		// asking again.
		m_Cells.Clear ();
		foreach (rpc.WorldBossTimesRewardCellInfo reward in msg.rewards) {
			int gotBitIndex = index + 200;//领取了没有
			GameObject go = NGUITools.AddChild (this.cellRoot.gameObject,this.cell);
			go.SetActive (true);
			WorldBossTimesRewardCell cellItem = go.GetComponent<WorldBossTimesRewardCell>();
			cellItem.onRewardGet += OnRewardGet;
			m_Cells.Add (cellItem);
			int curTimes = AccountTaskValue.GetInstance().GetTaskValue(15, 100);
			string title = Language.Lang (reward.title);
			string content = Language.Lang (reward.content);
			int isRewardGot = AccountTaskValue.GetInstance ().GetTaskValue (15, gotBitIndex);
			cellItem.Init (index, title, content, curTimes, reward.condition, isRewardGot == 1 ? true : false, reward.rewardObjs);
			index++;
		}
		// A dealTimesHour of 0 is shown as 24.
		this.tips.text = Language.Lang (1000000427, msg.dealTimesHour != 0 ? msg.dealTimesHour : 24); //专用0表示24
		this.cellGrid.Reposition ();
		this.forbid.SetActive (false);
		this.CancelInvoke ("UnForbid0");
	}

	void OnEnable(){
		if (m_OnEnabled) {
			// Task value (15,107) equal to 1 throws away all rows and requests the list again;
			// otherwise only each cell's count and claimed state are refreshed.
			int flag = AccountTaskValue.GetInstance ().GetTaskValue (15, 107);
			if (flag == 1) {
				foreach(Transform t in this.cellGrid.gameObject.transform){
					GameObject.Destroy(t.gameObject);
				}
				RequestTimesRewardInfo ();
			} else {
				//属性变化
				for(int i = 0, icnt = m_Cells.Count; i < icnt; i++){
					int gotBitIndex = i + 200;//领取了没有
					int curTimes = AccountTaskValue.GetInstance().GetTaskValue(15, 100);
					int isRewardGot = AccountTaskValue.GetInstance ().GetTaskValue (15, gotBitIndex);
					m_Cells [i].SetStatus(curTimes, isRewardGot == 1 ? true : false);
				}
			}
		}
		m_OnEnabled = true;
	}

	void UnForbid0(){
		this.forbid.SetActive (false);
	}

	void UnForbid1(){
		this.forbid.SetActive (false);
	}

	void OnColse(){
		gameObject.SetActive (false);
	}

}
