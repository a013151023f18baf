/*
 * Builds the dungeon-challenge reward page. Awake shows a loading layer and sends a request; the
 * static HandleMsg takes the reply, hides the layer and passes it to the live page through the
 * static instance field. Each award is placed in a grid chosen by a difficulty computed from its
 * chapter id, and the items are kept per difficulty. UpdateNewFlag reads those lists to set the
 * per-difficulty new sprites and to decide whether the activity list still marks this activity as
 * new.
 */
using System.Collections.Generic;
using UnityEngine;
using rpc;
using CydaVik;

public class ActivityDunChallenge : Activity
{
	/// <summary>
	/// Parent layout of the difficulty sections; it is repositioned once at the end of every fill.
	/// </summary>
	public UIGrid m_DifficultyGrid;
	/// <summary>
	/// Indexed by difficulty minus one, so its length is the highest difficulty the page accepts.
	/// </summary>
	public UIGrid[] m_ChapterGrid;
	/// <summary>
	/// Also indexed by difficulty minus one; each label's parent object is the section that gets
	/// hidden when its difficulty has no awards.
	/// </summary>
	public UILabel[] m_DifficultyLabel;
	public UISprite[] m_DifficultyNewSprite;
	public GameObject m_Prefab;
	/// <summary>
	/// Set in Awake and read by HandleMsg, which drops a reply when no page is live.
	/// </summary>
	public static ActivityDunChallenge instance;
	/// <summary>
	/// Keyed by difficulty starting at 1; items from every reply are appended here and HaveReward
	/// reads them.
	/// </summary>
	public Dictionary<int, List<DunChallengeItem>> m_dicDunChallengeItems = new Dictionary<int, List<DunChallengeItem>>();

	protected override int GetActivityId()
	{
		return 12;
	}

	protected override void Awake()
	{
		base.Awake();

		C2S_ActivityDunChallenge msg = new C2S_ActivityDunChallenge();
		// The loading layer stays up until HandleMsg receives the reply.
		ShieldingPanel.ShowLoadingLayer(true);
		// 发送协议请求副本挑战
		UnityNetWork.instance.SendRPC<C2S_ActivityDunChallenge>(msg);
		instance = this;

		for (int i = 0; i < m_DifficultyLabel.Length; ++i)
		{
			// Label i shows difficulty i + 1, because difficulty values start at 1.
			m_DifficultyLabel[i].text = Chapter.GetDifficultyText((eDifficulty)(i + 1));
		}
	}

	public static void HandleMsg(object o)
	{
		// A reply that arrives when no page exists is ignored, and the loading layer is left as it
		// is.
		if (instance == null)
		{
			return;
		}
		// 得到协议数据
		ShieldingPanel.ShowLoadingLayer(false);
		S2C_ActivityDunChallenge msg = (S2C_ActivityDunChallenge)o;
		instance.FillAcitivityDunChallenge(msg);
	}

	private void FillAcitivityDunChallenge(S2C_ActivityDunChallenge msg)
	{
		// 刷新界面
		Dictionary<int, bool> diffcutyDict = new Dictionary<int, bool>();
		// i is declared outside the loop because the label loop further down reuses it.
		int i;
		for (i = 0; i < msg.m_award.Count; ++i)
		{
			int chapterId = msg.m_award[i].m_chapterid;
			// For example, chapter id 120305 gives 120305 % 100000 = 20305, and 20305 / 10000 = 2,
			// so difficulty 2.
			int difficulty = GetdifficultyByChapterId(chapterId);
			// Any award whose difficulty is 0 or above the number of grids is skipped, so it
			// creates no item and leaves no mark.
			if (difficulty <= 0 || difficulty > m_ChapterGrid.Length)
			{
				continue;
			}
			DunChallengeItem item = NGUITools.AddChild(m_ChapterGrid[difficulty - 1].gameObject, m_Prefab).GetComponent<DunChallengeItem>();
			// rewardCount keeps the server's full count even when only the first N_REWARD slots
			// are filled below.
			item.rewardCount = msg.m_award[i].m_Item.Count;
			for (int j = 0; j < DunChallengeItem.N_REWARD && j < msg.m_award[i].m_Item.Count; ++j)
			{
				Attachment attach = msg.m_award[i].m_Item[j];
				item.rewardDatas[j].SetData(attach.m_type, attach.m_Id, attach.m_num);
			}
			item.activityId = GetActivityId();
			item.awardId = msg.m_award[i].m_awardId;
			item.chapterId = msg.m_award[i].m_chapterid;
			item.curNum = msg.m_award[i].m_curNum;
			item.numLimit = msg.m_award[i].m_numlimit;
			item.numLimitAhead = msg.m_award[i].m_numAhead;
			item.UpdateButtonStatus();
			item.UpdateLabelName();
			item.RegGetButtonEvent();
			// Used as a set of the difficulties that received at least one item from this reply.
			if (!diffcutyDict.ContainsKey(difficulty))
			{
				diffcutyDict.Add(difficulty, true);
			}
			if (!m_dicDunChallengeItems.ContainsKey(difficulty))
			{
				m_dicDunChallengeItems[difficulty] = new List<DunChallengeItem>();
			}
			m_dicDunChallengeItems[difficulty].Add(item);
		}
		// Only the grids that got new children are repositioned.
		foreach (KeyValuePair<int, bool> pair in diffcutyDict)
		{
			m_ChapterGrid[pair.Key - 1].repositionNow = true;
		}
		// A difficulty's section is shown only if this reply had awards for it.
		for (i = 0; i < m_DifficultyLabel.Length; ++i)
		{
			if (diffcutyDict.ContainsKey(i + 1))
			{
				NGUITools.SetActive(m_DifficultyLabel[i].transform.parent.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(m_DifficultyLabel[i].transform.parent.gameObject, false);
			}
		}
		// If no difficulty has a claimable reward, the activity is written as seen (value 1 at key
		// DunChallenge + 1). This is the same Id + 1 key that ActivityListPanel.Close reads, where
		// 0 means new. Its icon in the list is then hidden.
		if (!UpdateNewFlag())
		{
			// 活动为主页的new提供信息
			AccountTaskValue.GetInstance().SetTaskValue((int)eActivityListIndex.Activity, (int)eActivityId.DunChallenge + 1, 1);
			ActivityListPanel.ShowNewFlag(GetActivityId(), false);
		}
		m_DifficultyGrid.repositionNow = true;
	}

	// 从章节ID得到难度
	private int GetdifficultyByChapterId(int chapterId)
	{
		// Reads only the ten-thousands digit of the chapter id, so the result is always between 0
		// and 9.
		return (chapterId % 100000) / 10000;
	}

	private bool HaveReward(int difficulty)
	{
		// A difficulty with no items has no reward.
		if (!m_dicDunChallengeItems.ContainsKey(difficulty))
		{
			return false;
		}
		foreach (DunChallengeItem item in m_dicDunChallengeItems[difficulty])
		{
			int id = item.awardId;
			int value = AccountTaskValue.GetInstance().GetTaskValue((int)eActivityListIndex.Award, id);
			// An award counts when its status is CanBuy or CanNotBuy. Any other status is passed
			// over.
			if (value == (int)eAwardStatus.CanBuy || value == (int)eAwardStatus.CanNotBuy)
			{
				return true;
			}
		}
		return false;
	}

	public bool UpdateNewFlag()
	{
		bool haveNewFlag = false;
		// Sprite i belongs to difficulty i + 1. The method returns true if at least one sprite was
		// turned on.
		for (int i = 0; i < m_DifficultyNewSprite.Length; ++i)
		{
			if (HaveReward(i + 1))
			{
				NGUITools.SetActive(m_DifficultyNewSprite[i].gameObject, true);
				haveNewFlag = true;
			}
			else
			{
				NGUITools.SetActive(m_DifficultyNewSprite[i].gameObject, false);
			}
		}
		return haveNewFlag;
	}

	/// <summary>
	/// Selecting this activity in the list needs no extra work here.
	/// </summary>
	protected override void OnModified(UIItemActivity data)
	{

	}
}
