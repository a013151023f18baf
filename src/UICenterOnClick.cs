using UnityEngine;

/// <summary>
/// When an element with BoxCollider gets clicked, CenterOnChild script on the parent will center the content.
/// It's setup this way to ensure that the centering-on-child functionality is still available, and the scroll
/// view still works even if the viewable area is clickable.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class UICenterOnClick : MonoBehaviour
{
	void OnClick ()
	{
		UICenterOnChild centerOnChild = NGUITools.FindInParents<UICenterOnChild>(gameObject);
		UIPanel parentPanel = NGUITools.FindInParents<UIPanel>(gameObject);

		// A found UICenterOnChild takes priority; if it is disabled, the click does nothing.
		if (centerOnChild != null)
		{
			if (centerOnChild.enabled)
			{
				centerOnChild.CenterOn(transform);
			}
		}
		else if (parentPanel != null && parentPanel.clipping != UIDrawCall.Clipping.None)
		{
			UIScrollView ScrollView = parentPanel.GetComponent<UIScrollView>();

			// Negating the item's position in panel space gives the panel offset that brings the
			// item to the panel origin.
			Vector3 constrain = -parentPanel.cachedTransform.InverseTransformPoint(transform.position);

			// Locked axes keep the panel's current offset, so only movable axes spring.
			if (!ScrollView.canMoveHorizontally) constrain.x = parentPanel.cachedTransform.localPosition.x;
			if (!ScrollView.canMoveVertically) constrain.y = parentPanel.cachedTransform.localPosition.y;

			SpringPanel.Begin(parentPanel.cachedGameObject, constrain, 6f);
		}
	}
}
