/*
 * Stages the player models and the boss models for the world boss scene, starting from
 * WorldBossManager's open info in Awake. Awake splits each child of monsterStageRoots into its own
 * array of boss slots, one array per stage. UpdateActor reuses the first child of each slot and
 * clones a template only into an empty slot. Its callbacks keep the GUID or template id last drawn
 * per index, so an unchanged slot is only shown again and not set up again. PlayAttack runs the
 * local player's slot tween and raises onAttack when the tween ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WorldBossShowActor : MonoBehaviour {

	public GameObject cellPlayer;//已经自动关联
	public GameObject cellBoss;//已经自动关联
	public Transform[] playerRoots;//已经自动关联
	public Transform[] monsterStageRoots;//已经自动关联
	/// <summary>
	/// The slot root showing the account's own GUID; it stays null until UpdatePlayers finds it,
	/// and PlayAttack needs it.
	/// </summary>
	GameObject m_MyPlayer = null;

	public event Action onAttack;
	/// <summary>
	/// monsterRoots[s] holds the boss slots of stage s and runs parallel to monsterStageRoots and
	/// m_BossTemplateIds.
	/// </summary>
	List<Transform[]> monsterRoots = new List<Transform[]> ();
	Dictionary<int,long> m_PlayerGuids = new Dictionary<int, long> ();
	/// <summary>
	/// One map per stage from slot index to the boss template id last drawn there.
	/// </summary>
	List<Dictionary<int,int>> m_BossTemplateIds = new List<Dictionary<int, int>> ();

	void Reset(){
		//组件建模自动化
		{	//Assets/Resources/Prefabs/UI/WoldBoss/WorldBossShowActor.prefab
			Transform Players = this.transform.Find ("Players"); 
			playerRoots = new Transform[Players.childCount];
			int iPlayers = 0;
			foreach (Transform pl in Players) {
				playerRoots [iPlayers] = pl;
				TweenPosition tp = pl.GetComponent<TweenPosition> (); 
				tp.onFinished.Clear ();
				// Each slot's tween starts from where the slot sits in the prefab, and old finish
				// callbacks are dropped.
				tp.from = pl.localPosition;
				iPlayers++;
			}
		}

		{   //Assets/Resources/Prefabs/UI/WoldBoss/WorldBossShowActor.prefab
			Transform Monsters = this.transform.Find ("Monsters"); 
			monsterStageRoots = new Transform[Monsters.childCount];
			int iMonsters = 0;
			foreach (Transform boss in Monsters) {
				monsterStageRoots [iMonsters] = boss;
				iMonsters++;
			}
			this.cellBoss = this.transform.Find ("CellBoss").gameObject; 
			this.cellPlayer = this.transform.Find ("CellPlayer").gameObject;
		}
	}

	void Awake(){
		for (int i = 0,icnt = monsterStageRoots.Length; i < icnt; i++) {
			Transform[] eachStageMonsters = new Transform[monsterStageRoots[i].childCount];
			int iMonsters = 0;
			foreach (Transform boss in monsterStageRoots[i]) {
				eachStageMonsters [iMonsters] = boss;
				iMonsters++;
			}
			monsterRoots.Add(eachStageMonsters);
			this.m_BossTemplateIds.Add( new Dictionary<int,int>());
		}
		this.cellBoss.SetActive (false);
		this.cellPlayer.SetActive (false);
		UpdatePlayers (WorldBossManager.instance.openInfo.showInfo);
		UpdateMonster (WorldBossManager.instance.openInfo.baseInfo.bossTemplateIds);
	}

	public void PlayAttack(){
		TweenPosition tp = m_MyPlayer.GetComponent<TweenPosition>();
		Game2D.ActorPlayer ap = m_MyPlayer.GetComponentInChildren<Game2D.ActorPlayer> ();
		ap.Arrival ();
		RoleInfoShowCell rp = m_MyPlayer.GetComponentInChildren<RoleInfoShowCell> ();
		rp.info.SetActive (false);
		// EventDelegate.Set replaces the finish callback, so repeated attacks do not stack
		// OnAttack handlers.
		EventDelegate.Set (tp.onFinished,OnAttack);
		tp.PlayForward ();
	}

	void OnAttack(){
		if (onAttack != null)
			onAttack ();
	}

	public void UpdatePlayers(rpc.S2C_WorldBossActorShowInfo showInfo){
		// showInfos[i] goes to playerRoots[i]; entries past the number of slots are not shown.
		UpdateActor (playerRoots, cellPlayer, showInfo.showInfos.Count, (bool isFirst,int index ,RoleShowCell cell)=>{
			rpc.WorldBossActorShowInfo playerShowInfo = showInfo.showInfos[index];
			int roleId = (int)playerShowInfo.job;
			long guid = playerShowInfo.guid;
			RoleInfoShowCell infoCell = (RoleInfoShowCell)cell;
			if(isFirst){
				cell.Init(roleId,playerShowInfo.cloth,false,guid);
				infoCell.SetInfo(playerShowInfo.level,playerShowInfo.name,playerShowInfo.job);
				// isFirst is true only while the slot has no child, so each index is added to the
				// map once and later calls take the else branch.
				this.m_PlayerGuids.Add(index,playerShowInfo.guid);
				cell.gameObject.SetActive(true);
				if(Account.instance.mAccountGUID == guid)
					m_MyPlayer = cell.transform.parent.gameObject;
			}else{
				// The cell is set up again only when a different GUID now holds this slot; either
				// way it is shown, because UpdateActor hid it.
				if (this.m_PlayerGuids[index] != guid) {
					this.m_PlayerGuids[index] = guid;
					cell.Init (roleId, playerShowInfo.cloth, false,guid);
					infoCell.SetInfo(playerShowInfo.level,playerShowInfo.name,playerShowInfo.job);
					cell.gameObject.SetActive (true);
				}else{
					cell.gameObject.SetActive (true);
				}
				if(Account.instance.mAccountGUID == guid)
					m_MyPlayer = cell.transform.parent.gameObject;
			}
		});
	}

	public void UpdateMonster(List<int> bossTemplateIds){
		// The stage follows the number of boss ids: 3 ids show stage index 2 and hide the rest.
		// The list needs at least one id.
		int showIndex = bossTemplateIds.Count -1;
		for (int i = 0,icnt = this.monsterStageRoots.Length; i < icnt; i++) {
			if (showIndex == i) {
				this.monsterStageRoots[i].gameObject.SetActive (true);
			} else {
				this.monsterStageRoots[i].gameObject.SetActive (false);
			}
		}
		UpdateActor (monsterRoots[bossTemplateIds.Count-1], cellBoss, bossTemplateIds.Count, (bool isFirst,int index ,RoleShowCell cell)=>{
			int currentId = bossTemplateIds[index];
			if(isFirst){
				cell.Init (currentId, false,0);
				this.m_BossTemplateIds [showIndex].Add(index,currentId);
				cell.gameObject.SetActive (true);
			}else{
				if(this.m_BossTemplateIds [showIndex][index] != currentId){
					this.m_BossTemplateIds [showIndex][index] = currentId;
					cell.Init (currentId, false,0);
					cell.gameObject.SetActive (true);
				}else{
					cell.gameObject.SetActive (true);
				}
			}
		});
	}

	/// <summary>
	/// Hides the existing child of every root, then fills the first min(len, roots.Length) roots,
	/// cloning the template only where a root is empty; roots past len stay hidden.
	/// </summary>
	void UpdateActor(Transform[] roots,GameObject perfab,int len,Action<bool,int,RoleShowCell> onInit){
		int i = 0;
		for (i = 0; i < roots.Length; i++) {
			if (roots [i].childCount != 0) {
				roots[i].GetChild(0).gameObject.SetActive(false);
			}
		}
		for (i = 0; i < len && i < roots.Length; i++) {
			bool isFirst = roots [i].childCount == 0;
			GameObject go = isFirst ? NGUITools.AddChild (roots[i].gameObject, perfab) : roots[i].GetChild(0).gameObject;
			RoleShowCell cell = go.GetComponent<RoleShowCell> ();
			onInit (isFirst, i, cell);
		}
	}
}
