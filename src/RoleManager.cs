/*
 * Loads the role info UI prefab under a given transform and feeds it either a Role or a Colleague.
 * Each Show call builds a new manager and makes it the static Instance; Close clears Instance and
 * destroys the prefab.
 */
using UnityEngine;

public class RoleManager {
	const string NAME = "Roleinfo";
	private static RoleManager mInstance;
	public RoleInfo _RoleInfo;
	GameObject prefab;
	Role mRole = null;


	private RoleManager(Transform trans, Vector3 vector, Colleague data)
	{
		initRoleUI(trans, vector);
        _RoleInfo.RoleModified(data);
	}

	private RoleManager(Transform trans, Vector3 vector, Role role)
	{
		initRoleUI(trans ,vector);
		_RoleInfo.RoleModified(role);
        mRole = role;
	}

	public static RoleManager Instance
	{
		get
		{
			return mInstance;
		}
	}

	public static RoleManager Show(Transform trans, Vector3 vector, Role role)
	{
		mInstance = new RoleManager(trans, vector, role);
		return mInstance;
	}

    public static RoleManager Show(Transform trans, Vector3 vector, Colleague data)
    {
        mInstance = new RoleManager(trans, vector,data);
        return mInstance;
    }

	/// <summary>
	/// The prefab is loaded synchronously and placed at the given local position with unit scale,
	/// and its RoleInfo is looked up among its children.
	/// </summary>
	void initRoleUI(Transform trans ,Vector3 vector)
	{

		prefab = UIManager.Instance.LoadSync (ePanelAttribution.GameUI, "NewUI/GameUI/ComponentsForUI/", NAME);
		prefab.transform.parent = trans;
		prefab.transform.localPosition = vector;
		prefab.transform.localScale = Vector3.one;
		
		_RoleInfo = prefab.GetComponentInChildren<RoleInfo> ();
	}

	public void UpdateAttrbute(){
		// Only the Role form of the constructor stores mRole, so this refresh does nothing for a
		// Colleague.
		if (mRole == null || prefab == null)
			return;
		
		_RoleInfo =  prefab.GetComponent<RoleInfo>();
		_RoleInfo.RoleModified(mRole);
	}

	public void Close()
	{
		mInstance = null;
		mRole = null;
		GameObject.Destroy(prefab);
	}
}
