/*
 * Makes this object's scale uniform without changing how its children look. It uses the y scale
 * for a vertical panel and the x scale otherwise. It runs 0.1 s after Start, and in LateUpdate
 * whenever needReposition is set, then disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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
        Transform parent = base.transform.parent;
        List<Transform> children = new List<Transform>();
        Transform child = null;
        int i;
        int count;
        for (i = 0, count = base.transform.childCount; i < count; i++)
        {
            // Index 0 is used every time because detaching a child shifts the others down.
            // Assigning parent keeps each child's world transform.
            child = base.transform.GetChild(0);
            child.parent = null;
            children.Add(child);
        }
        base.transform.parent = null;
        Vector3 scale = base.transform.localScale;
        // For example, a vertical panel scaled (1, 0.96, 1) becomes (0.96, 0.96, 0.96). Children
        // are reattached afterwards, so their local scales absorb the change.
        scale.y = scale.z = scale.x = (this.direction != ScrollDirection.vertical) ? scale.x : scale.y;
        base.transform.localScale = scale;
        foreach (Transform detached in children)
        {
            detached.parent = base.transform;
        }
        base.transform.parent = parent;
        // Disabling stops LateUpdate, so later needReposition requests wait until the component is
        // enabled again.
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
