using System.Collections.Generic;

/// <summary>
/// 宠物数据，按类型和等级
/// </summary>
public class PetCache
{
	private static PetCache mInstance;
	/// <summary>
	/// Type id, then level.
	/// </summary>
	private Dictionary<int, Dictionary<int, PetData>> datas = new Dictionary<int, Dictionary<int, PetData>>();
	/// <summary>
	/// The first row of each pet type, in file order.
	/// </summary>
	public List<PetData> petList = new List<PetData>();

	public static PetCache instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new PetCache();
			return mInstance;
		}
	}

	/// <summary>
	/// First line is a header; blank rows are skipped. The pet table has no experience column,
	/// so each row takes levelExperience from PetUpgrade. A row read for the first time is
	/// also recorded in the handbook (ColleagueManager).
	/// </summary>
	public void Parse(string text)
	{
		string[] strs = text.Split('\n');
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i].Trim().Length == 0)
				continue;
			PetData data = PetData.NewData(strs[i].TrimEnd('\r'));
			data.levelExperience = PetUpgrade.instance.GetLevelExperience(data.level);
			Dictionary<int, PetData> levels;
			if (!datas.TryGetValue(data.typeID, out levels))
			{
				levels = new Dictionary<int, PetData>();
				datas[data.typeID] = levels;
				petList.Add(data);
			}
			if (!levels.ContainsKey(data.level))
				ColleagueManager.Instance.AddPetRecord(i, data);
			levels[data.level] = data;
		}
	}

	/// <summary>
	/// Returns null for an unknown type or level.
	/// </summary>
	public PetData GetPetData(int typeId, int level)
	{
		Dictionary<int, PetData> levels;
		PetData data = null;
		if (datas.TryGetValue(typeId, out levels))
			levels.TryGetValue(level, out data);
		return data;
	}

	/// <summary>
	/// The highest level the table holds for the type, 0 for an unknown type.
	/// </summary>
	public int GetPetMaxLevel(int typeId)
	{
		int max = 0;
		Dictionary<int, PetData> levels;
		if (datas.TryGetValue(typeId, out levels))
		{
			foreach (int level in levels.Keys)
			{
				if (level > max)
					max = level;
			}
		}
		return max;
	}

	/// <summary>
	/// Experience to go from the level to the next, 0 where the table has no row.
	/// </summary>
	public int GetPetExp(int typeId, int level)
	{
		PetData data = GetPetData(typeId, level);
		return data != null ? data.levelExperience : 0;
	}

	/// <summary>
	/// A hero is a pet of the top quality (SSS and above); unknown ids are not heroes.
	/// </summary>
	public bool IsHeroPet(int typeId)
	{
		Dictionary<int, PetData> levels;
		if (!datas.TryGetValue(typeId, out levels))
			return false;
		foreach (PetData data in levels.Values)
			return data.quality >= (int)eQuality.SSS;
		return false;
	}
}
