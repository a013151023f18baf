using UnityEngine;

/// <summary>
/// UIDragDropRoot tagged game object is assumed to be the parent drag drop operations will happen under.
/// However since it doesn't always happen that way, you can make an object a 'drag and drop parent' manually
/// by attaching this script to the desired target object.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Drag and Drop Container")]
public class UIDragDropContainer : MonoBehaviour
{
	/// <summary>
	/// Transform that dragged items are placed under for this container.
	/// </summary>
	public Transform reparentTarget;
}
