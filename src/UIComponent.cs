/*
 * Carries a settable string identifier and an integer index for a UI object.
 */
using UnityEngine;

public class UIComponent : MonoBehaviour {
    /// <summary>
    /// 唯一标示符
    /// </summary>
    string mId = null;

    public string id
    {
        get { return mId; }
        set { mId = value; }
    }

    int mIndex;

    public int index
    {
        get { return mIndex; }
        set { mIndex = value; }
    }
}
