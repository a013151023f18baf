/*
 * Turns Lua functions into typed C# delegates: Register fills a static table from delegate type to
 * builder method, and CreateDelegate looks up the requested type and calls that builder on the
 * function.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public static class DelegateFactory
{
    delegate Delegate DelegateValue(LuaFunction func);

    static Dictionary<Type, DelegateValue> dict = new Dictionary<Type, DelegateValue>();

    [NoToLua]
    public static void Register(IntPtr L)
    {
        // Dictionary.Add throws on a duplicate key, so Register must run only once.
        dict.Add(typeof(System.Action<UnityEngine.GameObject>), Action_GameObject);
    }

    [NoToLua]
    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        DelegateValue cb = null;

        // An unregistered type is logged and yields null rather than throwing.
        if (!dict.TryGetValue(t, out cb))
        {
            Debugger.LogError("Delegate {0} not register", t.FullName);
            return null;
        }

        return cb(func);
    }

    public static Delegate Action_GameObject(LuaFunction func)
    {
        Action<UnityEngine.GameObject> act = delegate(UnityEngine.GameObject param0)
        {
            // top records the Lua stack before the call so PCall and EndPCall can work from it,
            // with the GameObject pushed as the one argument.
            int top = func.BeginPCall();
            IntPtr l = func.GetLuaState();
            LuaScriptMgr.Push(l, param0);
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return act;
    }
}
