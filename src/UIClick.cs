/*
 * Holds click listeners and, on mouse up over this object's collider, calls them with a
 * MOUSE_CLICK event whose target is this game object.
 */
using UnityEngine;

public class UIClick : MonoBehaviour
{
    event ClickEvent clickDelegate;

    public void AddEventListener(ClickEvent deleg)
    {
        clickDelegate += deleg;
    }

    public void RemoveEventListener(ClickEvent deleg)
    {
        clickDelegate -= deleg;
    }

    void OnMouseUp()
    {
        if (clickDelegate != null)
        {
            clickDelegate(new UIEvent(UIEvent.MOUSE_CLICK, this.gameObject, null));
        }
        Debug.LogError("UIClick = "+gameObject.GetInstanceID());
    }
}
