using System.Collections.Generic;

/// <summary>
/// 界面音效数据
/// </summary>
public class UIMusicCache
{
	private static UIMusicCache mInstance;
	private Dictionary<int, UIMusicData> datas = new Dictionary<int, UIMusicData>();

	public static UIMusicCache instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new UIMusicCache();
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
			UIMusicData data = UIMusicData.NewData(strs[i].TrimEnd('\r'));
			if (data != null)
				datas[data.id] = data;
		}
	}

	public UIMusicData GetUIMusicData(int id)
	{
		UIMusicData data;
		datas.TryGetValue(id, out data);
		return data;
	}
}
