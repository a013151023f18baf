/*
 * Checks the game's callers against the Lua bridge and the DragonBones animation. The Lua tests
 * turn a Lua function into an Action, run the shipped preload, call Util from a script and hand a
 * LuaAgent's parts to a script table. The last test returns an actor to Idle after a one-shot
 * animation. The Lua tests all use LuaScriptMgr.Instance, so each script keeps its state in locals
 * or sets a global only through rawset.
 */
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
            // The chunk returns two values, the function and the local table it writes into, so
            // the test can see what the function received.
            var chunk = mgr.DoString("local seen = {} return function(go) seen.go = go end, seen", "picked.lua");
            var func = LuaScriptMgr.Convert<LuaFunction>(chunk[0]);
            var go = new GameObject("picked");

            var act = (Action<GameObject>)DelegateFactory.CreateDelegate(typeof(Action<GameObject>), func);
            act(go);

            // Assert.Same shows that the very GameObject passed to the Action reached the Lua
            // side.
            Assert.Same(go, LuaScriptMgr.Convert<LuaTable>(chunk[1])["go"]);
        }

        [Fact]
        public void LuaScriptBehaviourRunsTheShippedPreloadThenForbidsNewGlobals()
        {
            var lua = new GameObject("lua").AddComponent<LuaScriptBehaviour>();
            lua.StartCoroutine(lua.startLoadLuaFile(true));
            // At most ten 0.05 s frames, and the loop stops as soon as the preload reports
            // finished.
            for (int i = 0; i < 10 && !lua.finished; i++) Engine.Frame(0.05f);

            Assert.True(lua.finished);
            // After the preload a plain assignment to an undeclared global must throw.
            Assert.Throws<NLua.Exceptions.LuaScriptException>(() => LuaScriptMgr.Instance.DoString("undeclared = 1", "late.lua"));
            UnityEngine.Object.DestroyImmediate(lua.gameObject);
        }

        [Fact]
        public void ScriptsCallUtilThroughUtilWrap()
        {
            var results = LuaScriptMgr.Instance.DoString("return Util.isNumber('12'), Util.isNumber('x'), #Util.Split('a,b,c', ',')", "util.lua");

            // The two booleans come back as bool, and the length operator's number comes back as a
            // long, hence 3L.
            Assert.Equal(new object[] { true, false, 3L }, results);
        }

        [Fact]
        public void LuaAgentHandsItsPartsToTheScriptTablesInitThenAwake()
        {
            var mgr = LuaScriptMgr.Instance;
            // rawset gets past the global guard. Init receives a table whose [0] is the agent, [1]
            // the gameobjs list read from index 1, and [2] the buttons, here of length 0; the
            // expected log string shows that Init ran before Awake.
            mgr.DoString("rawset(_G, 'AgentPage', {}) function AgentPage.Init(t) AgentPage.owner = t[0]; AgentPage.log = 'Init ' .. t[1][1].name .. ' ' .. #t[2] end function AgentPage.Awake() AgentPage.log = AgentPage.log .. ', Awake' end", "AgentPage.lua");
            var agent = new GameObject("page").AddComponent<LuaAgent>();
            agent.className = "AgentPage";
            agent.gameobjs = new List<GameObject> { new GameObject("title") };
            agent.buttons = new List<UIButton>();

            // Awake is called directly instead of waiting for a frame.
            agent.Awake();

            Assert.Equal("Init title 0, Awake", mgr.lua["AgentPage.log"]);
            Assert.Same(agent, mgr.lua["AgentPage.owner"]);
            UnityEngine.Object.DestroyImmediate(agent.gameObject);
        }

        [Fact]
        public void AnActorsBeatenAnimationEndsAndTheActorGoesBackToIdle()
        {
            // Written with single quotes that are swapped for double ones before parsing. At 10
            // frames a second, Beaten's 5 frames last 0.5 s.
            string skeleton = "{'name':'hero','frameRate':10,'armature':[{'name':'hero','bone':[{'name':'root'}],'skin':[{'slot':[{'name':'Body','parent':'root','display':[{'name':'body'}]}]}],"
                + "'animation':[{'name':'Idle','duration':10},{'name':'Beaten','duration':5}]}]}";
            var factory = new DragonBones.Factorys.UnityFactory();
            factory.AddSkeletonData(DragonBones.Objects.ObjectDataParser.ParseSkeletonData((Dictionary<string, object>)Json.Deserialize(new System.IO.StringReader(skeleton.Replace('\'', '"')))), null);
            factory.AddTextureAtlas(new DragonBones.Textures.TextureAtlas(new Texture(), new DragonBones.Objects.AtlasData { Name = "hero" }), null);
            var go = new GameObject("hero");
            var parts = go.AddComponent<Game2D.ActorBehaviour>();
            parts.clothes = new GameObject("clothes");
            parts.dummy = new GameObject("dummy");
            var hero = go.AddComponent<Game2D.Actor>();
            hero.actor = new Game2D.ActorVo { roleType = rpc.ERoleType.ERT_Monster, bAddBoxCollider = false };
            // One frame runs before the armature is set.
            Engine.Frame(0.05f);
            hero.SetArmature(factory.BuildArmature("hero", null, "hero", null, null));

            // Plays Beaten once.
            hero.Play("Beaten", 1, -1);
            // Four 0.1 s ticks are 0.4 s, short of Beaten's 0.5 s, so it is still playing.
            for (int i = 0; i < 4; i++) DragonBones.Animation.WorldClock.Clock.AdvanceTime(0.1f);
            Assert.Equal("Beaten", hero.action);
            // The fifth tick reaches 0.5 s; the actor must then switch to Idle and keep playing.
            DragonBones.Animation.WorldClock.Clock.AdvanceTime(0.1f);

            Assert.Equal("Idle", hero.action);
            Assert.True(hero.IsPlaying);
            UnityEngine.Object.DestroyImmediate(go);
        }
    }
}
