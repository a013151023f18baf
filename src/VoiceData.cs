/*
 * Holds the voice lines of one character, parsed from a tab-separated row of eighteen columns read
 * strictly in order.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class VoiceData
{
	public int voiceId;
	public string name;
	public string startFight;
	public int skillP;
	public List<string> skill1 = new List<string>();
	public List<string> skill2 = new List<string>();
	public List<string> skill3 = new List<string>();
	public List<string> skill4 = new List<string>();
	public string voice1;
	public string voice2;
	public string voice3;
	public string voice4;
	public int damageP;
	public string damageV;
	public string deathV;
	public string reviveV;
	public string killV;
	public string FightSuccess;
	
	public VoiceData()
	{
	}
	
	public static VoiceData NewData(string data)
	{
		VoiceData result = new VoiceData();
		string[] str_array = data.Split(new char[] { '\t' });
		int index = 0;
		// A row without a tab returns null; a row with fewer than eighteen columns throws once the
		// index runs past the end.
		if (str_array.Length <= 1)
		{
			return null;
		}
		result.voiceId = int.Parse(str_array[index++]);
		result.name = str_array[index++];
		result.startFight = str_array[index++];
		// skillP and damageP must be integers; the other columns are kept as raw strings.
		result.skillP = int.Parse(str_array[index++]);
		// Each skill column may list several clips separated by semicolons, one list entry each;
		// an empty column still yields a single empty entry.
		string[] skill_1 = str_array[index++].Split(new char[] { ';' });
		for (int l = 0; l != skill_1.Length; ++l)
		{
			result.skill1.Add(skill_1[l]);
		}
		string[] skill_2 = str_array[index++].Split(new char[] { ';' });
		for (int l = 0; l != skill_2.Length; ++l)
		{
			result.skill2.Add(skill_2[l]);
		}
		string[] skill_3 = str_array[index++].Split(new char[] { ';' });
		for (int l = 0; l != skill_3.Length; ++l)
		{
			result.skill3.Add(skill_3[l]);
		}
		string[] skill_4 = str_array[index++].Split(new char[] { ';' });
		for (int l = 0; l != skill_4.Length; ++l)
		{
			result.skill4.Add(skill_4[l]);
		}
		result.voice1 = str_array[index++];
		result.voice2 = str_array[index++];
		result.voice3 = str_array[index++];
		result.voice4 = str_array[index++];
		result.damageP = int.Parse(str_array[index++]);
		result.damageV = str_array[index++];
		result.deathV = str_array[index++];
		result.reviveV = str_array[index++];
		result.killV = str_array[index++];
		result.FightSuccess = str_array[index++];
		return result;
	}
}
