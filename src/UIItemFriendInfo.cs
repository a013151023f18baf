/*
 * Lays out a list of text entries under a template label and a separator line and returns the
 * height used. For each entry, CreateUILabel wraps the text to the line width, clones the template
 * and places the clone. SetText keeps the largest height, moves the line below it and destroys the
 * template.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItemFriendInfo : MonoBehaviour 
{
    public UISprite line;
    public UILabel label;

    void Awake()
    {
        label.text = string.Empty;
    }

	public int SetText(ItemFriendInfo ifi, bool isCut)
    {
        int maxY = 0;
        foreach (var item in ifi.listInfo)
        {
            // Each entry is measured on its own and only the tallest counts, since every clone
            // sits at local y 0.
            int y = CreateUILabel(item.Text, isCut, item.XPos);
            if (y > maxY)
            {
                maxY = y;
            }
        }
        // With maxY 60 and fontSize 20: -60 - (20 / -2) gives y = -50.
        line.transform.localPosition = new Vector3(0, -maxY - label.fontSize / -2, 0);
        Destroy(label.gameObject);
        return maxY;
    }

    private int CreateUILabel(string text, bool isCut, int x = 0)
    {
        // Wrap width is the line width less 20, minus the entry's x offset.
        int width = line.width - 20 - x;
        SetLabelStyle(label, width);
        string summary = string.Empty;
        // WrapText reads the static NGUIText state, so SetLabelStyle must run first.
        NGUIText.WrapText(text, out summary);

        if (isCut)
        {
            // With isCut set, only the first wrapped line is kept.
            int index = summary.IndexOf('\n');
            if (index != -1)
            {
                summary = summary.Substring(0, index);
            }
        }

        UILabel l = Instantiate(label) as UILabel;
        l.text = summary;
        l.transform.parent = transform;
        // An x of 0 is placed at 10 instead.
        l.transform.localPosition = new Vector3(x != 0 ? x : 10,0, 0);
        l.transform.localScale = Vector3.one;

        int count = summary.Split(new[] { '\n' }).Length;
        int startY = label.fontSize / -2;

        // With fontSize 20 and two lines, startY is -10 and y is -50, and the method returns |-50
        // + -10| = 60.
        int y = startY - label.fontSize * count;
        line.transform.localPosition = new Vector3(0, y, 0);

        return Mathf.Abs(y + startY);
    }

    private void SetLabelStyle(UILabel label, int width)
    {
        NGUIText.fontSize = label.fontSize;
        NGUIText.finalSize = label.fontSize;
        NGUIText.dynamicFont = label.trueTypeFont;
        NGUIText.fontStyle = label.fontStyle;
        NGUIText.alignment = label.alignment;
        NGUIText.spacingX = label.spacingX;
        NGUIText.finalSpacingX = label.spacingX;
        NGUIText.rectWidth = width;
        NGUIText.useSymbols = true;
    }
}

/// <summary>
/// Holds the entries that SetText lays out. Each entry pairs an x offset with its text.
/// </summary>
public class ItemFriendInfo
{
    public List<ItemFInfo> listInfo = new List<ItemFInfo>();


    public struct ItemFInfo
    {
        public int _xPos;
        public string _text;

        public ItemFInfo(int xPos, string text)
        {
            _xPos = xPos;
            _text = text;
        }

        public int XPos { get { return _xPos; } }
        public string Text { get { return _text; } }

    }
}
