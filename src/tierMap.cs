/*
 * Scrolls several layers by one shared ratio per axis, from 0 to 1 with 0.5 as centre. Each tier
 * moves by that ratio times how far it is larger than the display area, so bigger tiers move
 * further. Drag turns a pixel offset into a ratio change, and DragWhile keeps the drag going on a
 * timer. After every move, SetRatiodWithKick eases the ratio back if it has entered a border band
 * sized by m_KickSize. GetRatioInfoByName and MoveToDisplayRatio find a named node in a tier and
 * work out the ratio that puts it at a chosen point of the display. kickTimer and dragTimer are
 * both shared state: starting a new kick or drag removes the old one, and StopMove removes both.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
public class TierMap : MonoBehaviour
{
	static Vector2 RATIO_OFFSET = Vector2.one * 0.5f;
	[Serializable]
	public struct Tier
	{
		public GameObject tier;
		public float sizeX;
		public float sizeY;
	}

	public Vector2 m_DisplaySize;
	public Vector2 m_KickSize;
	public Tier[] m_Tiers;

	Vector2 m_CurRatio = RATIO_OFFSET;
	Vector2 _MaxSize = Vector2.zero;
	
	public Vector2 CurRatio
	{
		get
		{
			return m_CurRatio;
		}
	}
	
	Vector2 m_MaxSize
	{
		get{
			// Worked out once and then cached, with a floor of 1 so later divisions never divide
			// by zero. Tiers changed after the first read are not counted.
			if(_MaxSize == Vector2.zero)
			{
				_MaxSize = Vector2.one;
				foreach (var t in m_Tiers) {
					_MaxSize.x = Mathf.Max(_MaxSize.x, t.sizeX);
					_MaxSize.y = Mathf.Max(_MaxSize.y, t.sizeY);
				}
			}
			return _MaxSize;
		}
	}

	Vector2 GetRatioOfSize(Vector2 size)
	{
		// Turns pixels into ratio: 100 px with a largest tier of 1000 gives 0.1.
		return new Vector2(size.x/m_MaxSize.x, size.y/m_MaxSize.y);
	}
	
	Vector2 AdjustRatio(Vector2 ratio, Vector2 borderRatio)
	{
		// The border is capped at 0.5 so the clamp range can't turn over. A kick size of 100
		// against a largest tier of 1000 keeps the ratio inside 0.1 to 0.9.
		borderRatio.x = Mathf.Min(borderRatio.x, 0.5f);
		borderRatio.y = Mathf.Min(borderRatio.y, 0.5f);
		Vector2 adjuestedRatio = Vector2.zero;
		adjuestedRatio.x = Mathf.Clamp(ratio.x, borderRatio.x, 1-borderRatio.x);
		adjuestedRatio.y = Mathf.Clamp(ratio.y, borderRatio.y, 1-borderRatio.y);
		return adjuestedRatio;
	}

	public void SetRatio(Vector2 ratio)
	{
		m_CurRatio.x = Mathf.Clamp(ratio.x, 0, 1);
		m_CurRatio.y = Mathf.Clamp(ratio.y, 0, 1);
		foreach (var t in m_Tiers) {
			Vector2 ratioToMove = m_CurRatio - RATIO_OFFSET;
			// Ratio 0.75 with a 1200-wide tier and an 800-wide display gives x = -0.25 * 400 =
			// -100. A tier no wider than the display stays put.
			float x = -ratioToMove.x*Mathf.Max(t.sizeX - m_DisplaySize.x, 0);
			float y = -ratioToMove.y*Mathf.Max(t.sizeY - m_DisplaySize.y, 0);
			t.tier.transform.localPosition = new Vector3(x, y,0);
		}
	}
	
	object kickTimer;
	public void SetRatiodWithKick(Vector2 ratio, float duration = 0)
	{
		SetRatio(ratio);
		// Any kick still running is dropped before a new one is judged.
		MyTimer.Remove(gameObject, kickTimer);
		// The clamped ratio is used, so the kick starts from where the tiers really are.
		ratio = m_CurRatio;
		Vector2 adjuestedRatio = AdjustRatio(ratio, GetRatioOfSize(m_KickSize));
		if(ratio != adjuestedRatio)
		{
			kickTimer = MyTimer.Run(gameObject, duration, (float delta, float d, object param)=>{
				// With duration 0 the scale is 1, so the ratio jumps straight to the adjusted one.
				float scale = duration > 0 ? delta/duration : 1;
				SetRatio(ratio + scale * (adjuestedRatio - ratio));
			});
		}
	}
	
	public void Drag(Vector2 offset)
	{
		Vector2 ratio = GetRatioOfSize(offset);
		// The offset is taken away from the ratio, so positive offsets lower it.
		SetRatiodWithKick(m_CurRatio - ratio, 0.1f);
	}

	object dragTimer;
	public void DragWhile(Vector2 offset, float duration = 0.6f)
	{
		float maxOffset = 220;
		// Each axis of the starting offset is limited to ±220.
		offset.x = Mathf.Clamp(offset.x, -maxOffset, maxOffset);
		offset.y = Mathf.Clamp(offset.y, -maxOffset, maxOffset);
		MyTimer.Remove(gameObject, dragTimer);
		object timer = null;
		Vector2 lastOffset = Vector2.zero;
		dragTimer = timer = MyTimer.Run(gameObject, duration, (float delta, float d, object param)=>{
			Vector2 adjuestedRatio = AdjustRatio(m_CurRatio, GetRatioOfSize(m_KickSize));
			if(adjuestedRatio != m_CurRatio)
			{
				// Once the ratio is in the border band, the drag timer is removed 0.1 s later,
				// which leaves the kick to pull it back.
				MyTimer.SetTimeout(gameObject, 0.1f, (object param1)=>{
					MyTimer.Remove(gameObject, timer);
				});
			}
			Vector2 off = offset * 20;
			// With duration 0 the scale is 0, and the timer adds no movement.
			float scale = duration > 0 ? (duration - delta*0.5f) * delta / duration : 0;
			Vector2 pos = scale * off;
			// Only the change since the last tick is passed on, so the total drag equals scale
			// times off.
			Drag(pos - lastOffset);
			lastOffset = pos;
		});
		// The first drag step happens right away, before the timer ticks.
		Drag(offset);
	}
	
	public void StopMove()
	{
		MyTimer.Remove(gameObject, dragTimer);
		MyTimer.Remove(gameObject, kickTimer);
	}

	/// <summary>
	/// 在各层中找到名为name的结点，返回该结点拥有的TierMap层级，和在该层中的位置
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	public Pair<Tier, Vector2> GetRatioInfoByName(string name)
	{
		Pair<Tier, Vector2> res = null;
		foreach (Tier t in m_Tiers) {
			GameObject tier = t.tier;
			GameObject o = Util.getChildren(tier, name);
			if(o != null)
			{
				// The world offset from the tier is divided by the tier's lossy scale to get local
				// units, and an axis with zero scale gives 0.
				Vector3 pos = o.transform.position - tier.transform.position;
				pos.x = tier.transform.lossyScale.x == 0 ? 0 : pos.x / tier.transform.lossyScale.x;
				pos.y = tier.transform.lossyScale.y == 0 ? 0 : pos.y / tier.transform.lossyScale.y;
				pos.z = tier.transform.lossyScale.z == 0 ? 0 : pos.z / tier.transform.lossyScale.z;
				Vector2 ratio;
				ratio.x = t.sizeX == 0 ? 0 : pos.x / t.sizeX;
				ratio.y = t.sizeY == 0 ? 0 : pos.y / t.sizeY;
				// Adding 0.5 makes a node at the tier's centre read as 0.5.
				ratio += RATIO_OFFSET;
				res = new Pair<Tier, Vector2>(t, ratio);
				break;
			}
		}
		return res;
	}

	/// <summary>
	/// 将名为name的结点移到当前显示范围中的display位置
	/// displayRatio为0-1之间的数据
	/// </summary>
	/// <param name="name"></param>
	/// <param name="displayRatio"></param>
	public void MoveToDisplayRatio(string name, Vector2 displayRatio )
	{
		Pair<Tier, Vector2> p = GetRatioInfoByName(name);
		if(p != null)
		{
			Tier tier = p.first;
			Vector2 ratio = p.second - RATIO_OFFSET;
			displayRatio.x = Mathf.Clamp(displayRatio.x, 0, 1);
			displayRatio.y = Mathf.Clamp(displayRatio.y, 0, 1);
			displayRatio -= RATIO_OFFSET;
			// displayRatio is shifted so 0.5 means the display centre, then turned into tier
			// units.
			ratio.x -= tier.sizeX > 0 ? displayRatio.x * m_DisplaySize.x / tier.sizeX : 0;
			ratio.y -= tier.sizeY > 0 ? displayRatio.y * m_DisplaySize.y / tier.sizeY : 0;
			Vector2 absSize = new Vector2(tier.sizeX - m_DisplaySize.x, tier.sizeY - m_DisplaySize.y);
			// This turns a position within the tier into a scroll ratio. A 1200 tier, 800 display,
			// node at local x 100 and displayRatio 0.5 gives 100/1200 = 0.083, times 3 = 0.25,
			// plus 0.5 = 0.75. That moves the tier by -100 and puts the node at the centre.
			ratio.x *= absSize.x > 0 ? tier.sizeX / absSize.x : 1;
			ratio.y *= absSize.y > 0 ? tier.sizeY / absSize.y : 1;
			ratio += RATIO_OFFSET;
			// With no duration, any kick back into the band happens at once.
			SetRatiodWithKick(ratio);
		}
	}
}
