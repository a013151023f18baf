/*
 * Fills one rank-tier row: a label with the single rank or the range, and one cloned reward item
 * per RewardObject, each with a shortened count.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBossRuleRankRewardCell : MonoBehaviour {
	public UILabel rank;         //已经自动关联
	public UIGrid grid;	         //已经自动关联
	public GameObject rewardCell;//已经自动关联

	void Reset(){
		this.rank = UnityEngineExtension.FindComponent<UILabel>(this.transform, "Rank"); //Assets/Resources/Prefabs/UI/WoldBoss/WorldBossRuleRankRewardCell.prefab
		this.grid = UnityEngineExtension.FindComponent<UIGrid>(this.transform, "RewardItems"); //Assets/Resources/Prefabs/UI/WoldBoss/WorldBossRuleRankRewardCell.prefab
		this.rewardCell = this.transform.Find ("RewardItems/Cell").gameObject;
	}
	public void Init(int rankFrom,int rankTo,List<rpc.RewardObject> rewards){
		// Equal bounds mean a single rank, so no range is shown.
		if (rankFrom == rankTo) {
			rank.text = Language.Lang (1570206, rankFrom.ToString());
		} else {
			rank.text = Language.Lang (1570206, string.Format ("{0}~{1}", rankFrom, rankTo));		
		}
		GameObject parent = this.grid.gameObject;
		foreach (rpc.RewardObject reward in rewards) {
			GameObject go = NGUITools.AddChild (parent, rewardCell);
			go.SetActive (true);
			RewardData rd = go.GetComponent<RewardData>();
			rd.Num.gameObject.SetActive (false);
			UILabel num = UnityEngineExtension.FindComponent<UILabel>(go.transform, "Num");
			// The count goes through GetNumStr into the clone's child label "Num", after rd.Num's
			// object has been hidden.
			num.text = GetNumStr (reward.Num);
			rd.SetData (reward);
		}
		// The template is hidden again after cloning so only the copies are visible.
		rewardCell.SetActive (false);
		grid.Reposition ();
	}

	/// <summary>
	/// Integer division by 10000 with a "W" suffix: 25000 gives "2W" and 9999 gives "9999"; the
	/// remainder is dropped.
	/// </summary>
	string GetNumStr(int num){
		string numStr;
		if (num >= 10000) {
			numStr = (num / 10000).ToString () + "W";
		} else {
			numStr = num.ToString ();
		}
		return numStr;
	}
}
