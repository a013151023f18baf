/*
 * Sets a UILabel's spacing from six-entry per-language arrays, indexed by the current language
 * type. Reset fills every entry with the label's current spacing. The spacing is applied in Start
 * and again once the first frame has ended.
 */
using UnityEngine;

public class SetLableSpacingWithLang : MonoBehaviour 
{
	public UILabel label;
	public int[] labelSpacingX;
	public int[] labelSpacingY;

	void Reset()
	{
		label = GetComponent<UILabel>();
		labelSpacingX = new int[6];
		labelSpacingY = new int[6];
		for (int i = 0; i < labelSpacingX.Length; i++)
		{
			labelSpacingX[i] = label.spacingX;
			labelSpacingY[i] = label.spacingY;
		}
	}

	void Awake()
	{
		this.StartWaitForEndOfFrame(()=>
         {
	    	SetSpacing();
         });
	}

	void Start()
	{
		SetSpacing();
	}

	void SetSpacing()
	{
		int index = (int)InitGame.instance.LanguageType;
		int length = 6;
		// An array of any other length is ignored, and the label keeps its spacing on that axis.
		if(labelSpacingX != null && labelSpacingX.Length == length)
		{
			label.spacingX = labelSpacingX[index] ;
		}
		if(labelSpacingY != null && labelSpacingY.Length == length)
		{
			label.spacingY = labelSpacingY[index];
		}
	}
}
