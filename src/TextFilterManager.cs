/*
 * A lazily created singleton that loads the filter list from Config/textfilter the first time
 * Instance is read. HasFilteredText then reports whether any entry occurs anywhere in a given
 * string.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 文本过滤器
/// </summary>
public class TextFilterManager
{
    private static TextFilterManager mInstance;
    private List<string> listText = new List<string>();
    private TextFilterManager()
    {
        LoadConfig();
    }
    public static TextFilterManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new TextFilterManager();
            }
            return mInstance;
        }
    }
    private void LoadConfig()
    {
        string str = GlobalConfigTable.Instance.loadConfig("Config/textfilter");
        string[] tempStr = str.Split('\n');
        if (tempStr.Length <= 0) return;
        // Keeps every piece of the split except the last. For example, "a\nb\n" keeps "a" and "b",
        // while "a\nb" keeps only "a".
        for (int i = 0; i < tempStr.Length - 1; i++)
        {
            listText.Add(tempStr[i]);
        }
    }
    /// <summary>
    /// 是否有过滤的文本
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool HasFilteredText(string value)
    {
        bool hasText = false;
        foreach (string tempStr in listText)
        {
            // The loop checks the whole list without stopping at the first match. string.Contains
            // compares ordinally, so matching is case-sensitive.
            if (value.Contains(tempStr)) hasText = true;
        }
        return hasText;
    }
}
