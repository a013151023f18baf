using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script, when attached to an object with a toggle, will activate or deactivate the specified objects
/// when the toggle's state changes.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Toggled Objects")]
[ExecuteInEditMode]
public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate;
	public List<GameObject> deactivate;

	// Deprecated functionality
	[SerializeField, HideInInspector] GameObject target;
	[SerializeField, HideInInspector] bool inverse = false;

	void Awake ()
	{
		if (target != null)
		{
			// The old single target is moved into a list only when both lists are empty; otherwise
			// it is dropped.
			if (activate.Count == 0 && deactivate.Count == 0)
			{
				if (inverse) deactivate.Add(target);
				else activate.Add(target);
			}
			else target = null;
		}

		UIToggle tog = GetComponent<UIToggle>();
		EventDelegate.Add(tog.onChange, Toggle);
	}

	/// <summary>
	/// Toggle the targeted objects.
	/// </summary>

	public void Toggle ()
	{
		// Objects in activate take the toggle's value, those in deactivate its opposite.
		bool state = UIToggle.current.value;

		if (enabled)
		{
			for (int i = 0; i < activate.Count; ++i) Set(activate[i], state);
			for (int i = 0; i < deactivate.Count; ++i) Set(deactivate[i], !state);
		}
	}

	void Set (GameObject go, bool state)
	{
		// Null entries are skipped.
		if (go != null) NGUITools.SetActive(go, state);
	}
}
