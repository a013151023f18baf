/*
 * Tracks WWW requests on a component. Each frame it calls every finished request's callback, then
 * disposes that request. The static overloads share a "MyWWW" object whose finishCallback destroys
 * it in the first Update with no requests left, so the next static Download creates a new one. The
 * returned handle is the WWW itself, and Remove disposes it without calling its callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyWWW : MonoBehaviour
{
	private static GameObject MyWWWObject;
	private static System.Action ut;
	private Dictionary<WWW, System.Action<WWW>> downloadList = new Dictionary<WWW, System.Action<WWW>>();
	private System.Action finishCallback;

	static GameObject GetMyWWWObject()
	{
		if (MyWWWObject == null) {
			MyWWWObject = new GameObject ();
			MyWWWObject.name = "MyWWW";
			MyWWW mw = Util.GetComponentEnsured<MyWWW> (MyWWWObject);
			if(ut==null)ut = ()=>{
				Destroy(MyWWWObject);
				MyWWWObject = null;
			};
			mw.finishCallback = ut;
		}
		return MyWWWObject;
	}

	public static object Download(string url, System.Action<WWW> callback = null)
	{
		return Download (GetMyWWWObject (), url, callback);	
	}

	public static void Remove(object o)
	{
		if (MyWWWObject != null) {
			Remove (GetMyWWWObject (), o);
		}
	}

	public static object Download(GameObject go, string url, System.Action<WWW> callback = null)
	{
		MyWWW mw = Util.GetComponentEnsured<MyWWW> (go);
		return mw.download (url, callback);
	}

	public static void Remove(GameObject go, object o)
	{
		MyWWW mw = go.GetComponent<MyWWW> ();
		if (mw) {
			mw.remove (o);
		}
	}

	void Update()
	{
		// Finished requests are collected first, because the callbacks and remove change the
		// dictionary, which cannot be modified while its keys are being enumerated.
		List<WWW> dones = new List<WWW> ();
		foreach (WWW item in downloadList.Keys) {
			if (item.isDone)
				dones.Add (item);
		}
		foreach (WWW item in dones) {
			if (downloadList.ContainsKey (item)) {
				downloadList [item] (item);
				remove (item);
			}
		}
		if (downloadList.Count <= 0 && finishCallback != null)
			finishCallback ();
	}

	public static string AdjustLocalPath(string path)
	{
		string fileHead = "file://";
		if(path.IndexOf (fileHead) == -1)
		{
			path = fileHead + path;
		}
		return path;
	}

	object download(string url, System.Action<WWW> callback = null)
	{
		WWW www = new WWW (url);
		downloadList [www] = callback == null ? Util.DefaultOneParamCallback<WWW> : callback;
		return www;
	}

	void remove(object o)
	{
		WWW www = o as WWW;
		if (www != null && downloadList.ContainsKey(www))
		{
			www.Dispose();
			downloadList.Remove (www);
		}
	}
}
