// Replaces NGUI's input controls (UIInput, UIToggle, UIProgressBar, UISlider, UIScrollBar): a changed value raises the control's onChange.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A text field; its label shows the value, or defaultText while empty.</summary>
public class UIInput : MonoBehaviour
{
	public static UIInput current;
	static UIInput mSelection;

	public UILabel label;
	public string defaultText = string.Empty;
	public int characterLimit = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	[SerializeField] string mValue = string.Empty;

	void Awake () { if (label == null) label = GetComponentInChildren<UILabel>(); }

	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? string.Empty;
			if (mValue == value) return;
			mValue = value;
			if (label != null) label.text = mValue.Length > 0 ? mValue : defaultText;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	public static UIInput selection
	{
		get { return mSelection; }
		set
		{
			if (mSelection == value) return;
			UIInput old = mSelection;
			mSelection = value;
			if (old != null) UICamera.Notify(old.gameObject, "OnSelect", false);
			if (value != null) UICamera.Notify(value.gameObject, "OnSelect", true);
		}
	}

	public bool isSelected
	{
		get { return mSelection == this; }
		set { if (value) selection = this; else if (mSelection == this) selection = null; }
	}

	void OnSelect (bool selected) { if (selected) mSelection = this; else if (mSelection == this) mSelection = null; }

	void OnSubmit ()
	{
		current = this;
		EventDelegate.Execute(onSubmit);
		current = null;
	}
}

/// <summary>A check box; toggles of one group (group != 0) are exclusive.</summary>
public class UIToggle : MonoBehaviour
{
	public static BetterList<UIToggle> list = new BetterList<UIToggle>();
	public static UIToggle current;

	public int group = 0;
	public UIWidget activeSprite;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mValue = false;

	void OnEnable () { list.Add(this); }
	void OnDisable () { list.RemoveAt(System.Array.IndexOf(list.buffer, this, 0, list.size)); }

	public bool value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			if (value && group != 0)
			{
				for (int i = 0; i < list.size; ++i)
				{
					UIToggle other = list[i];
					if (other != this && other.group == group) other.value = false;
				}
			}
			mValue = value;
			if (activeSprite != null) activeSprite.alpha = value ? 1f : 0f;
			UIToggle previous = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = previous;
		}
	}

	/// <summary>A click turns a toggle over; one of a group only turns on.</summary>
	void OnClick () { if (enabled) value = group != 0 ? true : !value; }
}

/// <summary>A bar showing a value from 0 to 1.</summary>
public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			value = Mathf.Clamp01(value);
			if (mValue == value) return;
			mValue = value;
			UISprite sprite = foregroundWidget as UISprite;
			if (sprite != null && sprite.type == UISprite.Type.Filled) sprite.fillAmount = value;
			UIProgressBar previous = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = previous;
		}
	}
}

/// <summary>A progress bar the player drags: dragging by delta moves the value by delta over the bar's length.</summary>
public class UISlider : UIProgressBar
{
	public bool vertical = false;

	void OnDrag (Vector2 delta)
	{
		if (!enabled || foregroundWidget == null) return;
		float length = vertical ? foregroundWidget.height : foregroundWidget.width;
		value += (vertical ? delta.y : delta.x) / Mathf.Max(length, 1f);
	}
}

/// <summary>The scroll bar of a scroll view: 0 shows the start of the content, 1 its end.</summary>
public class UIScrollBar : UISlider { }

/// <summary>The tooltip shown by UITooltip.ShowText (hidden for an empty text).</summary>
public class UITooltip : MonoBehaviour
{
	static UITooltip mInstance;
	public UILabel text;

	void Awake () { mInstance = this; }

	public static void ShowText (string tooltipText)
	{
		if (mInstance == null || mInstance.text == null) return;
		mInstance.text.text = tooltipText;
		mInstance.gameObject.SetActive(!string.IsNullOrEmpty(tooltipText));
	}
}

/// <summary>Stretches a widget over the screen (nothing is drawn here; the settings are kept).</summary>
public class UIStretch : MonoBehaviour
{
	public bool ScaleOnWidth = false;
}

/// <summary>Plays a sprite's frames (the atlas holds no frames here, so only enabled is kept).</summary>
public class UISpriteAnimation : MonoBehaviour { }
