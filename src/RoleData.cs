/*
 * Holds one role's display and voice settings, and builds an instance from a single tab-separated
 * text row by reading its columns in a fixed order.
 */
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
	/// Columns run id, name, job, bonesName, avatorName, skin, scale, uiScale, effects, voiceId; a
	/// row with no tab gives null, and a row with a tab needs all ten columns.
	/// </summary>
	public static RoleData NewData(string data)
	{
		RoleData roleData = new RoleData();
		string[] columns = data.Split(new char[]
			{
				'\t'
			});
		// Strips a trailing carriage return so the last numeric column still parses.
		columns[columns.Length - 1] = columns[columns.Length - 1].Replace("\r", string.Empty);
		int column = 0;
		RoleData result;
		if (columns.Length <= 1)
		{
			result = null;
		} else
		{
			roleData.id = int.Parse(columns[column++]);
			roleData.name = columns[column++];
			roleData.job = (rpc.ERoleJob)int.Parse(columns[column++]);
			roleData.bonesName = columns[column++];
			roleData.avatorName = columns[column++];
			string skin = columns[column++];
			// A skin of "0" leaves skinName null.
			if (skin != "0")
			{
				roleData.skinName = skin;
			}
			roleData.scale = float.Parse(columns[column++], CultureInfo.InvariantCulture);
			roleData.uiScale = float.Parse(columns[column++], CultureInfo.InvariantCulture);
			string[] effects = columns[column++].Split(new char[]
				{
					','
				});
			// For example "a,-1,b" adds "a" and "b"; every "-1" entry is dropped.
			for (int i = 0; i != effects.Length; i++)
			{
				if (effects[i] != "-1")
				{
					roleData.bornEffect.Add(effects[i]);
				}
			}
			roleData.voiceId = int.Parse(columns[column++]);
			result = roleData;
		}
		return result;
	}
}
