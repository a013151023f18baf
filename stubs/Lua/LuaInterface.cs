// Stand-in for uLua's LuaInterface.LuaTable, LuaFunction and LuaDLL: handles on NLua's tables and functions, and the Lua stack calls the wrappers make.
using System;
using System.Collections.Generic;

namespace LuaInterface
{
	public class LuaTable
	{
		public NLua.LuaTable table;

		public LuaTable(NLua.LuaTable table)
		{
			this.table = table;
		}

		public object this[object key]
		{
			get { return LuaScriptMgr.FromLua(table[key]); }
			set { table[key] = LuaScriptMgr.ToLua(value); }
		}

		/// <summary>The values at keys 1, 2, ... up to the first nil.</summary>
		public T[] ToArray<T>()
		{
			List<T> list = new List<T>();
			for (long i = 1; table[i] != null; i++)
			{
				list.Add(LuaScriptMgr.Convert<T>(table[i]));
			}
			return list.ToArray();
		}
	}

	public class LuaFunction
	{
		public NLua.LuaFunction func;

		public LuaFunction(NLua.LuaFunction func)
		{
			this.func = func;
		}

		public object[] Call(params object[] args)
		{
			return func.Call(Array.ConvertAll(args, LuaScriptMgr.ToLua));
		}

		public IntPtr GetLuaState()
		{
			return LuaScriptMgr.Instance.lua.State.Handle;
		}

		/// <summary>Pushes the function; the caller pushes the arguments, then calls PCall.</summary>
		public int BeginPCall()
		{
			int top = LuaScriptMgr.Instance.lua.State.GetTop();
			LuaScriptMgr.Instance.lua.Push(func);
			return top;
		}

		public void PCall(int oldTop, int args)
		{
			KeraLua.Lua L = LuaScriptMgr.Instance.lua.State;
			if (L.PCall(args, -1, 0) != KeraLua.LuaStatus.OK)
			{
				string error = L.ToString(-1, false);
				L.SetTop(oldTop);
				throw new NLua.Exceptions.LuaScriptException(error, string.Empty);
			}
		}

		public void EndPCall(int oldTop)
		{
			LuaScriptMgr.Instance.lua.State.SetTop(oldTop);
		}
	}

	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr L)
		{
			return KeraLua.Lua.FromIntPtr(L).GetTop();
		}

		public static LuaTypes lua_type(IntPtr L, int index)
		{
			return (LuaTypes)KeraLua.Lua.FromIntPtr(L).Type(index);
		}

		/// <summary>Raises a Lua error at the script's call site.</summary>
		public static int luaL_error(IntPtr L, string message)
		{
			return KeraLua.Lua.FromIntPtr(L).Error(message);
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type)
		{
		}
	}

	public class NoToLuaAttribute : Attribute
	{
	}
}
