/*
 * Keeps one lazily created key-to-text table filled from tab-separated text. Parse skips the first
 * line and blank lines and stores the first two columns of each remaining line. GetText returns
 * the stored text, or the key itself when it is absent.
 */
using System.Collections.Generic;
using System;

public class GlobalLang
{
    private static GlobalLang mInstance;
    public static GlobalLang instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new GlobalLang();
            return mInstance;
        }
    }

    Dictionary<string, string> list = new Dictionary<string, string>();

    void Add(string key, string data)
    {
        // A repeated key overwrites the earlier value, so the last line wins, and the repeat is
        // logged.
        if (list.ContainsKey(key))
        {
            list[key] = data;
            Global.Log(">> The repeat key, key = " + key);
        }
        else
            list.Add(key, data);
    }

    public static void Parse(string text)
    {
        GlobalLang glb_lang = instance;
        char[] separator = { '\n' };
        String[] vec = text.Split(separator);
        bool first = true;
        foreach (String val in vec)
        {
            // The first line is a header and is never stored.
            if (first)
            {
                first = false;
                continue;
            }
            if (string.IsNullOrEmpty(val))
                continue;
            char[] sep = { '\t' };
            String[] vec2 = val.Split(sep);
            // Only columns 0 and 1 are read; any further columns on the line are ignored.
            glb_lang.Add(vec2[0], vec2[1]);
        }
        Global.Log(">> GlobalLang length = " + glb_lang.list.Count);
    }

    public static string GetText(string key)
    {
        if (instance.list.ContainsKey(key))
        {
            return instance.list[key];
        }
        return key;
    }
}
