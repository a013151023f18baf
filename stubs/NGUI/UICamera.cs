// Replaces NGUI's event system (UICamera, UIEventListener, UIEventTrigger, UIButton, UIButtonScale): the host's input reaches objects as NGUI's messages.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the messages NGUI's camera sends when the player touches an object: OnPress, OnSelect, OnClick,
/// OnDrag, OnSubmit, to every behaviour of the object. The host calls Click, Press, Drag, Submit and Type.
/// </summary>
public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;
	public static GameObject selectedObject;
	static GameObject mLastClick;
	static float mLastClickTime;

	void Awake () { if (currentCamera == null) currentCamera = GetComponent<Camera>(); }

	public static void Notify (GameObject go, string funcName, object obj)
	{
		if (!NGUITools.GetActive(go)) return;
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>A disabled button takes no touch at all, as its collider is off.</summary>
	static bool CanTouch (GameObject go)
	{
		if (!NGUITools.GetActive(go)) return false;
		// as Unity's raycast finds no object whose collider is turned off
		if (System.Array.Exists(go.GetComponents<Component>(), c => c is Collider && !((Collider)c).enabled)) return false;
		UIButton button = NGUITools.Find<UIButton>(go);
		return button == null || button.isColliderEnabled;
	}

	/// <summary>Moves the selection to go: OnSelect(false) to the previous object, OnSelect(true) to go.</summary>
	static void Select (GameObject go)
	{
		if (selectedObject == go) return;
		GameObject old = selectedObject;
		selectedObject = go;
		if (old != null) Notify(old, "OnSelect", false);
		if (go != null) Notify(go, "OnSelect", true);
	}

	public static void Press (GameObject go, bool pressed)
	{
		if (!CanTouch(go)) return;
		if (pressed) Select(go);
		Notify(go, "OnPress", pressed);
	}

	/// <summary>A touch that goes down and up on go without moving; a second one within 0.25 s is also a double click.</summary>
	public static void Click (GameObject go)
	{
		if (!CanTouch(go)) return;
		Press(go, true);
		Press(go, false);
		Notify(go, "OnClick", null);
		bool twice = mLastClick == go && Time.time - mLastClickTime < 0.25f;
		if (twice) Notify(go, "OnDoubleClick", null);
		mLastClick = twice ? null : go;
		mLastClickTime = Time.time;
	}

	/// <summary>The touch pressed on go moves by delta (screen pixels); the host presses and releases it around its moves.</summary>
	public static void Drag (GameObject go, Vector2 delta)
	{
		if (!CanTouch(go)) return;
		Notify(go, "OnDrag", delta);
	}

	/// <summary>The return key on go.</summary>
	public static void Submit (GameObject go)
	{
		if (!CanTouch(go)) return;
		Select(go);
		Notify(go, "OnSubmit", null);
	}

	/// <summary>Typing text into the input field on go (the field's text is replaced, up to its character limit).</summary>
	public static void Type (GameObject go, string text)
	{
		UIInput input = go != null ? go.GetComponent<UIInput>() : null;
		if (input == null || !CanTouch(go)) return;
		UIInput.selection = input;
		if (input.characterLimit > 0 && text.Length > input.characterLimit) text = text.Substring(0, input.characterLimit);
		input.value = text;
	}
}

/// <summary>Forwards the messages an object receives to delegates.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void VectorDelegate (GameObject go, Vector2 delta);

	public object parameter;

	public VoidDelegate onClick;
	public VoidDelegate onDoubleClick;
	public VoidDelegate onSubmit;
	public BoolDelegate onHover;
	public BoolDelegate onPress;
	public BoolDelegate onSelect;
	public VectorDelegate onDrag;

	void OnClick () { if (onClick != null) onClick(gameObject); }
	void OnDoubleClick () { if (onDoubleClick != null) onDoubleClick(gameObject); }
	void OnSubmit () { if (onSubmit != null) onSubmit(gameObject); }
	void OnHover (bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
	void OnPress (bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnSelect (bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	void OnDrag (Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>Runs its EventDelegates when the object is clicked, pressed or released.</summary>
public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnPress (bool pressed)
	{
		current = this;
		EventDelegate.Execute(pressed ? onPress : onRelease);
		current = null;
	}

	void OnClick ()
	{
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}

/// <summary>
/// A button: runs onClick when clicked while enabled; shows its state on the sprite of tweenTarget
/// (normal, pressed or disabled sprite; the colours are kept for the callers).
/// </summary>
public class UIButton : UIWidgetContainer
{
	public static UIButton current;

	public GameObject tweenTarget;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public Color defaultColor = Color.white;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] bool mColliderEnabled = true;

	/// <summary>Whether touches reach the object (NGUI turns its collider off).</summary>
	public bool isColliderEnabled { get { return mColliderEnabled; } }

	public bool isEnabled
	{
		get { return enabled && mColliderEnabled; }
		set
		{
			mColliderEnabled = value;
			SetState(value ? normalSprite : disabledSprite);
		}
	}

	void SetState (string sprite)
	{
		UISprite s = NGUITools.Find<UISprite>(tweenTarget != null ? tweenTarget : gameObject);
		if (s != null && !string.IsNullOrEmpty(sprite)) s.spriteName = sprite;
	}

	void OnPress (bool isPressed)
	{
		if (isEnabled) SetState(isPressed ? pressedSprite : normalSprite);
	}

	void OnClick ()
	{
		if (current != null || !isEnabled) return;
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}

/// <summary>Grows its target while pressed (nothing is drawn here, so it only keeps its settings).</summary>
public class UIButtonScale : MonoBehaviour { }
