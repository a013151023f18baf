using UnityEngine;

/// <summary>
/// By default, UIDragDropItems will reparent themselves to be on the same level and UIPanel as their current parent.
/// However if a GameObject with UIDragDropRoot script attached is present on any of the parents, then it will become
/// the new parent for the dragged UIDragDropItem instead.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Drag and Drop Root")]
public class UIDragDropRoot : MonoBehaviour
{
	/// <summary>
	/// Shared by all instances; the most recently enabled one wins.
	/// </summary>
	public static Transform root;

	void OnEnable () { root = transform; }

	/// <summary>
	/// Cleared only if this object is still the root, so a newer root survives.
	/// </summary>
	void OnDisable () { if (root == transform) root = null; }
}
