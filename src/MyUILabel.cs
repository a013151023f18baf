using UnityEngine;

/// <summary>
/// Very simple animated label that has a image and text with effectstyle
/// </summary>
public class MyUILabel : UILabel
{
    private MyColorKey m_ColorKey;
    void Start()
    {
        base.Start();
        // ApplyBeautifulColor repeats this lookup in case this is still unset when OnFill runs.
        m_ColorKey = GetComponent<MyColorKey>();
    }

    bool isValid { get { return bitmapFont != null; } }

    /// <summary>
    /// Virtual functions are always overridden to prevent them from being stripped by the iOS linker.
    /// </summary>

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        if (!isValid) return;

        int offset = verts.size;

        Color col = color;
        col.a = finalAlpha;

        if (bitmapFont != null && bitmapFont.premultipliedAlphaShader) col = NGUITools.ApplyPMA(col);

        string text = processedText;
        int start = verts.size;

        UpdateNGUIText();

        NGUIText.tint = col;
        NGUIText.Print(text, verts, uvs, cols);

        // Recolours the printed glyphs before shadows copy them, so the gradient ends up on the
        // top layer.
        ApplyBeautifulColor(verts, cols, start, verts.size);

        Vector2 effectOffset = ApplyOffset(verts, start);

        // Effects only work when the font is not packed
        if (bitmapFont != null && bitmapFont.packedFontShader) return;

        // Apply an effect if one was requested
        if (effectStyle != Effect.None)
        {
            // Outline runs three more passes, each on the copies made by the previous one, giving
            // four offset layers under the text.
            int end = verts.size;

            effectOffset.x = effectDistance.x;
            effectOffset.y = effectDistance.y;
            ApplyShadow(verts, uvs, cols, offset, end, effectOffset.x, -effectOffset.y);

            if (effectStyle == Effect.Outline)
            {
                offset = end;
                end = verts.size;
                ApplyShadow(verts, uvs, cols, offset, end, -effectOffset.x, effectOffset.y);

                offset = end;
                end = verts.size;
                ApplyShadow(verts, uvs, cols, offset, end, effectOffset.x, effectOffset.y);

                offset = end;
                end = verts.size;
                ApplyShadow(verts, uvs, cols, offset, end, -effectOffset.x, -effectOffset.y);
            }
        }
    }

    void ApplyShadow(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, int start, int end, float x, float y)
    {
        Color c = effectColor;
        c.a *= finalAlpha;
        Color32 col32 = (bitmapFont != null && bitmapFont.premultipliedAlphaShader) ? NGUITools.ApplyPMA(c) : c;

        for (int i = start; i < end; ++i)
        {
            // The copy keeps the original position and colour and is appended, so it draws after,
            // and over, the shadowed original.
            verts.Add(verts.buffer[i]);
            uvs.Add(uvs.buffer[i]);
            cols.Add(cols.buffer[i]);

            Vector3 v = verts.buffer[i];
            v.x += x;
            v.y += y;
            verts.buffer[i] = v;
            // The original vertices become the shadow: moved by (x, y) and filled with
            // effectColor.
            cols.buffer[i] = col32;

        }
    }

    /// <remarks>
    /// 每次Draw 一個字 會有四個頂點資訊存到 Verts[] 當中
    /// 切幾個三角型把四個頂點串起來 
    /// 通常順時針 TL, BL, BR, TR
    /// a-------d
    /// |      \|
    /// b-------c
    /// 左上角 a左下角 b右下角 c右上角 d [0]
    /// 一個字有4個頂點 End Indexis = start + 4
    /// </remarks>
    private void ApplyBeautifulColor(BetterList<Vector3> verts, BetterList<Color32> cols, int start, int end)
    {
        if (m_ColorKey == null)
            m_ColorKey = GetComponent<MyColorKey>();

        if (m_ColorKey == null)
            return;

        // Steps one glyph (four vertices) at a time; the range must be a multiple of four.
        for (int i = start; i < end; i += 4)
        {
            float xBL = verts.buffer[i].x;
            float xBR = verts.buffer[i + 2].x;
            Color BLcolor = m_ColorKey.GetColor(xBL);
            Color BRcolor = m_ColorKey.GetColor(xBR);

            // Vertices 0 and 1 take the colour at vertex 0's x and vertices 2 and 3 the colour at
            // vertex 2's x, blending left to right.
            cols.buffer[i] = (Color32)BLcolor;
            cols.buffer[i + 1] = (Color32)BLcolor;
            cols.buffer[i + 2] = (Color32)BRcolor;
            cols.buffer[i + 3] = (Color32)BRcolor;
        }
    }
}
