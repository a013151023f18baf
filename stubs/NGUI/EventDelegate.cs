// Replaces NGUI's EventDelegate: a callback (or a behaviour's method named in a prefab) kept in a list and run by Execute.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;
	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	public bool oneShot = false;

	public EventDelegate () { }
	public EventDelegate (Callback call) { mCallback = call; }

	/// <summary>The parameterless method methodName of target, as a prefab's inspector sets it.</summary>
	public EventDelegate (MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public bool Execute ()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		if (m == null) return false;
		m.Invoke(mTarget, null);
		return true;
	}

	public override bool Equals (object obj)
	{
		if (obj is EventDelegate del) return del.mCallback == mCallback && del.mTarget == mTarget && del.mMethodName == mMethodName;
		if (obj is Callback call) return call == mCallback;
		return false;
	}

	public override int GetHashCode () { return mCallback != null ? mCallback.GetHashCode() : (mMethodName ?? string.Empty).GetHashCode(); }

	/// <summary>
	/// Runs every delegate of the list; one-shot delegates are removed after their call.
	/// </summary>
	public static void Execute (List<EventDelegate> list)
	{
		if (list == null) return;
		// A handler may change the list; the delegates present at the start are the ones run.
		foreach (EventDelegate del in list.ToArray())
		{
			if (del == null) continue;
			del.Execute();
			if (del.oneShot) list.Remove(del);
		}
	}

	public static void Set (List<EventDelegate> list, Callback callback)
	{
		if (list == null) return;
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	public static EventDelegate Add (List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add (List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d != null && d.Equals(callback)) return d;
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}
}
