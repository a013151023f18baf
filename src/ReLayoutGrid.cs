/*
 * Context-menu tool that copies layout from this object's first child to its other children. It
 * handles Transform, UISprite, BoxCollider and TweenPosition in that order. For each type, Do
 * indexes the first child's components by their path relative to that child. Then, in each other
 * child, it applies the type's copy handler to every component found at the same relative path.
 * Transforms get local position, rotation and scale; sprites get size and color; colliders get
 * size and center; tweens get duration.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReLayoutGrid : MonoBehaviour
{
	Dictionary<string, System.Action<Component, Component>> actions;

	[ContextMenu("Execute")]
	void Execute()
	{
		// Rebuilt on every run, because AddAndDo uses Add and would throw on keys left over from a
		// previous run.
		actions = new Dictionary<string, System.Action<Component, Component>> ();
		AddAndDo<Transform> (TransformDealer);
		AddAndDo<UISprite> (UISpriteDealer);
		AddAndDo<BoxCollider> (BoxColliderDealer);
		AddAndDo<TweenPosition> (TweenPositionDealer);
	}

	void TweenPositionDealer(Component needModify, Component raw)
	{
		TweenPosition tpRaw = raw as TweenPosition;
		TweenPosition tpModify = needModify as TweenPosition;
		tpModify.duration = tpRaw.duration;
	}

	void BoxColliderDealer(Component needModify, Component raw)
	{
		BoxCollider bcRaw = raw as BoxCollider;
		BoxCollider bcModify = needModify as BoxCollider;
		bcModify.size = bcRaw.size;
		bcModify.center = bcRaw.center;
	}
	void TransformDealer(Component needModify, Component raw)
	{
		Transform tRaw = raw as Transform;
		Transform tModify = needModify as Transform;
		tModify.localPosition = tRaw.localPosition;
		tModify.localRotation = tRaw.localRotation;
		tModify.localScale = tRaw.localScale;
	}
	void UISpriteDealer(Component needModify, Component raw)
	{
		UISprite usRaw = raw as UISprite;
		UISprite usModify = needModify as UISprite;
		usModify.SetDimensions (usRaw.width, usRaw.height);
		usModify.color = usRaw.color;
	}

	void AddAndDo<T>(System.Action<Component, Component> action) where T:Component
	{
		System.Type t = typeof(T);
		string key = t.ToString ();
		actions.Add (key, action);
		Do<T>(transform);
	}
	/// <summary>
	/// Only for Transform: removes the root itself when it is at index 0. Without this, every
	/// sibling's own transform would be overwritten with the first child's position.
	/// </summary>
	T[] TryRemoveSelf<T>(Transform self, T[] children) where T:Component
	{
		T[] values = children;
		if (typeof(T) == typeof(Transform)) {
			if (children [0].transform == self) {
				values = new T[children.Length - 1];
				for (int i = 1; i < children.Length; i++) {
					values [i - 1] = children [i];
				}
			}
		}
		return values;
	}
	/// <summary>
	/// Builds the path from root downward; for example, root/A/B gives "/A/B/". A child outside
	/// root ends up with no leading slash.
	/// </summary>
	string GetParentPath(Transform root, Transform child)
	{
		string path = string.Empty;
		while (true) {
			if (child == null)
				break;
			if (child == root) {
				path = "/" + path;
				break;
			}
			path = child.name + "/" + path;
			child = child.parent;
		}
		return path;
	}

	void Do<T>(Transform root) where T : Component
	{
		// A template child and at least one target are needed.
		if (root.childCount <= 1)
			return;
		Transform raw = root.GetChild (0);
		Transform[] modifys = new Transform[root.childCount-1];
		for (int i = 1; i < root.childCount; i++) {
			modifys [i - 1] = root.GetChild (i);
		}
		T[] rs = raw.GetComponentsInChildren<T> (true);
		if (rs.Length == 0)
			return;
		rs = TryRemoveSelf<T> (raw, rs);
		Dictionary<string, Component> dic = new Dictionary<string, Component> ();
		foreach (Component item in rs) {
			string path = GetParentPath(raw, item.transform);
			// Two components at the same path under the first child, such as same-named siblings,
			// make Add throw.
			dic.Add (path, item);
		}
		string key = typeof(T).ToString();
		if (actions.ContainsKey (key)) {
			foreach (Transform item in modifys) {
				T[] ms = item.GetComponentsInChildren<T> (true);
				if (ms.Length == 0)
					continue;
				ms = TryRemoveSelf<T> (item, ms);
				for (int i = 0; i < ms.Length; i++) {
					string path = GetParentPath(item, ms[i].transform);
					// Components with no counterpart at the same path are left untouched.
					if (dic.ContainsKey (path)) {
						Component needModify = ms [i];
						Component rawItem = dic [path];
						actions [key](needModify, rawItem);
					}
				}
			}
		}
	}
}
