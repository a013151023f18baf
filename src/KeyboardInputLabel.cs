/*
 * Opens the touch-screen keyboard when the attached object is released. Update then copies the
 * finished text into mTextLabel once, cut to mMaxLength when that is positive. WidgetToScrnRect is
 * a separate static helper that turns a widget's bounds into a screen rectangle measured from the
 * top-left.
 */
using UnityEngine;

public class KeyboardInputLabel : MonoBehaviour {

	public bool mHastext = true;
	public UILabel mTextLabel;
	public GameObject MoveTarget;
	public int mMaxLength;

	private Vector3 mOrgPos;
	public Vector3 mUpPos;
	
	bool mbSet;
	
	TouchScreenKeyboard keyboard;
	
	bool isClickDone = false;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnPress(bool bPress)
	{
		// Release, not press, opens the keyboard; any previous keyboard is deactivated first, and
		// the current label text is preloaded only when mHastext is set.
		if (!bPress)
		{
			if (keyboard != null)
				keyboard.active = false;
			keyboard = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default);
			if (mHastext)
				keyboard.text = mTextLabel.text;
			else
				keyboard.text = "";
			isClickDone = false;
		}
	}
	
	public static Rect WidgetToScrnRect(UIWidget w)
	{
		if (w != null && w.panel != null)
		{
			Vector2 size = w.relativeSize;
			Vector2 offset = Vector2.Scale(w.pivotOffset, size);
			
			Vector2 v0 = offset;
			offset.x += size.x;
			offset.y -= size.y;
			
			Transform wt = w.cachedTransform;
			Vector3 p0 = wt.TransformPoint(offset);
			Vector3 p1 = wt.TransformPoint(v0);
			
			Vector3 ps0 = w.anchorCamera.WorldToScreenPoint(p0);
			Vector3 ps1 = w.anchorCamera.WorldToScreenPoint(p1);
			
			// Screen y is flipped so the rectangle's y counts from the top of the screen; ps1 is
			// the pivot-offset corner and ps0 the opposite one.
			return new Rect(ps1.x, Screen.height - ps1.y, ps0.x - ps1.x, ps1.y - ps0.y);
		}
		return new Rect(0f, 0f, 0f, 0f);
	}
	
    string ResitictTextLength(string szText, int maxLen)
    {
        // Characters above code 128 count as 3 and all others as 1; the text stops before any
        // character that would pass maxLen. With maxLen 5, "ab" followed by two such characters
        // gives lengths 1, 2, 5, so the loop stops at equality and 3 characters are kept.
        int len = 0;
        int count = 0;
        foreach (char c in szText)
        {
            if (c > 128) // 非ASCII字符按3个长度计算
            {
                len += 3;
            }
            else
            {
                len++;
            }
            count++;
            if (len > maxLen)
            {
                count--;
                break;
            }
            if (len == maxLen)
                break;
        }

        string ret = szText.Substring(0, count);
        return ret;
    }

	
	void OnDisable()
	{
		if (MoveTarget != null && mbSet)
		{
			MoveTarget.transform.localPosition = mOrgPos;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// isClickDone makes the finished text be taken only once per opened keyboard.
		if (keyboard != null && keyboard.done && !isClickDone)
		{
			isClickDone = true;
			keyboard.active = false;
			string szInput = keyboard.text;
            if (mMaxLength > 0)
            {
                szInput = ResitictTextLength(szInput, mMaxLength);
            }
			
			mTextLabel.text = szInput;
			keyboard = null;
		}
	}
}
