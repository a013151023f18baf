/*
 * Forwards an activity page's life cycle to a Lua table named by className. Awake packs this
 * component and its inspector lists into a table and passes it to the Lua Init, then calls the Lua
 * Awake. Start, Update (when enabled), OnDestroy, the activity id and selection changes are each
 * sent to the Lua function of the same name.
 */
using System.Collections.Generic;
using UnityEngine;
using rpc;
using LuaInterface;

public class ActivityLuaBase : Activity
{
    public string className;
    public bool useUpdate = false;
    public List<GameObject> gameobjs;
    public List<UIButton> buttons;
    public List<UILabel> labels;
    public List<UIGrid> grids; 

    public void Awake()
    {
        base.Awake();
        // Index 0 holds this component; indexes 1 to 4 hold the game-object, button, label and
        // grid lists in that order.
        LuaTable table = LuaScriptMgr.Instance.NewLuaTable();
        table[0] = this;
        table[1] = LuaScriptMgr.Instance.ListToTable(gameobjs);
        table[2] = LuaScriptMgr.Instance.ListToTable(buttons);
        table[3] = LuaScriptMgr.Instance.ListToTable(labels);
        table[4] = LuaScriptMgr.Instance.ListToTable(grids);
        // Init receives the table before Awake runs, so Lua code can use the references from its
        // Awake on.
        LuaScriptMgr.Instance.CallTableFunction(className, "Init", table);
        LuaScriptMgr.Instance.CallTableFunction(className, "Awake");
    }

    protected override int GetActivityId()
    {
        // The id is read from Lua each time it is asked for, not cached.
        return LuaScriptMgr.Instance.CallTableFunction<int>(className, "GetActivityId");
    }

    void Start()
    {
        LuaScriptMgr.Instance.CallTableFunction(className, "Start");
    }

    void Update()
    {
        // The Lua Update is called every frame only when useUpdate is true.
        if (useUpdate)
        {
            LuaScriptMgr.Instance.CallTableFunction(className, "Update");
        }
    }

    public void OnDestroy()
    {
        LuaScriptMgr.Instance.CallTableFunction(className, "OnDestroy");
    }

    protected override void OnModified(UIItemActivity data)
    {
        LuaScriptMgr.Instance.CallTableFunction(className, "OnModified", data);
    }
}
