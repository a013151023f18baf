using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class RoleData
{
	public int id;

	public string name;

	public rpc.ERoleJob job;

	public string bonesName;

	public string avatorName;

	public string skinName;

	public float scale;

	public float uiScale;

	public int voiceId;

	public System.Collections.Generic.List<string> bornEffect = new System.Collections.Generic.List<string>();

	public RoleData()
	{
	}

	/// <summary>
	/// Parses one tab-separated row in fixed column order: id, name, job, bones, avatar, skin,
	/// scale, uiScale, comma-separated born effects, voice id. Returns null for a row with one
	/// column or fewer, such as a blank line.
	/// </summary>
	public static RoleData NewData(string data)
	{
		RoleData roleData = new RoleData();
		string[] array = data.Split(new char[]
			{
				'\t'
			});
		// Strips a trailing carriage return so the last column parses on rows with Windows line
		// endings.
		array[array.Length - 1] = array[array.Length - 1].Replace("\r", string.Empty);
		int num = 0;
		bool flag = array.Length <= 1;
		RoleData result;
		if (flag)
		{
			result = null;
		} else
		{
			roleData.id = int.Parse(array[num++]);
			roleData.name = array[num++];
			roleData.job = (rpc.ERoleJob)int.Parse(array[num++]);
			roleData.bonesName = array[num++];
			roleData.avatorName = array[num++];
			string text = array[num++];
			// A skin column of "0" leaves skinName null.
			if (text != "0")
			{
				roleData.skinName = text;
			}
			roleData.scale = float.Parse(array[num++], CultureInfo.InvariantCulture);
			roleData.uiScale = float.Parse(array[num++], CultureInfo.InvariantCulture);
			string[] array2 = array[num++].Split(new char[]
				{
					','
				});
			for (int i = 0; i != array2.Length; i++)
			{
				// "-1" marks "no effect", so a column of "-1" yields an empty bornEffect list.
				bool flag2 = array2[i] == "-1";
				if (!flag2)
				{
					roleData.bornEffect.Add(array2[i]);
				}
			}
			roleData.voiceId = int.Parse(array[num++]);
			result = roleData;
		}
		return result;
	}
}
