/*
 * Adds a UIEventListener reference, captured in Reset before the base setup runs.
 */
using UnityEngine;
using Game2D;

public class CommonRoleShowCell : RoleShowCell
{
    public UIEventListener listener;

    protected virtual void Reset()
    {
        listener = GetComponent<UIEventListener>();

        base.Reset();
    }
}
