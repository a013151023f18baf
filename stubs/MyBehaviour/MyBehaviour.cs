// Stand-in for the hot-update script runtime MyBehaviour: no hot-update script is part of the game, so nothing is attached; a script text that is not empty is only reported in the log.
using UnityEngine;

public static class MyBehaviour
{
	public static void AddComponent(GameObject go, string scriptText, AssetBundle bundle = null)
	{
		if (!string.IsNullOrEmpty(scriptText))
		{
			Debug.Log("MyBehaviour: no hot-update runtime, script for " + go.name + " not attached");
		}
	}
}
