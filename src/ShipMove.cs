/*
 * Moves the object back and forth along x through a list of positions. Each pass first waits a
 * random docking time, then tweens leg after leg at m_Speed, turning the x-scale to face each
 * leg's direction. When the pass ends, the list is reversed and the next pass starts from wherever
 * the object stands.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShipMove : MonoBehaviour {

	public List<float> m_Positions;
	public float m_MinDockingTime;
	public float m_MaxDockingTime;
	public float m_Speed = 100.0f;

	float m_ScaleX = 1.0f;

	void Awake()
	{
		// A floor on the speed keeps the leg-time division from blowing up.
		m_Speed = Mathf.Max(m_Speed, 0.01f);
		if(m_Positions.Count >= 2)
		{
			// Dividing by the sign of the first leg lets a later multiply by each leg's sign bring
			// back the authored scale for that direction.
			m_ScaleX = transform.localScale.x / Util.GetSign(m_Positions[1] - m_Positions[0]);
		}
	}

	void Start () 
	{
		Move(m_Positions);
	}

	void Move(List<float> positions)
	{
		float time = Random.Range(m_MinDockingTime, m_MaxDockingTime);
		List<float> newPositions = new List<float>(positions);
		if(newPositions.Count > 0)
		{
			// The first leg starts from the object's real x, not the listed one.
			newPositions[0] = transform.localPosition.x;
		}
		for(int i = 1; i < newPositions.Count; i++)
		{
			Vector3 newScale = transform.localScale;
			Vector3 newPos = transform.localPosition;
			float delta = newPositions[i] - newPositions[i - 1];
			float moveTime = Mathf.Abs(delta / m_Speed);
			newScale.x = m_ScaleX * Util.GetSign(delta);
			newPos.x = newPositions[i];
			MyTween.BeginScale(this.gameObject, 0, newScale, time);
			MyTween.MoveTo(this.gameObject, moveTime, newPos, time);
			// All tweens are queued at once with growing delays: with a docking time of 2 and legs
			// of 100 and 200 at speed 100, they start at 2 s and 3 s.
			time += moveTime;
		}
		List<float> newPositions2 = new List<float>(positions);
		newPositions2.Reverse();
		// The next pass starts when this one ends, and never sooner than 0.1 s.
		MyTimer.SetTimeout(gameObject,Mathf.Max(time, 0.1f), (object param)=>{
			Move(newPositions2);
		});
	}

}
