// Stand-in for uLua's LuaScriptMgr (with LuaMethod, LuaField, LuaUtil, Debugger, LuaStringBuffer): runs the game's Lua through the NLua package.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using LuaInterface;
using UnityEngine;

public class LuaScriptMgr
{
	static LuaScriptMgr instance;
	/// <summary>Keeps the C functions handed to Lua alive.</summary>
	static readonly System.Collections.Generic.List<KeraLua.LuaFunction> registered = new System.Collections.Generic.List<KeraLua.LuaFunction>();

	public NLua.Lua lua = new NLua.Lua();
	/// <summary>Where scripts would come from when IsUseBundle() is true.</summary>
	public AssetBundle scriptAsset;

	/// <summary>Does the generated binder's work: each wrapper class of the build (UtilWrap, ...) hands Lua its library, DelegateFactory its delegate types.</summary>
	public LuaScriptMgr()
	{
		// Lua strings are UTF-8, as the scripts are written
		lua.State.Encoding = System.Text.Encoding.UTF8;
		foreach (Type type in typeof(LuaScriptMgr).Assembly.GetTypes())
		{
			MethodInfo register = type.Name.EndsWith("Wrap") || type.Name == "DelegateFactory" ? type.GetMethod("Register", new Type[] { typeof(IntPtr) }) : null;
			if (register != null)
			{
				register.Invoke(null, new object[] { lua.State.Handle });
			}
		}
	}

	public static LuaScriptMgr Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LuaScriptMgr();
			}
			return instance;
		}
	}

	/// <summary>Scripts are read from files under LuaUtil.inPakPath, not from a bundle.</summary>
	public static bool IsUseBundle()
	{
		return false;
	}

	public object[] DoString(string chunk, string chunkName)
	{
		return lua.DoString(chunk, chunkName);
	}

	/// <summary>Runs lua/NAME.lua from the script folder.</summary>
	public object[] DoFile(string fileName)
	{
		string path = LuaUtil.inPakPath + "/lua/" + fileName + (fileName.EndsWith(".lua") ? "" : ".lua");
		return lua.DoString(File.ReadAllText(path), fileName);
	}

	public T CallFunction<T>(string name, params object[] args)
	{
		object[] results = Call(lua[name] as NLua.LuaFunction, args);
		return results != null && results.Length > 0 ? Convert<T>(results[0]) : default(T);
	}

	/// <summary>Calls tableName.funcName(args); nothing happens where no such table or function is.</summary>
	public object[] CallTableFunction(string tableName, string funcName, params object[] args)
	{
		NLua.LuaTable table = tableName == null ? null : lua.GetTable(tableName);
		return Call(table == null ? null : table[funcName] as NLua.LuaFunction, args);
	}

	public T CallTableFunction<T>(string tableName, string funcName, params object[] args)
	{
		object[] results = CallTableFunction(tableName, funcName, args);
		return results != null && results.Length > 0 ? Convert<T>(results[0]) : default(T);
	}

	static object[] Call(NLua.LuaFunction func, object[] args)
	{
		return func == null ? null : func.Call(Array.ConvertAll(args, ToLua));
	}

	public LuaTable NewLuaTable()
	{
		lua.State.NewTable();
		return new LuaTable((NLua.LuaTable)lua.Pop());
	}

	/// <summary>A table holding the list's items at keys 1..n.</summary>
	public LuaTable ListToTable(IList list)
	{
		LuaTable table = NewLuaTable();
		for (int i = 0; list != null && i < list.Count; i++)
		{
			table[i + 1] = list[i];
		}
		return table;
	}

	public void Start()
	{
		CallFunction<object>("Start");
	}

	public void Update()
	{
		CallFunction<object>("Update");
	}

	public void LateUpate()
	{
		CallFunction<object>("LateUpdate");
	}

	public void FixedUpdate()
	{
		CallFunction<object>("FixedUpdate");
	}

	/// <summary>From now on a script that assigns an undeclared global raises an error.</summary>
	public void ForbidGlobal()
	{
		lua.DoString("setmetatable(_G, {__newindex = function(t, k) error('forbidden global: ' .. tostring(k), 2) end})", "ForbidGlobal");
	}

	public static object ToLua(object o)
	{
		if (o is LuaTable)
			return ((LuaTable)o).table;
		if (o is LuaFunction)
			return ((LuaFunction)o).func;
		return o;
	}

	public static object FromLua(object o)
	{
		if (o is NLua.LuaTable)
			return new LuaTable((NLua.LuaTable)o);
		if (o is NLua.LuaFunction)
			return new LuaFunction((NLua.LuaFunction)o);
		return o;
	}

	public static T Convert<T>(object o)
	{
		o = FromLua(o);
		if (o == null || o is T)
			return (T)o;
		return (T)System.Convert.ChangeType(o, typeof(T));
	}

	// The calls the generated wrappers (UtilWrap) make on the stack of the state L.

	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		state.NewTable();
		foreach (LuaMethod reg in regs)
		{
			KeraLua.LuaFunction func = new KeraLua.LuaFunction(reg.func);
			registered.Add(func);
			state.PushString(reg.name);
			state.PushCFunction(func);
			state.SetTable(-3);
		}
		state.SetGlobal(libName);
	}

	public static void CheckArgsCount(IntPtr L, int count)
	{
		int n = LuaDLL.lua_gettop(L);
		if (n != count)
		{
			LuaDLL.luaL_error(L, string.Format("no overload for method takes '{0}' arguments", n));
		}
	}

	public static void Push(IntPtr L, object o)
	{
		Instance.lua.Push(ToLua(o));
	}

	public static void PushVarObject(IntPtr L, object o)
	{
		Push(L, o);
	}

	public static void PushObject(IntPtr L, object o)
	{
		Push(L, o);
	}

	public static void PushValue(IntPtr L, object o)
	{
		Push(L, o);
	}

	/// <summary>Pushes a table holding the array's items at keys 1..n.</summary>
	public static void PushArray(IntPtr L, Array array)
	{
		Push(L, Instance.ListToTable(array));
	}

	public static object GetVarObject(IntPtr L, int index)
	{
		KeraLua.Lua.FromIntPtr(L).PushCopy(index);
		return FromLua(Instance.lua.Pop());
	}

	public static object GetNetObject(IntPtr L, int index, Type type)
	{
		return GetVarObject(L, index);
	}

	public static object GetUnityObject(IntPtr L, int index, Type type)
	{
		return GetVarObject(L, index);
	}

	public static Vector3 GetVector3(IntPtr L, int index)
	{
		return (Vector3)GetVarObject(L, index);
	}

	public static Color GetColor(IntPtr L, int index)
	{
		return (Color)GetVarObject(L, index);
	}

	public static Type GetTypeObject(IntPtr L, int index)
	{
		return (Type)GetVarObject(L, index);
	}

	public static LuaFunction GetLuaFunction(IntPtr L, int index)
	{
		return (LuaFunction)GetVarObject(L, index);
	}

	public static string GetLuaString(IntPtr L, int index)
	{
		return KeraLua.Lua.FromIntPtr(L).ToString(index, false);
	}

	public static double GetNumber(IntPtr L, int index)
	{
		return KeraLua.Lua.FromIntPtr(L).ToNumber(index);
	}

	public static bool GetBoolean(IntPtr L, int index)
	{
		return KeraLua.Lua.FromIntPtr(L).ToBoolean(index);
	}

	public static string[] GetArrayString(IntPtr L, int index)
	{
		return ((LuaTable)GetVarObject(L, index)).ToArray<string>();
	}

	public static T[] GetArrayNumber<T>(IntPtr L, int index)
	{
		return ((LuaTable)GetVarObject(L, index)).ToArray<T>();
	}
}

public class LuaMethod
{
	public string name;
	public LuaCSFunction func;

	public LuaMethod(string name, LuaCSFunction func)
	{
		this.name = name;
		this.func = func;
	}
}

/// <summary>A property handed to Lua by a wrapper; the wrappers here hand none.</summary>
public class LuaField
{
}

public static class LuaUtil
{
	/// <summary>The folder whose lua/ subfolder holds the scripts shipped with the game.</summary>
	public static string inPakPath = Application.streamingAssetsPath;
}

public static class Debugger
{
	public static void LogError(string format, params object[] args)
	{
		Debug.LogError(string.Format(format, args));
	}
}

/// <summary>A Lua string kept as raw bytes; the game only declares a field of this type.</summary>
public class LuaStringBuffer
{
}
