using System.Collections.Generic;

/// <summary>
/// 角色显示数据
/// </summary>
public class RoleCache
{
	private static RoleCache mInstance;
	public Dictionary<int, RoleData> datas = new Dictionary<int, RoleData>();

	public static RoleCache instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new RoleCache();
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
			RoleData data = RoleData.NewData(strs[i].TrimEnd('\r'));
			if (data != null)
				datas[data.id] = data;
		}
	}

	public RoleData GetRoleData(int id)
	{
		RoleData data;
		datas.TryGetValue(id, out data);
		return data;
	}

	/// <summary>
	/// The avatar texture name, or null for an unknown id.
	/// </summary>
	public string GetRoleIcon(int id)
	{
		RoleData data = GetRoleData(id);
		return data != null ? data.avatorName : null;
	}
}
