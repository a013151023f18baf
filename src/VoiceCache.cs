using System.Collections.Generic;

/// <summary>
/// 语音数据
/// </summary>
public class VoiceCache
{
	private static VoiceCache mInstance;
	private Dictionary<int, VoiceData> datas = new Dictionary<int, VoiceData>();

	public static VoiceCache instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new VoiceCache();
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
			VoiceData data = VoiceData.NewData(strs[i].TrimEnd('\r'));
			if (data != null)
				datas[data.voiceId] = data;
		}
	}

	public VoiceData GetVoiceData(int id)
	{
		VoiceData data;
		datas.TryGetValue(id, out data);
		return data;
	}
}
