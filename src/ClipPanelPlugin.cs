using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Evens out the transform scale once after start, or again when needReposition is set, then
/// disables itself.
/// </summary>
[ExecuteInEditMode]
public class ClipPanelPlugin : MonoBehaviour
{
    public bool needReposition;
    public ScrollDirection direction;

    public ClipPanelPlugin()
    {
    }

    private void Start()
    {
        base.StartCoroutine(this.startReset());
    }

    private void LateUpdate()
    {
        if (this.needReposition)
        {
            this.needReposition = false;
            this.resetPanel();
        }
    }

    private void resetPanel()
    {
        Transform transform = base.transform.parent;
        List<Transform> list = new List<Transform>();
        Transform transform2 = null;
        int num;
        int num2;
        for (num = 0, num2 = base.transform.childCount; num < num2; num++)
        {
            // Always takes child 0, because detaching shrinks the list; childCount is read once
            // before the loop.
            transform2 = base.transform.GetChild(0);
            transform2.parent = null;
            list.Add(transform2);
        }
        // Children and parent are detached first so setting a uniform scale does not rescale them;
        // they are then reattached in the same order.
        base.transform.parent = null;
        Vector3 vector = base.transform.localScale;
        // All axes copy y for vertical scrolling and x otherwise.
        vector.y = vector.z = vector.x = (this.direction != ScrollDirection.vertical) ? vector.x : vector.y;
        base.transform.localScale = vector;
        foreach (Transform transform3 in list)
        {
            transform3.parent = base.transform;
        }
        base.transform.parent = transform;
        base.enabled = false;
    }

    private IEnumerator startReset()
    {
        yield return new WaitForSeconds(0.1f);
        this.resetPanel();
    }

    public enum ScrollDirection
    {
        horizontal,
        vertical
    }
}
