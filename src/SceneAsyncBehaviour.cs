/*
 * Component whose game object persists across Unity scene loads.
 */
using System;
using Game2D;
using UnityEngine;



public class SceneAsyncBehaviour : MonoBehaviour
{

	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	private void Update()
	{
	}
}
