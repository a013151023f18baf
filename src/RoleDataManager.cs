/*
 * Keeps one lazily created instance that holds role counts and a role name; only the name is read
 * from PlayerPrefs, when the instance is built, and written back by SaveConfig.
 */
using UnityEngine;

public class RoleDataManager
{

	private const string RoleDataKey_RoleNum = "RoleDataKey_RoleNum";

	private const string RoleDataKey_OpenNum = "RoleDataKey_OpenNum";

	private const string RoleDataKey_MaxNum = "RoleDataKey_MaxNum";

	private const string RoleDataKey_RoleName = "RoleDataKey_RoleName";

	private static RoleDataManager mInstance = null;

	private int _RoleNum;

	private int _OpenNum;

	private int _MaxNum;

	private string _RoleName;

	public RoleDataManager()
	{
		Initialize();
	}

	/// <summary>
	/// Built on first access, and its constructor loads the saved name; no locking is done.
	/// </summary>
	public static RoleDataManager Instance
	{
		get
		{
			bool flag = RoleDataManager.mInstance == null;
			if (flag)
			{
				RoleDataManager.mInstance = new RoleDataManager();
			}
			return RoleDataManager.mInstance;
		}
	}

	/// <summary>
	/// Android uses persistentDataPath; other platforms append the file name directly to
	/// Utilities.GetDocumentPath, so that path needs its own trailing separator.
	/// </summary>
	public string RoleDataFilename
	{
		get
		{
			string result;
			bool flag = UnityEngine.Application.platform == RuntimePlatform.Android;
			if (flag)
			{
				result = UnityEngine.Application.persistentDataPath + "//Role.data";
			} else
			{
				string documentPath = Utilities.GetDocumentPath();
				result = documentPath + "Role.data";
			}
			return result;
		}
	}

	public string m_RoleName
	{
		get
		{
			return this._RoleName;
		}
		set
		{
			this._RoleName = value;
		}
	}

	public int m_RoleNum
	{
		get
		{
			return this._RoleNum;
		}
		set
		{
			this._RoleNum = value;
		}
	}

	public int m_OpenNum
	{
		get
		{
			return this._OpenNum;
		}
		set
		{
			this._OpenNum = value;
		}
	}

	public int m_MaxNum
	{
		get
		{
			return this._MaxNum;
		}
		set
		{
			this._MaxNum = value;
		}
	}

	public void Initialize()
	{
		this.LoadConfig();
	}

	/// <summary>
	/// GetString returns an empty string for a key that was never saved, so the name starts empty
	/// rather than null.
	/// </summary>
	public void LoadConfig()
	{
		this.m_RoleName = PlayerPrefs.GetString("RoleDataKey_RoleName");
	}

	public void SaveConfig()
	{
		PlayerPrefs.SetString("RoleDataKey_RoleName", this.m_RoleName);
		PlayerPrefs.Save();
	}
}
