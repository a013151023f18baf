/*
 * Builds a fixed set of RoleCell slots by cloning a template cell under each grid child, then
 * fills them from a role list and reports clicks and fills by slot index. Awake must run before
 * Fill, because Fill uses the cells Awake creates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using rpc;

public class Roles : MonoBehaviour
{
    public GameObject cell;
    public Transform[] roleRoots;
    public RolesPanelPosType rpt = RolesPanelPosType.Main;

    RoleCell[] m_Cells;

    void Reset()
    {
        this.cell = transform.Find("Cell").gameObject;
        Transform grid = transform.Find("Grid");
        int count = grid.childCount;
        this.roleRoots = new Transform[count];
        // Slot order follows the grid's child order.
        for (int i = 0; i < count; ++i)
            this.roleRoots[i] = grid.GetChild(i);
        this.rpt = RolesPanelPosType.Main;
    }

    void Awake()
    {
        int index = 0;
        this.m_Cells = new RoleCell[this.roleRoots.Length];
        foreach (Transform roleRoot in this.roleRoots)
        {
            GameObject o = NGUITools.AddChild(roleRoot.gameObject, this.cell);
            o.SetActive(true);
            this.m_Cells[index] = o.GetComponent<RoleCell>();
            // The index is copied so each click handler keeps its own slot number, not the loop's
            // final value.
            int j = index;
            EventDelegate.Set(this.m_Cells[index].eventTrigger.onClick, () => { OnClick(j, this.m_Cells[j]); });
            ++index;
        }
        // The template is hidden after cloning; each clone was activated on its own.
        this.cell.SetActive(false);
    }

    public event Action<int, RoleCell> onClick;

    public event Action<int, RoleCell> onFill;

    public void Fill(List<Role> roles)
    {
        // Every slot is refilled: with two roles and three slots, slots 0 and 1 get roles, slot 2
        // becomes the add placeholder, and onFill runs for all three. Roles beyond the slot count
        // are ignored.
        for (int i = 0; i < this.roleRoots.Length; ++i)
        {
            if (i < roles.Count)
                this.m_Cells[i].Init(roles[i], rpt);
            else
                this.m_Cells[i].Init(null, rpt);
            if (this.onFill != null)
                this.onFill(i, this.m_Cells[i]);
        }
    }

    void OnClick(int index, RoleCell cell)
    {
        if (this.onClick != null)
            this.onClick(index, cell);
    }
}
