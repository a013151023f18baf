using System.Collections.Generic;

/// <summary>
/// 宠物强化配置：每行 strengthenTime, capacityScale（属性倍率）, upgradeSkillLevel（技能升级所需强化次数）。
/// </summary>
public class PetStrengthenCache
{
	private static PetStrengthenCache mInstance;
	private Dictionary<int, float> m_CapacityScale = new Dictionary<int, float>();
	private Dictionary<int, int> m_UpgradeSkillLevel = new Dictionary<int, int>();

	public static PetStrengthenCache Instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new PetStrengthenCache();
			return mInstance;
		}
	}

	/// <summary>
	/// First line is a header; blank rows are skipped.
	/// </summary>
	public void Parse(string text)
	{
		string[] strs = text.Split('\n');
		for (int i = 1; i < strs.Length; i++)
		{
			string[] cols = strs[i].TrimEnd('\r').Split('\t');
			if (cols.Length < 3)
				continue;
			int time = int.Parse(cols[0]);
			m_CapacityScale[time] = float.Parse(cols[1], System.Globalization.CultureInfo.InvariantCulture);
			m_UpgradeSkillLevel[time] = int.Parse(cols[2]);
		}
	}

	/// <summary>
	/// The stat multiplier for a strengthen count; 1 (no change) where the table has no row.
	/// </summary>
	public float StrengthenTimeCapacityScaleData(int strengthenTime)
	{
		float scale;
		return m_CapacityScale.TryGetValue(strengthenTime, out scale) ? scale : 1f;
	}

	/// <summary>
	/// The strengthen count at which the skill next levels up, 0 where the table has no row.
	/// </summary>
	public int GetStrengthenUpgradeSkillLevel(int strengthenTime)
	{
		int level;
		m_UpgradeSkillLevel.TryGetValue(strengthenTime, out level);
		return level;
	}
}
