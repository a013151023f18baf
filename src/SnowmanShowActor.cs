/*
 * Builds the stage of players and bosses. Players fill playerRoots with the local account's entry
 * moved first, and bosses fill the monster stage chosen by boss count. UpdateActor reuses the
 * first child under each slot and creates one from the template only when the slot is empty,
 * telling the callback which case it is. The callbacks remember each slot's guid or template id
 * and re-initialise the cell only when that changes. PlayAttack tweens the local player's slot
 * forward and raises onAttack when the tween ends.
 */
using Game2D;
using rpc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SnowmanShowActor : MonoBehaviour
{
	public GameObject cellPlayer;
	public GameObject cellBoss;
	public Transform[] playerRoots;
	public Transform[] monsterStageRoots;
	public TweenPosition[] tweenPositions;

	/// <summary>
	/// Slot object holding the local account's cell; PlayAttack needs it set.
	/// </summary>
	private GameObject m_MyPlayer;
	public event Action onAttack;

	private List<Transform[]> monsterRoots = new List<Transform[]>();
	/// <summary>
	/// Player slot index mapped to the guid it shows.
	/// </summary>
	private Dictionary<int, long> m_PlayerGuids = new Dictionary<int, long>();
	/// <summary>
	/// One map per monster stage, from slot index to boss template id.
	/// </summary>
	private List<Dictionary<int, int>> m_BossTemplateIds = new List<Dictionary<int, int>>();

	void Reset()
	{
		Transform players = transform.Find("Players");
		playerRoots = new Transform[players.childCount];
		tweenPositions = new TweenPosition[players.childCount];
		int i = 0;
		foreach (Transform t in players)
		{
			playerRoots[i] = t;
			var tp = t.GetComponent<TweenPosition>();
			tp.onFinished.Clear();
			// The tween starts from the slot's resting position, so PlayForward moves it from
			// there.
			tp.from = t.localPosition;
			tweenPositions[i] = tp;
			i++;
		}

		Transform monsters = transform.Find("Monsters");
		monsterStageRoots = new Transform[monsters.childCount];
		i = 0;
		foreach (Transform t in monsters)
		{
			monsterStageRoots[i] = t;
			i++;
		}

		cellBoss = transform.Find("CellBoss").gameObject;
		cellPlayer = transform.Find("CellPlayer").gameObject;
	}

	void Awake()
	{
		// Each stage's child transforms become its boss slots.
		for (int i = 0, len = monsterStageRoots.Length; i < len; i++)
		{
			var children = new Transform[monsterStageRoots[i].childCount];
			int j = 0;
			foreach (Transform t in monsterStageRoots[i])
			{
				children[j] = t;
				j++;
			}
			monsterRoots.Add(children);
			m_BossTemplateIds.Add(new Dictionary<int, int>());
		}

		cellBoss.SetActive(false);
		cellPlayer.SetActive(false);
		UpdatePlayers(SnowmanManager.instance.openInfo.showInfo);
		UpdateMonster(SnowmanManager.instance.openInfo.baseInfo.monsterTemplateIds);
	}

	public void PlayAttack()
	{
		var tp = m_MyPlayer.GetComponent<TweenPosition>();
		var actor = m_MyPlayer.GetComponentInChildren<ActorPlayer>();
		actor.Arrival();
		var playerShowCell = m_MyPlayer.GetComponentInChildren<RoleInfoShowCell>();
		playerShowCell.info.SetActive(false);
		EventDelegate.Set(tp.onFinished, OnAttack);
		tp.PlayForward();
	}

	void OnAttack()
	{
		if (onAttack != null) onAttack();
	}

	public void UpdatePlayers(S2C_SnowmanActorShowInfo showInfo)
	{
		var internalShowInfo = new S2C_SnowmanActorShowInfo();
		foreach (var sasi in showInfo.showInfos)
		{
			long guid = sasi.guid;
			// The local account goes to slot 0: [A, me, B] becomes [me, A, B].
			if (Account.instance.mAccountGUID == guid) internalShowInfo.showInfos.Insert(0, sasi);
			else internalShowInfo.showInfos.Add(sasi);
		}
		UpdateActor(playerRoots, cellPlayer, internalShowInfo.showInfos.Count,
			(isFirst, index, cell) =>
			{
				var sasi = internalShowInfo.showInfos[index];
				var roleId = (int)sasi.job;
				var guid = sasi.guid;
				var script = (RoleInfoShowCell)cell;
				if (isFirst)
				{
					cell.Init(roleId, sasi.cloth, false, guid);
					script.SetInfo(sasi.level, sasi.name, sasi.job);
					// Recorded on creation so that later updates can compare guids.
					m_PlayerGuids.Add(index, sasi.guid);
					cell.gameObject.SetActive(true);
					if (Account.instance.mAccountGUID == guid) m_MyPlayer = cell.transform.parent.gameObject;
				}
				else
				{
					if (m_PlayerGuids[index] != guid)
					{
						m_PlayerGuids[index] = guid;
						cell.Init(roleId, sasi.cloth, false, guid);
						script.SetInfo(sasi.level, sasi.name, sasi.job);
						cell.gameObject.SetActive(true);
					}
					else
					{
						cell.gameObject.SetActive(true);
					}
					if (Account.instance.mAccountGUID == guid) m_MyPlayer = cell.transform.parent.gameObject;
				}
			});
	}

	public void UpdateMonster(List<int> bossTemplateIds)
	{
		// The stage index is the boss count minus one, so 3 bosses show stage 2 and hide the rest.
		int showIndex = bossTemplateIds.Count - 1;
		for (int i = 0, len = monsterStageRoots.Length; i < len; i++)
		{
			if (showIndex == i) monsterStageRoots[i].gameObject.SetActive(true);
			else monsterStageRoots[i].gameObject.SetActive(false);
		}
		UpdateActor(monsterRoots[bossTemplateIds.Count - 1], cellBoss, bossTemplateIds.Count,
			(isFirst, index, cell) =>
			{
				int bossTemplateId = bossTemplateIds[index];
				if (isFirst)
				{
					cell.Init(bossTemplateId, false, 0);
					m_BossTemplateIds[showIndex].Add(index, bossTemplateId);
					cell.gameObject.SetActive(true);
				}
				else
				{
					if (m_BossTemplateIds[showIndex][index] != bossTemplateId)
					{
						m_BossTemplateIds[showIndex][index] = bossTemplateId;
						cell.Init(bossTemplateId, false, 0);
						cell.gameObject.SetActive(true);
					}
					else
					{
						cell.gameObject.SetActive(true);
					}
				}
			});
	}

	void UpdateActor(Transform[] roots, GameObject perfab, int len, Action<bool, int, RoleShowCell> onInit)
	{
		// All slots are hidden first, so slots past len stay hidden; items past the slot count are
		// not shown.
		int i = 0;
		for (i = 0; i < roots.Length; i++)
		{
			if (roots[i].childCount != 0) roots[i].GetChild(0).gameObject.SetActive(false);
		}

		for (i = 0; i < len && i < roots.Length; i++)
		{
			bool isFirst = false;
			GameObject actor = null;
			if (roots[i].childCount == 0)
			{
				actor = NGUITools.AddChild(roots[i].gameObject, perfab);
				isFirst = true;
			}
			else
			{
				actor = roots[i].GetChild(0).gameObject;
			}
			var cell = actor.GetComponent<RoleShowCell>();
			onInit(isFirst, i, cell);
		}
	}
}
