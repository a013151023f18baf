using System.Collections.Generic;

/// <summary>
/// 宠物升级经验：每行 level, levelExperience（升到下一级所需经验）。
/// </summary>
public class PetUpgrade
{
	private static PetUpgrade mInstance;
	private Dictionary<int, int> m_LevelExp = new Dictionary<int, int>();

	public static PetUpgrade instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new PetUpgrade();
			return mInstance;
		}
	}

	/// <summary>
	/// First line is a header; blank rows are skipped. Parsed before the pet table, which takes
	/// each row's levelExperience from here.
	/// </summary>
	public void Parse(string text)
	{
		string[] strs = text.Split('\n');
		for (int i = 1; i < strs.Length; i++)
		{
			string[] cols = strs[i].TrimEnd('\r').Split('\t');
			if (cols.Length < 2)
				continue;
			m_LevelExp[int.Parse(cols[0])] = int.Parse(cols[1]);
		}
	}

	/// <summary>
	/// 0 for a level the table does not hold.
	/// </summary>
	public int GetLevelExperience(int level)
	{
		int exp;
		m_LevelExp.TryGetValue(level, out exp);
		return exp;
	}
}
