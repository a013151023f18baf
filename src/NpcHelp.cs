/*
 * Loads two tab-separated config tables, NPC talk then boss talk, into one NpcHelpData per dungeon
 * ID. The boss pass fills in the boss fields of entries the NPC pass created. LoadData clears
 * everything first, so each call replaces earlier data. GetNpcHelpData returns null for unknown
 * IDs.
 */
using System.Collections.Generic;
using System.Globalization;
using Game2D;
using UnityEngine;

public class NpcHelp
{
	private static NpcHelp instance = null;							//单例

	private Dictionary<int, NpcHelpData> m_NpcHelpDic = new Dictionary<int, NpcHelpData>();

	public static NpcHelp Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NpcHelp ();
			}
			
			return instance;
		}
	}

	public void LoadData(string npcPath, string bossPath)
	{
		m_NpcHelpDic.Clear ();

		string configString = GlobalConfigTable.Instance.loadConfig (npcPath);
		string[] items = configString.Split ('\n');
		if (items.Length > 0)
		{
			for (int i = 0; i != items.Length; i++)
			{
				// Skips the header line and empty or carriage-return-only lines.
				if (i == 0 || items [i].Length == 0 || items [i] == "\r")
				{
					continue;
				}
				string[] words = items [i].Split ('\t');
				// Strips the carriage return left on the last column by CRLF line endings.
				words [words.Length - 1] = words [words.Length - 1].Replace ("\r", string.Empty);
				if (words.Length == 0)
				{
					continue;
				}
				
				int index = 0;
				int dungeonID = int.Parse (words [index ++]);
				// Reuses an existing entry, so a repeated ID in the same table overwrites earlier
				// values. In the boss pass, this adds boss fields to the NPC entry.
				NpcHelpData data = m_NpcHelpDic.ContainsKey(dungeonID) ? m_NpcHelpDic[dungeonID] : new NpcHelpData();
				data.DungeonId = dungeonID;
				// The second column is skipped. Columns used are 0 (dungeon ID), 2 (NPC ID) and 3
				// (talk triple).
				index++;
				data.Npc_Id = int.Parse (words [index ++]);
				// The talk column is "talkId,duration,bubbleType". For example, "1001,2.5,1" gives
				// talk ID 1001, duration 2.5 and bubble type 1. The invariant culture keeps "2.5"
				// parsing the same in every locale.
				string[] string_Array = words [index++].Split (',');
				data.Npc_TalkId = int.Parse (string_Array [0]);
				data.Npc_TalkDuration = float.Parse (string_Array[1], CultureInfo.InvariantCulture);
				data.Npc_TalkBubbleType = (Actor.BubbleType)int.Parse (string_Array[2]);

				if (!m_NpcHelpDic.ContainsKey (dungeonID))
				{
					m_NpcHelpDic.Add (dungeonID, data);
				}
				else
				{
					m_NpcHelpDic[dungeonID] = data;
				}
			}
		}

		configString = GlobalConfigTable.Instance.loadConfig (bossPath);
		items = configString.Split('\n');
		if (items.Length > 0)
		{
			for (int i = 0; i != items.Length; i++)
			{
				if (i == 0 || items[i].Length == 0 || items[i] == "\r")
				{
					continue;
				}
				string[] words = items[i].Split('\t');
				words[words.Length - 1] = words[words.Length - 1].Replace("\r", string.Empty);
				if (words.Length == 0)
				{
					continue;
				}

				int index = 0;
				// The boss table has the same column layout, and here the values go into the Boss_
				// fields.
				int dungeonID = int.Parse(words[index++]);
				NpcHelpData data = m_NpcHelpDic.ContainsKey(dungeonID) ? m_NpcHelpDic[dungeonID] : new NpcHelpData();
				data.DungeonId = dungeonID;
				++index;
				data.Boss_Id = int.Parse(words[index++]);
				string[] string_Array = words[index++].Split(',');
				data.Boss_TalkId = int.Parse(string_Array[0]);
				data.Boss_TalkDuration = float.Parse(string_Array[1], CultureInfo.InvariantCulture);
				data.Boss_TalkBubbleType = (Actor.BubbleType)int.Parse(string_Array[2]);

				if (!m_NpcHelpDic.ContainsKey(dungeonID))
				{
					m_NpcHelpDic.Add(dungeonID, data);
				}
				else
				{
					m_NpcHelpDic[dungeonID] = data;
				}
			}
		}
	}

	/// <summary>
	/// Callers must handle null for dungeons absent from both tables.
	/// </summary>
	public NpcHelpData GetNpcHelpData(int dungeonId)
	{
		if (!m_NpcHelpDic.ContainsKey (dungeonId))
		{
			return null;
		}

		return m_NpcHelpDic [dungeonId];
	}
}

public class NpcHelpData

{
	//关卡ID
	public int DungeonId;
	//npc的id
	public int Npc_Id;
	//escort npc对话id
	public int Npc_TalkId;
	//escort npc对话持续时间
	public float Npc_TalkDuration;
	//对话气泡类型
	public Actor.BubbleType Npc_TalkBubbleType;
	
	//boss的id
	public int Boss_Id;
	//escort boss对话id
	public int Boss_TalkId;
	//escort boss对话持续时间
	public float Boss_TalkDuration;
	//对话气泡类型
	public Actor.BubbleType Boss_TalkBubbleType;
}
