using System;
using System.Collections.Generic;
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

        [Fact]
        public void LuaAgentHandsItsPartsToTheScriptTablesInitThenAwake()
        {
            var mgr = LuaScriptMgr.Instance;
            mgr.DoString("AgentPage = {} function AgentPage.Init(t) AgentPage.owner = t[0]; AgentPage.log = 'Init ' .. t[1][1].name .. ' ' .. #t[2] end function AgentPage.Awake() AgentPage.log = AgentPage.log .. ', Awake' end", "AgentPage.lua");
            var agent = new GameObject("page").AddComponent<LuaAgent>();
            agent.className = "AgentPage";
            agent.gameobjs = new List<GameObject> { new GameObject("title") };
            agent.buttons = new List<UIButton>();

            agent.Awake();

            Assert.Equal("Init title 0, Awake", mgr.lua["AgentPage.log"]);
            Assert.Same(agent, mgr.lua["AgentPage.owner"]);
        }
    }
}
