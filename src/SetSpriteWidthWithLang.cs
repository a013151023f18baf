/*
 * Sets a UISprite's width from a six-entry per-language array, indexed by the current language
 * type. It is applied in Start and again after the first frame ends.
 */
using UnityEngine;

public class SetSpriteWidthWithLang : MonoBehaviour 
{
	public UISprite sprite;
	public int[] widths;

	void Reset()
	{
		sprite = GetComponent<UISprite>();
		widths = new int[6];
		for (int i = 0; i < widths.Length; i++)
		{
			widths[i] = sprite.width;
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
		if(widths != null && widths.Length == length)
		{
			sprite.width = widths[index] ;
		}
	}
}
