/*
 * Runs the 2D battle and town scene: it creates actor objects from ActorVo data, keeps them in one
 * dictionary keyed by ActorVo.index, and tracks the player's side and the rival side as two index
 * lists into that dictionary. A dungeon wave moves through Move, MoveEndHandler, AddFightRecord
 * and OnUpdate or CheckNextAction. Each step ends by asking the scene to run "NextAction" after a
 * delay, or by opening a plot that resumes it later. Fight records are queued on the source actor,
 * and their effects on targets are applied at once. Time.timeScale is shared state: it is raised
 * when records pile up, lowered for boss slow motion and reset by Clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game2D;
using rpc;

namespace Game2D
{
    public class SceneController
    {
        public SceneController()
        { }
    
		private static SceneController mInstance = null;
        /// <summary>
        /// Lazily created on first access and then reused, so all callers share one actor registry.
        /// </summary>
        public static SceneController instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new SceneController();
                return mInstance;
            }
        }

        /// <summary>
        /// Loaded once by NewActor and reused for every later instantiation.
        /// </summary>
        private GameObject ActorPrefab;

        public Scene scene;

        /// <summary>
        /// Roles waiting to be created by Init, which hands them to DungeonManager.createRoles and
        /// then empties the list.
        /// </summary>
        public List<rpc.RoleInfo> readyList = new List<rpc.RoleInfo>();
        
        public int playerActorId = 0;

		/// <summary>
		/// Every live actor, keyed by ActorVo.index; myActors and rivalActors hold keys into this
		/// dictionary, and RemoveActor keeps all three in step.
		/// </summary>
		public Dictionary<int, Actor> actors = new Dictionary<int, Actor>();
        public List<int> myActors = new List<int>();

        private GameObject fightBehaviour;

        /// <summary>
        /// Set by AddFightRecord and cleared by OnUpdate, NextAction and Clear; OnUpdate only
        /// checks for a wiped-out side while it is true.
        /// </summary>
        private bool isFighting = false;
        /// <summary>
        /// Rival data queued by AddRival; InitRival turns it into actors and empties the queue.
        /// </summary>
        private List<ActorVo> rivalList = new List<ActorVo>();
        private List<int> rivalActors = new List<int>();
        /// <summary>
        /// Actors whose position was outside 0 to 8 when added; CreateReadyJoin creates the ones
        /// that later get a position from 0 to 7.
        /// </summary>
        private List<ActorVo> readyJoinList = new List<ActorVo>();

        /// <summary>
        /// Index of the actor whose queued fight records last pushed Time.timeScale up in
        /// AddFightRecord.
        /// </summary>
        public int SpeedyActorIndex = -1;

        /// <summary>
        /// 记录是否可以选择actor的变量，因为需要在BattlePanel中设置这个值，故而声明为公有字段
        /// </summary>
        private bool isActorc = true;
        public bool IsActorc
        {
            get { return isActorc; }
            // Turning selection off also clears the selection box on the battle panel by passing
            // -1, but only while the panel is active.
            set
            {
                isActorc = value;
                if (!isActorc)
                {
                    var v3 = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
                    if (v3 != null && v3.gameObject.activeSelf)
                    {
                        v3.showSelectedBox(-1);
                    }
                }
            }
        }

        /// <summary>
        /// Assigned in Init and called by CheckAced when a whole side is dead; before Init it is
        /// null and nothing is called.
        /// </summary>
        private System.Action<Actor> onAced;
        public Actor selectActor;

        public BattlePanel battlePanel;

        /// <summary>
        /// Compared with the dungeon's passArrivalArr to choose when rivals enter, and a value of 1
        /// triggers the before-first-fight guide; Clear resets it to 0.
        /// </summary>
        public int WaveNumber = 0;

        public bool bNext = false; //等待剧情结束

        private void leavePlot()
        {
            // Resumes the battle flow half a second after a plot closes.
            scene.Invoke("NextAction", 0.5f);
        }
        private void beginPlot(object param)
        {
            // The plot only opens if the dungeon is still fighting by the time the delayed call
            // fires; otherwise the call does nothing.
            if (DungeonManager.instance.isFighting)
            {
                // The parameter comes from MyTimer.SetTimeout and is always a boxed plot id.
                int plotid = (int)param;
                PlotManager.Instance.OpenPlot(plotid, ePanelType.BattlePanel, DungeonManager.instance.setDungeonVisible, leavePlot);
            }
        }

        /// <summary>
        /// 返回 v为动作需等待的时间
        /// </summary>
        /// <returns></returns>
        public float CheckNextAction()
        {
            // Nothing is scheduled until a wave has flagged bNext, so repeated calls are cheap.
            if (bNext == false)
            {
                return 0;
            }
            // Base wait is 1 second, or 2 seconds if any actor has dropped a pet. Any actor that
            // still has queued fight records makes the method return 0 without clearing bNext, so
            // the next call retries.
            float v = 1f;
            foreach (var v2 in actors)
            {
                Actor actor = v2.Value;
                if (actor.actor.bDropPet)
                {
                    v = 2f;
                }
                if (actor.fightRecordList.Count > 0)
                {
                    return 0;
                }
            }
            // Cleared before scheduling so that the follow-up is scheduled only once per wave.
            bNext = false;

            // Example: a pet dropped and there is no plot, so NextAction runs after 2 seconds and
            // 2 is returned; with a plot id, the plot opens after 3.5 seconds.
            int plotId = DungeonManager.instance.getCurPlotId(false);
            if (plotId != 0)
            {
                //剧情动作处理,战斗结束
                MyTimer.SetTimeout(v + 1.5f, beginPlot, plotId);
            }
            else
            {
                instance.scene.Invoke("NextAction", v);
            }

            return v;
        }

        public void AddActor(ActorVo actorVo)
        {
            // Positions 0 to 8 are placed at once; anything else waits in readyJoinList until
            // CreateReadyJoin gives it a slot.
            if (actorVo.position < 0 || actorVo.position > 8)
            {
                readyJoinList.Add(actorVo);
            }
            else
            {
                CreateActor(actorVo);
            }
        }

        /// <summary>
        /// Sets the layer recursively, depth first, so every descendant is drawn by the same camera
        /// as the root.
        /// </summary>
        public static void changeLayerIncludeChildren(GameObject obj, int layer)
        {
            if (obj == null)
                return;

            obj.layer = layer;
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                GameObject childobj = obj.transform.GetChild(i).gameObject;
                changeLayerIncludeChildren(childobj, layer);
            }
        }

        /// <summary>
        /// Builds an actor for display under a UI object. Unlike CreateActor, it does not register
        /// the actor in the actors dictionary or hook its death, so the caller owns its lifetime.
        /// It returns null when the prefab cannot be loaded.
        /// </summary>
        public  Actor CreateActorUI(ActorVo actorVo, GameObject obj, Vector3 Position, bool beChangeLayer = true, bool bUiScale = true)
        {
            Actor actor = null;
            // Ids below 10000 are players, and only player ids up to 16 may change clothes; every
            // other id is a monster. Example: id 12 gives a Player that can change clothes, id 20
            // a Player that cannot.
            if (actorVo.id < 10000)
            {
                actorVo.type = ActorType.Player;
                actorVo.canChangeCloth = actorVo.id <= 16 ? true : false;
            }
            else
            {
                actorVo.type = ActorType.Monster;
            }
            actorVo.bInUI = bUiScale;

            GameObject go = NewActor();
            if (go == null)
            {
                return null;
            }
            if (actorVo.type == ActorType.Player)
            {
                actor = go.AddComponent<ActorPlayer>();
            }
            else if (actorVo.type == ActorType.Monster)
            {
                actor = go.AddComponent<ActorMonster>();
            }
            
            // Copies the parent's layer onto the whole new hierarchy so it renders with the
            // parent's camera.
            if (beChangeLayer)
            {
                LayerMask layer = obj.layer;
                changeLayerIncludeChildren(go, layer);
            }
            go.transform.parent = obj.transform;
            go.transform.localScale = Vector3.one;
            go.name = "Actor_" + actorVo.type + "_" + actorVo.index;
            actor.actor = actorVo;
            actor.clickEvent += new ActorClickEvent(ActorClickHandler);
            actor.position = Position; ;
            // Left-side actors face right and right-side actors face left.
            actor.initDirection = (actorVo.isLeft ? Direction.Right : Direction.Left);
            return actor;
        }
        public void Init()
        {
            // myActors is emptied before the roles in readyList are created, and the battle panel
            // receives its contents only after that.
            myActors.Clear();

            DungeonManager.instance.createRoles(readyList, true, true);

            readyList.Clear();

            UIManager.Instance.CloseAll(false);
            // The battle panel replaces the main panel only for dungeon maps that need a loading
            // panel; otherwise battlePanel keeps its earlier value.
            if (SceneManager.instance.needLoadPanel && SceneGlobal.scaleType == MapScaleType.Dungeon)
            {
                UIManager.Instance.ClosePanel(ePanelType.MainPanel);
                battlePanel = UIManager.Instance.ShowPanel(ePanelType.BattlePanel, 0f) as BattlePanel;
                battlePanel.InitRoles(myActors);
            }

            // A pending move plot action is consumed here: the flag is reset before Move starts.
            if (SceneGlobal.action == SceneAction.Move)
            {//  剧情动作： 移动
                SceneGlobal.action = SceneAction.Normal;
                Move();
            }

            // Only boss and hero-boss deaths that wipe out their side get slow motion; other role
            // types do nothing.
            onAced = (actor) => 
            {
                switch (actor.actor.roleType)
                {
                    case ERoleType.ERT_BossMonster:
                        PlaySlowMotion();
                        break;
                    case ERoleType.ERT_HeroBossMonster:
                        PlaySlowMotion();
                        break;
                }
            };

            // Cached resources are dropped and the garbage collector is run before the preloading
            // panel starts loading again.
            ResourceManager.Instance.Clear();
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            PreloadingPanel preloadingPanel = UIManager.Instance.GetPanel(ePanelType.PreloadingPanel) as PreloadingPanel;
            if (preloadingPanel != null)
            {
                preloadingPanel.PreLoad(false);
            }
        }

        public void RemoveMyActors()
        {
            // Copied to an array first, because RemoveActor removes entries from myActors while
            // this loop runs.
            int[] actorskeys = myActors.ToArray();
            for (int i = 0, loopTo = actorskeys.Length; i < loopTo; i++)
            {
                RemoveActor(actorskeys[i]);
            }
        }

        public void AddRival(ActorVo actorVo)
        {
            rivalList.Add(actorVo);
        }

        /// <summary>
        /// Each queued rival is created, or reused if its index already exists, and its index is
        /// recorded as a rival. The queue is then emptied, so a second call without AddRival
        /// creates nothing.
        /// </summary>
        public void InitRival()
        {
            for (int i = 0, loopTo = rivalList.Count; i < loopTo; i++)
            {
                CreateActor(rivalList[i]);
                rivalActors.Add(rivalList[i].index);
            }
            rivalList.Clear();
        }

        public void RemoveRival()
        {
            // Iterates over a copy, because RemoveActor shrinks rivalActors.
            int[] actorskeys = rivalActors.ToArray();
            for (int i = 0, loopTo = actorskeys.Length; i < loopTo; i++)
            {
                RemoveActor(actorskeys[i]);
            }
        }

        public void RivalArrivalQuick()
        {
            foreach (int index in rivalActors)
            {
                // Indices whose actor is no longer in the dictionary are skipped.
                if (!actors.ContainsKey(index))
                {
                    continue;
                }
                Actor actor = actors[index];
                actor.ArrivalQuik();
            }        
        }

        /// <returns> 返回屏幕停顿时间</returns>
        public float RivalArrival(bool bQuick=false)
        {
            // Returns extra screen pause time for the caller to add to its delay. Each actor
            // overwrites the value, so the result comes from the last rival processed: 0.6 for a
            // normal entry, 2.5 for one that dropped a pet, 0 for a quick entry without a pet.
            float dureationMore = 0;
            foreach (int index in rivalActors)
            {
                if (!actors.ContainsKey(index))
                {
                    continue;
                }
                Actor actor = actors[index];
                if (bQuick)
                {
                    // Quick entry: the actor is placed moveDistance_Middle left of its arrival
                    // point, tweened right by the same distance over moveDuration, and switched to
                    // its arrived state when the tween ends.
                    Vector3 destPos = actor.GetArrivalPos();
                    destPos.x = destPos.x - SceneManager.instance.scene.map.moveDistance_Middle;
                    actor.position = destPos;
                    iTween.MoveBy(actor.gameObject, iTween.Hash("x", SceneManager.instance.scene.map.moveDistance_Middle, "time", SceneManager.instance.scene.map.moveDuration, "easeType", "linear", "looptype", "none"));
                    actor.Invoke("ArrivalQuik", SceneManager.instance.scene.map.moveDuration);
                }
                else
                {
                    // Normal entry only sets the starting action to Move and leaves the walk to
                    // the actor.
                    actor.actor.initAction = "Move";
                    dureationMore = 0.6f;
                }
                if (actor.actor.bDropPet)
                {
                    actor.CreateTalkBubble(Language.Lang(UnityEngine.Random.Range(1890001, 1890005)),Actor.BubbleType.Normal_B, 3.0f);
                    dureationMore = 2.5f;
                }
                else
                {
                    // When no pet dropped, the dungeon's configured boss, matched by actor id,
                    // says its configured line.
                    NpcHelpData npcHelpData = NpcHelp.Instance.GetNpcHelpData(DungeonManager.instance.curDungeonId);
                    if (npcHelpData != null && npcHelpData.Boss_Id == actor.actor.id)
                    {
                        actor.CreateTalkBubble(Language.Lang(npcHelpData.Boss_TalkId), npcHelpData.Boss_TalkBubbleType, npcHelpData.Boss_TalkDuration);
                    }
                }
            }
            return dureationMore;
        }
        
        public void myActorsEnter()
        {
            foreach (int index in myActors)
            {
                if (actors.ContainsKey(index))
                {
                    Actor actor = actors[index];
                    // Each of the player's actors starts arrivalDistance to the left of its slot
                    // and walks in after half a second; initPosition is moved too, so that Arrival
                    // has the shifted point as its start.
                    actor.position -= new Vector3(SceneGlobal.arrivalDistance, 0.0f, 0.0f);
                    actor.initPosition = actor.position;
                    actor.Invoke("Arrival",0.5f);
                }
            }
        }

        public void RemoveActor(int index)
        {
            // Releases the component before destroying its object, then drops the index from all
            // three collections; unknown indices do nothing.
            if (actors.ContainsKey(index))
            {
                actors[index].Release();
                UnityEngine.Object.Destroy(actors[index].gameObject);
                actors.Remove(index);
            }
            if (rivalActors.Contains(index))
            {
                rivalActors.Remove(index);
            }
            if (myActors.Contains(index))
            {
                myActors.Remove(index);
            }
        }

        public Actor GetActor(int index)
        {
            if (actors.ContainsKey(index))
            {
                return actors[index];
            }
            return null;
        }

        public Dictionary<int, Actor> GetActors()
        {
            return actors;
        }

        /// <summary>
        /// The argument is ignored; the result is the count of all actors on both sides.
        /// </summary>
        public int GetActorCount(int index)
        {
            return actors.Count;
        }

        public Actor GetActorByNumber(bool isLeft, int number)
        {
            Actor actor = null;
            // number is a position in the side's index list in insertion order, not an
            // ActorVo.position; the result is null when it is past the end or the actor is gone.
            List<int> indexs = isLeft ? myActors : rivalActors;
            if (number < indexs.Count)
            {
                if (actors.ContainsKey(indexs[number]))
                {
                    actor = actors[indexs[number]];
                }
            }
            return actor;
        }

        public bool getCampActive(bool isLeft)
        {
            // active counts dead actors here. The side is active when at least one of its actors
            // is alive, so a side with no actors returns false (0 equals 0).
            int camp = 0;
            int active = 0;
            foreach (var v in actors.Values)
            {
                if (v.actor.isLeft == isLeft)
                {
                    camp++;
                    if (v.actor.dead)
                    {
                        active++;
                    }
                }
            }
            return camp != active;
        }

        private Actor CreateActor(ActorVo actorVo)
        {
            Actor actor = null;
            // An existing index returns the existing actor unchanged, so the type, scale and
            // handlers are not applied twice.
            if (actors.ContainsKey(actorVo.index))
            {
                actor = actors[actorVo.index];
            }
            else
            {
                if (actorVo.id < 10000)
                {
                    actorVo.type = ActorType.Player;
                    actorVo.canChangeCloth = actorVo.id <= 16 ? true : false;
                }
                else
                {
                    actorVo.type = ActorType.Monster;
                }
                GameObject go = NewActor();
                if (go == null)
                {
                    return null;
                }
                if (actorVo.type == ActorType.Player)
                {
                    actor = go.AddComponent<ActorPlayer>();
                }
                else if (actorVo.type == ActorType.Monster)
                {
                    actor = go.AddComponent<ActorMonster>();
                }
                // Battle actors are added to the scene and drawn at 0.9 scale, unlike the UI
                // actors from CreateActorUI.
                scene.Add(go);
                go.transform.localScale = Vector3.one * 0.9f;
                go.name = "Actor_" + actorVo.type + "_" + actorVo.index;
                actor.actor = actorVo;
                actor.clickEvent += new ActorClickEvent(ActorClickHandler);
                // Registered before positioning and before the death hook, so CheckAced sees this
                // actor in the dictionary.
                actors[actorVo.index] = actor;

                SetActorPosition(actor);

                actor.onDead += delegate
                {
                    CheckAced(actor);
                };
            }
            // Runs for both new and reused actors, so names show in dungeons either way.
            if (actor != null && SceneGlobal.scaleType == MapScaleType.Dungeon)
            {
                actor.nameVisable = true;
            }
            return actor;
        }

        public GameObject NewActor()
        {
            // If loading fails the field stays null, so the next call tries the load again.
            if (ActorPrefab == null)
            {
                ActorPrefab = ResourceManager.Instance.LoadSync("Role/Actor") as GameObject;
            }
            if (ActorPrefab != null)
            {
                return UnityEngine.Object.Instantiate(ActorPrefab) as GameObject;
            }
            Global.LogError(">> ActorPrefab not exist.");
            return null;
        }

        public void Move()
        {
            // Old rivals are removed and the battle controls hidden before the walk to the next
            // wave starts.
            RemoveRival();
            ShowDungeonOperate(false, 0f);

            SceneGlobal.stats = SceneStatus.Move;
            Vector2 pos = scene.position;
            // The formation is computed for the current scene x, then again for the scene's target
            // x after scene.Move, so GetActorPosition below returns slots at the destination.
            SceneGlobal.CalculateFormation(pos.x);
            scene.Move();
            SceneGlobal.CalculateFormation(scene.movePosition.x);
            foreach(Actor actor in actors.Values)
            {
                actor.FormationWalkEnd();
                actor.Walk(GetActorPosition(actor));
                // Dead actors keep walking but fade out; MoveEndHandler fades them back in.
                if (actor.actor.dead)
                {
                    Util.FadeTo(actor.gameObject, 0, 0.2f);
                }
            }

            Dungeon curDungeon = LevelManager.Instance.GetDungeonById(SceneManager.instance.mapId);
            // Waves listed in passArrivalArr bring rivals in quickly during the walk; the rest
            // bring them in at the end of the walk in MoveEndHandler, so each wave gets exactly
            // one entry when the dungeon is found.
            if (curDungeon != null && curDungeon.passArrivalArr.Contains(WaveNumber))
            {//  这波动画, 马上敌人入场
                InitRival();
                RivalArrival(true);
            }
        }

        public void  MoveEndHandler()
        {       
            // Only the player's actors are idled, faded back and allowed to play fight records
            // queued during the walk.
            for (int i = 0; i != myActors.Count; i++)
            {
                Actor actor = GetActor(myActors[i]);
                if (actor == null)
                {
					continue;
                }
                actor.Idle();
                if (actor.actor.dead)
                {
                    Util.FadeTo(actor.gameObject, 1.0f, 0.2f);
                }
                actor.PlayFightRecord();
            }

            // Battle controls reappear 0.8 seconds later.
            ShowDungeonOperate(true, 0.8f);

            float dureationMore = 0;
            Dungeon curDungeon = LevelManager.Instance.GetDungeonById(SceneManager.instance.mapId);
            if (curDungeon != null && !curDungeon.passArrivalArr.Contains(WaveNumber))
            {//  这波动画, 敌人最后入场
                InitRival();
                dureationMore = RivalArrival();
            }

            if (WaveNumber == 1)
            {
				GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.Battle_BeforeFirstFight);
            }

            // During the step of guide 2 that is currently showing, the wave is not advanced,
            // because the guide still needs the player's input.
            if (GuidManager.Instance.IsGuid && GuidManager.Instance.GuideID == 2 && GuidManager.Instance.Step == 2)
            {//战斗引导,不进下波,因为还要走指引
                return;
            }

            // Example: a normal rival entry gives dureationMore 0.6, so without a plot NextAction
            // runs after 1.7 seconds, and with a plot the plot opens after 2.1 seconds.
            int plotId = DungeonManager.instance.getCurPlotId(true);
            if (plotId != 0)
            {
                //剧情动作处理,战斗开始
                MyTimer.SetTimeout(1.5f + dureationMore, beginPlot, plotId);
            }
            else
            {
                instance.scene.Invoke("NextAction", 1.1f + dureationMore);
            }
        }

        void ShowDungeonOperate(bool visable, float delayTime=0)
        {
            if (battlePanel == null)
            {
                return;
            }
            battlePanel.SetIsBattle(visable, delayTime);
        }

        public void ChangeFormation(List<RoleAndPosition> fpList)
        {
            
        }

        public int GetReadyJoinIndex()
        {
            // The first queued actor's index, or -1 when the queue is empty.
            if(readyJoinList.Count > 0)
            {
                return readyJoinList[0].index;
            }
            return -1;
        }

        void SetReadyJoinPosition(int index, int position)
        {
            // Every queued entry with a matching index gets the position, not only the first.
            foreach (ActorVo actorVo in readyJoinList)
            {
                if (actorVo.index == index)
                {
                    actorVo.position = position;
                }
            }
        }

        void CreateReadyJoin()
        {
            // Entries with positions 0 to 7 are created, moved back by arrivalDistance and made to
            // walk in after 0.1 seconds, then removed from the queue. Decrementing i keeps the
            // loop on the element that shifted into the freed slot.
            for (int i = 0; i < readyJoinList.Count; i++)
            {
                ActorVo actorVo = readyJoinList[i];
                if (actorVo.position < 0 || actorVo.position > 7)
                {
                    continue;
                }
                Actor actor = CreateActor(readyJoinList[i]);
                // Positions the actor again so that a reused actor also starts from its formation
                // slot before the shift.
                SetActorPosition(actor);
                Vector3 v = actor.initPosition - new Vector3(SceneGlobal.arrivalDistance, 0.0f, 0.0f);
                actor.initPosition = v;
                actor.position = v;
                actor.Invoke(("Arrival"), 0.1f);
                readyJoinList.RemoveAt(i);
                i--;
            }
        }

        public void Clear()
        {
            isFighting = false;
			// Stops the pending ForceNext watchdog from firing after the battle is torn down.
			if (instance.scene != null)
			{
				instance.scene.CancelInvoke("ForceNext");
			}

            WaveNumber = 0;
            // Undoes any speed-up from AddFightRecord or slow motion from PlaySlowMotion.
            Time.timeScale = 1;
            rivalList.Clear();
            if (fightBehaviour != null)
            {
                GameObject.Destroy(fightBehaviour);
            }
            // Null entries are skipped; each remaining actor is released before its object is
            // destroyed, and then all collections are emptied.
            foreach (Actor actor in actors.Values)
            {
				if (actor != null)
				{
					actor.Release();
					GameObject.Destroy(actor.gameObject);
				}
            }
            readyJoinList.Clear();
            rivalActors.Clear();
            myActors.Clear();
            actors.Clear();
        }

        public void Release()
        {
            
        }
       
        public void OnUpdate()
        {
            // Checked every frame, but only while fight records are being played.
            if (!isFighting)
            {
                return;
            }
            // A flag stays true only if its side has no living actor. When either side is wiped
            // out, or there are no actors at all, fighting stops and NextAction is scheduled once,
            // because isFighting is cleared first.
            bool left = true;
            bool right = true;
            foreach (KeyValuePair<int, Actor> item in actors)
            {
                Actor actor = item.Value;
                if (actor.actor.dead == false)
                {
                    if (actor.actor.isLeft)
                    {
                        left = false;
                    }
                    else
                    {
                        right = false;
                    }
                }
            }
            if (left || right)
            {
                isFighting = false;
                scene.Invoke("NextAction", 2.0f);
            }
        }

        /// <param name="flag">用于说服务器消息达到时间表现比较大的时间差是否允许重新计时</param>
        public void AddFightRecord(FightRecordVo vo, bool flag=true)
        {
            // Restarts the ForceNext watchdog. Invoke delays run in scaled time, so multiplying by
            // timeScale keeps the wait near 10 real seconds at the current speed.
            if (flag)
            {
                instance.scene.CancelInvoke("ForceNext");
                instance.scene.Invoke("ForceNext", 10.0f * Time.timeScale);
            }

            isFighting = true;
            // Records whose source index is unknown are only logged, but fighting is still marked
            // active and the watchdog has already been restarted.
            if (actors.ContainsKey(vo.srcIndex))
            {
                Actor actor = actors[vo.srcIndex];
                FightRecord fr = new FightRecord(actor.actor.id, vo);
                actor.fightRecordList.Add(fr);

                // Three or more queued records speed up the game, and the speed is never lowered
                // here. Example: 3 records give 1.5, 4 give 2, 8 give 4, and 9 give 4.5, which is
                // clamped to 4.
                if (actor.fightRecordList.Count >= 3)
                {
                    float f = 1 + (actor.fightRecordList.Count - 2) * 0.5f;
                    if (Time.timeScale < f)
                    {
                        SpeedyActorIndex = actor.actor.index;

                        if (f > 4)
                        {
                            f = 4;
                        }
                        Time.timeScale = f;
                    }
                }

                // 预处理技能效果数据
                for (int i = 0; i != fr.vo.targetList.Count; i++)
                {
                    FightTarget ft = fr.vo.targetList[i];
                    Actor targetActor = instance.GetActor(ft.RoleIdx);
                    if (targetActor == null)
                    {
                        continue;
                    }

                    targetActor.SetMp(ft.SkillEnergy); //技能提前显示蓝量
                    targetActor.SetMana();

                    // buff立刻更新  用于AI运算
                    for (int j = 0; j != ft.Buffs.Count; j++)
                    {
                        FightBuff fbuff = ft.Buffs[j];
                        if (fbuff.IsAdd)
                        {
                            BuffManager.Instance.AddBuff(ft.RoleIdx, fbuff.BuffID, true); 
                        }
                        else
                        {
                            BuffManager.Instance.RemoveBuff(ft.RoleIdx, fbuff.BuffID);
                        }
                    }
                    
                    // 伤害\状态预处理
                    for (int j = 0; j != ft.BuffEffect.Count; j++)
                    {
                        FightBuffEffect fe = ft.BuffEffect[j];
                        // 伤害处理
                        if (fe.Damage != null)
                        {
                            // Energy-type damage sets the energy value directly and queues its
                            // floating number.
                            if (fe.Damage.DamageType == EBuffDamageType.EBDT_Energy 
							    || fe.Damage.DamageType == EBuffDamageType.EBDT_YaoJiEnergy)
                            {
                                targetActor.SetMp(fe.Damage.TargetValue);
                                targetActor.SetMana();

                                // 在显示区等待显示的伤害飘字
                                targetActor.ShowFightFont(fe.Damage);
                            }
                            else if (fe.Damage.DamageType == EBuffDamageType.EBDT_Fuhuo)
                            {
                                // 复活类型的buff必须马上生效
                                if (targetActor.actor.dead)
                                {
                                    targetActor.actor.dead = false;
                                    targetActor.Fuhuo();
                                    targetActor.SetHp(fe.Damage.TargetValue);
                                    targetActor.SetBlood(null);    
                                }
                                else // 复活是通常buff不死时会触发，所以用时间累加
                                {
                                    targetActor.AddFuHuo(fe.Damage.TargetValue);
                                }
                            }
                            else
                            {
                                // 其他伤害在显示区等待显示
                                targetActor.PreSetHp(fe.Damage.TargetValue);
                            }
                        }

                        //状态处理
                        if (fe.States != null && targetActor.m_fightRoleStateDic.ContainsKey(fe.States.StateType))
                        {
                            targetActor.m_fightRoleStateDic[fe.States.StateType] = fe.States.StateValue;
                        }
                    }   
                }

                // Starts playback on the source actor, which works through its queued records.
                actor.PlayFightRecord();
            }
            else
            {
                Debug.LogWarning("未找到角色： " + vo.srcIndex);
            }
        }

        /// <summary>
        /// Ends the fighting check and asks the scene to advance after 2 seconds.
        /// </summary>
        public void NextAction()
        {
			isFighting = false;
            scene.Invoke("NextAction", 2.0f);
        }

        public void ActorClickHandler(Actor actor)
        {
            // Clicks do nothing while selection is turned off through IsActorc.
            if (!isActorc)
            {
                return;
            }
            switch (SceneGlobal.scaleType)
            {
                case MapScaleType.City:

                    // In town, an idle or stopped actor plays a random home action, and the actor
                    // with index -1 also says a random town line when it has no bubble showing.
                    if (actor.action == "Idle" || !actor.IsPlaying)
                    {

                        actor.Play(HomeActions[UnityEngine.Random.Range(0, HomeActions.Length - 1)], 1.0f, -1);
                        if (actor.actor.index == -1 && actor.GetActorBehaviour().bubbleLable == null)
                        {
                            actor.CreateTalkBubble(Language.Lang(UnityEngine.Random.Range(GlobalSetting.Instance.TownLadyTalkId_Range[0], GlobalSetting.Instance.TownLadyTalkId_Range[1])),
                                Actor.BubbleType.Normal_W, 3.0f);
                        }
                    }
          
                    break;
                case MapScaleType.Dungeon:

                    // Ends the current guide step when it waits for a battle target on the clicked
                    // actor's side; this runs before the checks below, so clicking the selected or
                    // a dead actor still ends it.
                    if (GuidManager.Instance.IsGuid)
                    {
                        GuideStepData LastStepDta = GuidManager.Instance.GetGuideStepData(GuidManager.Instance.GuideID, GuidManager.Instance.Step);
                        if(LastStepDta!=null)
                        {
                            GuideMethod mtdLast = GuidManager.Instance.GetGuideMethod(GuidManager.Instance.GuideID, GuidManager.Instance.Step, LastStepDta.stepEndMethodId);

                            if(mtdLast!=null)
                            {
                                if(mtdLast.methodType == GuideMethod.eMethodType.ChooseBattleTarget)
                                {
                                    if(mtdLast.isLeft == actor.actor.isLeft)
                                    {
                                        GuidManager.Instance.EndStep();
                                    }
                                }
                            }
                        }
                    }

                    if (actor == selectActor || actor.actor.dead)
                    {
                        return;
                    }
                    // Target selection only works in dungeon, infinite and boss battles.
                    if (BattlePanel.battleType != MapScaleType.Dungeon &&
                        BattlePanel.battleType != MapScaleType.Infinite &&
                        BattlePanel.battleType !=  MapScaleType.Boss)
                    {
                        return;
                    }
                    // The reinforcement pet and the aid role cannot be selected.
                    if ((Account.instance.mPlayer != null && actor.myActorVo.index == Account.instance.mPlayer.mReinforcementPetDisplayPos ) ||
                        (DungeonManager.instance.AidRole != null && actor.myActorVo.index == DungeonManager.instance.AidRole.mIndex))
                    {
                        return;
                    }
                    // The effect is chosen by side: Select_03 on the left, Select_02 on the right.
                    // The old effect is removed before the new actor gets its own.
                    if (selectActor != null)
                    {
                        selectActor.RemoveEffect(selectActor.actor.isLeft ? "Select_03" : "Select_02");
                    }
                    selectActor = actor;
                    selectActor.AddEffect(SkillCache.instance.GetEffectData(selectActor.actor.isLeft ? "Select_03" : "Select_02"), 0.0f);
                    BattlePanel battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
                    if (battlePanel != null && battlePanel.gameObject.activeSelf)
                    {
                        battlePanel.showSelectedBox(actor.myActorVo.index);
                    }

                    // The chosen target is passed on by its ActorVo index.
                    DungeonManager.instance.PlayerSelectTarget(actor.actor.index);
                    break;
                default:

                    break;
            }
            Global.Log(">> ActorClickHandler actor=" + actor.actor.name);
        }

        public void AddNormalSelectEffect(Actor actor)
        {
            if (actor == null)
            {
                return;
            }
            actor.AddEffect(SkillCache.instance.GetEffectData("Select_01"), 0.0f);
        }

        public void CheckSelectActor(Actor actor)
        {
            // Does nothing unless the actor given is the one currently selected.
            if (actor == null || actor != selectActor)
            {
                return;
            }
            selectActor.RemoveEffect(selectActor.actor.isLeft ? "Select_03" : "Select_02");
            BattlePanel battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
            if (battlePanel != null && battlePanel.gameObject.activeSelf)
            {
                battlePanel.clearSelectedBox(actor.myActorVo.index);
            }
            selectActor = null;
            // -1 tells DungeonManager that no target is selected.
            DungeonManager.instance.PlayerSelectTarget(-1);
        }

        public void DropItem(Vector3 position, float offsetX, int id, float delay = 0)
        {
            // The drop methods below only forward to the battle panel, and they do nothing when no
            // panel was shown in Init.
            if (battlePanel != null)
            {
                battlePanel.ShowDropItem(position, offsetX, id, delay);
            }
        }

        public void DropGold(Vector3 position, float offsetX, float delay = 0)
        {
            if (battlePanel != null)
            {
                battlePanel.ShowDropGold(position, offsetX, delay);
            }
        }

        public void DropGem(Vector3 position, float offsetX, float delay = 0)
        {
            if (battlePanel != null)
            {
                battlePanel.ShowDropGem(position, offsetX, delay);
            }
        }

        public void DropMobility(Vector3 position, float offsetX, float delay = 0)
        {
            if (battlePanel != null)
            {
                battlePanel.ShowDropMobility(position, offsetX, delay);
            }
        }

        public void DropChallengeTicket(Vector3 position, float offsetX, float delay = 0)
        {
            if (battlePanel != null)
            {
                battlePanel.ShowDropChallengeTicket(position, offsetX, delay);
            }
        }

        public Vector3 GetScreenPosition(Vector3 position)
        {
            // Converts with the scene view's camera; without a scene, the world position is
            // returned unchanged.
            if (scene != null)
            {
                return scene.view.camera.WorldToScreenPoint(position);
            }
            return position;
        }

        public void ShowBloodFont(FightDamage damage, Vector3 position, bool isLeft, GameObject parent)
        {
            FightDamageType type = FightDamageType.FDT_Normal;
            // Maps server damage types to font types; unlisted types keep the Normal style. Both
            // energy types return without showing any font.
            switch (damage.DamageType)
            {
                case EBuffDamageType.EBDT_Damage:   // 伤害
                    type = FightDamageType.FDT_Normal;
                    break;
                case EBuffDamageType.EBDT_Critical: // 暴击
                    type = FightDamageType.FDT_Critical;
                    break;
                case EBuffDamageType.EBDT_Cure:     // 恢复
                    type = FightDamageType.FDT_Cure;
                    break;
                case EBuffDamageType.EBDT_Dodge:    // 闪避
                    type = FightDamageType.FDT_Dodge;
                    break;
                case EBuffDamageType.EBDT_Energy:
                    return;
                case EBuffDamageType.EBDT_YaoJiEnergy:   // 摇钱树能量增加
                    type = FightDamageType.FDT_Energe;
                    return;
                case EBuffDamageType.EBDT_DamageOffset:   // 抵消伤害
                    type = FightDamageType.FDT_DamageOffset;
                    break;
                case EBuffDamageType.EBDT_MagicShield:  // 吸收伤害（魔法盾）
                    type = FightDamageType.FDT_MagicShield;
                    break;
                case EBuffDamageType.EBDT_TargetWuDi:   // 目标免疫
                    type = FightDamageType.FDT_WuDi;
                    break;
                case EBuffDamageType.EBDT_MaxLife:      // 最大生命值增加
                    type = FightDamageType.FDT__MaxLife;
                    break;
            }
            FightFontVo vo = new FightFontVo();
            vo.damage = damage.Value;
            vo.position = GetScreenPosition(position);
            vo.type = FightFontType.Blood;
            vo.damagetype = type;
            vo.isLeft = isLeft;
            BattlePanel.ShowBloodFont(vo, parent);
        }

        /// <summary>
        /// Used for the walk in Move. It picks the same slots as the dungeon branch of
        /// SetActorPosition but without the hero-boss override, and positions outside the table
        /// keep the actor's initPosition.
        /// </summary>
        private Vector3 GetActorPosition(Actor actor)
        {
            // Both sides are bounds-checked against leftFormation's length.
            if (actor.actor.position >= 0 && actor.actor.position < SceneGlobal.leftFormation.Length)
            {
                if (actor.actor.isLeft)
                {
                    return SceneGlobal.leftFormation[actor.actor.position];
                }
                else
                {
                    return SceneGlobal.rightFormation[actor.actor.position] + new Vector3(SceneGlobal.arrivalDistance, 0.0f, 0.0f);
                }
            }
            else
            {
                return actor.initPosition;
            }
        }

        /// <summary>
        /// Chooses the slot and facing from the map type and side, then always moves the actor to
        /// initPosition; out-of-range positions and other map types keep the existing initPosition.
        /// </summary>
        public void SetActorPosition(Actor actor)
        {
            switch (SceneGlobal.scaleType)
            {
                case MapScaleType.City:
                    if (actor.actor.position >= 0 && actor.actor.position < SceneGlobal.leftFormation_Home.Length)
                    {
                        if (actor.actor.isLeft)
                        {
                            actor.initPosition = SceneGlobal.leftFormation_Home[actor.actor.position];
                            actor.initDirection = Direction.Right;
                        }
                        else
                        {
                            actor.initPosition = SceneGlobal.rightFormation_Home[actor.actor.position];
                            actor.initDirection = Direction.Left;
                        }
                    }
                    break;
                case MapScaleType.Dungeon:

                    if (actor.actor.position >= 0 && actor.actor.position < SceneGlobal.leftFormation.Length)
                    {
                        if (actor.actor.isLeft)
                        {
                            actor.initPosition = SceneGlobal.leftFormation[actor.actor.position];
                            actor.initDirection = Direction.Right;
                        }
                        else
                        {
                            // Right-side slots are pushed out by arrivalDistance so that rivals
                            // start off their slot and walk in.
                            actor.initPosition = SceneGlobal.rightFormation[actor.actor.position] + new Vector3(SceneGlobal.arrivalDistance, 0.0f, 0.0f);
                            // Hero bosses ignore their slot and use a fixed point, with the same
                            // arrivalDistance offset.
                            if (actor.actor.roleType == ERoleType.ERT_HeroBossMonster)
                            {
                                actor.initPosition = new Vector3(1020, 183, -290) + new Vector3(SceneGlobal.arrivalDistance, 0.0f, 0.0f);
                            }
                            
                            actor.initDirection = Direction.Left;
                        }
                    }

                    break;
            }

			// 处理初始位置
			actor.position = actor.initPosition;
        }

        private void CheckAced(Actor actor)
        {
            // Hooked to each actor's death in CreateActor: the side counts as aced when no actor
            // on the dead actor's side is alive, and onAced then receives that last actor.
            bool aced = true;
            foreach (var v in actors.Values)
            {
                if (actor.actor.isLeft == v.actor.isLeft && !v.actor.dead)
                {
                    aced = false;
                    break;
                }
            }
            if (aced && onAced != null)
            {
                onAced(actor);
            }
        }

        private void PlaySlowMotion()
        {
            Camera camera = scene.view.camera;
            Vector3 pos = camera.transform.localPosition;
            float microCameraSize = camera.orthographicSize;
            // Quarter speed while the camera moves 200 units right and zooms to three quarters of
            // its size over 0.3 seconds, then returns, starting at 0.7 seconds; the timer at 0.95
            // seconds restores normal speed.
            Time.timeScale = 0.25f;
            MyTween.MoveTo(camera.gameObject, 0.3f, pos + new Vector3(200, 0, 0), 0.0f);
            MyTween.BeginCameraScale(camera, 0.3f, microCameraSize * 0.75f, 0.0f);
            MyTween.BeginCameraScale(camera, 0.3f, microCameraSize, 0.7f);
            MyTween.MoveTo(camera.gameObject, 0.3f, pos, 0.7f);
            float seconds = 0.95f;
            MyTimer.SetTimeout(seconds, delegate(object param)
            {
                Time.timeScale = 1.0f;
            }, null);
        }
         // 站立中的动作
        private static string[] HomeActions = new string[] { "Attack", "Skill_01", "Beaten", "Move", "Move" };
    }
}
