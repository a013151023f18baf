using UnityEngine;

/// <summary>
/// Attaching this script to an object will make it draggable (UI system only).
/// </summary>

[AddComponentMenu("NGUI/Interaction/Drag Camera")]
[ExecuteInEditMode]
public class UIDragCamera : MonoBehaviour
{
	/// <summary>
	/// Target scrolling view that will be dragged.
	/// </summary>

	public UIDraggableCamera draggableCamera;

	/// <summary>
	/// Drag duration.
	/// </summary>

	public float duration = 1f;

	/// <summary>
	/// Drag strength.
	/// </summary>

	public float scale = 1f;

	/// <summary>
	/// Find a source panel.
	/// </summary>

	void Awake()
	{
		if (draggableCamera == null) draggableCamera = NGUITools.FindInParents<UIDraggableCamera>(gameObject);
	}
	
	void OnPress(bool isPressed)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
		{
			if (isPressed)
			{
				lastDelta = Vector2.zero;
				draggableCamera.Press(true);
			}
		}
	}

	private Vector2 lastDelta;

	private void dragging(float timeDelta, float duration, object param)
	{
		float p;
		// Momentum holds full strength for the first half of the duration, then eases out. At t =
		// 0.8 of the duration, p = 1 - 0.5 * 0.512 = 0.744.
		if (timeDelta/duration < 0.5f) {
			p = 1.0f;
		}else {
			p = 1-0.5f*Mathf.Pow(timeDelta/duration, 3);
		}
		if (p < 0.01f) {
			dragFinish();
			return;
		}
		// lastDelta is overwritten with each scaled delta, so the decay compounds from frame to
		// frame until p drops under 0.01.
		Vector2 delta = lastDelta * p;
		dragHelp (delta);
	}

	private void dragHelp(Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
		{
			draggableCamera.Drag(delta);
			lastDelta = delta;
		}
	}

	/// <summary>
	/// Static, so one momentum timer is shared by every instance.
	/// </summary>
	static object timer;

	public void dragFinish(object param = null)
	{
		// Acts only while a timer is stored, so repeated calls release the press once.
		if (timer != null) {
			draggableCamera.Press(false);
			MyTimer.Remove (draggableCamera.gameObject, timer);
			timer = null;
			lastDelta = Vector2.zero;
		}
	}

	/// <summary>
	/// Adjust the target UI element.
	/// </summary>

	void OnDrag(Vector2 delta)
	{
		// Appropriately modify the drag delta
		delta *= scale * 0.4f;
		dragHelp(delta);
		// The previous coast is cancelled before a new one starts.
		MyTimer.Remove (draggableCamera.gameObject, timer);
		timer = MyTimer.Run (draggableCamera.gameObject, duration, dragging, dragFinish);
	}

	/// <summary>
	/// Mouse scroll wheel input.
	/// </summary>

	void OnScroll(float delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
			draggableCamera.Scroll(delta);
	}
}
