/*
 * Enables the components in activate and disables those in deactivate to match the sibling
 * UIToggle's value on each change, and does nothing while this script itself is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Interaction script that allows to toggle components on or off.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(UIToggle))]
[AddComponentMenu("NGUI/Interaction/Toggled Components")]
public class UIToggledComponents : MonoBehaviour
{
	public List<MonoBehaviour> activate;
	public List<MonoBehaviour> deactivate;

	// Deprecated functionality
	[SerializeField, HideInInspector] MonoBehaviour target;
	[SerializeField, HideInInspector] bool inverse = false;

	void Awake ()
	{
		// A legacy serialized target moves into activate, or into deactivate when inverse is set,
		// only if both lists are empty; otherwise it is cleared.
		if (target != null)
		{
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
	/// Toggle the components on or off.
	/// </summary>

	public void Toggle ()
	{
		if (enabled)
		{
			for (int i = 0; i < activate.Count; ++i)
			{
				MonoBehaviour comp = activate[i];
				comp.enabled = UIToggle.current.value;
			}

			for (int i = 0; i < deactivate.Count; ++i)
			{
				MonoBehaviour comp = deactivate[i];
				comp.enabled = !UIToggle.current.value;
			}
		}
	}
}
