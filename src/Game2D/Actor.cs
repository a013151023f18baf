/*
 * Drives one combatant on City and Dungeon maps: a DragonBones armature for animation, name-group
 * bars for hp and mana, talk bubbles, effects and voices, and the turn-based playback of server
 * fight records. Records queued in fightRecordList are played head first through PlayFightRecord
 * and NextSkillStatus, which step each skill through Sing, Release, Goback and End. LateUpdate
 * counts down curSkillStatusTime in UpdateSkill and advances the step when it runs out. Hits are
 * timed by hitDelay timers calling PlaySkillHit, which replays hp values queued with PreSetHp so
 * bars fall in step with the animation, while SetBlood and UpdateBlood redraw and animate the
 * bars. Armature work waits for Start, which sets isStart before calling Init, UpdateArmature and
 * UpdateActor.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using DragonBones;
using DragonBones.Animation;
using DragonBones.Events;
using rpc;

namespace Game2D
{

    /// <summary>
    /// Expects an ActorBehaviour on the same GameObject, which Awake fetches; most methods
    /// dereference actorBehaviour and actor directly, so both must be set before any playback or
    /// bar code runs.
    /// </summary>
    public class Actor : MonoBehaviour
    {
        //////////////////////////////////////////////////////////////////////
        //////////                  property and field              /////////
        //////////////////////////////////////////////////////////////////////
        //////// Private Objects ///////////////////////////////////////////
        // speed of move
        protected float mSpeed = 4.0f;
        // position of move
        protected Vector3 mPosition = Vector3.zero;

        /// <summary>
        /// Destination of the current or last movement. Walk, the Attack variants and GoBack
        /// overwrite it, and UpdateSkill compares it with the target's to decide whether to reissue
        /// a moving attack.
        /// </summary>
        protected Vector3 mMovePosition = Vector3.zero;

        /// <summary>
        /// Home position. GoBack walks back to it and Reset snaps to it; Walk, FormationWalk and
        /// Arrival move it along with the actor, so a later GoBack ends at the new spot.
        /// </summary>
        protected Vector3 mInitPosition = Vector3.zero;

        /// <summary>
        /// Loop value last passed to Play, kept so UpdateAction can replay the same animation the
        /// same way after the armature is rebuilt.
        /// </summary>
        private float loop = 0;

        /// <summary>
        /// Name of the animation last requested through Play, or overwritten to "Goback" or empty.
        /// Beaten, PlayFightRecord and ArmatureCompleteHandler branch on it, so it also works as a
        /// small state flag.
        /// </summary>
        public string action = "Idle";

        /// <summary>
        /// Invoked by SetHp with the clamped hp after every change.
        /// </summary>
        public Action<float> onSetHp;

        /// <summary>
        /// Set by Start and cleared by Release; Play, UpdateActor, UpdateArmature, UpdateDirection
        /// and UpdateAction leave the armature alone while it is false.
        /// </summary>
        public bool isStart = false;

        /// <summary>
        /// Invoked by UpdateFightFont with the Value of each FightDamage as it is shown, one call
        /// per queued entry.
        /// </summary>
        public Action<float> onAddHp;

        /// <summary>
        /// Invoked at the end of Dead, after the rewards have dropped.
        /// </summary>
        public Action onDead;

        /// <summary>
        /// When true getHp renders hp as a percentage of maxHp instead of a whole number.
        /// </summary>
        public bool percentHp;

        /// <summary>
        /// Label text for the hp bar. With percentHp, hp 250 and maxHp 1000 give 0.25, which the
        /// "0.00%" format turns into "25.00%"; otherwise hp is cast to int, dropping any fraction,
        /// so 99.7 shows as "99".
        /// </summary>
        public string getHp()
        {
            if (percentHp)
            {
                return string.Format("{0:0.00%}", ((float)actor.hp / actor.maxHp));
            }
            else
            {
                return string.Empty + (int)actor.hp;
            }
        }

        /// <summary>
        /// Body is empty in this class; Parse_s2c_apply_buffeffect and PlayDamage route an
        /// EBDT_Fuhuo damage here when it arrives for a living actor.
        /// </summary>
        public void AddFuHuo(float hp)
        {
        }

        //////////////////////////////////////////////////////////////////////
        //////////                  ActorBehaviour                  /////////
        //////////////////////////////////////////////////////////////////////
        //////// ActorBehaviour Object ///////////////////////////////////////

        public ActorClickEvent clickEvent = null;

        //////// Actor Vo Define /////////////////////////////////////////////
        protected ActorVo mActor;
        ///////////////////////////////////////////////////////////////////////////////////

        //////// Direction Define ////////////////////////////////////////////
        protected Direction mDirection;
        /// <summary>
        /// Facing restored through the direction setter by Init and Reset.
        /// </summary>
        protected Direction mInitDirection;

        public ActorBehaviour actorBehaviour;

        /// <summary>
        /// Armature driving the display; null until SetArmature runs, which Play, IsPlaying,
        /// SetColor and the hit-stop code check for.
        /// </summary>
        protected Armature armature;

        /// <summary>
        /// Root GameObject of the armature display, parented under actorBehaviour.clothes by
        /// UpdateArmature and destroyed when SetArmature swaps armatures; fades and colour tweens
        /// target it.
        /// </summary>
        protected GameObject display;

        /// <summary>
        /// Trigger collider added to the display only when actor.bAddBoxCollider is set;
        /// ResetChildPosition resizes it each frame from the display bounds.
        /// </summary>
        protected BoxCollider boxCollider;

        /// <summary>
        /// Backing field for nameVisable.
        /// </summary>
        protected bool mNameVisable = false;
        protected bool isFirstSetNamePosition;

        /// <summary>
        /// Taken from the armature display in UpdateArmature; supplies Size, Center and the Dummys
        /// anchor points read by ResetChildPosition and GetDisplaySize.
        /// </summary>
        protected DisplayBehaviour displayBehaviour;

        /// <summary>
        /// Looping, non-buff effects started by __addEffect, kept so RemoveEffect can find and
        /// destroy them by effect id.
        /// </summary>
        protected List<Effect> effects = new List<Effect>();

        /// <summary>
        /// Hp values consumed by SetBlood when the actor drops below 1 hp: the first entry brings
        /// the actor back at that hp and is removed.
        /// </summary>
        private List<int> fuhuoList = new List<int>();

        /// <summary>
        /// True for two seconds after a beaten voice plays; CDCallFun clears it, so hurt voices do
        /// not repeat on every hit of a multi-hit attack.
        /// </summary>
        private bool isCDing = false;

        #region 操作不可编辑模型的属性
        #region 属性
        /// <summary>
        /// Front hp bar, 90 px wide at full hp; SetBlood shrinks it immediately when hp falls.
        /// </summary>
        public SceneSprite booldBar;
        /// <summary>
        /// Red bar drawn with the front bar that UpdateBlood shrinks after a delay, leaving a strip
        /// that shows the hp just lost.
        /// </summary>
        public SceneSprite booldRedBar;
        /// <summary>
        /// Mana bar, created only for left-side actors with id up to 16; when present it also lifts
        /// the hp row, name text and buff icons.
        /// </summary>
        protected SceneSprite mpBar;
        /// <summary>
        /// Second bar layered on mpBar for ERJ_Ghost, showing the part of mp above maxMp.
        /// </summary>
        protected SceneSprite secondMpBar;
        /// <summary>
        /// Remaining time of the current skill step; UpdateSkill counts it down each frame and
        /// calls NextSkillStatus once it has gone below zero.
        /// </summary>
        private float curSkillStatusTime = 0;
        /// <summary>
        /// Target of the release step, set by PlaySkillRelease and cleared on Goback; UpdateSkill
        /// uses it to keep moving attacks aimed.
        /// </summary>
        private Actor curTargetActor = null;
        #endregion 属性

        #region 血条相关
        /// <summary>
        /// Hp fraction the red trail bar currently shows; UpdateBlood moves it to newBloodPer.
        /// </summary>
        protected float curBloodPer = 1;

        /// <summary>
        /// Hp fraction last computed by SetBlood, clamped to 0..1.
        /// </summary>
        protected float newBloodPer = 1;

        /// <summary>
        /// Frame counter in UpdateBlood. It is post-decremented, so with NEW_BLOOD_SPEED 1 the bars
        /// move on every second frame.
        /// </summary>
        protected int newBloodSpeed = 1;
        /// <summary>
        /// Seconds the red trail waits after a drop before it starts to shrink.
        /// </summary>
        const float NEW_BLOOD_DELAY_TIME = 1.5f;
        const int NEW_BLOOD_SPEED = 1;
        /// <summary>
        /// Remaining wait before the trail moves; UpdateBlood counts it down, and rearms it to
        /// NEW_BLOOD_DELAY_TIME after each finished animation.
        /// </summary>
        protected float newBloodDelay = NEW_BLOOD_DELAY_TIME;
        #endregion 血条相关

        #region 法力条相关
        protected float curMpPer = 1;

        /// <summary>
        /// Scratch value in SetMana: first the mp ratio, then for ERJ_Ghost the overflow drawn on
        /// secondMpBar.
        /// </summary>
        protected float newMpPer = 1;
        #endregion 法力条相关
        #endregion 操作不可编辑模型的属性

        #region 战斗记录表（临时 每个回合结束会被清空）
        /// <summary>
        /// Element 0 is the record being played; it is removed only when its skill reaches End or
        /// its formation walk completes, and the whole list is dropped if the actor dies.
        /// </summary>
        public List<FightRecord> fightRecordList = new List<FightRecord>();
        /// <summary>
        /// Copy of the current skill's sing effects so EndSkillSing removes exactly those looping
        /// effects by id.
        /// </summary>
        public List<SkillData.Effect> singEffect = new List<SkillData.Effect>();
        /// <summary>
        /// Hp values queued by PreSetHp; PlayDamage applies one per damage effect when a hit lands,
        /// so the bar moves with the hit animation rather than when the data arrives.
        /// </summary>
        public List<float> preHpList = new List<float>();
        /// <summary>
        /// Rewards dropped by Dead at the body's screen position; cleared once dropped.
        /// </summary>
        public List<RewardObject> rewardList = new List<RewardObject>();
        #endregion 战斗记录表（临时 每个回合结束会被清空）

        #region 属性访问
        /// <summary>
        /// Same backing field as actor, but assigning through it skips the UpdateActor refresh.
        /// </summary>
        public ActorVo myActorVo
        {
            get
            {
                return mActor;
            }
            set
            {
                mActor = value;
            }
        }

        /// <summary>
        /// Setting the facing also flips the clothes and dummy scales through UpdateDirection once
        /// the actor has started.
        /// </summary>
        public Direction direction
        {
            get
            {
                return mDirection;
            }
            set
            {
                mDirection = value;
                UpdateDirection();
            }
        }

        public float speed
        {
            get
            {
                return mSpeed;
            }
            set
            {
                mSpeed = value;
            }
        }

        /// <summary>
        /// The getter reads the live transform, which iTween moves, while the setter also records
        /// the value in mPosition so Init can reapply it at Start.
        /// </summary>
        public virtual Vector3 position
        {
            get
            {
                return transform.localPosition;
            }
            set
            {
                mPosition = value;
                transform.localPosition = mPosition;
            }
        }

        /// <summary>
        /// Zero until UpdateArmature has attached a display with a DisplayBehaviour.
        /// </summary>
        public Vector2 GetDisplaySize()
        {
            if (displayBehaviour == null)
            {
                return Vector2.zero;
            }
            return displayBehaviour.Size;
        }

        public ActorBehaviour GetActorBehaviour()
        {
            return actorBehaviour;
        }

        public virtual Vector3 initPosition
        {
            get
            {
                return mInitPosition;
            }
            set
            {
                mInitPosition = value;
            }
        }

        public Direction initDirection
        {
            get
            {
                return mInitDirection;
            }
            set
            {
                mInitDirection = value;
            }
        }

        /// <summary>
        /// Assigning a new ActorVo rebuilds bones and the main-role selection effect through
        /// UpdateActor; before Start that call returns early and Start repeats it.
        /// </summary>
        public virtual ActorVo actor
        {
            get
            {
                return mActor;
            }
            set
            {
                mActor = value;
                UpdateActor();
            }
        }

        /// <summary>
        /// The setter toggles actorBehaviour.nameGroup, which holds the name, bars and level badge,
        /// so actorBehaviour must already be set.
        /// </summary>
        public virtual bool nameVisable
        {
            get
            {
                return mNameVisable;
            }
            set
            {
                mNameVisable = value;
                actorBehaviour.nameGroup.SetActive(nameVisable);
            }
        }

        public Vector3 movePosition
        {
            get
            {
                return mMovePosition;
            }
            set
            {
                mMovePosition = value;
            }
        }
        #endregion 属性访问

        /// <summary>
        /// True while an UpdateFightFont chain is scheduled, so further ShowFightFont calls only
        /// enqueue.
        /// </summary>
        private bool bShowFightFont = false;
        /// <summary>
        /// Queues a floating damage number; the first call on an idle queue shows it at once, later
        /// ones wait their turn in the chain.
        /// </summary>
        public void ShowFightFont(FightDamage damage)
        {
            fightFontList.Add(damage);
            if (!bShowFightFont)
            {
                bShowFightFont = true;
                UpdateFightFont();
            }
        }

        private List<FightDamage> fightFontList = new List<FightDamage>();

        /// <summary>
        /// Shows the head of the queue, then reschedules itself by name with Invoke. The gap is 0.3
        /// s when fewer than two entries remain and 0.05 s otherwise: with three queued, the second
        /// shows 0.05 s after the first, the third 0.3 s later, and a last call 0.3 s after that
        /// finds the queue empty and clears the flag.
        /// </summary>
        private void UpdateFightFont()
        {
            if (fightFontList.Count == 0)
            {
                bShowFightFont = false;
                return;
            }
            // The number is drawn only while the battle panel is active, but the entry is consumed
            // and onAddHp fires either way.
            ViewPanel bigView = UIManager.Instance.GetPanel(ePanelType.BattlePanel);
            if (bigView != null && bigView.gameObject.activeSelf)
            {
                SceneController.instance.ShowBloodFont(fightFontList[0], GetFontPosition(), myActorVo.isLeft, bigView.gameObject);
            }
            if (onAddHp != null)
            {
                onAddHp(fightFontList[0].Value);
            }
            fightFontList.RemoveAt(0);
            // Invoke finds the method by its name string, so renaming UpdateFightFont must be
            // matched here.
            Invoke("UpdateFightFont", (fightFontList.Count < 2 ? 0.3f : 0.05f));
        }

        /// <summary>
        /// Applies a buff message: buffs are added or removed in BuffManager under msg.RoleIdx,
        /// then each buff effect updates this actor's mp or hp, shows a number and records state
        /// changes. Beaten plays at most once at the end, however many damage entries the message
        /// carried.
        /// </summary>
        public void Parse_s2c_apply_buffeffect(s2c_apply_buffeffect msg)
        {
            int j = 0;
            for (j = 0; j != msg.Buffs.Count; j++)
            {
                FightBuff buff = msg.Buffs[j];
                if (buff.IsAdd)
                {
                    // The third argument is passed as true for every buff added from this message.
                    BuffManager.Instance.AddBuff(msg.RoleIdx, buff.BuffID, true);
                }
                else
                {
                    BuffManager.Instance.RemoveBuff(msg.RoleIdx, buff.BuffID);
                }
            }

            bool bBeaten = false;
            for (int i = 0; i != msg.BuffEffect.Count; i++)
            {
                FightBuffEffect effect = msg.BuffEffect[i];
                if (null != effect.Damage)
                {
                    switch (effect.Damage.DamageType)
                    {
                        //吸魔
                        case EBuffDamageType.EBDT_Energy:
                        //妖姬魔法能量
                        case EBuffDamageType.EBDT_YaoJiEnergy:
                            // Energy effects set mp to the server's target value instead of
                            // subtracting, so the bar lands on the reported amount.
                            SetMp(effect.Damage.TargetValue);
                            SetMana();
                            break;
                        // maxHp is replaced with Value before hp is set, so the SetHp clamp
                        // already uses the new maximum.
                        case EBuffDamageType.EBDT_MaxLife:
                            actor.maxHp = effect.Damage.Value;
                            SetHp(effect.Damage.TargetValue);
                            SetBlood(null); break;
                        default:
                            SetHp(effect.Damage.TargetValue);
                            SetBlood(null); break;
                    }
                    // Every damage entry, including energy and EBDT_Fuhuo ones, is queued as a
                    // floating number.
                    ShowFightFont(effect.Damage);
                    if (effect.Damage.DamageType == EBuffDamageType.EBDT_Damage || effect.Damage.DamageType == EBuffDamageType.EBDT_Critical)
                    {
                        bBeaten = true;
                    }
                    else if (effect.Damage.DamageType == EBuffDamageType.EBDT_Fuhuo)
                    {
                        // A dead actor is brought back at TargetValue here; for a living one the
                        // value goes to AddFuHuo instead.
                        if (actor.dead)
                        {
                            actor.dead = false;
                            // dead is cleared before Fuhuo because Fuhuo calls Idle, which returns
                            // without effect for dead actors.
                            Fuhuo();
                            SetHp(effect.Damage.TargetValue);
                            SetBlood(null);
                        }
                        else
                        {
                            AddFuHuo(effect.Damage.TargetValue);
                        }
                    }
                }
                if (effect.States != null)
                {
                    // Only state types already in the dictionary (seeded in Awake with
                    // EBES_YinShen and EBES_BianShen) are stored and acted on; others are ignored.
                    if (m_fightRoleStateDic.ContainsKey(effect.States.StateType))
                    {
                        m_fightRoleStateDic[effect.States.StateType] = effect.States.StateValue;
                        switch (effect.States.StateType)
                        {
                            case EBuffEffectState.EBES_YinShen:
                                // State value 1 fades the display to half alpha over one second;
                                // any other value fades it back to full.
                                Util.FadeTo(display, effect.States.StateValue == 1 ? 0.5f : 1, 1);
                                break;
                            case EBuffEffectState.EBES_BianShen:
                                // Value 0 rebuilds the normal cloth bones; any other value is
                                // looked up as a BianShen entry whose bone and scale replace the
                                // current ones.
                                if (effect.States.StateValue == 0)
                                {
                                    this.UpdateBones(this.actor.clothBoneName);
                                }
                                else
                                {
                                    BianShen bianshen = BuffManager.Instance.GetBianShen(effect.States.StateValue);
                                    this.ChangeBone(bianshen.boneName, bianshen.scale);
                                }
                                break;
                        }
                    }
                }
            }
            if (bBeaten)
            {
                Beaten();
            }
        }

        #region 回合制

        /// <summary>
        /// 技能状态时间
        /// </summary>
        void UpdateSkill()
        {
            // Runs every LateUpdate. While the timer is positive it only ticks and, during a
            // Release whose action moves, reissues the move: once bRelease is set and before the
            // first hit, if this actor's move target differs in x or y from the target's move
            // position, the matching Attack call is made again with the remaining time as
            // duration.
            if (curSkillStatusTime > 0)
            {
                curSkillStatusTime -= Time.deltaTime;
                if (fightRecordList.Count > 0 && fightRecordList[0].skill.status == SkillStatus.Release)
                {
                    if (fightRecordList[0].skill.releaseAction.type != ReleaseActionType.None &&
                        curTargetActor != null && fightRecordList[0].bAttackCount == 0 && fightRecordList[0].bRelease)
                    {
                        {
                            // Attack places this actor's move target 150 units off the target's x,
                            // so for that action the positions differ each frame until the first
                            // hit and the tween named "Attack" is restarted each time;
                            // AttackCollide returns early while its action is playing, so its
                            // charge is left running.
                            if (movePosition.x != curTargetActor.movePosition.x || movePosition.y != curTargetActor.movePosition.y)
                            {
                                // Delay left before movement: the configured delay minus time
                                // already spent in the release. With delayTime 0.2, releaseTime
                                // 1.0 and 0.7 s remaining, 0.3 s has passed, giving -0.1, which is
                                // clamped to 0.
                                float delayTime = fightRecordList[0].skill.releaseAction.delayTime - (fightRecordList[0].skill.releaseTime - curSkillStatusTime);
                                if (delayTime < 0)
                                {
                                    delayTime = 0;
                                }
                                switch (fightRecordList[0].skill.releaseAction.type)
                                {
                                    case ReleaseActionType.Move:
                                        {
                                            Attack(fightRecordList[0].skill.releaseAction.action, curTargetActor, curSkillStatusTime, false, delayTime, fightRecordList[0].skill.releaseAction.nodeTimeScale, fightRecordList[0].skill);
                                        }
                                        break;
                                    case ReleaseActionType.Collide:
                                        {
                                            AttackCollide(fightRecordList[0].skill.releaseAction.action, curTargetActor, curSkillStatusTime, false, delayTime, fightRecordList[0].skill.releaseAction.nodeTimeScale, fightRecordList[0].skill);
                                        }
                                        break;
                                    case ReleaseActionType.Move_Slow:
                                        {
                                            Attack2(fightRecordList[0].skill.releaseAction.action, curTargetActor, curSkillStatusTime, false, delayTime, fightRecordList[0].skill.releaseAction.nodeTimeScale, fightRecordList[0].skill);
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                return;
            }
            else if (curSkillStatusTime < 0)
            {
                // The step advances on the frame after the timer drops below zero; a timer of
                // exactly zero is left alone, which is why PlaySkillRelease and PlaySkillEnd
                // advance by themselves when their time is 0.
                curSkillStatusTime = 0;
                NextSkillStatus();
            }
        }

        /// <summary>
        /// 检查并播放下一条战斗记录
        /// </summary>
        public void PlayFightRecord()
        {
            // Starts or resumes work on the queue head. Nothing happens while the scene is in its
            // Move state.
            if (SceneGlobal.stats == SceneStatus.Move)
            {
                return;
            }
            else if (fightRecordList.Count == 0)
            {
                // With the queue empty the actor returns to Idle unless it is already idle or
                // still holding a sing pose (bPreSing), then the controller is asked for its next
                // action.
                if (action != "Idle" && !bPreSing)
                {
                    Idle();
                }

                SceneController.instance.CheckNextAction();
                return;
            }
            else
            {
                FightRecord fightRecord = fightRecordList[0];
                // A position change is not a skill: the new formation index is stored and the
                // actor walks there; FormationWalkEnd removes the record and calls back here when
                // the walk completes.
                if (fightRecord.vo.skillState == ERoleFightState.ERFS_ChangePos)
                {
                    curSkillStatusTime = 0;
                    actor.position = fightRecord.vo.changeFormationPos;
                    // Right-side actors index SceneGlobal.rightFormation and left-side actors
                    // leftFormation by the new position.
                    FormationWalk(actor.isLeft == false ? SceneGlobal.rightFormation[actor.position] : SceneGlobal.leftFormation[actor.position]);
                    return;
                }

                // A dead actor cannot play its remaining records, but their targets still hold
                // queued hp values; one is applied per non-energy damage effect so every target's
                // bar ends at the value it would have reached, then the queue is dropped.
                if (actor.dead)
                {
                    for (int i = 0; i != fightRecordList.Count; i++)
                    {
                        FightRecord record = fightRecordList[i];
                        for (int j = 0; j != record.vo.targetList.Count; j++)
                        {
                            FightTarget target = record.vo.targetList[j];
                            // This local shadows the actor property; inside the loop the hp
                            // updates go to the target actor.
                            Actor actor = SceneController.instance.GetActor(target.RoleIdx);
                            if (null == actor)
                            {
                                continue;
                            }
                            if (actor.preHpList.Count == 0)
                            {
                                continue;
                            }
                            for (int k = 0; k != target.BuffEffect.Count; ++k)
                            {
                                FightBuffEffect buffEffect = target.BuffEffect[k];
                                if (null == buffEffect.Damage)
                                    continue;
                                //吸魔
                                if (buffEffect.Damage.DamageType == EBuffDamageType.EBDT_Energy ||
                                    buffEffect.Damage.DamageType == EBuffDamageType.EBDT_YaoJiEnergy)
                                {
                                    continue;
                                }
                                if (actor.preHpList.Count > 0)
                                {
                                    actor.SetHp(actor.preHpList[0]);
                                    actor.preHpList.RemoveAt(0);
                                    actor.SetBlood(null);
                                }
                            }
                        }
                    }
                    fightRecordList.Clear();
                    SceneController.instance.CheckNextAction();
                    return;
                }

                // bReplay marks a head already started, so a repeated call for the same record
                // returns without restarting it.
                if (fightRecordList[0].bReplay)
                {
                    return;
                }
                // Fast playback ends when the actor flagged in SpeedyActorIndex is down to fewer
                // than three records: with two left, Time.timeScale goes back to 1 and the flag is
                // reset to -1.
                if (Time.timeScale > 1 && ((SceneController.instance.SpeedyActorIndex == actor.index && fightRecordList.Count < 3)))
                {
                    Time.timeScale = 1;
                    SceneController.instance.SpeedyActorIndex = -1;
                }
                fightRecord.bReplay = true;
                //强制
                if (fightRecord.skill.status == SkillStatus.Sing ||
                    (fightRecord.skill.status == SkillStatus.Release && SkillManager.Instance.GetSkill(fightRecord.skill.id).singTime <= 0))
                {

                    // The announcement fires at the sing step, or at release for skills whose
                    // singTime is not positive: the battle panel gets RunSkill, and a name bubble
                    // shows for one second unless nameId is -1 or 1.
                    if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
                    {
                        BattlePanel battleViewPanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
                        battleViewPanel.RunSkill(actor.index, fightRecord.skill.id);
                    }
                    int nameId = SkillManager.Instance.GetSkill(fightRecord.skill.id).nameId;
                    if (nameId != -1 && nameId != 1)
                    {
                        CreateTalkBubble(Language.Lang(SkillManager.Instance.GetSkill(fightRecord.skill.id).nameId), actor.isLeft == false ? BubbleType.Attack_B : BubbleType.Attack_W, 1);
                    }
                }
                // The record's energy is applied before the step runs, so the mana bar already
                // shows it when the animation starts.
                SetMp(fightRecord.vo.energe);
                SetMana();
                // A record that arrives already at End first clears any sing pose and effects;
                // NextSkillStatus then removes it.
                if (fightRecord.skill.status == SkillStatus.End)
                {
                    EndSkillSing();
                }
                NextSkillStatus();
            }
        }
        /// <summary>
        /// State machine for the queue head. Sing plays the sing pose and marks the record End;
        /// Release starts the attack and moves on to Goback, or straight to End when the server
        /// time is shorter; Goback runs the end action; End drops the record and starts the next.
        /// Steps with a duration are resumed by UpdateSkill when curSkillStatusTime runs out.
        /// </summary>
        void NextSkillStatus()
        {
            if (fightRecordList.Count == 0)
            {
                return;
            }

            // Same dead-actor drain as in PlayFightRecord, for an actor that died while a record
            // was mid-step.
            if (actor.dead)
            {
                for (int i = 0; i != fightRecordList.Count; i++)
                {
                    FightRecord record = fightRecordList[i];
                    for (int j = 0; j != record.vo.targetList.Count; j++)
                    {
                        FightTarget target = record.vo.targetList[j];
                        Actor actor = SceneController.instance.GetActor(target.RoleIdx);
                        if (null == actor)
                        {
                            continue;
                        }
                        if (actor.preHpList.Count == 0)
                        {
                            continue;
                        }
                        for (int k = 0; k != target.BuffEffect.Count; ++k)
                        {
                            FightBuffEffect buffEffect = target.BuffEffect[k];
                            if (null == buffEffect.Damage)
                                continue;
                            //吸魔
                            if (buffEffect.Damage.DamageType == EBuffDamageType.EBDT_Energy ||
                                buffEffect.Damage.DamageType == EBuffDamageType.EBDT_YaoJiEnergy)
                            {
                                continue;
                            }
                            if (actor.preHpList.Count > 0)
                            {
                                actor.SetHp(actor.preHpList[0]);
                                actor.preHpList.RemoveAt(0);
                                actor.SetBlood(null);
                            }
                        }
                    }
                }
                fightRecordList.Clear();
                SceneController.instance.CheckNextAction();
                return;
            }

            FightRecord fightRecord = fightRecordList[0];
            switch (fightRecord.skill.status)
            {
                // PlaySkillSing marks the record End and calls back here, so a sing record is
                // removed at once while its pose and looping effects stay until the next
                // EndSkillSing.
                case SkillStatus.Sing:
                    {
                        EndSkillSing();

                        PlaySkillSing();
                    }
                    break;
                case SkillStatus.Release:
                    {
                        //加速
                        fightRecord.skill.status = SkillStatus.Goback;
                        // Goback is the default next step. If useTime is more than 0.1 s shorter
                        // than releaseTime + endTime, the return step is skipped: releaseTime 1.2
                        // and endTime 0.8 give 2.0, and a useTime of 1.5 is 0.5 short, so the
                        // record goes straight to End; a useTime of 1.0 would also cut releaseTime
                        // to 1.0.
                        float soureVal = fightRecord.skill.releaseTime + fightRecord.skill.endTime;
                        if (fightRecord.vo.useTime - soureVal < -0.1f)
                        {
                            fightRecord.skill.status = SkillStatus.End;
                            Debug.LogWarning("技能加速了！！！    技能ID：" + fightRecord.skill.id + "   原始速度：" + soureVal + "    新速度：" + fightRecord.vo.useTime);
                            if (fightRecord.vo.useTime < fightRecord.skill.releaseTime)
                            {
                                fightRecord.skill.releaseTime = fightRecord.vo.useTime;
                            }

                        }
                        PlaySkillVoice(fightRecord.skill);
                        EndSkillSing();
                        PlaySkillRelease();
                        // The sing pose ends once the release starts, so PlayFightRecord's
                        // empty-queue path may idle the actor again.
                        bPreSing = false;
                    }
                    break;
                case SkillStatus.Goback:
                    {
                        // Clearing curTargetActor stops UpdateSkill from re-aiming during the
                        // return.
                        fightRecord.skill.status = SkillStatus.End;
                        curTargetActor = null;
                        PlaySkillEnd();
                        bPreSing = false;
                    }
                    break;
                case SkillStatus.End:
                    {
                        // The record is removed before PlayFightRecord runs, because it reads the
                        // next head from index 0.
                        fightRecordList.RemoveAt(0);
                        PlayFightRecord();
                    }
                    break;
            }
        }
        /// <summary>
        /// Names of sing sounds started by PlaySkillSing; PlaySkillRelease passes each to StopLoop.
        /// </summary>
        public List<string> singSound = new List<string>();
        /// <summary>
        /// Starts the sing step of the queue head: pose, looping effects, sing sounds and camera
        /// shakes. It then marks the record End and calls NextSkillStatus, which removes it and
        /// plays the next record while the pose continues.
        /// </summary>
        public void PlaySkillSing()
        {
            if (fightRecordList.Count == 0)
            {
                return;
            }

            if (fightRecordList[0].skill == null)
            {
                return;
            }
            FightRecord fightRecord = fightRecordList[0];
            singEffect.Clear();
            int i = 0;
            for (i = 0; i != fightRecord.skill.singEffect.Count; i++)
            {
                singEffect.Add(fightRecord.skill.singEffect[i]);
            }
            Play(fightRecord.skill.singAction);
            AddEffectList(singEffect);
            int skillsesId = fightRecord.skill.skillSEId;
            SkillSoundData skillses = SkillSoundCache.instance.GetSkillSoundData(skillsesId);
            if (null != skillses)
            {
                for (int j = 0; j != skillses.yinchang.Count; j++)
                {
                    float val = 0.0f;
                    // Delays come from yinchangDelay at the same index, parsed with the invariant
                    // culture; an entry whose delay does not parse is not played and not recorded.
                    if (float.TryParse(skillses.yinchangDelay[j], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    {
                        MusicManager.Instance.PlaySE(skillses.yinchang[j], val, true, 10f);
                        singSound.Add(skillses.yinchang[j]);
                    }
                }

            }

            for (int i1 = 0; i1 != fightRecord.skill.shake.Count; i1++)
            {
                SkillData.Shake shake = fightRecord.skill.shake[i1];
                GameObject toGObj;
                // Shakes go to the plot camera while a plot is running and to the scene object
                // otherwise.
                if (PlotManager.Instance.plot != null)
                {
                    toGObj = PlotManager.Instance.plot.camera.gameObject;
                }
                else
                {
                    toGObj = SceneManager.instance.scene.gameObject;
                }
                // A new shake starts only if the object carries at most one iTween component, so
                // shakes do not pile onto an object that is already being tweened more than that.
                if (toGObj.GetComponents<iTween>().Length <= 1)
                {
                    // ResetPos is called on the shaken object when the shake completes.
                    iTween.ShakePosition(toGObj, iTween.Hash("y", shake.value, "time", shake.duration, "delay", shake.delayTime, "EaseType", "linear", "islocal", true, "orienttopath", true, "oncomplete", "ResetPos", "oncompletetarget", toGObj));
                }
            }

            fightRecord.skill.status = SkillStatus.End;
            // bPreSing keeps PlayFightRecord from idling the actor while the queue is empty, so
            // the sing pose holds until a release or goback step clears the flag.
            bPreSing = true;
            NextSkillStatus();
        }
        /// <summary>
        /// Drops the sing pose to Idle (a no-op for dead actors) and destroys the looping effects
        /// listed in singEffect.
        /// </summary>
        public void EndSkillSing()
        {
            Idle();
            for (int i = 0; i != singEffect.Count; i++)
            {
                RemoveEffect(singEffect[i].id);
            }
            singEffect.Clear();
        }
        /// <summary>
        /// Starts the release step: sets its timer, starts the attack motion and hit timers through
        /// AttackAction, spawns release effects on this actor and hit effects on the targets, swaps
        /// sing sounds for release sounds and shakes the camera.
        /// </summary>
        public void PlaySkillRelease()
        {
            if (fightRecordList.Count == 0)
            {
                return;
            }
            if (fightRecordList[0].skill == null)
            {
                return;
            }

            FightRecord fightRecord = fightRecordList[0];

            curSkillStatusTime = fightRecord.skill.releaseTime;


            // With no actor for targetIndex the step ends at once so the queue does not stall on a
            // missing target.
            Actor target = SceneController.instance.GetActor(fightRecord.targetIndex);
            if (null == target)
            {
                curTargetActor = null;
                fightRecord.skill.status = SkillStatus.End;
                NextSkillStatus();
                return;
            }
            //粒子效果
            AttackAction(fightRecord, target);
            AddEffectList(fightRecord.skill.releaseEffect);
            // bIncludeSelf false keeps a skill that targets its own caster from playing hit
            // effects on it here.
            AddTargetEffectList(fightRecord.skill.releaseEffectHit, fightRecord.vo.targetList, 0, false);
            int skillsesId = fightRecord.skill.skillSEId;
            SkillSoundData skillses = SkillSoundCache.instance.GetSkillSoundData(skillsesId);
            if (null != skillses)
            {
                //停音常
                for (int j = 0; j != singSound.Count; j++)
                {
                    // Sing sounds started in PlaySkillSing are stopped by name before the release
                    // sounds play.
                    MusicManager.Instance.StopLoop(singSound[j]);
                }
                for (int j = 0; j != skillses.shifang.Count; j++)
                {
                    float val = 0.0f;
                    if (float.TryParse(skillses.shifangDelay[j], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                    {
                        MusicManager.Instance.PlaySE(skillses.shifang[j], val, false, 0f);
                    }
                }
            }

            for (int i1 = 0; i1 != fightRecord.skill.shake.Count; i1++)
            {
                SkillData.Shake shake = fightRecord.skill.shake[i1];
                GameObject toGObj;
                if (PlotManager.Instance.plot != null)
                {
                    toGObj = PlotManager.Instance.plot.camera.gameObject;
                }
                else
                {
                    toGObj = SceneManager.instance.scene.gameObject;
                }
                if (toGObj.GetComponents<iTween>().Length <= 1)
                {
                    iTween.ShakePosition(toGObj, iTween.Hash("y", shake.value, "time", shake.duration, "delay", shake.delayTime, "EaseType", "linear", "islocal", true, "orienttopath", true, "oncomplete", "ResetPos", "oncompletetarget", toGObj));
                }
            }

            // Set after the attack has been issued, so UpdateSkill's re-aiming starts only from
            // here.
            curTargetActor = target;

            // A zero-length release advances immediately because UpdateSkill does not advance a
            // timer that is exactly zero.
            if (curSkillStatusTime == 0)
            {
                NextSkillStatus();
            }
        }
        /// <summary>
        /// Applies a hit for the queue head; no-op when the queue is empty.
        /// </summary>
        public void PlaySkillHitMelee()
        {
            if (fightRecordList.Count == 0)
            {
                return;
            }
            PlaySkillHit(fightRecordList[0]);
        }
        /// <summary>
        /// Called once per hit, by AutoHit timers from AttackAction or by PlaySkillHitMelee.
        /// Outside the skill editor, hits beyond hitDelay.Count are dropped: with three entries,
        /// calls with bAttackCount 0, 1 and 2 pass and a fourth is ignored.
        /// </summary>
        public void PlaySkillHit(FightRecord record)
        {
            if (!SkillEditor.isLoaded && record.bAttackCount > 0 && record.bAttackCount >= record.skill.hitDelay.Count)
            {
                return;
            }
            PlayDamage(record);
            // Post-increment: only the first hit, at count 0, reaches the buff, state and
            // hit-shake code below; later hits stop after PlayDamage.
            if (record.bAttackCount++ > 0)
            {
                return;
            }
            for (int j = 0; j != record.vo.targetList.Count; j++)
            {
                FightTarget target = record.vo.targetList[j];
                Actor actor = SceneController.instance.GetActor(target.RoleIdx);
                if (null == actor)
                {
                    continue;
                }
                for (int i = 0; i != target.Buffs.Count; i++)
                {
                    FightBuff fightBuff = target.Buffs[i];
                    // Buffs BuffManager does not hold for that role are skipped, and only added
                    // buffs are started here.
                    Buff buff = BuffManager.Instance.GetBuff(target.RoleIdx, fightBuff.BuffID);
                    if (null == buff)
                    {
                        continue;
                    }
                    Actor tempTarget = SceneController.instance.GetActor(target.RoleIdx);
                    if (null == tempTarget)
                    {
                        continue;
                    }
                    if (fightBuff.IsAdd)
                    {
                        tempTarget.AddBuff(buff);
                    }
                }
                for (int k = 0; k != target.BuffEffect.Count; k++)
                {
                    FightBuffEffect buffEffect = target.BuffEffect[k];
                    // State visuals apply only when the target's stored state already equals the
                    // incoming value, that is, after the state was recorded in its
                    // m_fightRoleStateDic.
                    if (buffEffect.States != null && actor.m_fightRoleStateDic.ContainsKey(buffEffect.States.StateType) && actor.m_fightRoleStateDic[buffEffect.States.StateType] == buffEffect.States.StateValue)
                    {
                        switch (buffEffect.States.StateType)
                        {
                            case EBuffEffectState.EBES_YinShen:
                                Util.FadeTo(actor.display, buffEffect.States.StateValue == 1 ? 0.5f : 1, 1);
                                break;
                            case EBuffEffectState.EBES_BianShen:
                                if (buffEffect.States.StateValue == 0)
                                {
                                    actor.UpdateBones(actor.actor.clothBoneName);
                                }
                                else
                                {
                                    BianShen bianshen = BuffManager.Instance.GetBianShen(buffEffect.States.StateValue);
                                    actor.ChangeBone(bianshen.boneName, bianshen.scale);
                                }
                                break;
                        }
                    }
                }
            }
            for (int i1 = 0; i1 != record.skill.hitShake.Count; i1++)
            {
                SkillData.Shake shake = record.skill.hitShake[i1];
                GameObject toGObj;
                if (PlotManager.Instance.plot != null)
                {
                    toGObj = PlotManager.Instance.plot.camera.gameObject;
                }
                else
                {
                    toGObj = SceneManager.instance.scene.gameObject;
                }
                if (toGObj.GetComponents<iTween>().Length <= 1)
                {
                    iTween.ShakePosition(toGObj, iTween.Hash("y", shake.value, "time", shake.duration, "delay", shake.delayTime, "EaseType", "linear", "islocal", true, "orienttopath", true, "oncomplete", "ResetPos", "oncompletetarget", toGObj));
                }
            }
        }
        /// <summary>
        /// Ends a hit stop started in PlayDamage; called by name through Invoke, on this actor or
        /// on a target.
        /// </summary>
        public void ResetArmatureTimeScale()
        {
            if (armature == null)
            {
                return;
            }
            armature.Animation.TimeScale = 1;
        }
        /// <summary>
        /// Starts the end step: its timer is endTime plus the end action's delay, end effects
        /// spawn, and Back walks home through GoBack while None just idles.
        /// </summary>
        public void PlaySkillEnd()
        {
            if (fightRecordList.Count == 0)
            {
                return;
            }
            if (fightRecordList[0].skill == null)
            {
                return;
            }

            FightRecord fightRecord = fightRecordList[0];

            curSkillStatusTime = fightRecord.skill.endTime + fightRecord.skill.endAction.delayTime;
            AddEffectList(fightRecord.skill.endEffect);
            switch (fightRecord.skill.endAction.type)
            {
                case EndActionType.Back:
                    GoBack(fightRecord);
                    break;
                case EndActionType.None:
                    Idle();
                    break;
            }
            // Zero-length end steps advance immediately for the same reason as in
            // PlaySkillRelease.
            if (curSkillStatusTime == 0)
            {
                NextSkillStatus();
            }
        }

        /// <summary>
        /// Applies one hit to every living target of the record: hit stop, queued hp values,
        /// floating numbers, the Beaten reaction with hit sounds, an optional red flash and hit
        /// effects. PlaySkillHit calls it before incrementing bAttackCount, so bAttackCount is 0
        /// during the first hit.
        /// </summary>
        public void PlayDamage(FightRecord fightRecord)
        {
            for (int i = 0, size = fightRecord.vo.targetList.Count; i < size; i++)
            {
                FightTarget target = fightRecord.vo.targetList[i];

                Actor tempActor = SceneController.instance.GetActor(target.RoleIdx);

                if (tempActor == null || tempActor.actor.dead)
                {
                    continue;
                }

                // Hit stop: the attacker's armature freezes for frameDelayTime, and a target
                // already in its Beaten animation freezes with it; each is unfrozen by its own
                // Invoke.
                if (fightRecord.skill.frameDelayTime>0 && armature != null)
                {
                    armature.Animation.TimeScale = 0;
                    Invoke("ResetArmatureTimeScale", fightRecord.skill.frameDelayTime);
                    if (tempActor.action == "Beaten")
                    {
                        tempActor.armature.Animation.TimeScale = 0;
                        tempActor.Invoke("ResetArmatureTimeScale", fightRecord.skill.frameDelayTime);
                    }
                }

                bool bBeaten = false;
                for (int j = 0; j != target.BuffEffect.Count; j++)
                {
                    if (target.BuffEffect[j].Damage != null && target.BuffEffect[j].Damage.DamageType != EBuffDamageType.EBDT_Energy
                        && target.BuffEffect[j].Damage.DamageType != EBuffDamageType.EBDT_YaoJiEnergy)
                    {
                        // One queued hp value is spent per damage effect; SetBlood receives this
                        // actor as source so a kill plays this actor's kill voice.
                        if (tempActor.preHpList.Count > 0)
                        {
                            tempActor.SetHp(tempActor.preHpList[0]);
                            tempActor.preHpList.RemoveAt(0);
                            tempActor.SetBlood(this);
                        }
                        if (target.BuffEffect[j].Damage.DamageType == EBuffDamageType.EBDT_Damage || target.BuffEffect[j].Damage.DamageType == EBuffDamageType.EBDT_Critical)
                        {
                            bBeaten = true;
                        }
                        else if (target.BuffEffect[j].Damage.DamageType == EBuffDamageType.EBDT_Fuhuo)
                        {
                            if (tempActor.actor.dead)
                            {
                                tempActor.actor.dead = false;
                                tempActor.Fuhuo();
                                tempActor.SetHp(target.BuffEffect[j].Damage.TargetValue);
                                tempActor.SetBlood(null);
                            }
                            else
                            {
                                tempActor.AddFuHuo(target.BuffEffect[j].Damage.TargetValue);
                            }
                        }


                        FightDamage fightDamage = target.BuffEffect[j].Damage;
                        // For n hit delays the damage is split in weights 1..n over n(n+1)/2, hit
                        // k showing Value*k/total: n=3 and a Value of 600 show 100, 200 and 300.
                        if (fightRecord.skill.hitDelay.Count > 1)
                        {
                            //是多段攻击
                            int count = fightRecord.skill.hitDelay.Count;
                            int totalCount = count * (count + 1) / 2;
                            count = fightRecord.bAttackCount + 1;
                            fightDamage = new FightDamage();
                            fightDamage.DamageType = target.BuffEffect[j].Damage.DamageType;
                            fightDamage.Value = (float)target.BuffEffect[j].Damage.Value * count / totalCount;
                            // Fractions carry into accumulation and whole units are added back:
                            // for 100 over three hits, hit 1 shows 16.67 and keeps 0.67, hit 2's
                            // 33.33 brings the carry to 1.0, so it shows 34.33 and the carry falls
                            // to 0, and hit 3 shows 50.
                            fightRecord.accumulation += fightDamage.Value - (int)fightDamage.Value;
                            int pare = (int)fightRecord.accumulation;
                            if (pare > 0)
                            {
                                fightDamage.Value += pare;
                                fightRecord.accumulation = fightRecord.accumulation - pare;
                            }
                            // A dodge is shown only on the first segment of a multi-hit attack.
                            if (fightDamage.DamageType == EBuffDamageType.EBDT_Dodge && fightRecord.bAttackCount > 0)
                            {
                                continue;
                            }
                        }
                        tempActor.ShowFightFont(fightDamage);
                    }
                }
                // A hit on the attacker itself does not play Beaten, sounds or hit effects.
                if (tempActor == this)
                {
                    bBeaten = false;
                }
                if (bBeaten)
                {
                    tempActor.Beaten();

                    int skillsesId = fightRecord.skill.skillSEId;
                    SkillSoundData skillses = SkillSoundCache.instance.GetSkillSoundData(skillsesId);
                    if (null != skillses)
                    {
                        for (int j = 0; j != skillses.mingzhong.Count; j++)
                        {
                            float val = 0.0f;
                            if (float.TryParse(skillses.mingzhongDelay[j], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                            {
                                MusicManager.Instance.PlaySE(skillses.mingzhong[j], val, false, 0f);
                            }
                        }
                    }


                    // Flashes red in 0.05 s, then a zero-length tween returns the colour to white
                    // after 0.3 s.
                    if (fightRecord.skill.isHitRed)
                    {
                        iTween.ColorTo(tempActor.display, Color.red, 0.05f);
                        iTween.ColorTo(tempActor.display, iTween.Hash("color", Color.white, "time", 0, "delay", 0.3f));
                    }
                }
                if (bBeaten)
                {
                    tempActor.AddEffectList(fightRecord.skill.hitEffect);
                }
            }
        }
        #endregion 回合制

        #region 操作不可编辑模型的方法
        /// <summary>
        /// False while no armature exists.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                if (armature == null)
                {
                    return false;
                }
                return armature.Animation.IsPlaying;
            }
        }

        /// <summary>
        /// Records the animation name and loop first, so they survive until the armature exists;
        /// before Start or without an armature only the bookkeeping, anchor refresh and
        /// voice/effect run. The name also goes to PlayActionVoiceAndEffect, so playing "Beaten" or
        /// "Dead" triggers those reactions.
        /// </summary>
        public virtual void Play(string name, float loop = 0, float duration = -1)
        {
            action = name;
            this.loop = loop;
            if (isStart && armature != null)
            {
                armature.Animation.GotoAndPlay(action, -1.0f, duration, this.loop, 0, null, "sameLayerAndGroup", true, true, true);
            }
            ResetChildPosition();
            PlayActionVoiceAndEffect(name);
        }

        /// <summary>
        /// Indexed by (int)BubbleType, so the order must match the enum: the Normal types use the
        /// first sprite and the Attack types the second, and the _B variants swap the bubble and
        /// text colours.
        /// </summary>
        private static string[] bubblePicName = { "UI_common_bubble_01W", "UI_common_bubble_01W", "UI_common_bubble_02W", "UI_common_bubble_02W" };
        private static Color[] bubblePicColor = { Color.white, Color.black, Color.white, Color.black };
        private static Color[] bubbleTextColor = { Color.black, Color.white, Color.black, Color.white }; //文本颜色
        public enum BubbleType
        {
            Normal_W,
            Normal_B,
            Attack_W,
            Attack_B,
        }

        private bool bPreSing = false;    //预念咒，如移动
        /// <summary>
        /// Moves to target in a fixed one-second linear tween, makes it the new home position and
        /// plays Move.
        /// </summary>
        public virtual void Walk(Vector3 target)
        {
            if (actor.dead)
            {
                return;
            }
            // Cancels a Stop scheduled by Walk(duration) so the new walk is not cut short.
            CancelInvoke("Stop");
            mSpeed = SceneGlobal.speed;
            mMovePosition = target;
            mInitPosition = target;
            iTween.MoveTo(gameObject, iTween.Hash("position", target, "islocal", true, "time", 1, "easeType", "linear", "looptype", "none"));
            Play("Move", 0.0f, -1);

        }

        /// <summary>
        /// Plays Move in place and schedules Stop after duration seconds; a negative duration
        /// leaves the animation running until something else replaces it.
        /// </summary>
        public virtual void Walk(float duration)
        {
            if (actor.dead)
            {
                return;
            }
            CancelInvoke("Stop");
            Play("Move", 0.0f, -1);
            if (duration >= 0.0f)
            {
                Invoke("Stop", duration);
            }
        }

        /// <summary>
        /// Moves to a formation slot. A dead actor is hidden at once, moved after 0.2 s in 0.1 s
        /// and faded in at 0.5 s; a living one walks for one second. Both end in FormationWalkEnd
        /// when the tween completes, and an actor already at the slot calls it directly.
        /// </summary>
        public virtual void FormationWalk(Vector3 target)
        {
            if (actor.dead)
            {
                Util.FadeTo(gameObject, 0, 0.1f);
                Util.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", 0.5f));
                iTween.MoveTo(gameObject, iTween.Hash("delay", 0.2f, "position", target, "islocal", true, "time", 0.1f, "easeType", "linear", "looptype", "none", "oncomplete", "FormationWalkEnd", "oncompletetarget", gameObject));
                return;
            }
            mSpeed = SceneGlobal.formationSpeed;
            mMovePosition = target;
            mInitPosition = target;
            if (VectorHelper.Equals(position, mMovePosition))
            {
                FormationWalkEnd();
                return;
            }
            iTween.MoveTo(gameObject, iTween.Hash("position", target, "islocal", true, "time", 1, "easeType", "linear", "looptype", "none", "oncomplete", "FormationWalkEnd", "oncompletetarget", gameObject));
            Walk(-1);
            // A left-side actor walking left, or a right-side actor walking right, gets its body
            // mirrored so it faces the way it moves.
            if (actor.isLeft)
            {
                if (gameObject.transform.position.x > movePosition.x)
                {
                    Vector3 tempScale = actorBehaviour.body.transform.localScale;
                    tempScale.x = -Mathf.Abs(tempScale.x);
                    actorBehaviour.body.transform.localScale = tempScale;
                }
            }
            else
            {
                if (gameObject.transform.position.x < movePosition.x)
                {
                    Vector3 tempScale = actorBehaviour.body.transform.localScale;
                    tempScale.x = Mathf.Abs(tempScale.x);
                    actorBehaviour.body.transform.localScale = tempScale;
                }
            }
        }



        /// <summary>
        /// Finishes a position change only if the head record is ERFS_ChangePos: restores the
        /// side's facing (positive x scale on the left, negative on the right), stops, drops the
        /// record and plays the next.
        /// </summary>
        public void FormationWalkEnd()
        {
            if (fightRecordList.Count == 0)
            {
                return;
            }
            FightRecord fightRecord = fightRecordList[0];
            if (fightRecord.vo.skillState != ERoleFightState.ERFS_ChangePos)
            {
                return;
            }
            Vector3 tempScale = actorBehaviour.body.transform.localScale;
            tempScale.x = actor.isLeft == false ? -1 * Mathf.Abs(tempScale.x) : Mathf.Abs(tempScale.x);
            actorBehaviour.body.transform.localScale = tempScale;
            Stop();
            fightRecordList.RemoveAt(0);
            PlayFightRecord();
        }

        /// <summary>
        /// Callers clear actor.dead first because Idle returns for dead actors. Right-side actors,
        /// which Dead faded out, fade back in after 1.1 s over 0.5 s.
        /// </summary>
        public void Fuhuo()
        {
            Idle();
            if (!actor.isLeft)
            {
                Util.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "delay", 1.1f, "time", 0.5f));
            }
            PlayActionVoiceAndEffect("revive");
        }

        /// <summary>
        /// Also pins mMovePosition to where the actor stands, so later comparisons in UpdateSkill
        /// use the current spot.
        /// </summary>
        public virtual void Idle()
        {
            if (actor.dead)
            {
                return;
            }
            mMovePosition = position;
            Play("Idle", 0, -1);
        }

        /// <summary>
        /// Completion target for Walk(duration) and Arrival; while the scene is in its Move state
        /// it leaves the walk animation running.
        /// </summary>
        public virtual void Stop()
        {
            if (actor.dead)
            {
                return;
            }

            if (SceneGlobal.stats == SceneStatus.Move)
            {
                return;
            }
            Play("Idle", 0, -1);
        }

        /// <summary>
        /// Starts the release motion by releaseAction.type. With None the animation plays in place,
        /// and if the skill has bullet effects they are fired at the target with the record
        /// attached and no hit timers are set here. Otherwise each hitDelay entry schedules
        /// AutoHit, so hit k lands hitDelay[k] seconds after release.
        /// </summary>
        public void AttackAction(FightRecord fightRecord, Actor target)
        {
            bool hasHit = true;
            switch (fightRecord.skill.releaseAction.type)
            {
                case ReleaseActionType.None:
                    Play(fightRecord.skill.releaseAction.action, 1, fightRecord.skill.releaseTime);
                    if (fightRecord.skill.releaseBulletEffect.Count > 0)
                    {
                        AddEffectList(fightRecord.skill.releaseBulletEffect, target, fightRecord);
                        hasHit = false;
                    }
                    break;
                case ReleaseActionType.Move:
                    Attack(fightRecord.skill.releaseAction.action, target, fightRecord.skill.releaseTime, fightRecord.skill.releaseAction.isStealth, fightRecord.skill.releaseAction.delayTime, fightRecord.skill.releaseAction.nodeTimeScale, fightRecord.skill);
                    break;
                case ReleaseActionType.Collide:
                    AttackCollide(fightRecord.skill.releaseAction.action, target, fightRecord.skill.releaseTime, fightRecord.skill.releaseAction.isStealth, fightRecord.skill.releaseAction.delayTime, fightRecord.skill.releaseAction.nodeTimeScale, fightRecord.skill);
                    break;
                case ReleaseActionType.Move_Slow:
                    Attack2(fightRecord.skill.releaseAction.action, target, fightRecord.skill.releaseTime, fightRecord.skill.releaseAction.isStealth, fightRecord.skill.releaseAction.delayTime, fightRecord.skill.releaseAction.nodeTimeScale, fightRecord.skill);
                    break;
            }
            if (hasHit)
            {
                for (int j = 0; j != fightRecord.skill.hitDelay.Count; j++)
                {
                    MyTimer.SetTimeout(gameObject, fightRecord.skill.hitDelay[j], AutoHit, fightRecord);
                }
            }

            // bRelease lets UpdateSkill start re-aiming the move.
            fightRecord.bRelease = true;
        }

        /// <summary>
        /// Timer callback; the record is the one captured when the timer was set, which may no
        /// longer be the queue head.
        /// </summary>
        void AutoHit(object o)
        {
            FightRecord record = o as FightRecord;
            PlaySkillHit(record);
        }

        /// <summary>
        /// Runs to the target and stops 150 units off it on the attacker's side (+150 x for
        /// right-side attackers, -150 for left-side), 20 units lower in z. The run takes half of
        /// duration minus moveDelay, so 1.0 and 0.2 give 0.4 s, unless moveDurationScale[0] sets it
        /// to duration*scale. The animation restarts only if a different action is playing.
        /// </summary>
        public virtual void Attack(string action, Actor target, float duration, bool isStealth, float moveDelay, List<float> moveDurationScale, SkillData skillData)
        {
            if (this.action != action)
            {
                Play(action, 1, duration);
            }

            mMovePosition = target.movePosition;
            mMovePosition.z -= 20;
            mMovePosition.x += actor.isLeft == false ? 150 : -150;

            float moveDuration = (duration - moveDelay) * 0.5f;
            if (moveDurationScale.Count > 0)
            {
                moveDuration = duration * moveDurationScale[0];
            }

            // A fixed release position replaces the target-based one; for right-side attackers its
            // x is mirrored as size.x - x, so 200 on a 1000-wide scene becomes 800.
            if (skillData.bReleaseMovePos)
            {
                mMovePosition = skillData.releaseMovePos;
                if (!actor.isLeft)
                {
                    mMovePosition.x = SceneGlobal.size.x - mMovePosition.x;
                }
            }
            // The tween is named so a reissue from UpdateSkill replaces the previous run instead
            // of adding a second one.
            iTween.StopByName(gameObject, "Attack");
            iTween.MoveTo(gameObject, iTween.Hash("position", mMovePosition, "islocal", true, "time", moveDuration, "delay", moveDelay, "easeType", "linear", "looptype", "none", "name", "Attack"));
            // Stealth fades out in 0.1 s and back in at 40% of duration.
            if (isStealth)
            {
                Util.FadeTo(gameObject, 0, 0.1f);
                Util.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", duration * 0.4f));
            }
        }

        /// <summary>
        /// Three-leg charge. It returns at once when the action is already playing, so reissues
        /// from UpdateSkill leave a running charge alone. The legs go linearly to 300 units before
        /// the target on the attacker's side, then with easeInCubic to 100 units past it, then with
        /// easeOutSine to 150 past it.
        /// </summary>
        public virtual void AttackCollide(string action, Actor target, float duration, bool isStealth, float moveDelay, List<float> moveDurationScale, SkillData skillData)
        {
            if (this.action != action)
            {
                Play(action, 1, duration);
            }
            else
            {
                return;
            }
            mMovePosition = target.movePosition;
            mMovePosition.z -= 20;

            if (skillData.bReleaseMovePos)
            {
                mMovePosition = skillData.releaseMovePos;
                if (!actor.isLeft)
                {
                    mMovePosition.x = SceneGlobal.size.x - mMovePosition.x;
                }
            }
            iTween.StopByName(gameObject, "AttackCollide1");
            iTween.StopByName(gameObject, "AttackCollide2");
            iTween.StopByName(gameObject, "AttackCollide3");
            Vector3 toPos = mMovePosition;
            // If the approach point's x is below the actor's current world x, the current x is
            // used, so the first leg does not move toward lower x.
            toPos.x += actor.isLeft == false ? 300 : -300;
            if (toPos.x < gameObject.transform.position.x)
            {
                toPos.x = gameObject.transform.position.x;
            }
            Vector3 tempPos = mMovePosition;
            tempPos.x += actor.isLeft == false ? -100 : 100;
            Vector3 tempPos2 = mMovePosition;
            tempPos2.x += actor.isLeft == false ? -150 : 150;
            // The default split of duration minus moveDelay is 30/20/50%: duration 1.0 and no
            // delay give legs of 0.3, 0.2 and 0.5 s starting at 0, 0.3 and 0.5 s. Up to three
            // scales replace these as duration*scale, and a leg with no positive time is skipped.
            float[] moveDurations = { (duration - moveDelay) * 0.3f, (duration - moveDelay) * 0.2f, (duration - moveDelay) * 0.5f };
            for (int i = 0; i != moveDurationScale.Count; i++)
            {
                if (i > 2)
                {
                    break;
                }
                moveDurations[i] = duration * moveDurationScale[i];
            }
            if (moveDurations[0] > 0)
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", toPos, "islocal", true, "time", moveDurations[0], "delay", moveDelay, "easeType", "linear", "looptype", "none", "name", "AttackCollide1"));
            }
            if (moveDurations[1] > 0)
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", tempPos, "islocal", true, "time", moveDurations[1], "delay", moveDurations[0] + moveDelay, "easeType", iTween.EaseType.easeInCubic, "looptype", "none", "name", "AttackCollide2"));
            }
            if (moveDurations[2] > 0)
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", tempPos2, "islocal", true, "time", moveDurations[2], "delay", moveDurations[0] + moveDurations[1] + moveDelay, "easeType", iTween.EaseType.easeOutSine, "looptype", "none", "name", "AttackCollide3"));
            }
            if (isStealth)
            {
                Util.FadeTo(gameObject, 0, 0.1f);
                Util.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", duration * 0.4f));
            }
        }
        /// <summary>
        /// Two-leg pass: linear to 100 units before the target on the attacker's side, then
        /// easeOutSine to 100 beyond it. The defaults are 30% and 70% of duration minus moveDelay;
        /// up to two scales replace them as duration*scale, and the second leg waits for the first.
        /// </summary>
        public virtual void Attack2(string action, Actor target, float duration, bool isStealth, float moveDelay, List<float> moveDurationScale, SkillData skillData)
        {
            if (this.action != action)
            {
                Play(action, 1, duration);
            }
            mMovePosition = target.movePosition;
            mMovePosition.z -= 20;

            if (skillData.bReleaseMovePos)
            {
                mMovePosition = skillData.releaseMovePos;
                if (!actor.isLeft)
                {
                    mMovePosition.x = SceneGlobal.size.x - mMovePosition.x;
                }
            }
            float[] moveDurations = { (duration - moveDelay) * 0.3f, (duration - moveDelay) * 0.7f };
            for (int i = 0; i != moveDurationScale.Count; i++)
            {
                if (i > 1)
                {
                    break;
                }
                moveDurations[i] = duration * moveDurationScale[i];
            }
            iTween.StopByName(gameObject, "Attack2_1");
            iTween.StopByName(gameObject, "Attack2_2");
            Vector3 tempPos = mMovePosition;
            tempPos.x += actor.isLeft == false ? 100 : -100;
            Vector3 tempPos2 = mMovePosition;
            tempPos2.x += actor.isLeft == false ? -100 : 100;
            iTween.MoveTo(gameObject, iTween.Hash("position", tempPos, "islocal", true, "time", moveDurations[0], "delay", moveDelay, "easeType", "linear", "looptype", "none", "name", "Attack2_1"));
            iTween.MoveTo(gameObject, iTween.Hash("position", tempPos2, "islocal", true, "time", moveDurations[1], "delay", moveDelay + moveDurations[0], "easeType", iTween.EaseType.easeOutSine, "looptype", "none", "name", "Attack2_2"));
            if (isStealth)
            {
                Util.FadeTo(gameObject, 0, 0.1f);
                Util.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", duration * 0.4f));
            }
        }

        /// <summary>
        /// Jumps straight to target without a tween, updating both the transform and the move
        /// target.
        /// </summary>
        public virtual void MoveToAttack(string action, Vector3 target)
        {
            Play(action, 1, -1);
            position = mMovePosition = target;
        }

        public virtual void Death()
        {

        }

        void BackDungeon()
        {
            DungeonManager.instance.setDungeonVisible(true);
            SceneController.instance.NextAction();
        }

        /// <summary>
        /// Tears down combat state: sing effects, running tweens, buffs, icons and selection. A
        /// dropped pet speaks a random line and stays; others play Dead, and right-side actors fade
        /// out over 1.5 s after one second, with RemoveBornEffect at 2 s. Rewards then drop at the
        /// body's screen position and onDead fires.
        /// </summary>
        public virtual void Dead()
        {
            EndSkillSing();
            iTween.Stop(gameObject);
            BuffManager.Instance.ClearBuff(actor.index);
            FlashBuffIcon();
            SceneController.instance.CheckSelectActor(this);
            if (actor.bDropPet)
            {
                // Random.Range with int arguments excludes the upper bound, so one of four
                // consecutive Language ids is picked.
                CreateTalkBubble(Language.Lang(UnityEngine.Random.Range(1895001, 1895005)), BubbleType.Normal_B, 3);
                Idle();
            }
            else
            {
                Play("Dead", 1, -1);
                if (!actor.isLeft)
                {
                    Util.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "delay", 1, "time", 1.5));
                    Invoke("RemoveBornEffect", 2);
                }
            }
            //掉落奖品
            Vector3 pos = SceneController.instance.GetScreenPosition(actorBehaviour.body.transform.position);
            for (int i = 0; i != rewardList.Count; i++)
            {
                // Each drop gets a random delay from 0 to 0.5 s and a random offset argument from
                // -0.3 to 0.3.
                float delayTime = UnityEngine.Random.Range(0, 0.5f);
                RewardObject reward = rewardList[i];

                switch (reward.RewardType)
                {
                    case ERewardType.ERewardType_Item:
                        // Fewer than three items drop one by one, each with a fresh delay; three
                        // or more drop as one item.
                        if (reward.Num < 3)
                        {
                            for (int j = 0; j < reward.Num; j++)
                            {
                                SceneController.instance.DropItem(pos, UnityEngine.Random.Range(-0.3f, 0.3f), reward.Id, delayTime);
                                delayTime = UnityEngine.Random.Range(0, 0.5f);
                            }
                        }
                        else
                        {
                            SceneController.instance.DropItem(pos, UnityEngine.Random.Range(-0.3f, 0.3f), reward.Id, delayTime);
                        }
                        break;
                    case ERewardType.ERewardType_Money:
                        switch ((CurrencyType)reward.Id)
                        {
                            case CurrencyType.CT_Gold:
                                SceneController.instance.DropGold(pos, UnityEngine.Random.Range(-0.3f, 0.3f), delayTime);
                                break;
                            case CurrencyType.CT_Gem:
                                SceneController.instance.DropGem(pos, UnityEngine.Random.Range(-0.3f, 0.3f), delayTime);
                                break;
                            case CurrencyType.CT_Vitality:
                                SceneController.instance.DropMobility(pos, UnityEngine.Random.Range(-0.3f, 0.3f), delayTime);
                                break;
                            case CurrencyType.CT_Challenge:
                                SceneController.instance.DropChallengeTicket(pos, UnityEngine.Random.Range(-0.3f, 0.3f), delayTime);
                                break;
                        }
                        break;
                }

            }
            rewardList.Clear();

            if (onDead != null)
            {
                onDead();
            }
        }

        /// <summary>
        /// The hurt animation starts only from Idle or Beaten, so an attack or move in progress
        /// keeps playing, while the battle panel hit effect is requested in every case.
        /// </summary>
        public virtual void Beaten()
        {
            if (action == "Idle" || action == "Beaten")
            {
                Play("Beaten", 1, -1);
            }
            BattlePanel battleViewPanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
            if (battleViewPanel != null && battleViewPanel.gameObject.activeSelf)
            {
                battleViewPanel.playHitEffect(actor.index);
            }
        }

        /// <summary>
        /// Snaps a living actor back to Idle, its initial facing and its home position.
        /// </summary>
        public virtual void Reset()
        {
            if (actor.dead)
            {
                return;
            }
            Play("Idle", 0, -1);
            direction = mInitDirection;
            position = mMovePosition = mInitPosition;
        }

        /// <summary>
        /// Steps forward arrivalDistance toward the other side (+x on the left, -x on the right) in
        /// arrivalTime, making that spot the new home; Stop runs on completion.
        /// </summary>
        public virtual void Arrival()
        {
            if (actor.dead)
            {
                return;
            }
            int direction = -1;
            if (actor.isLeft)
            {
                direction = 1;
            }
            mMovePosition = new Vector3(mInitPosition.x + direction * SceneGlobal.arrivalDistance, mInitPosition.y, mInitPosition.z);
            mInitPosition = mMovePosition;
            iTween.MoveTo(gameObject, iTween.Hash("position", mMovePosition, "islocal", true, "time", SceneGlobal.arrivalTime, "easeType", "linear", "looptype", "none", "oncomplete", "Stop", "oncompletetarget", gameObject, "name", "Arrival"));
            Play("Move", 0, 0.5f);
        }

        /// <summary>
        /// Snaps into place when within 10 units on x, otherwise tweens there over arrivalTime
        /// while playing Move.
        /// </summary>
        public void GuideArrival(Vector3 pos)
        {
            if (actor.dead)
            {
                return;
            }
            if (Mathf.Abs(gameObject.transform.localPosition.x - pos.x) < 10)
            {
                gameObject.transform.localPosition = pos;
            }
            else
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", pos, "islocal", true, "time", SceneGlobal.arrivalTime, "easeType", "linear", "looptype", "none"));
                Play("Move", 1, SceneGlobal.arrivalTime);
            }
        }

        /// <summary>
        /// Same spot Arrival moves to, computed without moving.
        /// </summary>
        public Vector3 GetArrivalPos()
        {
            int direction = -1;
            if (actor.isLeft)
            {
                direction = 1;
            }
            return new Vector3(mInitPosition.x + direction * SceneGlobal.arrivalDistance, mInitPosition.y, mInitPosition.z);
        }

        /// <summary>
        /// Arrival without the tween: the actor appears at the forward spot, which becomes its
        /// home.
        /// </summary>
        public void ArrivalQuik()
        {
            if (actor.dead)
            {
                return;
            }
            int direction = -1;
            if (actor.isLeft)
            {
                direction = 1;
            }
            mMovePosition = new Vector3(mInitPosition.x + direction * SceneGlobal.arrivalDistance, mInitPosition.y, mInitPosition.z);
            mInitPosition = mMovePosition;
            position = mInitPosition;
        }
        /// <summary>
        /// Unpacks the end action of the record's skill into the full GoBack.
        /// </summary>
        public void GoBack(FightRecord fightRecord)
        {
            if (actor.dead)
            {
                return;
            }
            GoBack(fightRecord.skill.endTime, fightRecord.skill.endAction.delayTime, fightRecord.skill.endAction.nodeTimeScale, fightRecord.skill.endAction.isStealth, fightRecord.skill.endAction.action);
        }

        /// <summary>
        /// Within 10 units of home the actor just resets. Otherwise the return tween takes 60% of
        /// duration minus delayTime (1.0 and 0.2 give 0.48 s), or duration*scale[0] when a scale is
        /// given.
        /// </summary>
        public virtual void GoBack(float duration, float delayTime, List<float> moveDurationScale, bool isStealth, string actionName)
        {
            if (actor.dead)
            {
                return;
            }
            if (Mathf.Abs(mInitPosition.x - position.x) < 10)
            {
                Reset();
            }
            else
            {
                float moveDuration = (duration - delayTime) * 0.6f;
                if (moveDurationScale.Count > 0)
                {
                    moveDuration = duration * moveDurationScale[0];
                }
                mMovePosition = mInitPosition;
                iTween.MoveTo(gameObject, iTween.Hash("position", mMovePosition, "islocal", true, "time", moveDuration, "delay", delayTime, "easeType", "linear", "looptype", "none"));
                Play(actionName, 1, duration);
                // action is overwritten after Play so the animation's completion reaches the
                // Goback case of ArmatureCompleteHandler and returns to Idle.
                action = "Goback";
                if (isStealth)
                {
                    Util.FadeTo(gameObject, 0, 0.1f);
                    Util.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", moveDuration + delayTime));
                }
            }
        }
        #endregion 操作不可编辑模型的方法

        #region 方法
        /// <summary>
        /// Spawns each listed effect that SkillCache knows; the entry's delayShow is written onto
        /// the EffectData first, and the entry's delayTime decides whether AddEffect spawns it now
        /// or after a wait.
        /// </summary>
        public void AddEffectList(List<SkillData.Effect> effectList, Actor targetActor = null, FightRecord record = null)
        {
            if (effectList.Count == 0)
            {
                return;
            }
            for (int i = 0; i != effectList.Count; i++)
            {
                SkillData.Effect skillEffect = effectList[i];
                EffectData effectData = SkillCache.instance.GetEffectData(skillEffect.id);
                if (null == effectData)
                {
                    continue;
                }
                effectData.delayShowTime = skillEffect.delayShow;
                AddEffect(effectData, targetActor, skillEffect.delayTime, record);
            }
        }

        /// <summary>
        /// With bIncludeSelf false this actor is skipped even when it is among the targets; targets
        /// not found in the scene are skipped too.
        /// </summary>
        public void AddTargetEffectList(List<SkillData.Effect> effectList, List<FightTarget> targetList, float delayTime, bool bIncludeSelf = true)
        {
            if (effectList.Count == 0 || targetList.Count == 0)
            {
                return;
            }
            for (int i = 0; i != targetList.Count; i++)
            {
                Actor actor = SceneController.instance.GetActor(targetList[i].RoleIdx);
                if (null != actor)
                {
                    if (bIncludeSelf)
                    {
                        actor.AddEffectList(effectList);
                    }
                    else
                    {
                        if (actor != this)
                        {
                            actor.AddEffectList(effectList);
                        }
                    }
                }
            }
        }
        public virtual void AddEffect(EffectData effectData, float delayTime = 0)
        {
            AddEffect(effectData, null, 0, null);
        }
        /// <summary>
        /// A positive delay waits in a coroutine on this actor, so destroying the actor before it
        /// ends also drops the effect.
        /// </summary>
        public virtual void AddEffect(EffectData effectData, Actor targetActor, float delayTime = 0, FightRecord record = null)
        {
            if (null == effectData)
            {
                return;
            }
            if (delayTime > 0)
            {
                StartCoroutine(_addEffect(effectData, targetActor, delayTime, record));
            }
            else
            {
                __addEffect(effectData, targetActor, delayTime, record);
            }
        }

        public IEnumerator _addEffect(EffectData effectData, Actor targetActor, float delayTime, FightRecord record = null)
        {
            yield return new WaitForSeconds(delayTime);
            __addEffect(effectData, targetActor, delayTime, record);
        }

        /// <summary>
        /// Builds the effect GameObject and returns it, or null for a bullet with no target. Bullet
        /// effects get a PhyEffect aimed at the target's move position 20 units lower in z; others
        /// get a Particle3DEffect. Both carry this actor and the record.
        /// </summary>
        public GameObject __addEffect(EffectData effectData, Actor targetActor, float delayTime, FightRecord record = null, bool bBuffEffect = false)
        {
            Effect effect = null;
            // This local gameObject shadows the component's own gameObject for the rest of the
            // method.
            GameObject gameObject = new GameObject("Effect_" + effectData.id);
            if (effectData.bulletType != EffectBulletType.None)
            {
                if (null == targetActor)
                {
                    Destroy(gameObject);
                    return null;
                }
                effect = gameObject.AddComponent<PhyEffect>() as Effect;
                effect.BulletType = effectData.bulletType;
                effect.TargetActor = targetActor;
                ((PhyEffect)effect).actor = this;
                ((PhyEffect)effect).record = record;
                Vector3 target = targetActor.movePosition;
                target.z = targetActor.movePosition.z - 20;
                effect.MovePosition = target;
            }
            else
            {
                effect = gameObject.AddComponent<Particle3DEffect>() as Effect;
                ((Particle3DEffect)effect).actor = this;
                ((Particle3DEffect)effect).record = record;
            }

            // The anchor defaults to the foot; Scene anchors to the plot camera while a plot runs,
            // else to the scene camera.
            GameObject followPos = actorBehaviour.Effect_Foot;
            switch (effectData.position)
            {
                case EffectPosition.Scene:
                    if (PlotManager.Instance.plot != null)
                    {
                        followPos = PlotManager.Instance.plot.camera.gameObject;
                    }
                    else
                    {
                        followPos = BlockManager.Instance.m_SceneCamera.gameObject;
                    }
                    break;
                case EffectPosition.Chest:
                    followPos = actorBehaviour.Effect_Chest;
                    break;
                case EffectPosition.Foot:
                    followPos = actorBehaviour.Effect_Foot;
                    break;
                case EffectPosition.HandL:
                    followPos = actorBehaviour.Effect_HandL;

                    break;
                case EffectPosition.HandR:
                    followPos = actorBehaviour.Effect_HandR;

                    break;
                case EffectPosition.Head:
                    followPos = actorBehaviour.Effect_Head;

                    break;
                case EffectPosition.WeaponDeputy:
                    followPos = actorBehaviour.Effect_WeaponDeputy;

                    break;
                case EffectPosition.WeaponMain:
                    followPos = actorBehaviour.Effect_WeaponMain;
                    break;
            }

            // Following effects are parented to the anchor at unit scale; others are placed at its
            // world position and, unless scene-anchored, copy the body's scale so they mirror with
            // the actor.
            if (effectData.isFollowActor)
            {
                gameObject.transform.parent = followPos.transform;
                gameObject.transform.localScale = Vector3.one;
            }
            else
            {
                effect.position = followPos.transform.position;
                if (effectData.position != EffectPosition.Scene)
                {
                    gameObject.transform.localScale = actorBehaviour.body.transform.localScale;
                }
            }
            SceneController.changeLayerIncludeChildren(gameObject, followPos.layer);
            effect.data = effectData;
            // Only looping, non-buff effects are tracked, so one-shot and buff effects cannot be
            // removed through RemoveEffect.
            if (effectData.isLoop && !bBuffEffect)
            {
                effects.Add(effect);
            }
            return gameObject;
        }

        /// <summary>
        /// Destroys the first tracked effect with this id and stops, so duplicates need one call
        /// each.
        /// </summary>
        public virtual void RemoveEffect(string id)
        {

            for (int i = 0, size = effects.Count; i < size; i++)
            {
                Effect effect = effects[i];
                if (id == effect.data.id)
                {
                    effects.RemoveAt(i);
                    Destroy(effect.gameObject);
                    return;
                }
            }
        }
        #endregion 方法

        #region 设置数据
        /// <summary>
        /// World position of the name group with z zeroed, used for floating numbers; zero without
        /// an ActorBehaviour.
        /// </summary>
        public virtual Vector3 GetFontPosition()
        {
            Vector3 pos = Vector3.zero;
            if (null != actorBehaviour)
            {
                pos = actorBehaviour.nameGroup.transform.position;
                pos.z = 0;
            }
            return pos;
        }

        /// <summary>
        /// Reports facing, not team: true when the clothes are mirrored, which UpdateDirection does
        /// for Direction.Left. The team side is actor.isLeft.
        /// </summary>
        public bool IsLeft()
        {
            return actorBehaviour.clothes.transform.localScale.x < 0;
        }

        #region 血条
        /// <summary>
        /// Builds the bars under the name group, each group once: mana bar and its background only
        /// for left-side actors with id up to 16, the hp pair and background for all, and a level
        /// badge for right-side actors. Bars are 90x12 inside a 96x18 background, leaving 3 px on
        /// each side; with a mana bar the hp row and name sit 14 px higher.
        /// </summary>
        public void CreateBloodBar()
        {
            if (mpBar == null && actor.id <= 16 && actor.isLeft)
            {
                GameObject go = SceneAssets.instance.GetSprite(SceneAssets.eType.Fight);
                if (null != go)
                {
                    go.transform.parent = actorBehaviour.nameGroup.transform;
                    go.transform.localPosition = new Vector3(-45, 0, -2);
                    go.transform.localScale = Vector3.one;
                    mpBar = go.GetComponent<SceneSprite>();
                    switch (actor.job)
                    {
                        case ERoleJob.ERJ_Frigate:
                            mpBar.spriteName = "UI_gage_health_red";
                            break;
                        case ERoleJob.ERJ_Sniper:
                        case ERoleJob.ERJ_Oracle:
                            {
                                mpBar.spriteName = "UI_gage_mana";
                                actorBehaviour.mpMesh.text = string.Empty + actor.mp;
                            }
                            break;
                        case ERoleJob.ERJ_Assault:
                            mpBar.spriteName = "UI_gage_energy";
                            break;
                        case ERoleJob.ERJ_Ghost:
                            {
                                mpBar.spriteName = "UI_gage_aim_final_bg";
                            }
                            break;

                    }
                    mpBar.width = 90;
                    mpBar.height = 12;
                }

                // ERJ_Ghost gets a second bar placed just in front of the first in z, for mp above
                // maxMp.
                if (actor.job == ERoleJob.ERJ_Ghost)
                {
                    go = SceneAssets.instance.GetSprite(SceneAssets.eType.Fight);
                    if (null != go)
                    {
                        go.transform.parent = actorBehaviour.nameGroup.transform;
                        go.transform.localPosition = new Vector3(-45, 0, -1);
                        go.transform.localScale = Vector3.one;
                        secondMpBar = go.GetComponent<SceneSprite>();
                        secondMpBar.spriteName = "UI_gage_aim_final";
                        secondMpBar.width = 90;
                        secondMpBar.height = 12;
                        go.transform.position = mpBar.transform.position + new Vector3(0, 0, -1);
                    }
                }
                go = SceneAssets.instance.GetSprite(SceneAssets.eType.Fight);
                if (go != null)
                {
                    go.transform.parent = actorBehaviour.nameGroup.transform;
                    go.transform.localPosition = new Vector3(-48, 0, -1);
                    go.transform.localScale = Vector3.one;
                    SceneSprite props = go.GetComponent<SceneSprite>();
                    props.spriteName = "UI_gage_health_bg";
                    props.width = 96;
                    props.height = 18;
                }
                SetMana();
                nameVisable = true;
            }
            if (booldBar == null)
            {
                GameObject go = SceneAssets.instance.GetSprite(SceneAssets.eType.Fight);
                if (null != go)
                {
                    go.transform.parent = actorBehaviour.nameGroup.transform;
                    // The hp bar, red trail and background use z -3, -2 and -1 so they stack in a
                    // fixed order.
                    go.transform.localPosition = new Vector3(-45, mpBar != null ? 14 : 0, -3);
                    go.transform.localScale = Vector3.one;
                    booldBar = go.GetComponent<SceneSprite>();
                    booldBar.spriteName = (actor.isLeft ? "UI_gage_health_green" : "UI_gage_health_orange");
                    booldBar.width = 90;
                    booldBar.height = 12;
                }

                go = SceneAssets.instance.GetSprite(SceneAssets.eType.Fight);
                if (null != go)
                {
                    go.transform.parent = actorBehaviour.nameGroup.transform;
                    go.transform.localPosition = new Vector3(-45, mpBar != null ? 14 : 0, -2);
                    go.transform.localScale = Vector3.one;
                    booldRedBar = go.GetComponent<SceneSprite>();
                    booldRedBar.spriteName = ("UI_gage_health_red");
                    booldRedBar.width = 90;
                    booldRedBar.height = 12;
                }

                go = SceneAssets.instance.GetSprite(SceneAssets.eType.Fight);
                if (go != null)
                {
                    go.transform.parent = actorBehaviour.nameGroup.transform;
                    go.transform.localPosition = new Vector3(-48, mpBar != null ? 14 : 0, -1);
                    go.transform.localScale = Vector3.one;
                    SceneSprite props = go.GetComponent<SceneSprite>();
                    props.spriteName = "UI_gage_health_bg";
                    props.width = 96;
                    props.height = 18;
                }
                if (mpBar != null)
                {
                    Vector3 pos = actorBehaviour.nameMesh.transform.localPosition;
                    pos.y += 14;
                    actorBehaviour.nameMesh.transform.localPosition = pos;
                }
                actorBehaviour.nameMesh.text = getHp();
                nameVisable = true;
            }

            if (!actor.isLeft)
            {
                GameObject go = SceneAssets.instance.GetSprite(SceneAssets.eType.Fight);
                if (go != null)
                {
                    Vector3 tempPos = actorBehaviour.lvMesh.transform.localPosition;
                    SceneSprite props = go.GetComponent<SceneSprite>();
                    switch (actor.roleType)
                    {
                        // Elite and boss badges are 34x82 and push the level text 7 px left; other
                        // enemies get a 26x26 badge.
                        case ERoleType.ERT_HeroMonster://精英
                            {
                                props.spriteName = "UI_elite_icon";
                                props.width = 34;
                                props.height = 82;
                                tempPos.x -= 7;
                                actorBehaviour.lvMesh.transform.localPosition = tempPos;
                            }
                            break;
                        case ERoleType.ERT_BossMonster://BOSS
                        case ERoleType.ERT_HeroBossMonster:
                            {
                                props.spriteName = "UI_boss_icon";
                                props.width = 34;
                                props.height = 82;
                                tempPos.x -= 7;
                                actorBehaviour.lvMesh.transform.localPosition = tempPos;
                            }
                            break;
                        default:
                            props.spriteName = "UI_gage_enemy_level";
                            props.width = 26;
                            props.height = 26;
                            break;
                    }
                    props.pivot = UIWidget.Pivot.Center;
                    go.transform.parent = actorBehaviour.nameGroup.transform;
                    go.transform.localPosition = new Vector3(tempPos.x, tempPos.y, -4);
                    go.transform.localScale = Vector3.one;
                }
                actorBehaviour.lvMesh.text = string.Empty + actor.level;
                if (Account.instance.mPlayer != null && Account.instance.mPlayer.getMainRole() != null)
                {
                    // Badge colour from the level gap to the player's main role: more than 4 below
                    // is green, more than 4 above is red, otherwise yellow, so an enemy at 10
                    // against 16 gives -6 and green.
                    int dis = actor.level - Account.instance.mPlayer.getMainRole().mLevel;
                    if (dis < -4)
                    {
                        actorBehaviour.lvMesh.color = Color.green;
                    }
                    else if (dis > 4)
                    {
                        actorBehaviour.lvMesh.color = Color.red;
                    }
                    else
                    {
                        actorBehaviour.lvMesh.color = Color.yellow;
                    }
                }
            }
        }

        public void SetBloodBarVisible(bool flag)
        {
            actorBehaviour.nameGroup.SetActive(flag);
        }

        /// <summary>
        /// Redraws hp and handles death. A drop shrinks the front bar at once and leaves the red
        /// trail to UpdateBlood; a rise zeroes the delay so UpdateBlood grows both bars right away.
        /// Below 1 hp the actor is marked dead, the source plays its kill voice and Dead runs,
        /// after which a queued fuhuoList value brings it back.
        /// </summary>
        public void SetBlood(Actor sourceActor = null)
        {
            if (null == actor)
            {
                return;
            }
            if (booldBar != null)
            {
                // hp 30 of 120 gives 0.25, and the front bar becomes 22 px because the int cast
                // drops the .5.
                newBloodPer = (float)actor.hp / (float)actor.maxHp;
                newBloodPer = newBloodPer > 1 ? 1 : newBloodPer;
                newBloodPer = newBloodPer < 0 ? 0 : newBloodPer;

                if (newBloodPer < curBloodPer)
                {
                    booldBar.width = (int)(90 * newBloodPer);
                }
                else
                {
                    newBloodDelay = 0;
                }


                if (UIManager.Instance.GetPanelActive(ePanelType.BattlePanel))
                {
                    BattlePanel battlePanel = (UIManager.Instance.GetPanel(ePanelType.BattlePanel)) as BattlePanel;
                    battlePanel.SetHp(actor.index, actor.hp, actor.maxHp);
                }
                actorBehaviour.nameMesh.text = getHp();
            }
            if (actor.roleType == ERoleType.ERT_HeroBossMonster && UIManager.Instance.GetPanelActive(ePanelType.BattlePanel))
            {
                BattlePanel battlePanel = (UIManager.Instance.GetPanel(ePanelType.BattlePanel)) as BattlePanel;
                battlePanel.SetBossHp(actor.hp, actor.maxHp);
            }
            //如果玩家英雄死亡
            if (actor.hp < 1)
            {
                // dead is set before Dead so the Idle calls inside it are skipped and the queue
                // code treats the actor as dead.
                actor.dead = true;
                if (sourceActor != null)
                {
                    sourceActor.PlayActionVoiceAndEffect("kill");
                }
                Dead();
                if (fuhuoList.Count > 0)
                {
                    // dead is cleared before Fuhuo because its Idle call returns for dead actors.
                    actor.dead = false;
                    Fuhuo();
                    SetHp(fuhuoList[0]);
                    SetBlood(null);
                    fuhuoList.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Animates the red trail each frame. After a drop it waits newBloodDelay (1.5 s, cut to
        /// zero at 0 hp), then shrinks the red bar 1 px per step, 4 px if dead, until it reaches
        /// the front bar; after a rise both bars grow 1 px per step. Steps happen every second
        /// frame, so going from 100% to 50% moves the trail 45 px over about 90 frames after the
        /// wait.
        /// </summary>
        private void UpdateBlood()
        {
            if (booldRedBar == null)
            {
                return;
            }

            if (curBloodPer == newBloodPer)
            {
                return;
            }
            if (newBloodDelay > 0)
            {
                if (newBloodPer <= 0)
                {
                    newBloodDelay = 0;
                }
                else
                {
                    newBloodDelay -= Time.deltaTime;
                }
                return;
            }
            // Post-decrement: a count of 1 returns and becomes 0, then 0 passes, becomes -1 and is
            // reset to 1 below.
            if (newBloodSpeed-- > 0)
            {
                return;
            }
            newBloodSpeed = NEW_BLOOD_SPEED;
            if (curBloodPer > newBloodPer)
            {
                booldRedBar.width -= actor.dead ? 4 : 1;

                // The trail snaps to the exact width once it overshoots, then records the fraction
                // and rearms the delay.
                if (booldRedBar.width < (int)(90 * newBloodPer))
                {
                    booldRedBar.width = (int)(90 * newBloodPer);
                    curBloodPer = newBloodPer;
                    newBloodDelay = NEW_BLOOD_DELAY_TIME;
                }
            }
            else
            {
                // Growth moves the front bar and copies its width to the trail, so both rise
                // together.
                booldBar.width += NEW_BLOOD_SPEED;
                booldRedBar.width = booldBar.width;
                if (booldBar.width > (int)(90 * newBloodPer))
                {
                    booldBar.width = (int)(90 * newBloodPer);
                    booldRedBar.width = (int)(90 * newBloodPer);
                    curBloodPer = newBloodPer;
                    newBloodDelay = NEW_BLOOD_DELAY_TIME;
                }
            }
        }

        /// <summary>
        /// Queues an hp value for a later hit instead of applying it; PlayDamage and the dead-actor
        /// drains consume the queue in order.
        /// </summary>
        public void PreSetHp(float hp)
        {
            preHpList.Add(hp);
        }
        /// <summary>
        /// Clamps to 0..maxHp without touching the bars; callers follow with SetBlood.
        /// </summary>
        public void SetHp(float hp)
        {
            actor.hp = hp;

            if (actor.hp < 0)
            {
                actor.hp = 0;
            }
            else if (actor.hp > actor.maxHp)
            {
                actor.hp = actor.maxHp;
            }
            if (onSetHp != null)
            {
                onSetHp(this.actor.hp);
            }
        }

        /// <summary>
        /// Redraws mana bars from actor.mp. ERJ_Ghost and ERJ_Assault show whole fifths: the ratio
        /// is divided by 0.2, rounded to five decimals to absorb float error, then truncated, so
        /// 0.37 gives 1.85, then 1, which is 0.2 and an 18 px bar. ERJ_Ghost draws up to 1.0 in
        /// mpBar and the rest in secondMpBar: mp 150 of 100 gives 7.5, then 7, 1.4, so 90 px and 36
        /// px.
        /// </summary>
        public void SetMana()
        {
            if (actor == null || mpBar == null)
            {
                return;
            }

            newMpPer = (float)actor.mp / (float)actor.maxMp;
            newMpPer = newMpPer < 0 ? 0 : newMpPer;

            if (actor.job == ERoleJob.ERJ_Ghost)
            {
                newMpPer = (int)Math.Round(newMpPer / 0.2f, 5) * 0.2f;
                mpBar.width = (int)(90 * (newMpPer > 1.0f ? 1.0f : newMpPer));
                newMpPer = newMpPer - 1.0f < 0 ? 0 : newMpPer - 1.0f;
                newMpPer = newMpPer > 1 ? 1 : newMpPer;
                secondMpBar.width = (int)(90 * newMpPer);
            }
            else if (actor.job == ERoleJob.ERJ_Assault)
            {
                newMpPer = (int)Math.Round(newMpPer / 0.2f, 5) * 0.2f;
                mpBar.width = (int)(90 * (newMpPer > 1.0f ? 1.0f : newMpPer));
            }
            else
            {
                newMpPer = newMpPer > 1 ? 1 : newMpPer;
                mpBar.width = (int)(90 * newMpPer);
            }
            // Numeric mp text is written only for these jobs.
            if (actor.job == ERoleJob.ERJ_Sniper || actor.job == ERoleJob.ERJ_Oracle || actor.job == ERoleJob.ERJ_Frigate)
            {
                actorBehaviour.mpMesh.text = string.Empty + actor.mp;
            }
        }

        /// <summary>
        /// Clamps mp at 0 and at maxMp, or at twice maxMp for ERJ_Ghost so its second bar can fill;
        /// the bars change only when SetMana runs.
        /// </summary>
        public void SetMp(float mp)
        {
            actor.mp = mp;

            if (actor.mp < 0)
            {
                actor.mp = 0;
            }
            else if (actor.job == ERoleJob.ERJ_Ghost)
            {
                if (actor.mp > 2 * actor.maxMp)
                {
                    actor.mp = 2 * actor.maxMp;
                }
            }
            else if (actor.mp > actor.maxMp)
            {
                actor.mp = actor.maxMp;
            }
        }
        #endregion 血条

        #region 气泡
        /// <summary>
        /// Replaces any current bubble, grows the new one from zero scale with its TweenScale,
        /// mirrored in x when facing Left, and lifts it by 1.1 times half the label height. A
        /// positive duration destroys it after that many seconds; with 0 it stays until replaced or
        /// closed.
        /// </summary>
        public void CreateTalkBubble(string text, BubbleType bubbleType = BubbleType.Normal_W, float duration = 0)
        {
            if (actorBehaviour.bubbleLable != null)
            {
                Destroy(actorBehaviour.bubbleLable.gameObject);
            }
            GameObject go = SceneAssets.instance.GetSprite(SceneAssets.eType.TalkBubble);
            go.transform.parent = actorBehaviour.bubble.transform;

            SceneController.changeLayerIncludeChildren(go, actorBehaviour.bubble.layer);

            go.transform.localScale = Vector3.zero;
            Vector3 pos = Vector3.zero;
            pos.z = -100;
            go.transform.localPosition = pos;

            UISprite picBb = go.transform.FindChild("Bubble").gameObject.GetComponentInChildren<UISprite>();
            picBb.spriteName = bubblePicName[(int)bubbleType];
            picBb.color = bubblePicColor[(int)bubbleType];

            actorBehaviour.bubbleLable = go.GetComponentInChildren<UILabel>();
            actorBehaviour.bubbleLable.text = text;
            actorBehaviour.bubbleLable.color = bubbleTextColor[(int)bubbleType];

            actorBehaviour.bubbleLable.transform.localScale = new Vector3(direction == Direction.Left ? -1 : 1, 1, 1);
            pos = go.transform.localPosition;
            pos.y += actorBehaviour.bubbleLable.height / 2 * 1.1f;
            go.transform.localPosition = pos;

            TweenScale tweenScale = go.GetComponent<TweenScale>();
            tweenScale.to = new Vector3(direction == Direction.Left ? -1 : 1, 1, 1);
            tweenScale.PlayForward();

            if (duration > 0)
            {
                Destroy(go, duration);
            }
        }

        /// <summary>
        /// Sizes the bubble sprite by sprite family: names containing "02" use label width 250,
        /// padding 160 and a 300 px cap, giving min(410, 300) = 300; others use 400, 40 and 434,
        /// giving min(440, 434) = 434. Height is twice the label height plus 80 or 30.
        /// </summary>
        public void SetTalkBubbleText(string text)
        {
            if (actorBehaviour.bubbleLable == null)
            {
                return;
            }
            actorBehaviour.bubbleLable.text = text;
            UISprite picBb = actorBehaviour.bubble.GetComponentInChildren<UISprite>();
            int maxWidth = picBb.spriteName.Contains("02") ? 300 : 434;
            actorBehaviour.bubbleLable.width = picBb.spriteName.Contains("02") ? 250 : 400;
            int padding = picBb.spriteName.Contains("02") ? 160 : 40;
            int width = Mathf.Min((actorBehaviour.bubbleLable.width + padding), maxWidth);

            int padding2 = picBb.spriteName.Contains("02") ? 80 : 30;
            picBb.SetDimensions(width, actorBehaviour.bubbleLable.height * 2 + padding2);
        }
        /// <summary>
        /// Plays the grow tween backwards and destroys the first child of the bubble anchor after
        /// 0.6 s, the time the reverse tween is given.
        /// </summary>
        public void CloseTalkBubble()
        {
            GameObject go = Util.getChild(actorBehaviour.bubble, 0);
            if (go != null)
            {
                go.GetComponent<TweenScale>().PlayReverse();
                DestroyObject(go, 0.6f);
            }
        }

        /// <summary>
        /// Reapplies the current text each frame from UpdateCollider, so the sprite follows changes
        /// in label height.
        /// </summary>
        private void ResetBubbleSize()
        {
            if (actorBehaviour.bubbleLable == null)
            {
                return;
            }
            SetTalkBubbleText(actorBehaviour.bubbleLable.text);
        }
        #endregion 气泡
        #endregion 设置数据

        #region 语音
        /// <summary>
        /// Rolls Random.Range(1, 100), an int from 1 to 99, and plays only if it is at most skillP,
        /// so skillP 30 plays on 30 of 99 rolls. The skill id is then matched against skill1 to
        /// skill4 in order, and the first list containing it picks voice1 to voice4; entries that
        /// do not parse are skipped.
        /// </summary>
        public void PlaySkillVoice(SkillData skill)
        {
            RoleData roleData = RoleCache.instance.GetRoleData(actor.id);
            if (roleData == null)
            {
                return;
            }
            VoiceData voiceData = VoiceCache.instance.GetVoiceData(roleData.voiceId);
            if (voiceData == null)
            {
                return;
            }
            if (UnityEngine.Random.Range(1, 100) > voiceData.skillP)
            {
                return;
            }
            if (skill == null)
            {
                return;
            }
            int skillId = skill.id;
            int parsedId = 0;
            foreach (string idText in voiceData.skill1)
            {
                if (int.TryParse(idText, out parsedId) && parsedId == skillId)
                {
                    MusicManager.Instance.PlayVoice(voiceData.voice1, 0);
                    return;
                }
            }
            foreach (string idText in voiceData.skill2)
            {
                if (int.TryParse(idText, out parsedId) && parsedId == skillId)
                {
                    MusicManager.Instance.PlayVoice(voiceData.voice2, 0);
                    return;
                }
            }
            foreach (string idText in voiceData.skill3)
            {
                if (int.TryParse(idText, out parsedId) && parsedId == skillId)
                {
                    MusicManager.Instance.PlayVoice(voiceData.voice3, 0);
                    return;
                }
            }
            foreach (string idText in voiceData.skill4)
            {
                if (int.TryParse(idText, out parsedId) && parsedId == skillId)
                {
                    MusicManager.Instance.PlayVoice(voiceData.voice4, 0);
                    return;
                }
            }
        }

        /// <summary>
        /// Voice and effect reactions keyed by action name, skipped on City maps and for roles
        /// without voice data. Beaten rolls against damageP and then blocks further hurt voices for
        /// 2 s through isCDing; the kill voice waits 1.5 s.
        /// </summary>
        public void PlayActionVoiceAndEffect(string action)
        {
            if (actor == null)
            {
                return;
            }
            if (SceneGlobal.scaleType == MapScaleType.City)
            {
                return;
            }
            RoleData roleData = RoleCache.instance.GetRoleData(actor.id);
            if (roleData == null)
            {
                return;
            }
            VoiceData voiceData = VoiceCache.instance.GetVoiceData(roleData.voiceId);
            if (voiceData == null)
            {
                return;
            }
            switch (action)
            {
                case "Beaten":
                    if (UnityEngine.Random.Range(1, 100) <= voiceData.damageP && !isCDing)
                    {
                        MusicManager.Instance.PlayVoice(voiceData.damageV, 0);
                        isCDing = true;
                        MyTimer.SetTimeout(gameObject, 2f, CDCallFun, null);
                    }
                    // The role's beaten effect from ActorBeatenEffect plays even when the voice
                    // roll fails or the cooldown is active.
                    if (ActorBeatenEffect.effects.ContainsKey(actor.id))
                    {
                        EffectData effectData = SkillCache.instance.GetEffectData(ActorBeatenEffect.effects[actor.id]);
                        AddEffect(effectData, effectData.delayShowTime);
                    }
                    break;
                case "Dead":
                    MusicManager.Instance.PlayVoice(voiceData.deathV, 0);
                    break;
                case "kill":
                    MyTimer.SetTimeout(gameObject, 1.5f, KillCallFun, voiceData.killV);
                    break;
                case "revive":
                    MusicManager.Instance.PlayVoice(voiceData.reviveV, 0);
                    break;
                case "startBattle":
                    MusicManager.Instance.PlayVoice(voiceData.startFight, 0);
                    break;
                case "winBattle":
                    // Carriage returns are stripped from the victory clip name before it is
                    // played.
                    MusicManager.Instance.PlayVoice(voiceData.FightSuccess.Replace("\r", string.Empty), 0);
                    break;
            }
        }

        public void KillCallFun(object param)
        {
            MusicManager.Instance.PlayVoice((string)param, 0);
        }

        public void CDCallFun(object param)
        {
            isCDing = false;
        }
        #endregion 语音

        #region BUFF
        /// <summary>
        /// Re-applies every buff BuffManager already holds for this actor's index, then redraws the
        /// icons.
        /// </summary>
        public void InitBuff()
        {
            List<Buff> buffs = BuffManager.Instance.GetBuff(actor.index);

            if (buffs != null)
            {
                for (int i = 0; i != buffs.Count; i++)
                {
                    AddBuff(buffs[i]);
                }
            }
            FlashBuffIcon();
        }



        /// <summary>
        /// Dead right-side actors take no new buffs; otherwise each buff effect is pointed at this
        /// actor's index and started.
        /// </summary>
        public void AddBuff(Buff buff)
        {
            if (!actor.isLeft)
            {
                if (actor.dead)
                {
                    return;
                }
            }
            for (int i = 0; i != buff.m_BuffEffectArr.Count; i++)
            {
                BuffEffect item = buff.m_BuffEffectArr[i];
                item.targetActorIndex = actor.index;
                item.Start();
            }
            FlashBuffIcon();
        }

        /// <summary>
        /// Points each effect at this actor and ends it, then redraws the icons.
        /// </summary>
        public void RemoveBuff(Buff buff)
        {
            for (int i = 0; i != buff.m_BuffEffectArr.Count; i++)
            {
                BuffEffect item = buff.m_BuffEffectArr[i];
                item.targetActorIndex = actor.index;
                item.End();
            }

            FlashBuffIcon();
        }


        /// <summary>
        /// Rebuilds the icon grid from scratch, only on Dungeon maps. At most 20 icons are placed,
        /// 4 per row 22 px apart from x -48, so icon 5 sits at column 1, row 1, i.e. (-26, 22). In
        /// Boss battles the hero boss's buffs go to the battle panel instead.
        /// </summary>
        public void FlashBuffIcon()
        {
            if (SceneGlobal.scaleType != MapScaleType.Dungeon)
            {
                return;
            }

            for (int i = 0; i != actorBehaviour.buff.transform.childCount; ++i)
            {
                // Destroy is deferred to the end of the frame, so childCount does not shrink while
                // this loop runs.
                Destroy(actorBehaviour.buff.transform.GetChild(i).gameObject);
            }

            List<Buff> buffList = BuffManager.Instance.GetShowIconBuffs(actor.index);
            if (buffList == null)
            {
                buffList = new List<Buff>();
            }
            int size = buffList.Count <= 20 ? buffList.Count : 20;
            if (BattlePanel.battleType == MapScaleType.Boss && actor.roleType == ERoleType.ERT_HeroBossMonster)
            {
                if (UIManager.Instance.GetPanelActive(ePanelType.BattlePanel))
                {
                    BattlePanel battlePanel = (UIManager.Instance.GetPanel(ePanelType.BattlePanel)) as BattlePanel;
                    battlePanel.ShowBossBuff(buffList);
                }
            }
            else
            {
                for (int i = 0; i != size; ++i)
                {
                    Buff buff = buffList[i];

                    GameObject go = SceneAssets.instance.GetSprite(SceneAssets.eType.BuffIcon);
                    go.name = "BuffIcon_" + buff.id;
                    go.transform.parent = actorBehaviour.buff.transform;
                    go.transform.localPosition = new Vector3(-48 + (i % 4) * 22, (i / 4) * (22), 0);
                    SceneSprite props = go.GetComponent<SceneSprite>();
                    // An iconName of "-1" keeps the icon prefab's default sprite.
                    if (buff.iconName != "-1")
                    {
                        props.spriteName = buff.iconName;
                    }
                }
            }

        }
        #endregion BUFF

        #region MonoBehaviour functions
        /// <summary>
        /// Per-frame order: anchors and bubble size first, then the skill timer, then the hp trail.
        /// </summary>
        protected virtual void OnLateUpdate()
        {
            UpdateCollider();
            UpdateSkill();
            UpdateBlood();
        }

        /// <summary>
        /// Last known value per buff state, seeded in Awake with EBES_YinShen and EBES_BianShen at
        /// 0; Parse_s2c_apply_buffeffect writes only keys already present.
        /// </summary>
        public Dictionary<EBuffEffectState, int> m_fightRoleStateDic = new Dictionary<EBuffEffectState, int>();

        protected virtual void UpdateCollider()
        {
            ResetChildPosition();
            ResetBubbleSize();
        }

        /// <summary>
        /// Syncs the collider and effect anchors to the display's current frame: the collider is
        /// centred on the display with 1/1.8 of its width, and Dummys 0 to 5 are copied to the main
        /// weapon, deputy weapon, left hand, right hand, head and chest anchors with their z kept.
        /// </summary>
        protected virtual void ResetChildPosition()
        {
            if (null == displayBehaviour || null == boxCollider || actorBehaviour == null)
            {
                return;
            }
            Vector2 center = displayBehaviour.Center;
            boxCollider.center = new Vector3(center.x, center.y, 0);
            center = displayBehaviour.Size;
            boxCollider.size = new Vector3(center.x / 1.8f, center.y / 1.0f, 1);

            actorBehaviour.Effect_WeaponMain.transform.localPosition = new Vector3(displayBehaviour.Dummys[0].x, displayBehaviour.Dummys[0].y, actorBehaviour.Effect_WeaponMain.transform.localPosition.z);
            actorBehaviour.Effect_WeaponDeputy.transform.localPosition = new Vector3(displayBehaviour.Dummys[1].x, displayBehaviour.Dummys[1].y, actorBehaviour.Effect_WeaponDeputy.transform.localPosition.z);
            actorBehaviour.Effect_HandL.transform.localPosition = new Vector3(displayBehaviour.Dummys[2].x, displayBehaviour.Dummys[2].y, actorBehaviour.Effect_HandL.transform.localPosition.z);
            actorBehaviour.Effect_HandR.transform.localPosition = new Vector3(displayBehaviour.Dummys[3].x, displayBehaviour.Dummys[3].y, actorBehaviour.Effect_HandR.transform.localPosition.z);
            actorBehaviour.Effect_Head.transform.localPosition = new Vector3(displayBehaviour.Dummys[4].x, displayBehaviour.Dummys[4].y, actorBehaviour.Effect_Head.transform.localPosition.z);
            actorBehaviour.Effect_Chest.transform.localPosition = new Vector3(displayBehaviour.Dummys[5].x, displayBehaviour.Dummys[5].y, actorBehaviour.Effect_Chest.transform.localPosition.z);

            // The name group, bubble and buff row are placed only while their local position is
            // still (0,0), so the first frame with a valid head anchor fixes them 50 units above
            // the head and later frames leave them alone.
            Vector2 size = center * actorBehaviour.body.transform.localScale.x;
            if (size == Vector2.zero)
            {
                return;
            }

            if (actorBehaviour.nameGroup.activeSelf)
            {
                Vector3 pos = actorBehaviour.nameGroup.transform.position;
                pos.x = actorBehaviour.Effect_Head.transform.position.x;
                pos.y = actorBehaviour.Effect_Head.transform.position.y + 50;
                if (actorBehaviour.nameGroup.transform.localPosition.x == 0 && actorBehaviour.nameGroup.transform.localPosition.y == 0 && actorBehaviour.Effect_Head.transform.position.y != 0)
                {
                    actorBehaviour.nameGroup.transform.position = pos;
                }
            }
            if (actorBehaviour.bubble.activeSelf)
            {
                Vector3 pos = actorBehaviour.bubble.transform.position;
                pos.x = actorBehaviour.Effect_Head.transform.position.x;
                pos.y = actorBehaviour.Effect_Head.transform.position.y + 50;
                if (actorBehaviour.bubble.transform.localPosition.x == 0 && actorBehaviour.bubble.transform.localPosition.y == 0)
                {
                    actorBehaviour.bubble.transform.position = pos;
                }
            }
            if (actorBehaviour.buff.activeSelf)
            {
                Vector3 pos = actorBehaviour.buff.transform.position;
                pos.x = actorBehaviour.nameGroup.transform.position.x;
                // The buff row sits 26 units above the name group when a mana bar exists and 12
                // otherwise.
                pos.y = actorBehaviour.nameGroup.transform.position.y + (mpBar != null ? 26 : 12);
                if (actorBehaviour.buff.transform.localPosition.x == 0 && actorBehaviour.buff.transform.localPosition.y == 0)
                {
                    actorBehaviour.buff.transform.position = pos;
                }
            }
        }

        /// <summary>
        /// Seeds the two tracked state keys and subscribes to clothing changes; OnDestroy
        /// unsubscribes the same handler.
        /// </summary>
        private void Awake()
        {
            actorBehaviour = GetComponent<ActorBehaviour>();
            mSpeed = SceneGlobal.speed;
            m_fightRoleStateDic.Add(EBuffEffectState.EBES_YinShen, 0);
            m_fightRoleStateDic.Add(EBuffEffectState.EBES_BianShen, 0);

            OZEventManager.Instance.register(OZGameEventId.OZGameEvent_ChangeClothes, OZEventNotify_ChangeClothes);
        }

        /// <summary>
        /// isStart is set first because UpdateArmature and UpdateActor return early without it, and
        /// Init's direction setter needs it to flip the sprites.
        /// </summary>
        private void Start()
        {
            isStart = true;
            Init();
            UpdateArmature();
            UpdateActor();
        }

        protected virtual void LateUpdate()
        {
            OnLateUpdate();
        }

        /// <summary>
        /// Receives clothing changes broadcast for any actor; only the one whose index matches
        /// args[0] reacts. The old bone and weapon names are saved before SetClothing so only parts
        /// that changed are rebuilt.
        /// </summary>
        void OZEventNotify_ChangeClothes(int i, params object[] args)
        {
            ActorVo a = (ActorVo)args[0];
            if (actor == null)
            {
                return;
            }
            if (actor.index != a.index)
            {
                return;
            }
            string bone = actor.clothBoneName;
            string main_wp = actor.mainWeaponTextureName;
            string deputy_wp = actor.deputyWeaponTextureName;
            actor.SetClothing(a);

            if (bone != actor.clothBoneName)
            {
                UpdateBones(actor.clothBoneName);
            }

            if (main_wp != actor.mainWeaponTextureName)
                ChangeCloth(eEquipWearPos.Weapon_Main, actor.mainWeaponTextureName, actor.job);

            if (deputy_wp != actor.deputyWeaponTextureName)
                ChangeCloth(eEquipWearPos.Weapon_Deputy, actor.deputyWeaponTextureName, actor.job);
        }

        /// <summary>
        /// Runs when an animation finishes. Move, Beaten and Goback return living actors to Idle
        /// (Move only outside the scene's Move state), and "Death" calls Dead. Attack and skill
        /// animations idle on City maps, but in battle they only clear action, holding the pose for
        /// the fight logic and letting PlayFightRecord's empty-queue check idle the actor later.
        /// </summary>
        protected virtual void ArmatureCompleteHandler(Com.Norbenia.Events.Event evt)
        {
            switch (action)
            {
                case "Move":
                    if (SceneGlobal.stats != SceneStatus.Move && !actor.dead)
                    {
                        Play("Idle", 0, -1);
                    }
                    break;
                case "Beaten":
                case "Goback":
                    if (!actor.dead)
                    {
                        Play("Idle", 0, -1);
                    }
                    break;
                case "Death":
                    Dead();
                    break;
                case "Attack":
                case "Skill_01":
                case "Skill_02":
                case "Skill_03":
                case "Skill_04":
                    {
                        if (SceneGlobal.scaleType == MapScaleType.City)
                        {
                            Play("Idle", 0, -1);
                        }
                        else
                        {
                            action = string.Empty;
                        }
                    }
                    break;
                default:
                    action = string.Empty;
                    break;
            }
        }

        protected virtual void FrameEventHandler(Com.Norbenia.Events.Event evt)
        {

        }

        /// <summary>
        /// Reached by name from the ClickBehaviour attached in UpdateArmature.
        /// </summary>
        void ClickHandler(GameObject go)
        {
            if (null != clickEvent)
            {
                clickEvent(this);
            }
        }

        /// <summary>
        /// Detaches the armature from events and the world clock and clears isStart, so later Play
        /// calls only update bookkeeping.
        /// </summary>
        public virtual void Release()
        {
            isStart = false;
            if (armature != null)
            {
                armature.RemoveEventListener(FrameEvent.MOVEMENT_FRAME_EVENT, FrameEventHandler);
                armature.RemoveEventListener("complete", ArmatureCompleteHandler);
                WorldClock.Clock.Remove(armature);
            }
        }

        /// <summary>
        /// Clears this actor's buffs, detaches the armature and drops references before
        /// unsubscribing from clothing changes.
        /// </summary>
        protected virtual void OnDestroy()
        {
            if (actor != null)
            {
                BuffManager.Instance.ClearBuff(actor.index);
            }
            if (armature != null)
            {
                armature.RemoveEventListener(FrameEvent.MOVEMENT_FRAME_EVENT, FrameEventHandler);
                armature.RemoveEventListener("complete", ArmatureCompleteHandler);
                WorldClock.Clock.Remove(armature);
            }
            armature = null;
            mActor = null;
            actorBehaviour = null;
            display = null;
            boxCollider = null;

            OZEventManager.Instance.unregister(OZGameEventId.OZGameEvent_ChangeClothes, OZEventNotify_ChangeClothes);
        }
        #endregion

        #region
        /// <summary>
        /// Applies facing and position stored before Start; on Dungeon maps it creates the bars
        /// (the hero boss uses the panel's boss bar instead) and applies buffs already held.
        /// </summary>
        public virtual void Init()
        {
            direction = mInitDirection;
            position = mPosition;
            switch (SceneGlobal.scaleType)
            {
                case MapScaleType.City:
                    break;
                case MapScaleType.Dungeon:
                    if (actor.roleType != ERoleType.ERT_HeroBossMonster)
                    {
                        CreateBloodBar();
                    }
                    InitBuff();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds bones from the cloth bone name and, for the player's own main role, adds the
        /// selection effect; needs Start, an ActorVo and an ActorBehaviour.
        /// </summary>
        protected virtual void UpdateActor()
        {
            if (!isStart)
            {
                return;
            }
            if (mActor == null)
            {
                return;
            }
            if (actorBehaviour == null)
            {
                return;
            }
            UpdateBones(actor.clothBoneName);
            if (actor.roleType == ERoleType.ERT_MainRole && actor.index == Account.instance.mPlayer.getMainRole().mIndex)
            {
                SceneController.instance.AddNormalSelectEffect(this);
            }
        }

        /// <summary>
        /// Empty in this class; UpdateActor, the clothing handler and the BianShen state handling
        /// call it and reach whatever an override supplies.
        /// </summary>
        protected virtual void UpdateBones(string boneName = "")
        {
        }

        public virtual void ChangeBone(string boneName, float scale)
        {
        }

        public virtual void ChangeCloth(eEquipWearPos equipWearPos, string clothName, ERoleJob eJob)
        {
        }

        public virtual void AddBornEffect()
        {
        }

        public virtual void RemoveBornEffect()
        {
        }

        public virtual void UpdateDirection()
        {
            if (!isStart)
            {
                return;
            }

            if (actorBehaviour == null)
                return;
            // Direction.Left gives clothes and dummy a negative x scale and any other direction a
            // positive one; the magnitude is kept, so a scaled body stays the same size.
            float a = mDirection != Direction.Left ? 1 : -1;
            Vector3 s = actorBehaviour.clothes.transform.localScale;
            actorBehaviour.clothes.transform.localScale = new Vector3(Mathf.Abs(s.x) * a, s.y, s.z);
            s = actorBehaviour.dummy.transform.localScale;
            actorBehaviour.dummy.transform.localScale = new Vector3(Mathf.Abs(s.x) * a, s.y, s.z);
        }

        /// <summary>
        /// Replays the stored action and loop, used after a new armature is built.
        /// </summary>
        public void UpdateAction()
        {
            if (!isStart)
            {
                return;
            }
            Play(action, loop, -1);
        }

        /// <summary>
        /// Builds an armature by name and installs it; nothing happens without an ActorVo or if the
        /// build returns null.
        /// </summary>
        protected void CreateArmature(string name)
        {
            if (mActor == null)
            {
                return;
            }

            Armature temparmature = SkeletonManager.instance.BuildArmature(name);
            if (temparmature != null)
            {
                SetArmature(temparmature);
            }
        }

        /// <summary>
        /// Destroys the old display and detaches the old armature from events and the clock before
        /// the swap, then wires up the new one.
        /// </summary>
        public virtual void SetArmature(Armature armature)
        {
            Destroy(display);
            if (this.armature != null)
            {
                this.armature.RemoveEventListener(FrameEvent.MOVEMENT_FRAME_EVENT, FrameEventHandler);
                this.armature.RemoveEventListener("complete", ArmatureCompleteHandler);
                WorldClock.Clock.Remove(this.armature);
            }
            this.armature = armature;
            UpdateArmature();
        }

        /// <summary>
        /// Mounts the display under the clothes node, routes clicks to ClickHandler, optionally
        /// adds the trigger collider and hooks frame and complete events. Listeners and clock
        /// registration are removed before being added, so repeated calls do not register twice.
        /// Weapons are reapplied and InitAction runs after 0.1 s.
        /// </summary>
        public virtual void UpdateArmature()
        {
            if (!isStart)
            {
                return;
            }
            if (actorBehaviour == null)
                return;
            if (armature == null)
                return;
            display = (armature.Display as DragonBones.Display.UnityArmatureDisplay).Display;
            display.name = "ArmatureDisplay";
            display.transform.parent = actorBehaviour.clothes.transform;
            display.layer = actorBehaviour.clothes.layer;
            display.transform.localPosition = Vector3.zero;
            display.transform.localScale = new Vector3(1, 1, 1);
            ClickBehaviour clickBehaviour = display.AddComponent<ClickBehaviour>();
            clickBehaviour.target = gameObject;
            clickBehaviour.functionName = "ClickHandler";
            if (actor.bAddBoxCollider)
            {
                boxCollider = display.AddComponent<BoxCollider>();
                boxCollider.isTrigger = true;
                boxCollider.enabled = actor.bOpenBoxCollider;
            }

            // clothes need zIndex sort, so add componet after armature has added.
            displayBehaviour = display.GetComponent<DisplayBehaviour>();
            displayBehaviour.isCalculateCollider = true;

            Idle();

            armature.RemoveEventListener(FrameEvent.MOVEMENT_FRAME_EVENT, FrameEventHandler);
            armature.RemoveEventListener("complete", ArmatureCompleteHandler);

            armature.AddEventListener(FrameEvent.MOVEMENT_FRAME_EVENT, FrameEventHandler);
            armature.AddEventListener("complete", ArmatureCompleteHandler);
            WorldClock.Clock.Remove(armature);
            WorldClock.Clock.Add(armature);
            //拿到武器
            ChangeCloth(eEquipWearPos.Weapon_Main, actor.mainWeaponTextureName, actor.job);
            ChangeCloth(eEquipWearPos.Weapon_Deputy, actor.deputyWeaponTextureName, actor.job);
            Invoke("InitAction", 0.1f);
        }
        protected float delayScale;
        /// <summary>
        /// Plays the ActorVo's initial action once: "-1" means none, "Move" runs Arrival,
        /// "ChangeFormation" plays Move, anything else plays that animation. It then stores "-1" so
        /// later rebuilds do not repeat it.
        /// </summary>
        private void InitAction()
        {
            switch (actor.initAction)
            {
                case "-1":
                    break;
                case "Move":
                    Arrival();
                    break;
                case "ChangeFormation":
                    Play("Move");
                    break;
                default:
                    Play(actor.initAction, 1, -1);
                    break;
            }
            actor.initAction = "-1";
        }

        /// <summary>
        /// Applies a pending uniform body scale once and marks it consumed with -1; a scale set
        /// before the body exists waits until a skeleton load calls this.
        /// </summary>
        public void delayUpdate()
        {
            if (delayScale > 0 && actorBehaviour != null && actorBehaviour.body != null)
            {
                actorBehaviour.body.transform.localScale = new Vector3(delayScale, delayScale, delayScale);
                delayScale = -1;
            }
        }

        /// <summary>
        /// Skeleton load callback: installs the armature, replays the current action and applies
        /// any pending scale.
        /// </summary>
        private void SkeletonParseCallBack(string tagName)
        {
            CreateArmature(tagName);
            UpdateAction();
            delayUpdate();
        }

        public void SetColor(Color32 color)
        {
            if (armature != null)
            {
                (armature.Display as DragonBones.Display.UnityArmatureDisplay).SetColors(color);
            }
        }

        protected string mainResName = string.Empty;

        /// <summary>
        /// Releases the previously loaded skeleton and requests boneName. Actors that can change
        /// clothes use a key suffixed with their index, so bone "B" for index 3 loads as "B3" and
        /// is not shared; others share the bone name. The key is kept for the next release.
        /// </summary>
        protected bool ResourceLoad(string boneName)
        {
            SkeletonManager.instance.Release(mainResName);
            string nameKey = actor.canChangeCloth == false ? boneName : (boneName + actor.index);
            SkeletonManager.instance.ResourceLoad(
                boneName,
                nameKey,
                SkeletonParseCallBack,
                actor.canChangeCloth);
            mainResName = nameKey;
            return true;
        }
        #endregion
    }
}
