/*
 * Edits the team of roles for the snowman event. Awake builds one display card per team slot for
 * the current formation and one selectable grid cell per owned role, keyed by role guid, marking
 * those in SnowmanPanel's formationRoles as selected. Clicking a cell adds or removes its role in
 * both formationRoles and SnowmanManager's guid list, refusing to drop the last role or to add
 * past four or to repeat a role id, then UpdateRoles refreshes cards, cells and the panel's role
 * info. Back compares the guids with a snapshot; on a change it sends the new list and shows a
 * blocking overlay until the server reply, or for 30 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class SnowmanFormation : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the static handler drops server replies while no live instance exists.
	/// </summary>
	private static SnowmanFormation m_Instance;
	public GameObject[] teamRoots;
	public GameObject teamCell;
	public UIGrid grid;
	public GameObject actorCell;
	public GameObject forbid;

	/// <summary>
	/// One grid cell per role guid; Dictionary.Add throws if a guid is added twice.
	/// </summary>
	private Dictionary<long, FormationCell> cells = new Dictionary<long, FormationCell>();
	private List<RoleShowAsCell> showCells = new List<RoleShowAsCell>();
	/// <summary>
	/// Guid order last sent to the server or held on opening; OnBack compares against it position
	/// by position.
	/// </summary>
	private List<long> m_OldGuids = new List<long>();
	/// <summary>
	/// Skips the refresh on the first OnEnable, because Awake has just built everything.
	/// </summary>
	private bool m_Enabled;

	public static void OnSnowmanUpdateFormation(object o)
	{
		if (!m_Instance)
		{
			return;
		}
		m_Instance.OnSnowmanUpdateFormation((rpc.S2C_SnowmanUpdateFormation)o);
	}

	/// <summary>
	/// Editor callback that wires the back button and finds child objects by their paths.
	/// </summary>
	void Reset()
	{
		UIButton btn = transform.FindComponent<UIButton>("BtnBack");
		EventDelegate.Set(btn.onClick, OnBack);

		teamCell = transform.Find("TeamCell").gameObject;

		Transform team = transform.Find("Team");
		teamRoots = new GameObject[team.childCount];
		int i = 0;
		foreach (Transform t in team)
		{
			teamRoots[i] = t.gameObject;
			i++;
		}

		grid = transform.FindComponent<UIGrid>("Actor/Scroll View/Grid");
		actorCell = grid.transform.Find("ActorCell").gameObject;
		forbid = transform.Find("Forbid").gameObject;
	}

	void Awake()
	{
		m_Instance = this;

		var roles = Account.instance.mPlayer.getAllRoles();
		var formationRoles = SnowmanPanel.instance.formationRoles;
		var guids = SnowmanManager.instance.guids;
		var unFormationRoles = roles.FindAll(role => !guids.Contains(role.mGUID));

		for (int i = 0; i < teamRoots.Length; i++)
		{
			var cell = NGUITools.AddChild(teamRoots[i], teamCell);
			var script = cell.GetComponent<RoleShowAsCell>();
			// Slots past the formation size are cleared.
			if (i >= formationRoles.Count)
			{
				script.Del();
			}
			else
			{
				var role = formationRoles[i];
				UpdateSnowmanShowCellCardPlayer(role, script);
			}
			showCells.Add(script);
		}

		foreach (var role in formationRoles)
		{
			m_OldGuids.Add(role.mGUID);
			AddFormationCell(role, true);
		}
		foreach (var role in unFormationRoles)
		{
			AddFormationCell(role, false);
		}

		grid.Reposition();

		// The templates are hidden after cloning so that only the copies show.
		teamCell.SetActive(false);
		actorCell.SetActive(false);
	}

	void OnEnable()
	{
		if (m_Enabled)
		{
			UpdateRoles();
		}
		m_Enabled = true;
	}

	void AddFormationCell(Role role, bool select)
	{
		var gridObj = grid.gameObject;
		var cellObj = NGUITools.AddChild(gridObj, actorCell);
		cellObj.SetActive(true);
		var cell = cellObj.GetComponent<FormationCell>();
		cell.Init(role);
		cell.selectFlag.SetActive(select);
		cell.onClick += OnClick;
		cells.Add(role.mGUID, cell);
	}

	/// <summary>
	/// A role gained after Awake has no cell yet, so one is created for it.
	/// </summary>
	void UpdateFormationCell(Role role, bool select)
	{
		FormationCell cell;
		if (!cells.TryGetValue(role.mGUID, out cell))
		{
			AddFormationCell(role, select);
			grid.Reposition();
			return;
		}
		cell.Init(role);
		cell.selectFlag.SetActive(select);
	}

	/// <summary>
	/// Compares role template ids, not guids, so the same kind of role cannot be chosen twice.
	/// </summary>
	bool HasSameRole(int roleId)
	{
		List<Role> formationRoles = SnowmanPanel.instance.formationRoles;
		foreach (var role in formationRoles) if (role.mRoleID == roleId) return true;
		return false;
	}

	void OnClick(FormationCell cell)
	{
		var roles = Account.instance.mPlayer.getAllRoles();
		var guids = SnowmanManager.instance.guids;
		var formationRoles = SnowmanPanel.instance.formationRoles;

		if (cell.selectFlag.activeSelf)
		{
			// At least one role must stay in the formation.
			if (formationRoles.Count == 1)
			{
				MsgBox.Show(Language.Lang(1000000450));
				return;
			}
			var role = formationRoles.Find(_role => _role.mGUID == cell.guid);
			formationRoles.Remove(role);
			guids.Remove(cell.guid);
			cell.selectFlag.SetActive(false);
		}
		else
		{
			// Four is the most roles the formation accepts.
			if (formationRoles.Count == 4)
			{
				MsgBox.Show(Language.Lang(1000000443));
				return;
			}
			if (HasSameRole(cell.roleId))
			{
				MsgBox.Show(Language.Lang(1500020));
				return;
			}
			var role = roles.Find(_role => _role.mGUID == cell.guid);
			formationRoles.Add(role);
			guids.Add(cell.guid);
			cell.selectFlag.SetActive(true);
		}

		UpdateRoles();
	}

	void OnBack()
	{
		var guids = SnowmanManager.instance.guids;

		bool changed = false;

		// The check depends on order: [1,2] against [2,1] counts as a change and is sent.
		if (guids.Count != m_OldGuids.Count)
		{
			changed = true;
		}
		else
		{
			int count = guids.Count;
			for (var i = 0; i < count; i++)
			{
				if (guids[i] != m_OldGuids[i])
				{
					changed = true;
					break;
				}
			}
		}

		if (changed)
		{
			m_OldGuids.Clear();

			var msg = new rpc.C2S_SnowmanUpdateFormation();
			foreach (var guid in guids)
			{
				msg.guids.Add(guid);
				m_OldGuids.Add(guid);
			}
			CydaVik.UnityNetWork.instance.SendRPC(msg);
			forbid.SetActive(true);

			// The overlay clears by itself after 30 seconds if no reply arrives.
			Invoke("UnForbid", 30);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	void OnSnowmanUpdateFormation(rpc.S2C_SnowmanUpdateFormation msg)
	{
		// The reply cancels the timeout, closes the panel and shows the new fight capacity.
		CancelInvoke("UnForbid");
		forbid.SetActive(false);
		gameObject.SetActive(false);
		SnowmanPanel.instance.fightValue.text = msg.fightCapacity.ToString();
	}

	void UnForbid()
	{
		forbid.SetActive(false);
	}

	void UpdateSnowmanShowCellCardPlayer(Role role, RoleShowAsCell sccp)
	{
		int roleId = role.mRoleID;
		// Role id 0 stands for the main player, whose clothing and data come from the main role. A
		// card that already shows the same guid is left alone.
		if (roleId == 0)
		{
			var player = Account.instance.mPlayer.getMainRole();
			if (player.mGUID == sccp.guid) return;
			sccp.Init((int)player.mJob, player.actorVo, false, player.mGUID);
			int strengthenTime = (int)player.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
			sccp.SetInfo(player.mLevel, player.mName, strengthenTime, player.mJob, true);
		}
		else
		{
			if (role.mGUID == sccp.guid) return;
			sccp.Init(roleId, (rpc.ClothingInfo)null, false, role.mGUID);
			int strengthenTime = (int)role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
			sccp.SetInfo(role.mLevel, role.mName, strengthenTime, role.mJob, false);
		}
	}

	void UpdateRoles()
	{
		var roles = Account.instance.mPlayer.getAllRoles();
		var guids = SnowmanManager.instance.guids;
		var formationRoles = SnowmanPanel.instance.formationRoles;
		var unFormationRoles = roles.FindAll(role => !guids.Contains(role.mGUID));

		for (int i = 0; i < teamRoots.Length; i++)
		{
			var sccp = showCells[i];
			if (i >= formationRoles.Count)
			{
				sccp.Del();
			}
			else
			{
				var role = formationRoles[i];
				UpdateSnowmanShowCellCardPlayer(role, sccp);
			}
		}

		// UpdateFormationCell creates cells for roles gained after Awake.
		foreach (var role in formationRoles) UpdateFormationCell(role, true);
		foreach (var role in unFormationRoles) UpdateFormationCell(role, false);

		SnowmanPanel.instance.rp.UpdateRolesInfo(formationRoles, true, false, true);
	}
}
