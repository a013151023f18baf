// Replaces NGUI's NGUITools and NGUIText: hierarchy helpers, and text measured with a fixed-advance font (half the size for Latin, the full size for other characters).
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume
	{
		get { return PlayerPrefs.GetFloat("Sound", 1f); }
		set { PlayerPrefs.SetFloat("Sound", value); }
	}

	/// <summary>An instance of prefab under parent, at the parent's origin with unit scale.</summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		Attach(parent, go);
		return go;
	}

	static void Attach (GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	/// <summary>A new child holding a widget drawn above every widget of go.</summary>
	public static T AddWidget<T> (GameObject go) where T : UIWidget
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) depth = Mathf.Max(depth, w.depth);
		GameObject child = new GameObject(typeof(T).Name);
		Attach(go, child);
		T widget = child.AddComponent<T>();
		widget.depth = depth + 1;
		return widget;
	}

	public static UISprite AddSprite (GameObject go, UIAtlas atlas, string spriteName)
	{
		UISprite sprite = AddWidget<UISprite>(go);
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		return sprite;
	}

	public static void SetActive (GameObject go, bool state) { if (go != null) go.SetActive(state); }

	public static void SetActiveSelf (GameObject go, bool state) { if (go.activeSelf != state) go.SetActive(state); }

	public static bool GetActive (GameObject go) { return go != null && go.activeInHierarchy; }

	/// <summary>The first T on go or on one of its parents (none is added to a placeholder).</summary>
	public static T FindInParents<T> (GameObject go) where T : Component
	{
		return go != null ? go.GetComponentInParent<T>() : null;
	}

	/// <summary>The T that go holds, if any (GetComponent would add one to a placeholder).</summary>
	public static T Find<T> (GameObject go) where T : Component
	{
		T[] all = go.GetComponents<T>();
		return all.Length > 0 ? all[0] : null;
	}

	public static void DestroyImmediate (Object obj) { if (obj != null) Object.DestroyImmediate(obj); }

	/// <summary>The colour with its alpha multiplied into red, green and blue.</summary>
	public static Color ApplyPMA (Color c)
	{
		c.r *= c.a;
		c.g *= c.a;
		c.b *= c.a;
		return c;
	}
}

/// <summary>The style a label asks of its font (the engine stand-in has no fonts to style).</summary>
public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }

	public static int fontSize = 16;
	public static float finalSize = 16f;
	public static Font dynamicFont;
	public static FontStyle fontStyle = FontStyle.Normal;
	public static Alignment alignment = Alignment.Left;
	public static float spacingX = 0f;
	public static float finalSpacingX = 0f;
	public static float spacingY = 0f;
	public static int rectWidth = 1000000;
	public static int maxLines = 0;
	public static bool useSymbols = false;
	public static Color tint = Color.white;

	static float Advance (char c) { return (c < 0x2E80 ? finalSize * 0.5f : finalSize) + finalSpacingX; }

	/// <summary>Characters of a [rrggbb] or [-] colour tag are not printed.</summary>
	static int SkipTag (string text, int i)
	{
		if (text[i] != '[') return 0;
		int end = text.IndexOf(']', i);
		if (end == i + 2 && text[i + 1] == '-') return 3;
		if (end == i + 7) return 8;
		return 0;
	}

	public static float CalculateWidth (string text)
	{
		float w = 0f;
		for (int i = 0; i < text.Length; ++i)
		{
			int skip = SkipTag(text, i);
			if (skip > 0) { i += skip - 1; continue; }
			w += Advance(text[i]);
		}
		return w;
	}

	/// <summary>Breaks text into lines no wider than rectWidth; false if more lines than maxLines were needed.</summary>
	public static bool WrapText (string text, out string finalText)
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		float x = 0f;
		int lines = 1;
		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			int skip = SkipTag(text, i);
			if (skip > 0)
			{
				sb.Append(text, i, skip);
				i += skip - 1;
				continue;
			}
			if (c == '\n') { x = 0f; ++lines; sb.Append(c); continue; }
			float a = Advance(c);
			if (x > 0f && x + a > rectWidth)
			{
				sb.Append('\n');
				x = 0f;
				++lines;
			}
			sb.Append(c);
			x += a;
		}
		finalText = sb.ToString();
		return maxLines <= 0 || lines <= maxLines;
	}

	/// <summary>One quad (bottom-left, top-left, top-right, bottom-right) per printed character, lines going down from y = 0.</summary>
	public static void Print (string text, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		float x = 0f, y = 0f;
		Color32 c = tint;
		for (int i = 0; i < text.Length; ++i)
		{
			int skip = SkipTag(text, i);
			if (skip > 0) { i += skip - 1; continue; }
			char ch = text[i];
			if (ch == '\n') { x = 0f; y -= finalSize + spacingY; continue; }
			float a = Advance(ch);
			verts.Add(new Vector3(x, y - finalSize));
			verts.Add(new Vector3(x, y));
			verts.Add(new Vector3(x + a, y));
			verts.Add(new Vector3(x + a, y - finalSize));
			for (int k = 0; k < 4; ++k)
			{
				uvs.Add(Vector2.zero);
				cols.Add(c);
			}
			x += a;
		}
	}
}
