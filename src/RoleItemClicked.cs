/*
 * Three delegate signatures, click, press and release, each taking Role and UIRole.
 */
using UnityEngine;

public delegate void RoleItemClicked(Role role, UIRole uiRole);
public delegate void RoleItemPress(Role role, UIRole uiRole);
public delegate void RoleItemRelease(Role role, UIRole uiRole);
