/*
 * The singleton loads the stored fields as soon as it is built and fills in a username and a log
 * name when none are stored. SaveConfig writes them back escaped.
 */
using UnityEngine;

/// <summary>
/// Keeps browser login details in PlayerPrefs, with strings URL-escaped; the password stays in memory only.
/// </summary>
public class ConfigManager
{
	#region 游览器登录相关
	private const string ConfigKey_Username = "ConfigKey_Username";
	private const string ConfigKey_Password = "ConfigKey_Password";
	private const string ConfigKey_ServerID = "ConfigKey_ServerID";
	private const string ConfigKey_OrderSerial = "ConfigKey_OrderSerial";
	private const string ConfigKey_LogName = "ConfigKey_LogName";
	/// <summary>
	/// SaveConfig writes only while this stays 0.
	/// </summary>
	public int nUseAccountType = 0;
	
	
	//特殊帐号
	public string sSpecialAccount1 = "ActLv31";
	public string sSpecialAccount2 = "ActLv52";
	
	
	private static ConfigManager mInstance;

    public ConfigManager()
	{
		Initialize();
	}

	public static ConfigManager Instance {
		get {
			if (mInstance == null) {
				mInstance = new ConfigManager();
            }		  
			return mInstance;
		}
	}
	
	/// <summary>
	/// Android keeps the file under Global.mPath_Asset; other platforms use the document path.
	/// </summary>
	public string ConfigDataFilename
	{
		get {
			string path;
			if(Application.platform == RuntimePlatform.Android)
			{
				path = Global.mPath_Asset + "config.data";
			}
			else
			{
				string docPath = Utilities.GetDocumentPath();
				path = docPath + "config.data";
			}
			return path;
		}
	}
	
	private	string mOrderSerial;
	public string OrderSerial{
		set {
			mOrderSerial = value;
		}
		get {
			return mOrderSerial;
		}
			
	}
	private string mUsername;
	public string Username {
		set {
			mUsername = value;
		}
		get {
			return mUsername;
		}
	}
	private string mPassword;
	public string Password {
		set {
			mPassword = value;
		}
		get {
			return mPassword;
		}
	}
	private int mServerID;
	public int ServerID {
		set {
			mServerID = value;
		}
		get {
			return mServerID;
		}
	}
	private string mLogName;
	public string LogName
	{
		set
		{
			mLogName = value;	
		}
		get
		{
			return mLogName;
		}
	}
	public void Initialize() {		
        LoadConfig();
	}
	
	public void LoadConfig()
	{
		Username = WWW.UnEscapeURL(PlayerPrefs.GetString ( ConfigKey_Username ));
		Password = WWW.UnEscapeURL(PlayerPrefs.GetString ( ConfigKey_Password ));
		// PlayerPrefs gives an empty string or 0 for keys that are missing, so a first run falls
		// through to the defaults below.
		ServerID = PlayerPrefs.GetInt ( ConfigKey_ServerID );
		OrderSerial = WWW.UnEscapeURL(PlayerPrefs.GetString ( ConfigKey_OrderSerial ));
		LogName = WWW.UnEscapeURL(PlayerPrefs.GetString ( ConfigKey_LogName ));
		if(string.IsNullOrEmpty(Username))
		{
			// Built from "u", the first three characters of the device identifier, and the last
			// four digits of GetTimeSecond(); 1234567 seconds adds 4567.
			Username = "u" +  SystemInfo.deviceUniqueIdentifier.Substring(0, 3) +  (GlobalManager.Instance.GetTimeSecond()%10000);
		}
		if(string.IsNullOrEmpty(LogName))
		{
			LogName = Username;
		}
	}
	
	public void SaveConfig()
	{
		if (nUseAccountType != 0)
			return;
		PlayerPrefs.SetString ( ConfigKey_Username, WWW.EscapeURL(Username));
		PlayerPrefs.DeleteKey ( ConfigKey_Password );
		// The saved server comes from Global.curServerItem, not from the ServerID property.
		PlayerPrefs.SetInt ( ConfigKey_ServerID, Global.curServerItem.Id);
		PlayerPrefs.SetString ( ConfigKey_OrderSerial, WWW.EscapeURL(OrderSerial));
		PlayerPrefs.SetString ( ConfigKey_LogName, WWW.EscapeURL(LogName));
		PlayerPrefs.Save();
	}
	#endregion
}
