/*
 * In Awake, copies the Original object as a child placed at local origin with unit scale, and
 * keeps the copy in Node. Original is then set to null so the copy is made only once.
 */
using System;
using UnityEngine;

public class ReferenceNode : MonoBehaviour {
	//  支持GameObject Empty的usercontrol中，实例化一个子节点GameObject
	public GameObject Original;
	[HideInInspector]
	public GameObject Node;

	private GameObject clone(GameObject o)
	{
		GameObject go = UnityEngine.Object.Instantiate(o) as GameObject;
		go.transform.parent = transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	void Awake()
	{
		if (Original != null)
		{
			this.Node = this.clone(Original);
			Original = null;
		}
	}
}
