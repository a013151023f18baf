using System.Collections.Generic;

/// <summary>
/// 技能表现数据和特效数据
/// </summary>
public class SkillCache
{
	private static SkillCache mInstance;
	public Dictionary<int, SkillData> datas = new Dictionary<int, SkillData>();
	public Dictionary<string, EffectData> effects = new Dictionary<string, EffectData>();

	public static SkillCache instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new SkillCache();
			return mInstance;
		}
	}

	/// <summary>
	/// First line is a header; blank rows are skipped and a repeated id keeps the last row.
	/// </summary>
	public void Parse(string text)
	{
		string[] strs = text.Split('\n');
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i].Trim().Length == 0)
				continue;
			SkillData data = SkillData.NewData(strs[i]);
			datas[data.id] = data;
		}
	}

	/// <summary>
	/// Same layout as Parse; effects are keyed by their string id.
	/// </summary>
	public void ParseEffect(string text)
	{
		string[] strs = text.Split('\n');
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i].Trim().Length == 0)
				continue;
			EffectData data = EffectData.NewData(strs[i].TrimEnd('\r'));
			effects[data.id] = data;
		}
	}

	public SkillData GetSkillData(int id)
	{
		SkillData data;
		datas.TryGetValue(id, out data);
		return data;
	}

	/// <summary>
	/// Returns null for an unknown or null id.
	/// </summary>
	public EffectData GetEffectData(string id)
	{
		EffectData data = null;
		if (id != null)
			effects.TryGetValue(id, out data);
		return data;
	}
}
