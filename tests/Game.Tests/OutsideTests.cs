using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The outside libraries' replacements (the Lua bridge on NLua, DragonBones), through the game's own callers. The Lua state is
    // shared with whatever runs frames, hence the collection; the scripts add no plain globals, which LuaScriptMgr.ForbidGlobal may forbid.
    [Collection("Engine")]
    public class OutsideTests
    {
        [Fact]
        public void DelegateFactoryTurnsALuaFunctionIntoAnActionThatGetsTheObject()
        {
            var mgr = LuaScriptMgr.Instance;
            var chunk = mgr.DoString("local seen = {} return function(go) seen.go = go end, seen", "picked.lua");
            var func = LuaScriptMgr.Convert<LuaFunction>(chunk[0]);
            var go = new GameObject("picked");

            var act = (Action<GameObject>)DelegateFactory.CreateDelegate(typeof(Action<GameObject>), func);
            act(go);

            Assert.Same(go, LuaScriptMgr.Convert<LuaTable>(chunk[1])["go"]);
        }

        [Fact]
        public void LuaAgentHandsItsPartsToTheScriptTablesInitThenAwake()
        {
            var mgr = LuaScriptMgr.Instance;
            mgr.DoString("rawset(_G, 'AgentPage', {}) function AgentPage.Init(t) AgentPage.owner = t[0]; AgentPage.log = 'Init ' .. t[1][1].name .. ' ' .. #t[2] end function AgentPage.Awake() AgentPage.log = AgentPage.log .. ', Awake' end", "AgentPage.lua");
            var agent = new GameObject("page").AddComponent<LuaAgent>();
            agent.className = "AgentPage";
            agent.gameobjs = new List<GameObject> { new GameObject("title") };
            agent.buttons = new List<UIButton>();

            agent.Awake();

            Assert.Equal("Init title 0, Awake", mgr.lua["AgentPage.log"]);
            Assert.Same(agent, mgr.lua["AgentPage.owner"]);
            UnityEngine.Object.DestroyImmediate(agent.gameObject);
        }
    }
}
