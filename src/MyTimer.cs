/*
 * Frame-driven timers. Each MyTimer keeps a list of TimerEvent entries that Update advances by
 * elapsed time. It calls an entry's update callback once its delay has passed and its end callback
 * when delay plus duration is reached, then drops the entry or restarts it. Timeout, interval,
 * condition polling and serial playback are all built on run, and each returns its TimerEvent as
 * the handle. Static overloads without a GameObject share one "MyTimer" object, created on demand
 * with a 0.01 s interval that destroys the object once that interval is its only entry. remove and
 * clear neutralize entries in place instead of deleting them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MyTimer : MonoBehaviour
{
	/// <summary>
	/// delta is the time since the start, capped at delay + duration; reaching that cap marks the
	/// entry as finished.
	/// </summary>
	class TimerEvent
	{
		public float delay;//延时触发
		public float duration;//执行时间
		public float delta;//当前执行的delta
		public ThreeParamCallback<float, float, object> updateCallback;//更新回调
		public OneParamCallback<object> endCallback;//结束回调
		public bool loop;//是否循环
		public object param;
	}

	/// <summary>
	/// Frames shorter than this carry their time forward until enough has built up.
	/// </summary>
	private const float RateTime = 0.0001f;
	private static GameObject MyTimerObject;
	/// <summary>
	/// The self-destroy check is cached, so each recreation of the shared object reuses the same
	/// delegate.
	/// </summary>
	private static OneParamCallback<object> ur;
	private List<TimerEvent> TimerList = new List<TimerEvent> ();
	private float recordTime = 0f;

	static GameObject GetMyTimerObject()
	{
		if (MyTimerObject == null) {
			MyTimerObject = new GameObject ();
			MyTimerObject.name = "MyTimer";
			GameObject go = MyTimerObject;
			float time = 0.01f;
			if(ur == null) ur = (object param) => {
				var mt = Util.GetComponentEnsured<MyTimer> (MyTimerObject);
				int count = mt.TimerList.Count;
				// A count of 1 or less means only this interval is left, so the shared object is
				// destroyed and the next static call builds a new one.
				if (count <= 1) {
					Destroy (MyTimerObject);
					MyTimerObject = null;
				}
			};
			SetInterval (go, time, ur);
		}
		return MyTimerObject;
	}

	public static object Run(float time, ThreeParamCallback<float, float, object> updateCallback = null, OneParamCallback<object> endCallback = null, object param = null, float delay = 0f, bool loop = false)
	{
		return Run (GetMyTimerObject (), time, updateCallback, endCallback, param, delay, loop);
	}

	public static object SetTimeout(float delay, OneParamCallback<object> callback, object param = null)
	{
		return SetTimeout (GetMyTimerObject (), delay, callback, param);
	}

	public static object SetInterval(float delay, OneParamCallback<object> callback, object param = null)
	{
		return SetInterval (GetMyTimerObject (), delay, callback, param);
	}

	public static object SetCondition(Func<bool> condition, OneParamCallback<object> callback, object param = null)
	{
		return SetCondition (GetMyTimerObject (), condition, callback, param);
	}
	public static object PlaySerial(float duration, List<Pair<float, object>> timePointList, OneParamCallback<object> serialCallback, OneParamCallback<object> endCallback = null, float delay = 0f, bool loop = false)
	{
		return PlaySerial (GetMyTimerObject (), duration, timePointList, serialCallback, endCallback, delay, loop);
	}

	/// <summary>
	/// Does nothing when no shared object exists, so no object is created just to remove a timer.
	/// </summary>
	public static void Remove(object timerEvent)
	{
		if (MyTimerObject != null) {
			Remove (GetMyTimerObject (), timerEvent);
		}
	}

	public static void Clear()
	{
		if (MyTimerObject != null) 
			Clear (GetMyTimerObject ());
	}

	public static object Run(GameObject go, float time, ThreeParamCallback<float, float, object> updateCallback = null, OneParamCallback<object> endCallback = null, object param = null, float delay = 0f, bool loop = false)
	{
		MyTimer mt = Util.GetComponentEnsured<MyTimer> (go);
		return mt.run (time, updateCallback, endCallback, param, delay, loop);
	}

	public static object SetTimeout(GameObject go, float delay, OneParamCallback<object> callback, object param = null)
	{
		MyTimer mt = Util.GetComponentEnsured<MyTimer> (go);
		return mt.setTimeout (delay, callback, param);
	}

	public static object SetInterval(GameObject go, float delay, OneParamCallback<object> callback, object param = null)
	{
		MyTimer mt = Util.GetComponentEnsured<MyTimer> (go);
		return mt.setInterval (delay, callback, param);
	}

	public static object SetCondition(GameObject go, Func<bool> condition, OneParamCallback<object> callback, object param = null)
	{
		MyTimer mt = Util.GetComponentEnsured<MyTimer> (go);
		return mt.setCondition (condition, callback, param);
	}

	public static object PlaySerial(GameObject go, float duration, List<Pair<float, object>> timePointList, OneParamCallback<object> serialCallback, OneParamCallback<object> endCallback = null, float delay = 0f, bool loop = false)
	{
		MyTimer mt = Util.GetComponentEnsured<MyTimer> (go);
		return mt.playSerial (duration, timePointList, serialCallback, endCallback, delay, loop);
	}

	public static void Remove(GameObject go, object timerEvent)
	{
		// GetComponent is used rather than GetComponentEnsured, so removing never adds a
		// component.
		MyTimer mt = go.GetComponent<MyTimer> ();
		if (mt) {
			mt.remove (timerEvent);
		}
	}

	public static void Clear(GameObject go)
	{
		MyTimer mt = go.GetComponent<MyTimer> ();
		if (mt) {
			mt.clear ();
		}
	}

	void Update()
	{
		// count is read before any callback runs, so entries that callbacks add wait until the
		// next Update.
		int count = TimerList.Count;
		float deltaTime = Time.deltaTime;
		recordTime += deltaTime;
		if (recordTime < RateTime) return;
		deltaTime = recordTime;
		recordTime = 0f;
		for(int i=0; i<count; i++)
		{
			var item = TimerList [i];
			// Clamping to delay + duration makes the equality tests below exact. For example, with
			// delay 1 and duration 2, a delta of 2.5 plus a 0.7 frame gives 3, so update receives
			// 2 and end fires in the same frame.
			item.delta = Mathf.Min (item.delta + deltaTime, item.delay+item.duration);
			if (item.delta >= item.delay) {
				item.updateCallback (item.delta - item.delay, item.duration, item.param);
			}
			if (item.delta == (item.delay + item.duration)) {
				item.endCallback (item.param);
			}
		}
		// The backward pass keeps RemoveAt from shifting indexes that have not been visited yet. A
		// looping entry restarts at zero, so its delay applies again.
		for (int i = count - 1; i >= 0; i--) {
			var item = TimerList [i];
			if (item.delta == (item.delay + item.duration)) {
				if (item.loop) {
					item.delta = 0f;
				} else {
					TimerList.RemoveAt (i);
				}
			}
		}
	}

	protected object run(float time, ThreeParamCallback<float, float, object> updateCallback = null, OneParamCallback<object> endCallback = null, object param = null, float delay = 0f, bool loop = false)
	{
		TimerEvent e = new TimerEvent ();
		// Negative times become zero, and null callbacks become no-op defaults, so Update can call
		// them without checks.
		e.delay = Mathf.Max (delay, 0f);
		e.duration = Mathf.Max (time, 0f);
		e.delta = 0;
		e.updateCallback = updateCallback == null ? Util.DefaultThreeParamCallback<float, float, object> : updateCallback;
		e.endCallback = endCallback == null ? Util.DefaultOneParamCallback<object> : endCallback;
		e.param = param;
		e.loop = loop;
		// A zero-length entry fires immediately, end before update, and is kept only when it
		// loops; in that case it fires again on every processed Update.
		if (e.delay + e.duration == 0f) {
			e.endCallback (param);
			e.updateCallback (e.duration, e.duration, param);
			if (e.loop) {
				TimerList.Add (e);
			}
		}
		else {
			TimerList.Add (e);
		}
		return e;
	}

	protected object setTimeout(float delay, OneParamCallback<object> callback, object param = null)
	{
		// A timeout is an entry whose duration equals the delay and which fires only at its end;
		// setInterval is the same with loop on.
		return run (delay, null, callback, param, 0f, false);
	}

	protected object setInterval(float delay, OneParamCallback<object> callback, object param = null)
	{
		return run (delay, null, callback, param, 0f, true);
	}

	protected object setCondition(Func<bool> condition, OneParamCallback<object> callback, object param = null)
	{
		object timer = null;
		// If the condition already holds, the callback runs now and null is returned. Otherwise
		// the condition is polled every 0.1 s, and the interval removes itself after the first
		// success.
		if (condition ()) {
			callback (param);
		}
		else {
			timer = setInterval (0.1f, (object p)=>{
				if (condition ()) {
					callback (param);
					remove (timer);
				}
			});
		}
		return timer;
	}

	protected object playSerial(float duration, List<Pair<float, object>> timePointList, OneParamCallback<object> serialCallback, OneParamCallback<object> endCallback = null, float delay = 0f, bool loop = false)
	{
		// index is the next time point not yet fired, so each point fires once per pass.
		int index = 0;
		// The run's param is null, so endCallback receives null.
		return run (duration, (float delta, float d, object param) => {
			for(int i=index; i<timePointList.Count; i++)
			{
				// The scan goes in list order and stops at the first point still in the future.
				// For example, with points at 0.5 and 1.0, a frame that jumps to delta 1.2 fires
				// both at once.
				if(delta < timePointList[i].first)break;
				serialCallback(timePointList[i].second);
				index++;
			}
			// Resetting at full duration lets a looping playback fire every point again on the
			// next pass.
			if(delta == duration)index = 0;
		}, (object p) => {
			index = 0;
			if(endCallback != null)endCallback(p);
		}, null, delay, loop);
	}

	/// <summary>
	/// The entry is given no-op callbacks, a finished delta and loop off, so the next Update drops
	/// it without firing anything. Handles that are not in the list are ignored.
	/// </summary>
	protected void remove(object timerEvent)
	{
		for (int i = 0; i < TimerList.Count; i++) {
			if (timerEvent == TimerList[i]) {
				//remove必须上一帧处理完，否则逻辑会乱套，尤其是用来暂停动画的情况下最危险
				TimerList [i].updateCallback = Util.DefaultThreeParamCallback<float, float, object>;
				TimerList [i].endCallback = Util.DefaultOneParamCallback<object>;
				TimerList [i].delta = TimerList[i].delay + TimerList[i].duration;
				TimerList [i].loop = false;
				break;
			}
		}
	}
	/// <summary>
	/// Applies the same neutralizing as remove to every entry; the list itself empties during the
	/// next Update.
	/// </summary>
	protected void clear()
	{
		for (int i = 0; i < TimerList.Count; i++) {
			//remove必须上一帧处理完，否则逻辑会乱套，尤其是用来暂停动画的情况下最危险
			TimerList [i].updateCallback = Util.DefaultThreeParamCallback<float, float, object>;
			TimerList [i].endCallback = Util.DefaultOneParamCallback<object>;
			TimerList [i].delta = TimerList[i].delay + TimerList[i].duration;
			TimerList [i].loop = false;
		}
	}
}
