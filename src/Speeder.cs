/*
 * Estimates a rate per second from successive cumulative sizes. Each sample is taken only after an
 * interval that grows by 0.1 s per sample, up to 2 s.
 */
using UnityEngine;

//下载提示组件，用于实时定位下载速度  
public class Speeder {  
	double lastRecordTime;  
	double lastRecordSize;  
	float interval;
	
	public float rate {  
		get {
			return m_rate;
		}
	}
	float m_rate;
	public Speeder () {
		Clear ();
	}
	
	public void update(double curRecordSize) {
		if (Time.time - lastRecordTime > interval) {
			m_rate = (float)((curRecordSize - lastRecordSize) / (Time.time - lastRecordTime));
			lastRecordSize = curRecordSize;
			lastRecordTime = Time.time;
			interval = Mathf.Min(interval + 0.1f, 2);
		}
	}
	
	public void Clear() {
		// With negative infinity, the first update always samples, and it gets rate 0 from
		// dividing by infinity; that sample only records the baseline.
		lastRecordTime = double.NegativeInfinity;
		lastRecordSize = 0;
		interval = 0;
		m_rate = 0;
	}
}
