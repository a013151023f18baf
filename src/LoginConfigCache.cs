using System.Collections.Generic;

/// <summary>
/// 创建角色显示数据，按职业编号
/// </summary>
public class LoginConfigCache
{
	private static LoginConfigCache mInstance;
	private Dictionary<int, LoginConfigData> datas = new Dictionary<int, LoginConfigData>();

	public static LoginConfigCache instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new LoginConfigCache();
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
			LoginConfigData data = LoginConfigData.NewData(strs[i].TrimEnd('\r'));
			if (data != null)
				datas[data.m_Id] = data;
		}
	}

	public LoginConfigData GetLoginConfigData(int id)
	{
		LoginConfigData data;
		datas.TryGetValue(id, out data);
		return data;
	}
}
