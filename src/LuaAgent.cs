/*
 * Binds a GameObject to the Lua class named by className and forwards Unity lifecycle callbacks to
 * that class's functions of the same name.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;


public class LuaAgent : MonoBehaviour
{
	public string className;
	public bool useUpdate;
	public List<GameObject> gameobjs;
	public List<UIButton> buttons;
	public List<UILabel> labels;
	public List<UIGrid> grids;
	
	public void Awake()
	{
		// The table holds this component at index 0 and the inspector lists at 1 to 4, and is
		// passed to Init before Awake is called.
		LuaTable luaInstance = LuaScriptMgr.Instance.NewLuaTable();
		luaInstance[0] = this;
		luaInstance[1] = LuaScriptMgr.Instance.ListToTable(gameobjs);
		luaInstance[2] = LuaScriptMgr.Instance.ListToTable(buttons);
		luaInstance[3] = LuaScriptMgr.Instance.ListToTable(labels);
		luaInstance[4] = LuaScriptMgr.Instance.ListToTable(grids);
		LuaScriptMgr.Instance.CallTableFunction(this.className, "Init", luaInstance);
		LuaScriptMgr.Instance.CallTableFunction(this.className, "Awake");
	}

	void Start()
	{
		LuaScriptMgr.Instance.CallTableFunction(this.className, "Start");
	}

	void Update()
	{
		if (useUpdate)
		{
			LuaScriptMgr.Instance.CallTableFunction(this.className, "Update");
		}
	}


	public void OnDestroy()
	{
		LuaScriptMgr.Instance.CallTableFunction(this.className, "OnDestroy");
	}

}
