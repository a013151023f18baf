/*
 * Tab button that swaps its background between a normal and a pressed sprite. Awake captures both
 * names from btnPress, and SetActive writes the chosen one to the background and to OldName so the
 * press handling keeps it.
 */
using UnityEngine;

public class UIItemTab : MonoBehaviour
{
	public UIBtnPressed btnPress;
    public int index = -1;

    private string iconNormal;
    private string iconPress;

	void Awake()
	{
        iconNormal = btnPress.background.spriteName;
        iconPress = btnPress.pressName;
	}

    public void SetActive(bool flag)
    {
        if (flag)
        {
            btnPress.background.spriteName = iconPress;
            btnPress.OldName = iconPress;
        }
        else
        {
            btnPress.background.spriteName = iconNormal;
            btnPress.OldName = iconNormal;
        }
    }
}
