/*
 * Switches a tab-like button between selected and unselected looks. It toggles two icon sprites,
 * sets the label to white or grey, and turns an optional highlight sprite on or off.
 */
using UnityEngine;

public class SetButton : MonoBehaviour
{
	public UISprite selectIcon;
	public UISprite unselectIcon;
	public UILabel label;
	public UISprite selectSprite;
	public void setLabel(string text)
	{
		label.text = text;
	}
	public void setSelect(bool select,bool setSelectSprite = false)
	{
		// With setSelectSprite, the icons and the white label always keep their selected look, and
		// only the highlight follows select.
		if (setSelectSprite)
		{
			selectIcon.enabled = true;
			unselectIcon.enabled = false;
			// label and selectSprite may be null, but selectIcon and unselectIcon are used without
			// a check.
			if (label != null)
			{
				label.color = Color.white;
			}
			
			if (select)
			{
				if (null != selectSprite)
				{
					selectSprite.enabled = true;
				}
			}else
			{
				if (null != selectSprite)
				{
					selectSprite.enabled = false;
				}
			}
			return;
		}

		if (select)
		{
			selectIcon.enabled = true;
			unselectIcon.enabled = false;
			if (label != null)
			{
				label.color = Color.white;
			}
			if (null != selectSprite)
			{
				selectSprite.enabled = true;
			}
		}else
		{
			selectIcon.enabled = false;
			unselectIcon.enabled = true;
			if (label != null)
			{
				label.color = Color.grey;
			}
			if (null != selectSprite)
			{
				selectSprite.enabled = false;
			}
		}
	}
}
