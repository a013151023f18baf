// Replaces NGUI's widgets and panels (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel, UIAtlas, UIFont, UIDrawCall): they keep the values they are given; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }
	public abstract float alpha { get; set; }

	/// <summary>The nearest widget or panel above this one.</summary>
	public UIRect parent { get { return transform.parent != null ? NGUITools.FindInParents<UIRect>(transform.parent.gameObject) : null; } }

	/// <summary>An edge's anchor: its distance in pixels from the edge it follows (kept, not applied).</summary>
	public class AnchorPoint { public int absolute; }

	public AnchorPoint topAnchor = new AnchorPoint();
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	/// <summary>Nothing is drawn, so no widget has a draw call (not serialized, as in NGUI: a placeholder makes no child for it).</summary>
	[System.NonSerialized] public UIDrawCall drawCall;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

	/// <summary>The widget's alpha times the alpha of the panels above it.</summary>
	public float finalAlpha
	{
		get
		{
			float a = alpha;
			for (Transform t = transform; t != null; t = t.parent)
			{
				UIPanel p = NGUITools.Find<UIPanel>(t.gameObject);
				if (p != null) a *= p.alpha;
			}
			return a;
		}
	}

	public int depth { get { return mDepth; } set { mDepth = value; } }
	public virtual int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
	public virtual int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public Vector2 localSize { get { return new Vector2(width, height); } }
	public Vector2 relativeSize { get { return localSize; } }

	/// <summary>Where the pivot sits across the widget: x from the left edge, y from the bottom edge (0, 0.5 or 1).</summary>
	public Vector2 pivotFraction
	{
		get
		{
			int i = (int)mPivot;
			return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
		}
	}

	/// <summary>The top-left corner relative to the pivot, as a fraction of the size (x to the left is negative).</summary>
	public Vector2 pivotOffset { get { Vector2 f = pivotFraction; return new Vector2(-f.x, 1f - f.y); } }

	public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(gameObject); } }
	public Camera anchorCamera { get { return UICamera.currentCamera; } }

	public void SetDimensions (int w, int h) { width = w; height = h; }

	public virtual void MakePixelPerfect () { }

	/// <summary>The widget's rectangle in its own space.</summary>
	public Bounds CalculateBounds ()
	{
		Vector2 f = pivotFraction;
		Vector3 min = new Vector3(-f.x * width, -f.y * height, 0f);
		Bounds b = new Bounds(min, Vector3.zero);
		b.Encapsulate(min + new Vector3(width, height, 0f));
		return b;
	}

	/// <summary>Fills the geometry of the widget (nothing for a plain widget).</summary>
	public virtual void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = string.Empty;
	[SerializeField] int mFontSize = 20;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;

	public UIFont bitmapFont;
	public Font trueTypeFont;
	public FontStyle fontStyle = FontStyle.Normal;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public int spacingX = 0;
	public int spacingY = 0;
	public int maxLineCount = 0;
	public bool applyGradient = false;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; Resize(); }
	}

	public int fontSize { get { return mFontSize; } set { mFontSize = value; Resize(); } }
	public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; Resize(); } }

	/// <summary>The text as it is printed: wrapped to the width unless the label grows freely.</summary>
	public string processedText
	{
		get
		{
			if (mOverflow == Overflow.ResizeFreely) return mText;
			UpdateNGUIText();
			string s;
			NGUIText.WrapText(mText, out s);
			return s;
		}
	}

	protected void Start () { Resize(); }

	/// <summary>A label that grows with its text takes the size of the printed text.</summary>
	void Resize ()
	{
		if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
		UpdateNGUIText();
		string s = mText;
		if (mOverflow == Overflow.ResizeHeight) NGUIText.WrapText(mText, out s);
		string[] lines = s.Split('\n');
		if (mOverflow == Overflow.ResizeFreely)
		{
			float w = 0f;
			foreach (string line in lines) w = Mathf.Max(w, NGUIText.CalculateWidth(line));
			mWidth = Mathf.Max(2, Mathf.RoundToInt(w));
		}
		mHeight = Mathf.Max(2, lines.Length * (mFontSize + spacingY) - spacingY);
	}

	public void UpdateNGUIText ()
	{
		NGUIText.fontSize = mFontSize;
		NGUIText.finalSize = mFontSize;
		NGUIText.dynamicFont = trueTypeFont;
		NGUIText.fontStyle = fontStyle;
		NGUIText.alignment = alignment;
		NGUIText.spacingX = spacingX;
		NGUIText.finalSpacingX = spacingX;
		NGUIText.spacingY = spacingY;
		NGUIText.rectWidth = mWidth;
		NGUIText.maxLines = maxLineCount;
	}

	/// <summary>Moves the printed vertices from start on so that the text sits on the pivot; gives the offset.</summary>
	public Vector2 ApplyOffset (BetterList<Vector3> verts, int start)
	{
		Vector2 f = pivotFraction;
		Vector2 po = new Vector2(-f.x * mWidth, (1f - f.y) * mHeight);
		for (int i = start; i < verts.size; ++i)
		{
			verts.buffer[i].x += po.x;
			verts.buffer[i].y += po.y;
		}
		return po;
	}

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		int start = verts.size;
		UpdateNGUIText();
		Color c = color;
		c.a = finalAlpha;
		NGUIText.tint = c;
		NGUIText.Print(processedText, verts, uvs, cols);
		ApplyOffset(verts, start);
	}
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

	/// <summary>An atlas asset, not a part of the sprite: a placeholder's sprite makes no child for it.</summary>
	[System.NonSerialized] public UIAtlas atlas;
	public string spriteName = "";
	public Type type = Type.Simple;
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Material material;
	public Shader shader;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

	/// <summary>Takes the size of its texture.</summary>
	public override void MakePixelPerfect ()
	{
		if (mainTexture != null) SetDimensions(mainTexture.width, mainTexture.height);
	}
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	public int depth = 0;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	/// <summary>Centre (x, y) and size (z, w) of the clipped area in the panel's space.</summary>
	public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);
	public Vector2 clipOffset = Vector2.zero;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}

	/// <summary>How far content spanning min..max must move to fill the clip area: content smaller than the area keeps to its top left.</summary>
	public Vector3 CalculateConstrainOffset (Vector3 min, Vector3 max)
	{
		Vector4 clip = finalClipRegion;
		float x = Constrain(min.x, max.x, clip.x - clip.z * 0.5f, clip.x + clip.z * 0.5f, true);
		float y = Constrain(min.y, max.y, clip.y - clip.w * 0.5f, clip.y + clip.w * 0.5f, false);
		return new Vector3(x, y, 0f);
	}

	static float Constrain (float cMin, float cMax, float vMin, float vMax, bool toMin)
	{
		if (cMax - cMin < vMax - vMin) return toMin ? vMin - cMin : vMax - cMax;
		if (cMin > vMin) return vMin - cMin;
		if (cMax < vMax) return vMax - cMax;
		return 0f;
	}

	public Vector2 GetViewSize ()
	{
		if (clipping != UIDrawCall.Clipping.None) return new Vector2(baseClipRegion.z, baseClipRegion.w);
		return new Vector2(Screen.width, Screen.height);
	}
}

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
	public int renderQueue = 3000;
}

public class UIAtlas : MonoBehaviour { }

public class UIFont : MonoBehaviour
{
	public Material material;
	public Font dynamicFont;
	public bool premultipliedAlphaShader;
	public bool packedFontShader;
}
