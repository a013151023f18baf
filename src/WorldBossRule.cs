/*
 * Shows the world boss fight rules and the reward for each rank tier, all taken from the server's
 * rule reply. Awake records the fight-rule block's height and sends the request, and
 * m_RecvRuleInfo keeps a second request from going out while one is pending. The reply fills both
 * texts, clones one WorldBossRuleRankRewardCell per tier and moves the fight-rule block by the
 * number of tiers. On a later enable, task value (15,103) equal to 1 clears the tier rows and asks
 * again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WorldBossRule : MonoBehaviour {
	public GameObject forbid; //已经自动关联
	public UILabel fightRuleContent; //已经自动关联
	public UILabel rankRuleContent; //已经自动关联
	public GameObject rewardCell;//已经自动关联
	public UIGrid grid;//已经自动关联
	public Transform fightRuleRoot;

	static WorldBossRule m_Instance;
	float m_FightRuleRootOffsetY;
	bool m_OnEnabled = false;
	bool m_RecvRuleInfo = true;//防止发两次

	public static WorldBossRule instance {
		get { return m_Instance; }
	}

	public static void OnWorldBossRuleInfo(object o)
	{
		rpc.S2C_WorldBossRuleInfo msg = (rpc.S2C_WorldBossRuleInfo)o;
		if (instance != null)
			instance.OnWorldBossRuleInfo (msg);
	}

	/// <summary>
	/// Reads the list as start,end pairs: [12,14,20,22] gives "12~14 &amp; 20~22", and an empty
	/// list gives "". It expects an even count.
	/// </summary>
	string GetBestPeriodStr(List<int> bestPeriod){
		string str = string.Empty;
		for (int i = 0, icnt = bestPeriod.Count; i < icnt; i += 2) {
			str += bestPeriod [i];
			str += "~";
			str += bestPeriod [i + 1];
			if (i + 2 != icnt) {
				str += " & ";
			}
		}
		return str;
	}

	void Reset(){
		this.forbid = this.transform.Find ("Forbid").gameObject;
		fightRuleRoot = this.transform.Find ("Bg/Scroll View/FightRuleTitle");
		this.fightRuleContent = UnityEngineExtension.FindComponent<UILabel>(this.transform, "Bg/Scroll View/FightRuleTitle/FightRuleContent");
		this.rankRuleContent = UnityEngineExtension.FindComponent<UILabel>(this.transform, "Bg/Scroll View/RankRuleTitle/RankRuleContent");
		UIButton closeBt = UnityEngineExtension.FindComponent<UIButton>(this.transform, "Bg/Close"); //Assets/Resources/Prefabs/UI/WoldBoss/WorldBossRule.prefab
		EventDelegate.Set (closeBt.onClick,new EventDelegate.Callback (this.OnClose));
		this.rewardCell = this.transform.Find ("Bg/Scroll View/RankRuleTitle/RankRuleDetail/Cell").gameObject;
		this.grid = UnityEngineExtension.FindComponent<UIGrid>(this.transform, "Bg/Scroll View/RankRuleTitle/RankRuleDetail"); //Assets/Resources/Prefabs/UI/WoldBoss/WorldBossRule.prefab
	}

	void Awake(){
		m_Instance = this;
		rewardCell.SetActive (false);
		// Stored once, before any shift, so each reply positions the block from the original
		// height and not from the last shift.
		m_FightRuleRootOffsetY = fightRuleRoot.localPosition.y;
		RequestRuleInfo ();
	}

	void OnEnable(){
		if (m_OnEnabled) {
			int flag = AccountTaskValue.GetInstance ().GetTaskValue (15, 103);
			if (flag == 1) {
				// The "Cell" template is kept; every cloned tier row is destroyed before the new
				// reply rebuilds them.
				foreach (Transform t in this.grid.gameObject.transform) {
					if (t.name.Equals ("Cell")) {
					} else {
						GameObject.Destroy (t.gameObject);
					}
				}
				RequestRuleInfo ();
			}
		}
		m_OnEnabled = true;
	}

	void RequestRuleInfo(){
		// While a reply is pending this does nothing; OnWorldBossRuleInfo sets the flag back.
		if (m_RecvRuleInfo) {
			m_RecvRuleInfo = false;//一次封包触发一次OnEnabled
			this.forbid.SetActive (true);
			this.Invoke ("UnForbid", 30.0f);
			rpc.C2S_WorldBossRuleInfo msg = new rpc.C2S_WorldBossRuleInfo ();
			CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_WorldBossRuleInfo> (msg);
		}
	}

	void OnWorldBossRuleInfo(rpc.S2C_WorldBossRuleInfo msg){
		m_RecvRuleInfo = true;//可重新发
		this.forbid.SetActive (false);
		this.CancelInvoke ("UnForbid");
		rankRuleContent.text = Language.Lang (1000000666,msg.dealRankHour);
		// A coefficient of 1.5 gives 0.5, which "{0:00%}" formats as "50%".
		float best = msg.bestPeriodAttackCoefficient - 1f;
		fightRuleContent.text = Language.Lang (1000000438,
			msg.attackTimes,
			msg.attackTimesCd / 3600f,
			msg.dealTimesHour,
			GetBestPeriodStr(msg.bestPeriod),//拆分entrytimes
			string.Format("{0:00%}",best)
		);

		List<rpc.S2C_WorldBossRankRewardInfo> rankRewards = msg.rankRewards;
		GameObject parent = grid.gameObject;
		int cnt = rankRewards.Count;
		int offsetHight = (int)grid.cellHeight;
		//排名
		for (int i = 0; i < cnt; i++) {
			// Each tier's rank is its upper bound. Ranks 1, 3, 10 give the rows "1", "2~3" and
			// "4~10".
			int from = 0;
			if (i == 0) {
				from = rankRewards[i].rank;
			} else {
				from = rankRewards[i-1].rank + 1;
			}
			int to = rankRewards[i].rank;
			GameObject go = NGUITools.AddChild (parent,rewardCell);
			go.SetActive (true);
			WorldBossRuleRankRewardCell cell = go.GetComponent<WorldBossRuleRankRewardCell>() as WorldBossRuleRankRewardCell;
			cell.Init (from,to,rankRewards[i].rewardObjs);
		}
		grid.Reposition ();
		Vector3 localPos = fightRuleRoot.localPosition;
		// With 3 tiers and a cell height of 40, the block moves 80 below its recorded height.
		localPos.y = m_FightRuleRootOffsetY - (cnt - 1) * offsetHight;
		fightRuleRoot.localPosition = localPos;
	}

	void OnClose(){
		gameObject.SetActive (false);
	}

	void UnForbid(){
		this.forbid.SetActive (false);
	}
}
