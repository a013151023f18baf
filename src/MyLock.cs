/*
 * Cooldown lock per GameObject. Hold returns true and locks a key for cdTime seconds using the
 * inherited timer list, and returns false while the key is locked. Clear drops all keys and
 * cancels any pending unlocks.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyLock:MyTimer
{
	private HashSet<string> lockSet = new HashSet<string>();

	public MyLock ()
	{
	}
	public static bool Hold(GameObject go, string value, float cdTime){
		return Util.GetComponentEnsured<MyLock> (go).hold (value, cdTime);
	}
	public static void Clear(GameObject go)
	{
		MyLock my = go.GetComponent<MyLock> ();
		if(my)my.clear ();
	}
	bool hold(string value, float cdTime)
	{
		if (!lockSet.Contains (value))
		{
			lockSet.Add (value);
			setTimeout (cdTime, (object param) => {
				lockSet.Remove (value);
			});
			return true;
		}
		return false;
	}
	void clear(){
		lockSet.Clear ();
		base.clear ();
	}
}
