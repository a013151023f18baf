using UnityEngine;

/// <summary>
/// Centres the clipped scroll view above it on one child of this grid (the one given, or the one
/// nearest the centre) and reports the item that child shows.
/// </summary>
public class CenterOnChildEx : MonoBehaviour
{
	public delegate void OnModified(UIItemActivity data);
	public delegate void OnModifiedStarZhen(ItemStarZhen data);

	public float springStrength = 8f;
	public OnModified onModified;
	public OnModifiedStarZhen onModifiedStarZhen;

	public void Recenter()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null)
		{
			return;
		}
		Transform closest = null;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			// The child is centred when the panel's offset is minus its position in panel space.
			float dist = (panel.cachedTransform.InverseTransformPoint(child.position) + panel.cachedTransform.localPosition).sqrMagnitude;
			if (dist < min)
			{
				min = dist;
				closest = child;
			}
		}
		if (closest != null)
		{
			CenterOn(closest);
		}
		// as NGUI's centre-on-child: the end of a drag of the scroll view centres it again
		UIScrollView scrollView = panel.GetComponent<UIScrollView>();
		if (scrollView != null)
		{
			scrollView.onDragFinished = Recenter;
		}
	}

	public void CenterOn(Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (target == null || panel == null)
		{
			return;
		}
		Vector3 offset = -panel.cachedTransform.InverseTransformPoint(target.position);
		UIScrollView scrollView = panel.GetComponent<UIScrollView>();
		if (scrollView != null)
		{
			if (!scrollView.canMoveHorizontally) offset.x = panel.cachedTransform.localPosition.x;
			if (!scrollView.canMoveVertically) offset.y = panel.cachedTransform.localPosition.y;
		}
		SpringPanel.Begin(panel.cachedGameObject, offset, springStrength);
		OnCentered(target);
	}

	protected virtual void OnCentered(Transform target)
	{
		UIItemActivity activity = target.GetComponent<UIItemActivity>();
		if (onModified != null && activity != null)
		{
			onModified(activity);
		}
		ItemStarZhen starZhen = target.GetComponent<ItemStarZhen>();
		if (onModifiedStarZhen != null && starZhen != null)
		{
			onModifiedStarZhen(starZhen);
		}
	}
}
