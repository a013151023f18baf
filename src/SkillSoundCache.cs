using System.Collections.Generic;

/// <summary>
/// 技能音效数据
/// </summary>
public class SkillSoundCache
{
	private static SkillSoundCache mInstance;
	private Dictionary<int, SkillSoundData> datas = new Dictionary<int, SkillSoundData>();

	public static SkillSoundCache instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new SkillSoundCache();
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
			SkillSoundData data = SkillSoundData.NewData(strs[i].TrimEnd('\r'));
			if (data != null)
				datas[data.soundId] = data;
		}
	}

	public SkillSoundData GetSkillSoundData(int id)
	{
		SkillSoundData data;
		datas.TryGetValue(id, out data);
		return data;
	}
}
