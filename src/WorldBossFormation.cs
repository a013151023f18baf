/*
 * Lets the player choose which roles fight the world boss and sends the chosen set to the server
 * when the panel is left. Awake fills one team slot per child of teamRoots and one FormationCell
 * per player role, and marks as selected the roles already in
 * WorldBossPanel.instance.formationRoles. A click edits formationRoles and
 * WorldBossManager.instance.guids together, then UpdateRoles redraws the slots, the cells and the
 * panel's role info. OnBack compares guids with the m_OldGuids snapshot and only sends
 * C2S_WorldBossUpdateFormation when they differ. In that case the panel stays open until the
 * reply, which reaches it through the static m_Instance, and then it hides itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WorldBossFormation : MonoBehaviour {
	/// <summary>
	/// One formation slot per child of "Team", in child order; slot i shows formationRoles[i], and
	/// slots past the role count are cleared.
	/// </summary>
	public GameObject[] teamRoots;
	public GameObject teamCell;
	public UIGrid grid;
	public GameObject actorCell;
	/// <summary>
	/// Overlay shown while a formation update waits for its reply; the reply hides it, or the 30 s
	/// timer does.
	/// </summary>
	public GameObject forbid;

	/// <summary>
	/// Keyed by role GUID. Every role of the player gets exactly one cell, made in Awake or,
	/// for roles gained later, in UpdateFormationCell.
	/// </summary>
	Dictionary<long,FormationCell> cells = new Dictionary<long,FormationCell>();
	/// <summary>
	/// Parallel to teamRoots, so UpdateRoles can reuse showCells[i] for every slot instead of
	/// cloning again.
	/// </summary>
	List<RoleShowAsCell> showCells = new List<RoleShowAsCell>();
	static WorldBossFormation m_Instance;
	/// <summary>
	/// Skips the first OnEnable, which comes right after Awake has already drawn everything.
	/// </summary>
	bool m_Enabled = false;
	/// <summary>
	/// GUIDs last sent to or loaded from the server, in order; OnBack decides from this list
	/// whether to send.
	/// </summary>
	List<long> m_OldGuids = new List<long>();

	public static void OnWorldBossUpdateFormation(object o){
		if(!m_Instance){
			return;
		}
		m_Instance.OnWorldBossUpdateFormation ((rpc.S2C_WorldBossUpdateFormation)o);
	}

	void Reset(){
		//组件建模自动化
		UIButton buttonBtnBack = UnityEngineExtension.FindComponent<UIButton>(this.transform, "BtnBack"); //Assets/Resources/Prefabs/UI/WoldBoss/WorldBossFormation.prefab
		EventDelegate.Set (buttonBtnBack.onClick,new EventDelegate.Callback (this.OnBack));
		this.teamCell = this.transform.Find ("TeamCell").gameObject;
		Transform Team = this.transform.Find ("Team");
		teamRoots = new GameObject[Team.childCount];
		int iTeam = 0;
		foreach (Transform team in Team) {
			teamRoots [iTeam] = team.gameObject;
			iTeam++;
		}
		this.grid = UnityEngineExtension.FindComponent<UIGrid>(this.transform, "Actor/Scroll View/Grid"); //Assets/Resources/Prefabs/UI/WoldBoss/WorldBossFormation.prefab
		this.actorCell = this.grid.transform.Find ("ActorCell").gameObject;
		this.forbid = this.transform.Find ("Forbid").gameObject;
	}
		
	void Awake(){
		m_Instance = this;
		List<Role> roles = Account.instance.mPlayer.getAllRoles ();
		List<Role> formationRoles = WorldBossPanel.instance.formationRoles;
		List<long> guids = WorldBossManager.instance.guids;
		// Unselected roles are found through the manager's guids, not formationRoles, so OnClick
		// must keep both lists in step.
		List<Role> other = roles.FindAll (role => !guids.Contains(role.mGUID));

		for (int i = 0; i < teamRoots.Length; i++) {
			GameObject go = NGUITools.AddChild (teamRoots [i], teamCell);
			RoleShowAsCell sccp = go.GetComponent<RoleShowAsCell>();
			// With 4 slots and 2 selected roles, slots 0 and 1 show roles and slots 2 and 3 are
			// cleared with Del.
			if (i >= formationRoles.Count) {
				sccp.Del ();
			} else {
				Role role = formationRoles[i];
				UpdateWorldBossShowCellCardPlayer(role,sccp);
			}
			this.showCells.Add (sccp);
		}
		// Selected roles are appended to the grid first, then the rest, so selected cells come
		// first after Reposition.
		foreach (Role role in formationRoles) {
			m_OldGuids.Add (role.mGUID);
			AddFormationCell (role, true);
		}
		foreach (Role role in other) {
			AddFormationCell (role, false);
		}
		grid.Reposition ();
		// The templates are hidden after cloning so only the copies are visible.
		this.teamCell.SetActive (false);
		this.actorCell.SetActive (false);
	}

	void OnEnable(){
		if (m_Enabled) {
			// Roles can change while the panel is hidden, so a later enable redraws from the
			// shared lists.
			UpdateRoles ();
		}
		m_Enabled = true;
	}

	void AddFormationCell(Role role,bool select){
		GameObject parent = grid.gameObject;
		GameObject go = NGUITools.AddChild (parent, actorCell);
		go.SetActive (true);
		FormationCell cell = go.GetComponent<FormationCell> ();
		cell.Init (role);
		cell.selectFlag.SetActive (select);
		cell.onClick += OnClick;
		// Dictionary.Add throws on a repeated GUID; UpdateFormationCell checks the key before
		// calling this.
		cells.Add (role.mGUID, cell);
	}

	void UpdateFormationCell(Role role, bool select){
		FormationCell cell;
		// A role gained after Awake has no cell yet, so one is made and the grid laid out again.
		if (!this.cells.TryGetValue (role.mGUID, out cell)) {
			AddFormationCell (role, select);
			grid.Reposition ();
			return;
		}
		cell.Init (role);
		cell.selectFlag.SetActive (select);
	}

	/// <summary>
	/// Compares mRoleID, not GUID, so two roles with the same role id can never both be in the
	/// formation.
	/// </summary>
	bool HasSameRole(int roleId){
		List<Role> formationRoles = WorldBossPanel.instance.formationRoles;
		foreach (Role item in formationRoles) {
			if (item.mRoleID == roleId) {
				return true;
			}
		}
		return false;
	}

	void OnClick(FormationCell cell){
		List<Role> roles = Account.instance.mPlayer.getAllRoles ();
		List<long> guids = WorldBossManager.instance.guids;
		List<Role> formationRoles = WorldBossPanel.instance.formationRoles;
		List<long> others = new List<long> ();
		// A selected cell is removed unless it is the last one; an unselected cell is added unless
		// four are already chosen or its role id is taken.
		if (cell.selectFlag.activeSelf) {
			if (formationRoles.Count == 1) {
				MsgBox.Show (Language.Lang (1000000450));
				return;
			} else {
				Role role = formationRoles.Find (role2 => role2.mGUID == cell.guid);
				// Removed from formationRoles and guids together, keeping the unselected list in
				// UpdateRoles correct.
				formationRoles.Remove (role);
				guids.Remove (cell.guid);
				cell.selectFlag.SetActive (false);
			}
		} else {
			if (formationRoles.Count == 4) {
				MsgBox.Show (Language.Lang (1000000443));
				return;
			} else if (HasSameRole (cell.roleId)) {
				MsgBox.Show (Language.Lang (1500020));
				return;
			} else {
				Role role = roles.Find (role2 => role2.mGUID == cell.guid);
				formationRoles.Add (role);
				guids.Add (cell.guid);
				cell.selectFlag.SetActive (true);
			}
		}
		UpdateRoles ();
	}

	void OnBack(){		
		List<long> guids = WorldBossManager.instance.guids;

		bool changed = false;
		// The comparison is order-sensitive: the same GUIDs in a different order count as a change
		// and are sent.
		if (guids.Count != m_OldGuids.Count) {
			changed = true; 
		} else {
			for (int i = 0,icnt = guids.Count; i < icnt; i++) {
				if (guids [i] != m_OldGuids [i]) {
					changed = true;
					break;
				}
			}
		}
		if (changed) {

			// The snapshot is replaced before the reply comes, so a second OnBack with no further
			// edits just closes the panel.
			m_OldGuids.Clear ();
			rpc.C2S_WorldBossUpdateFormation msg = new rpc.C2S_WorldBossUpdateFormation ();
			foreach (long guid in guids) {
				msg.guids.Add (guid);
				m_OldGuids.Add (guid);
			}
			CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_WorldBossUpdateFormation> (msg);
			forbid.SetActive (true);
			// If no reply arrives, the overlay lifts after 30 s but the panel stays open.
			this.Invoke ("UnForbid", 30.0f);
		}else{
			gameObject.SetActive (false);
		}
	}

	void OnWorldBossUpdateFormation(rpc.S2C_WorldBossUpdateFormation msg){
		// The reply stops the fallback timer, closes the panel and shows the new fight capacity on
		// WorldBossPanel.
		this.CancelInvoke ("UnForbid");
		this.forbid.SetActive (false);
		gameObject.SetActive (false);
		WorldBossPanel.instance.SetFightCapacity (msg.fightCapacity);
	}

	void UnForbid(){
		this.forbid.SetActive (false);
	}

	/// <summary>
	/// The main role is drawn from getMainRole with its actorVo and the main flag set; other roles
	/// get null clothing. It returns early when the slot already shows this GUID, so unchanged
	/// slots are not set up again.
	/// </summary>
	void UpdateWorldBossShowCellCardPlayer(Role role,RoleShowAsCell sccp)
	{
		int rid = role.mRoleID;
		if (role.mRoleTye == rpc.ERoleType.ERT_MainRole) {
			Role Mrole=Account.instance.mPlayer.getMainRole();
			if (Mrole.mGUID==sccp.guid) {
				return;
			}
			sccp.Init((int)Mrole.mJob,Mrole.actorVo,false,Mrole.mGUID);
			int st = (int)Mrole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
			sccp.SetInfo(Mrole.mLevel, Mrole.mName, st, Mrole.mJob, true);
		} else {
			if (role.mGUID == sccp.guid) {
				return;
			}
			sccp.Init(rid,(rpc.ClothingInfo)null,false,role.mGUID);
			int st = (int)role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
			sccp.SetInfo(role.mLevel, role.mName, st, role.mJob, false);
		}
	}

	void UpdateRoles(){
		List<Role> roles = Account.instance.mPlayer.getAllRoles ();
		List<long> guids = WorldBossManager.instance.guids;
		List<Role> formationRoles = WorldBossPanel.instance.formationRoles;
		List<Role> other = roles.FindAll (role => !guids.Contains(role.mGUID));

		for (int i = 0; i < teamRoots.Length; i++) {
			RoleShowAsCell sccp = showCells [i];
			if (i >= formationRoles.Count) {
				sccp.Del ();
			} else {
				Role role = formationRoles[i];
				UpdateWorldBossShowCellCardPlayer(role,sccp);
			}
		}

		foreach (Role role in formationRoles) {
			UpdateFormationCell (role, true);
		}
		foreach (Role role in other) {
			UpdateFormationCell (role, false);
		}

		// The same redraw as Awake, reusing existing cells, and it also refreshes the role info on
		// WorldBossPanel.
		WorldBossPanel.instance.rp.UpdateRolesInfo (formationRoles, true, false, true);
	}
}
