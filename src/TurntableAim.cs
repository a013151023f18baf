using System;
using UnityEngine;

/// <summary>
/// 转盘指针：Turn 后高亮依次走过 trans 的格子，StopAt 多转一圈并减速停在指定格，StopImmediately 立即停下；停下时发出 stop。
/// </summary>
public class TurntableAim : MonoBehaviour
{
	/// <summary>
	/// The highlight of each slot, in turning order.
	/// </summary>
	public Transform[] trans;
	public event Action stop;
	/// <summary>
	/// Seconds per slot at full speed.
	/// </summary>
	public float interval = 0.05f;

	private bool m_Turning;
	private int m_Index;
	private int m_Target = -1;
	private int m_StepsLeft;
	private float m_StepTime;
	private float m_Timer;

	public void Turn()
	{
		m_Turning = true;
		m_Target = -1;
		m_StepTime = interval;
		m_Timer = 0f;
		Show(m_Index);
	}

	/// <summary>
	/// Turns one more round, slowing down, and stops on the slot.
	/// </summary>
	public void StopAt(int index)
	{
		if (!m_Turning)
			Turn();
		m_Target = index;
		m_StepsLeft = trans.Length + (index - m_Index + trans.Length) % trans.Length;
	}

	public void StopImmediately()
	{
		Stop(m_Index);
	}

	public void StopImmediately(int index)
	{
		Stop(index);
	}

	void Update()
	{
		if (!m_Turning || trans == null || trans.Length == 0)
			return;
		m_Timer += Time.deltaTime;
		while (m_Turning && m_Timer >= m_StepTime)
		{
			m_Timer -= m_StepTime;
			m_Index = (m_Index + 1) % trans.Length;
			Show(m_Index);
			if (m_Target >= 0)
			{
				m_StepsLeft--;
				// The last round slows down step by step.
				if (m_StepsLeft < trans.Length)
					m_StepTime += interval * 0.25f;
				if (m_StepsLeft <= 0)
					Stop(m_Target);
			}
		}
	}

	private void Stop(int index)
	{
		m_Turning = false;
		m_Target = -1;
		if (trans != null && trans.Length > 0)
		{
			m_Index = index % trans.Length;
			Show(m_Index);
		}
		if (stop != null)
			stop();
	}

	private void Show(int index)
	{
		if (trans == null)
			return;
		for (int i = 0; i < trans.Length; i++)
		{
			if (trans[i] != null)
				trans[i].gameObject.SetActive(i == index);
		}
	}
}
