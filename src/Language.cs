/*
 * Builds its table on first access to Instance, from the Config/Language file. For each key it
 * keeps the text from the column whose header matches the current language, plus a message type
 * read from column 1. Clear drops the instance, so the next access reloads the file. Get falls
 * back to the key's digits, and "\n" escapes become line breaks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Language
{
    #region FILED VALUE

    public struct LanguageData
    {
        public string msg;
        public eMsgType msgType;
    }

    private static Language _instance;

    private eLanguageType Lan;

    private Dictionary<string, LanguageData> _cells;

    #endregion

    #region PUBLIC FUNCTION

    public static Language Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Language();
                _instance.init();
            }
            return _instance;
        }
    }

    public static void Clear()
    {
        _instance = null;
    }

    private void init()
    {
		// The language comes from InitGame when it exists, otherwise from Global.
		if(InitGame.instance == null){
			Lan = Global.LanguageType;
		}else{
        	Lan = InitGame.instance.LanguageType;
		}
        string contents = GlobalConfigTable.Instance.loadConfig("Config/Language");
        string[] lines = contents.Split('\n');

        if (lines.Length <= 0) return;

        string[] head = lines[0].Split('\t');
        for(int i = 0; i < head.Length; i++)
        {
            // Header cells are trimmed so a trailing carriage return on the last column still
            // matches the language name.
            head[i] = head[i].Trim();
        }
        int index = Array.IndexOf(head, Lan.ToString());
        _cells = new Dictionary<string, LanguageData>();

        // With no matching column, the table stays empty and every Get returns the key itself.
        if (index == -1) return;

        for(int i = 0; i < lines.Length; i++)
        {
            // The header and the final line are skipped, the final one even when it holds a row.
            if (i == 0 || i == lines.Length - 1) continue;

            string[] item = lines[i].Split('\t');
            // A row needs a key, a type and text for the language. A type other than MsgPop or
            // MsgBox keeps the enum's default value.
            if (!string.IsNullOrEmpty(item[0]) && !string.IsNullOrEmpty(item[1]) && !string.IsNullOrEmpty(item[index]))
            {
                LanguageData tmp = default(LanguageData);
                tmp.msg = item[index];
                switch (item[1])
                {
                    case "MsgPop":
                        tmp.msgType = eMsgType.MsgPop;
                        break;
                    case "MsgBox":
                        tmp.msgType = eMsgType.MsgBox;
                        break;
                    default:
                        break;
                }


                // The first row with a given key wins; later duplicates are ignored.
                if (_cells.ContainsKey(item[0])) continue;
                _cells.Add(item[0], tmp); 
            }
        }
    }

    public string Get(int key)
    {
        if (_cells.ContainsKey(key.ToString()))
        {
            string text = _cells[key.ToString()].msg;
            return text.Replace("\\n","\n");
        }
        else
        {
            return key.ToString().Replace("\\n", "\n");
        }
    }

    public eMsgType GetMsgType(int key)
    {
        if (_cells.ContainsKey(key.ToString()))
        {
            return _cells[key.ToString()].msgType;
        }
        // Unknown keys are reported as MsgPop.
        return eMsgType.MsgPop;
    }

    public static string Lang(int nId,params object[] args)
    {
        // Formats the looked-up text with args; text "{0} gold" with 5 gives "5 gold".
        return string.Format(Instance.Get(nId), args);
    }

    #endregion
}
