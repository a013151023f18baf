/*
 * Cycles a speech bubble through lines from a tab-separated table. Parse fills a static list
 * shared by all instances. OnEnable waits for the current entry's time, then ScheduleContent shows
 * it, moves to the next entry with wrap-around and schedules again. A language id of 0 hides the
 * bubble for that step.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class SnowmanTalk : MonoBehaviour
{
	/// <summary>
	/// Seconds to wait before showing, and the language id of the text.
	/// </summary>
	private struct TalkInfo
	{
		public float time;
		public int langId;

		public TalkInfo(float time, int langId)
		{
			this.time = time;
			this.langId = langId;
		}
	}

	public GameObject talkBg;
	public UILabel content;

	/// <summary>
	/// Static, so the cycle continues where it stopped across enables.
	/// </summary>
	private static int m_Index = 0;
	private static List<TalkInfo> m_TalkInfos = new List<TalkInfo>();

	public static void Parse(string tData)
	{
		string[] tLines = tData.Split('\n');
		if (tLines.Length <= 0)
		{
			return;
		}
		m_TalkInfos.Clear();
		for (var i = 1; i != tLines.Length; i++)
		{
			if (i == tLines.Length - 1) continue;
			string[] tLine = tLines[i].Split('\t');
			var tIndex = 0;
			var time = float.Parse(tLine[tIndex++], CultureInfo.InvariantCulture);
			var langId = int.Parse(tLine[tIndex++]);
			m_TalkInfos.Add(new TalkInfo(time, langId));
		}
	}

	void Reset()
	{
		talkBg = transform.Find("TalkBg").gameObject;
		content = transform.FindComponent<UILabel>("TalkBg/Content");
	}

	void OnEnable()
	{
		// Needs Parse to have filled at least one entry.
		this.StartWaitForSeconds(m_TalkInfos[m_Index].time, ScheduleContent);
	}

	void ScheduleContent()
	{
		SetContent();
		++m_Index;
		// The index wraps around: with 3 entries, index 2 goes back to 0.
		m_Index %= m_TalkInfos.Count;
		this.StartWaitForSeconds(m_TalkInfos[m_Index].time, ScheduleContent);
	}

	void SetContent()
	{
		if (!gameObject)
		{
			return;
		}
		var langId = m_TalkInfos[m_Index].langId;
		if (langId == 0)
		{
			talkBg.SetActive(false);
		}
		else
		{
			talkBg.SetActive(true);
			content.text = Language.Lang(langId);
		}
	}
}
