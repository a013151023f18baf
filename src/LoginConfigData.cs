/*
 * Parses one tab-separated row into LoginConfigData. It reads ids and qualities, a background, the
 * m_ZB1 to m_ZB3 and m_ZB1Ms to m_ZB3Ms values, three clothes names, a scale, and an initial
 * action and voice.
 */
using System;
using System.Globalization;

public class LoginConfigData
{
	public int m_Id;

	public int m_JobId;

	public int m_LifeQuality;

	public int m_PhysicsQuality;

	public int m_MagicQuality;

	public int m_BgMs;

	public string m_BgIcon;

	public int m_ZB1;

	public int m_ZB2;

	public int m_ZB3;

	public int m_ZB1Ms;

	public int m_ZB2Ms;

	public int m_ZB3Ms;

	public string m_PrimaryClothes;

	public string m_AdvancedClothes;

	public string m_SuperClothes;

	public string initAction;

	public string initVoice;

	public float scale;

	/// <summary>
	/// Needs 19 columns. The order differs from the field declarations: scale is read right after
	/// m_SuperClothes and before initAction, so a change to the table must follow the reads below.
	/// </summary>
	public static LoginConfigData NewData(string data)
	{
		LoginConfigData loginConfigData = new LoginConfigData();
		string[] array = data.Split(new char[]
		{
			'\t'
		});
		int num = 0;
		loginConfigData.m_Id = int.Parse(array[num++]);
		loginConfigData.m_JobId = int.Parse(array[num++]);
		loginConfigData.m_LifeQuality = int.Parse(array[num++]);
		loginConfigData.m_PhysicsQuality = int.Parse(array[num++]);
		loginConfigData.m_MagicQuality = int.Parse(array[num++]);
		loginConfigData.m_BgMs = int.Parse(array[num++]);
		loginConfigData.m_BgIcon = array[num++];
		loginConfigData.m_ZB1 = int.Parse(array[num++]);
		loginConfigData.m_ZB2 = int.Parse(array[num++]);
		loginConfigData.m_ZB3 = int.Parse(array[num++]);
		loginConfigData.m_ZB1Ms = int.Parse(array[num++]);
		loginConfigData.m_ZB2Ms = int.Parse(array[num++]);
		loginConfigData.m_ZB3Ms = int.Parse(array[num++]);
		loginConfigData.m_PrimaryClothes = array[num++];
		loginConfigData.m_AdvancedClothes = array[num++];
		loginConfigData.m_SuperClothes = array[num++];
		// float.Parse uses the invariant culture, so a decimal comma locale does not change how this
		// column reads.
		loginConfigData.scale = float.Parse(array[num++], CultureInfo.InvariantCulture);
		loginConfigData.initAction = array[num++];
		// The last column has '\r' removed, so rows split from CRLF text don't leave a carriage
		// return at the end of initVoice.
		loginConfigData.initVoice = array[num++].Replace("\r", string.Empty);
		return loginConfigData;
	}
}
