// Replaces NGUI's layout and scrolling (UIGrid, UIScrollView, UIWrapContent, UICenterOnChild, SpringPanel, UIDragScrollView, UIDragObject, UIDraggableCamera).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its children out in cells: along a row (or column) of maxPerLine, then the next one.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow = false;

	protected void Start () { Reposition(); }

	protected void Update ()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public List<Transform> GetChildList ()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	public void Reposition ()
	{
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; ++i)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			Transform t = list[i];
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * along, -cellHeight * across, z)
				: new Vector3(cellWidth * across, -cellHeight * along, z);
		}
	}
}

/// <summary>
/// A panel whose content moves under its clip area: moving the view moves the panel by delta and its clip
/// offset by -delta, so the clip area stays where it is on screen.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }

	public delegate void OnDragStart ();
	public delegate void OnDragging ();
	public delegate void OnDragFinished ();

	public Movement movement = Movement.Horizontal;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public OnDragStart onDragStart;
	public OnDragging onDragging;
	public OnDragFinished onDragFinished;

	protected Transform mTrans;
	protected UIPanel mPanel;
	protected bool mCalculatedBounds = false;
	protected Bounds mBounds;
	protected Vector3 mMomentum = Vector3.zero;
	protected bool mPressed = false;
	protected bool mDragging = false;
	bool mIgnoreBars = false;

	Transform trans { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
	public bool isDragging { get { return mPressed && mDragging; } }
	public Vector3 currentMomentum { get { return mMomentum; } set { mMomentum = value; } }
	public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
	public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

	protected void Start ()
	{
		if (horizontalScrollBar != null) EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
		if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
	}

	void OnScrollBar () { if (!mIgnoreBars) UpdatePosition(); }

	/// <summary>The box around the widgets under the panel, in the panel's space.</summary>
	public virtual Bounds bounds
	{
		get
		{
			if (!mCalculatedBounds)
			{
				mCalculatedBounds = true;
				bool any = false;
				foreach (UIWidget w in GetComponentsInChildren<UIWidget>(false))
				{
					Bounds b = w.CalculateBounds();
					Vector3 min = trans.InverseTransformPoint(w.transform.TransformPoint(b.min));
					Vector3 max = trans.InverseTransformPoint(w.transform.TransformPoint(b.max));
					if (!any) mBounds = new Bounds(min, Vector3.zero);
					any = true;
					mBounds.Encapsulate(min);
					mBounds.Encapsulate(max);
				}
				if (!any) mBounds = new Bounds(Vector3.zero, Vector3.zero);
			}
			return mBounds;
		}
	}

	public void InvalidateBounds () { mCalculatedBounds = false; }

	public virtual void MoveRelative (Vector3 relative)
	{
		trans.localPosition += relative;
		if (panel != null) panel.clipOffset -= new Vector2(relative.x, relative.y);
	}

	/// <summary>Drag amounts run from 0 (left / top of the content in view) to 1 (right / bottom).</summary>
	public virtual void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		Vector3 delta = Vector3.zero;
		if (canMoveHorizontally)
		{
			float left = b.min.x + x * Mathf.Max(b.size.x - clip.z, 0f);
			delta.x = clip.x - clip.z * 0.5f - left;
		}
		if (canMoveVertically)
		{
			float top = b.max.y - y * Mathf.Max(b.size.y - clip.w, 0f);
			delta.y = clip.y + clip.w * 0.5f - top;
		}
		MoveRelative(delta);
		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>Puts the content's contentPivot corner in view.</summary>
	public void ResetPosition ()
	{
		mCalculatedBounds = false;
		Vector2 f = PivotFraction(contentPivot);
		SetDragAmount(f.x, 1f - f.y, false);
		UpdateScrollbars(false);
	}

	static Vector2 PivotFraction (UIWidget.Pivot p)
	{
		int i = (int)p;
		return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
	}

	/// <summary>Moves the content to where the scroll bars say.</summary>
	public void UpdatePosition ()
	{
		SetDragAmount(horizontalScrollBar != null ? horizontalScrollBar.value : 0f,
			verticalScrollBar != null ? verticalScrollBar.value : 0f, false);
	}

	/// <summary>Sets the scroll bars to the part of the content in view.</summary>
	public void UpdateScrollbars (bool recalculateBounds)
	{
		if (recalculateBounds) mCalculatedBounds = false;
		if (panel == null) return;
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		mIgnoreBars = true;
		if (horizontalScrollBar != null && b.size.x > clip.z)
			horizontalScrollBar.value = (clip.x - clip.z * 0.5f - b.min.x) / (b.size.x - clip.z);
		if (verticalScrollBar != null && b.size.y > clip.w)
			verticalScrollBar.value = (b.max.y - clip.y - clip.w * 0.5f) / (b.size.y - clip.w);
		mIgnoreBars = false;
	}

	public void Press (bool pressed)
	{
		mPressed = pressed;
		mMomentum = Vector3.zero;
		if (pressed || !mDragging) return;
		mDragging = false;
		if (onDragFinished != null) onDragFinished();
		// looked up only: GetComponentInChildren would add one to a placeholder, which then centred the view on its own children
		UICenterOnChild[] centers = GetComponentsInChildren<UICenterOnChild>();
		if (centers.Length > 0 && centers[0].enabled) centers[0].Recenter();
	}

	/// <summary>Moves the content with a drag by delta (the axes the view moves on).</summary>
	public void Drag (Vector2 delta)
	{
		if (!mDragging)
		{
			mDragging = true;
			if (onDragStart != null) onDragStart();
		}
		if (!canMoveHorizontally) delta.x = 0f;
		if (!canMoveVertically) delta.y = 0f;
		MoveRelative(new Vector3(delta.x, delta.y, 0f));
		UpdateScrollbars(false);
		if (onDragging != null) onDragging();
	}
}

/// <summary>Moves a panel to a target position little by little, then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished ();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	protected void Update ()
	{
		Vector3 pos = transform.localPosition;
		Vector3 next = Vector3.Lerp(pos, target, Mathf.Clamp01(strength * Time.deltaTime));
		if ((next - target).sqrMagnitude < 0.01f) next = target;
		Vector3 delta = next - pos;
		UIScrollView view = NGUITools.Find<UIScrollView>(gameObject);
		if (view != null) view.MoveRelative(delta);
		else
		{
			transform.localPosition = next;
			UIPanel panel = NGUITools.Find<UIPanel>(gameObject);
			if (panel != null) panel.clipOffset -= new Vector2(delta.x, delta.y);
		}
		if (next != target) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}

	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>
/// Keeps a row of items (itemSize apart) under a moving panel: an item that leaves one end is moved to the
/// other end, renamed after its new index and handed to onInitializeItem.
/// </summary>
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem (GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public OnInitializeItem onInitializeItem;
	bool mFirstTime = true;

	protected void Start () { WrapContent(); }
	protected void LateUpdate () { WrapContent(); }

	public void WrapContent ()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		UIScrollView view = NGUITools.FindInParents<UIScrollView>(gameObject);
		int count = transform.childCount;
		if (panel == null || count == 0) return;
		bool horizontal = view == null || view.movement == UIScrollView.Movement.Horizontal;
		Vector4 clip = panel.finalClipRegion;
		Vector3 center = transform.InverseTransformPoint(panel.transform.TransformPoint(new Vector3(clip.x, clip.y, 0f)));
		float extents = itemSize * count * 0.5f;
		for (int i = 0; i < count; ++i)
		{
			Transform t = transform.GetChild(i);
			Vector3 pos = t.localPosition;
			float distance = horizontal ? pos.x - center.x : pos.y - center.y;
			// the first pass hands every item to onInitializeItem, as NGUI's does
			if (Mathf.Abs(distance) <= extents && !mFirstTime) continue;
			if (Mathf.Abs(distance) > extents)
			{
				float shift = distance > 0f ? -extents * 2f : extents * 2f;
				if (horizontal) pos.x += shift; else pos.y += shift;
				t.localPosition = pos;
			}
			int realIndex = horizontal ? Mathf.RoundToInt(pos.x / itemSize) : Mathf.RoundToInt(-pos.y / itemSize);
			t.name = realIndex.ToString();
			if (onInitializeItem != null) onInitializeItem(t.gameObject, i, realIndex);
		}
		mFirstTime = false;
	}
}

/// <summary>Springs the scroll view so that a child (the nearest to the middle, or the one asked for) sits in the middle.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback (GameObject centeredObject);

	public float springStrength = 8f;
	public OnCenterCallback onCenter;
	public SpringPanel.OnFinished onFinished;

	GameObject mCenteredObject;
	public GameObject centeredObject { get { return mCenteredObject; } }

	public void Recenter ()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null) return;
		Vector3 middle = PanelMiddle(panel);
		Transform closest = null;
		float best = float.MaxValue;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (panel.transform.InverseTransformPoint(t.position) - middle).sqrMagnitude;
			if (d < best) { best = d; closest = t; }
		}
		if (closest != null) CenterOn(closest);
	}

	static Vector3 PanelMiddle (UIPanel panel)
	{
		Vector4 clip = panel.finalClipRegion;
		return new Vector3(clip.x, clip.y, 0f);
	}

	public void CenterOn (Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null || target == null) return;
		UIScrollView view = NGUITools.Find<UIScrollView>(panel.gameObject);
		Vector3 offset = panel.transform.InverseTransformPoint(target.position) - PanelMiddle(panel);
		if (view != null && !view.canMoveHorizontally) offset.x = 0f;
		if (view != null && !view.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		mCenteredObject = target.gameObject;
		SpringPanel.Begin(panel.gameObject, panel.transform.localPosition - offset, springStrength).onFinished = onFinished;
		if (onCenter != null) onCenter(mCenteredObject);
	}
}

/// <summary>Hands presses and drags on an item to the scroll view around it.</summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	UIScrollView view { get { if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject); return scrollView; } }

	void OnPress (bool pressed) { if (enabled && view != null) view.Press(pressed); }
	void OnDrag (Vector2 delta) { if (enabled && view != null) view.Drag(delta); }
}

/// <summary>Moves its target with a drag while enabled (tmpEnabel lets the game hold a drag back).</summary>
public class UIDragObject : MonoBehaviour
{
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public Transform target;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool tmpEnabel = true;

	void OnDrag (Vector2 delta)
	{
		if (enabled && tmpEnabel && target != null) target.localPosition += new Vector3(delta.x, delta.y, 0f);
	}
}

/// <summary>A camera moved by dragging: the view follows the finger, so the camera moves against it.</summary>
public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = Vector2.one;
	public float scrollWheelFactor = 0f;
	bool mPressed = false;

	public void Press (bool isPressed) { mPressed = isPressed; }

	public void Drag (Vector2 delta)
	{
		transform.localPosition -= new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
	}

	public void Scroll (float delta)
	{
		if (!mPressed) Drag(new Vector2(0f, delta * scrollWheelFactor));
	}
}
