using System;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The outside libraries' replacements (Lua bridge on NLua, DragonBones, JSONObject), through the game's own callers.
    public class OutsideTests
    {
        [Fact]
        public void DelegateFactoryTurnsALuaFunctionIntoAnActionThatGetsTheObject()
        {
            var mgr = LuaScriptMgr.Instance;
            var func = LuaScriptMgr.Convert<LuaFunction>(mgr.DoString("return function(go) Picked = go end", "picked.lua")[0]);
            var go = new GameObject("picked");

            var act = (Action<GameObject>)DelegateFactory.CreateDelegate(typeof(Action<GameObject>), func);
            act(go);

            Assert.Same(go, mgr.lua["Picked"]);
        }
    }
}
