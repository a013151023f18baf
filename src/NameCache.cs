using System;
using System.Collections.Generic;
using rpc;

/// <summary>
/// 随机名字：每行 familyName, 然后每个职业一列名字（Frigate, Assault, Sniper, Ghost, Oracle）；空格子不取。
/// </summary>
public class NameCache
{
	private static NameCache mInstance;
	private List<string> m_FamilyNames = new List<string>();
	private Dictionary<ERoleJob, List<string>> m_Names = new Dictionary<ERoleJob, List<string>>();
	private static readonly ERoleJob[] s_Jobs = { ERoleJob.ERJ_Frigate, ERoleJob.ERJ_Assault, ERoleJob.ERJ_Sniper, ERoleJob.ERJ_Ghost, ERoleJob.ERJ_Oracle };
	private Random m_Random = new Random();

	public static NameCache instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new NameCache();
			return mInstance;
		}
	}

	/// <summary>
	/// First line is a header.
	/// </summary>
	public void ParseName(string text)
	{
		string[] strs = text.Split('\n');
		for (int i = 1; i < strs.Length; i++)
		{
			string[] cols = strs[i].TrimEnd('\r').Split('\t');
			if (cols[0].Length > 0)
				m_FamilyNames.Add(cols[0]);
			for (int j = 0; j < s_Jobs.Length && j + 1 < cols.Length; j++)
			{
				if (cols[j + 1].Length == 0)
					continue;
				if (!m_Names.ContainsKey(s_Jobs[j]))
					m_Names[s_Jobs[j]] = new List<string>();
				m_Names[s_Jobs[j]].Add(cols[j + 1]);
			}
		}
	}

	/// <summary>
	/// A random family name and a random name of the job, joined by GlobalConfig.RoleNameFormat
	/// ({0} the name, {1} the family name); empty when the job has no names.
	/// </summary>
	public string GetRandomName(ERoleJob job)
	{
		List<string> names;
		if (m_FamilyNames.Count == 0 || !m_Names.TryGetValue(job, out names))
			return string.Empty;
		string format = string.IsNullOrEmpty(GlobalConfig.Instance.RoleNameFormat) ? "{1}{0}" : GlobalConfig.Instance.RoleNameFormat;
		return string.Format(format, names[m_Random.Next(names.Count)], m_FamilyNames[m_Random.Next(m_FamilyNames.Count)]);
	}
}
