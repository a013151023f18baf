/*
 * Manages the cash cow team-selection panel. Awake fills one show cell per team slot and one grid
 * cell per role; roles already in the panel's formation list are marked selected. Clicking a grid
 * cell adds the role to, or removes it from, the panel's formation list and the manager's guid
 * list together, then UpdateRoles redraws the slots, the grid and the panel's other displays from
 * those shared lists. OnBack sends the guid list to the server only if it differs from the last
 * snapshot. It shows a blocker until the static reply handler or a 30 second timer clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using Game2D;
using Math = System.Math;
using Object = UnityEngine.Object;

public class CashCowFormation : MonoBehaviour
{
    public GameObject[]     teamRoots;
    public GameObject       teamCell;
    public UIGrid           grid;
    public GameObject       actorCell;
    public GameObject       forbid;

    /// <summary>
    /// Set in Awake. The static handler drops replies when no instance exists; Unity's bool check
    /// also treats a destroyed instance as missing.
    /// </summary>
    private static CashCowFormation m_Instance;
    private bool            m_Enabled;
    private Dictionary<long, FormationCell> cells = 
        new Dictionary<long, FormationCell>();
    private List<RoleShowAsCell> showCells = new List<RoleShowAsCell>();
    /// <summary>
    /// Guid order last sent to, or loaded for, the server; OnBack compares the live list against it
    /// to decide whether to send.
    /// </summary>
    private List<long>      m_OldGuids = new List<long>();

    public static void OnCashCowUpdateFormation(object o)
    {
        if (!m_Instance)
            return;
        m_Instance.OnCashCowUpdateFormation(
            (rpc.S2C_CashCowUpdateFormation)o);
    }

    /// <summary>
    /// Editor-time wiring by child path; teamRoots follows the sibling order of the "Team" node.
    /// </summary>
    void Reset()
    {
        var button = transform.FindComponent<UIButton>("BtnBack");
        EventDelegate.Set(button.onClick, OnBack);
        teamCell = transform.Find("TeamCell").gameObject;
        var team = transform.Find("Team");
        teamRoots = new GameObject[team.childCount];
        int index = 0;
        foreach (var c in team) { teamRoots[index] = ((Transform)c).gameObject; index++;}
        grid = transform.FindComponent<UIGrid>("Actor/Scroll View/Grid");
        actorCell = grid.transform.Find("ActorCell").gameObject;
        forbid = transform.Find("Forbid").gameObject;
    }

    void Awake()
    {
        m_Instance = this;

        var mainRole = Account.instance.mPlayer.getAllRoles();
        var modelRoles = CashCowPanel.instance.formationRoles;
        var IDs = CashCowManager.instance.guids;
        // 主角也在玩家角色中
        var roles = mainRole.FindAll(role => !IDs.Contains(role.mGUID));

        // 已经在队伍中的角色
        for (int i = 0; i < teamRoots.Length; ++i)
        {
            // A show cell is made for every team root, occupied or not, so showCells[i] always
            // pairs with teamRoots[i]; UpdateRoles relies on that pairing.
            var showCell = NGUITools.AddChild(teamRoots[i], teamCell);
            var sccp = showCell.GetComponent<RoleShowAsCell>();
            // For example, with 4 roots and 2 formation roles, slots 0 and 1 show roles and slots
            // 2 and 3 are cleared.
            if (i >= modelRoles.Count) 
            {// 还没有队员的占位符
                sccp.Del();
            }
            else
            {// 已经入队的队员
                var role = modelRoles[i];
                UpdateCashCowShowCellCardPlayer(role, sccp);
            }
            showCells.Add(sccp);
        }

        foreach (var role in modelRoles)
        {
            m_OldGuids.Add(role.mGUID);
            AddFormationCell(role, true);
        }
        foreach (var role in roles)
        {
            AddFormationCell(role, false);
        }

        // Reposition once, after every grid cell has been added.
        grid.Reposition();

        // Templates are hidden only after all clones exist; AddFormationCell sets each clone
        // active explicitly.
        teamCell.SetActive(false);
        actorCell.SetActive(false);
    }

    /// <summary>
    /// The first enable follows Awake, which already filled everything, so only later re-enables
    /// refresh from the shared lists.
    /// </summary>
    void OnEnable()
    {
        if (m_Enabled)
            UpdateRoles();
        m_Enabled = true;
    }

    void AddFormationCell(Role role, bool select)
    {
        var parent = grid.gameObject;
        var actor = NGUITools.AddChild(parent, actorCell);
        actor.SetActive(true);
        var cell = actor.GetComponent<FormationCell>();
        cell.Init(role);
        cell.selectFlag.SetActive(select);
        cell.onClick += OnClick;
        // Cells are keyed by role GUID; Dictionary.Add throws on a duplicate key, so later
        // refreshes go through UpdateFormationCell instead.
        cells.Add(role.mGUID, cell);
    }

    void UpdateFormationCell(Role role, bool select)
    {
        FormationCell cell;
        // A role with no cell yet, such as one gained after Awake, gets a new cell and the grid is
        // re-laid out.
        if (!cells.TryGetValue(role.mGUID, out cell))
        {
            AddFormationCell(role, select);
            grid.Reposition();
            return;
        }
        cell.Init(role);
        cell.selectFlag.SetActive(select);
    }

    private bool HasSameRole(int roleId)
    {
        var roles = CashCowPanel.instance.formationRoles;

        foreach (var role in roles)
        {
            // Compares role template IDs, not GUIDs, so two separate copies of the same role count
            // as the same.
            if (role.mRoleID == roleId)
                return true;
        }
        return false;
    }

    void OnClick(FormationCell cell)
    {
        var roles = Account.instance.mPlayer.getAllRoles();
        var IDs = CashCowManager.instance.guids;
        var modelRoles = CashCowPanel.instance.formationRoles;

        List<long> guids = new List<long>();
        // The cell's select flag decides whether this click removes or adds the role.
        if (cell.selectFlag.activeSelf)
        {
            // Removal is refused when it would leave the formation empty.
            if (modelRoles.Count == 1)
            {
                MsgBox.Show(Language.Lang(1000000450));
                return;
            }
            var role = modelRoles.Find(r =>
                r.mGUID == cell.guid);
            // The formation list and the guid list are changed together so they keep the same
            // members in add order.
            modelRoles.Remove(role);
            IDs.Remove(cell.guid);
            cell.selectFlag.SetActive(false);
        }
        else
        {
            // Adding is refused once the formation holds four roles.
            if (modelRoles.Count == 4)
            {
                MsgBox.Show(Language.Lang(1000000443));
                return;
            }
            // 相同ID的角色不能同时上阵
            if (HasSameRole(cell.roleId))
            {
                MsgBox.Show(Language.Lang(1500020));
                return;
            }
            var role = roles.Find(r =>
                r.mGUID == cell.guid);
            modelRoles.Add(role);
            IDs.Add(cell.guid);
            cell.selectFlag.SetActive(true);
        }

        UpdateRoles();
    }

    /// <summary>
    /// Compares guids position by position, so a reorder such as [A,B] against [B,A] also counts as
    /// a change and is sent.
    /// </summary>
    void OnBack()
    {
        var guids = CashCowManager.instance.guids;
        bool input = false;
        if (guids.Count != m_OldGuids.Count)
        {
            input = true;
        }
        else
        {
            // i holds the count; the counts are already equal here, so indexing m_OldGuids stays
            // in range.
            for (int i = guids.Count, j = 0; j < i; j++)
            {
                if (guids[j] != m_OldGuids[j])
                {
                    input = true;
                    break;
                }
            }
        }

        if (input)
        {
            // The snapshot is updated when the request is sent, not when the reply arrives.
            m_OldGuids.Clear();
            var createRPC = new rpc.C2S_CashCowUpdateFormation();
            foreach (var guid in guids)
            {
                createRPC.guids.Add(guid);
                m_OldGuids.Add(guid);
            }
            CydaVik.UnityNetWork.instance.
                SendRPC<rpc.C2S_CashCowUpdateFormation>(createRPC);
            // The panel stays open behind the blocker until the server reply closes it; the timer
            // only lifts the blocker.
            forbid.SetActive(true);
            Invoke("UnForbid", 30.0f);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The server reply cancels the pending timer, closes the panel and passes the new fight
    /// capacity to the panel.
    /// </summary>
    void OnCashCowUpdateFormation(rpc.S2C_CashCowUpdateFormation msg)
    {
        CancelInvoke("UnForbid");
        forbid.SetActive(false);
        gameObject.SetActive(false);
        CashCowPanel.instance.SetFightCapacity(msg.fightCapacity);
    }

    void UnForbid()
    {
        forbid.SetActive(false);
    }

    void UpdateCashCowShowCellCardPlayer(Role role, RoleShowAsCell sccp)
    {
        // The main role is shown by its job and clothing data; other roles use their role ID with
        // null clothing. Either branch returns early if the cell already shows this GUID, skipping
        // re-initialisation.
        int roleId = role.mRoleID;

        if (role.mRoleTye == rpc.ERoleType.ERT_MainRole)
        {
            // 查看主角色
            Role mainRole = Account.instance.mPlayer.getMainRole();
            if (mainRole.mGUID == sccp.guid)
                return;
            sccp.Init((int)mainRole.mJob, mainRole.actorVo, false, mainRole.mGUID);
            int time = (int)mainRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
            sccp.SetInfo(mainRole.mLevel, mainRole.mName, time, mainRole.mJob, true);
        }
        else
        {
            // 查看玩家角色
            if (role.mGUID == sccp.guid)
                return;
            sccp.Init(roleId, (rpc.ClothingInfo)null, false, role.mGUID);
            int time = (int)role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
            sccp.SetInfo(role.mLevel, role.mName, time, role.mJob, false);
        }
    }

    void UpdateRoles()
    {
        var roles = Account.instance.mPlayer.getAllRoles();
        var IDs = CashCowManager.instance.guids;
        var modelRoles = CashCowPanel.instance.formationRoles;
        // Roles missing from the guid list are shown unselected in the grid.
        var unformationRoles = roles.FindAll(role => !IDs.Contains(role.mGUID));

        for (int i = 0; i < teamRoots.Length; ++i)
        {
            var sccp = showCells[i];
            if (i >= modelRoles.Count)
            {// 还没有队员的占位符
                sccp.Del();
            }
            else
            {// 已经入队的队员
                var role = modelRoles[i];
                UpdateCashCowShowCellCardPlayer(role, sccp);
            }
        }

        foreach (var role in modelRoles)
        {
            UpdateFormationCell(role, true);
        }
        foreach (var role in unformationRoles)
        {
            UpdateFormationCell(role, false);
        }

        // Pushes the formation list to the panel's role info view and the stage display so they
        // match the slots.
        CashCowPanel.instance.rp.UpdateRolesInfo(modelRoles, true, false, true);
        CashCowPanel.instance.cashCowShowActor.UpdatePlayers(modelRoles);
    }
}
