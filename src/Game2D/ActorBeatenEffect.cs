/*
 * Loads tab-separated rows into the static effects map, clearing it first; row one is treated as a
 * header and the final row is skipped.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game2D
{
    /// <summary>
    /// 被击特效
    /// </summary>
    public class ActorBeatenEffect
    {
        //绑定特效
        static public Dictionary<int, string> effects = new Dictionary<int, string>();
        static public void ParseConfig(string tData)
		{
			string[] lines = tData.Split('\n');
			if (lines.Length <= 0)
				return;
			effects.Clear();
			//去掉第一行为标题和最后一行为空白
			for (int i = 1; i != lines.Length; ++i)
			{
                if (i == lines.Length - 1)
					continue;
				string[] strs = lines[i].Split('\t');
				int offset = 0;
				int id = int.Parse(strs[offset++]); 
				string des = strs[offset++];
                // Drops a trailing \r left by CRLF text; a repeated id keeps the later row's
                // value.
                if (des.EndsWith("\r")) des = des.Substring(0, des.Length - 1);
                effects[id] = des;
            }
		}
    }
}
