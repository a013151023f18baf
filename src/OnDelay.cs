using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On an effect object: each time it is shown, onDelay runs after delay seconds (the hit frame),
/// and the effect hides again so the next show plays it anew.
/// </summary>
public class OnDelay : MonoBehaviour
{
	public float delay = 0.5f;
	public List<EventDelegate> onDelay = new List<EventDelegate>();

	void OnEnable()
	{
		Invoke("Fire", delay);
	}

	void Fire()
	{
		gameObject.SetActive(false);
		EventDelegate.Execute(onDelay);
	}
}
