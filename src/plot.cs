/*
 * Runs a scripted cutscene in which each public command takes one comma-separated string, pads it
 * with reviseString so that missing trailing fields read as the DEFAULT marker, and then acts on
 * actor slots under UIActorRoot, the shielding panel, the camera or global managers. Commands that
 * name actors go through doBatchPlotEvent, which splits off the leading ActorN names and runs the
 * matching helper once per actor with the shared trailing fields. Several steps share state:
 * setAnimationSuspend keeps the paused clip time, getActorId leaves baseActor for createActorHelp
 * to position against, and shakeScreen keeps cameraPos and shakeTimer until stopCameraShake
 * restores them. Awake must have run before any command, because it builds the slot table, picks
 * the animation state, finds the panel and creates the camera tween.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Game2D;
using rpc;

public class Plot : MonoBehaviour 
{
    public GameObject UIActorRoot;
    /// <summary>
    /// Actor slots keyed by GameObject name, such as "Actor1". Commands address actors by these
    /// names, and getActorIndex turns a name into the index used in
    /// SceneController.instance.actors.
    /// </summary>
    private Dictionary<string, GameObject> UIActors = new Dictionary<string, GameObject>();
    private ShieldingPanel shieldingPanel;
    private Animation animation;
    private AnimationState animationState;
    /// <summary>
    /// Clip time saved when the animation is paused, restored on resume and then reset to 0.
    /// </summary>
    private float suspendTime;
	public float EnterTime = 1.0f;
    public float AnimationTime = 10f;
    public Camera camera;
    private TweenPosition cameraTween;
	/// <summary>
	/// Written by every getActorId call: the partner or rival actor it resolved, or null.
	/// createActorHelp reads it right after to place a new actor on that actor's initial position.
	/// </summary>
	private Actor baseActor;
	/// <summary>
	/// Handle of the pending timer that ends the current shake; null when no shake is running.
	/// </summary>
	private object shakeTimer;
	/// <summary>
	/// Camera local position taken before a shake starts, so stopCameraShake can put the camera
	/// back there.
	/// </summary>
	private Vector3 cameraPos;

    private const string SEPARATOR = ",";
    private const string DEFAULT = "Plot_Default_Value";
    /// <summary>
    /// Four DEFAULT markers. reviseString appends them to every command, so each command has at
    /// least four extra fields that can be compared against DEFAULT.
    /// </summary>
    private const string SUFFIX = DEFAULT + SEPARATOR + DEFAULT + SEPARATOR + DEFAULT + SEPARATOR + DEFAULT;

    void Awake()
    {
        // 生成模型组
        Transform[] transformList = UIActorRoot.GetComponentsInChildren<Transform>();
        // Collects every active descendant at any depth, not only direct children. Dictionary.Add
        // throws on a duplicate key, so no two of these objects may share a name.
        for (int n = 0; n < transformList.Length; n++)
        {
            if (UIActorRoot != transformList[n].gameObject)
            {
                UIActors.Add(transformList[n].gameObject.name, transformList[n].gameObject);
            }
        }

        animation = GetComponent<Animation>();
        // Prefers a clip state named after the current plot id, such as "12", and falls back to
        // the state named "Animation" when that lookup returns null.
        animationState = animation[PlotManager.Instance.CurPlotId + string.Empty];
        animationState = animationState == null ? animation["Animation"] : animationState;
        shieldingPanel = UIManager.Instance.GetPanel(ePanelType.ShieldingPanel) as ShieldingPanel;
        camera = gameObject.GetComponentInChildren<Camera>();
		// A disabled TweenPosition is added up front so that shakeScreen always has a tween on the
		// camera to configure and toggle.
		cameraTween = camera.gameObject.AddComponent<TweenPosition>();
		cameraTween.enabled = false;
    }

    void Start () 
    {
        ResetScale();
        // Gives the camera a View component holding its current x/y, with position adjustment
        // turned off.
        View view = camera.gameObject.AddComponent<View>();
        view._position.x = camera.transform.position.x;
        view._position.y = camera.transform.position.y;
        view._isAdjustPosition = false;
    }

    // 放缩处理
    void ResetScale(object param = null)
    {
        float scaleX = 1f;
        float scaleY = 1f;
		float uiWidth = 1280f;
		float uiHeight = 720f;
        // Both branches overwrite this starting value. The computed nScale is written back
        // to the transform at the end.
        float scaleMin = Screen.height / 2f;
        float uiScale = (uiWidth / uiHeight);
        float screenScale = (float)Screen.width / (float)Screen.height;
        // Example: on a 1024x768 screen the aspect ratio 1.333 is below 1.778, so scaleMin =
        // 1280/1024 = 1.25 and absScreenSize = (1280, 960). scaleX stays 1, and scaleY = 962/720 ≈
        // 1.336.
        if (screenScale < uiScale)
        {
            scaleMin = uiWidth / Screen.width;
        }
        else
        {
            scaleMin = uiScale / Screen.height;
        }

        Vector2 absScreenSize = new Vector2(Screen.width , Screen.height) * scaleMin;
        if (uiWidth < absScreenSize.x)
        {
            scaleX = (absScreenSize.x + 2) / uiWidth;
        }
        if (uiHeight < absScreenSize.y)
        {
            scaleY = (absScreenSize.y + 2) / uiHeight;
        }
        Vector3 nScale = gameObject.transform.localScale;
        // When Util.checkScaleOnWidth() is true, the height-based result is thrown away and scaleY
        // is derived from scaleX. In the 1024x768 example scaleY becomes 1 * 1280/1152 ≈ 1.111. z
        // keeps its old value.
        if (Util.checkScaleOnWidth())
        {
            scaleY = scaleX * (1280f / 1152f);
        }
        nScale.x = scaleX;
        nScale.y = scaleY;
        gameObject.transform.localScale = nScale;
    }

    // get actor by the id from actor list
    Game2D.Actor getActor(string id, bool isPrivate = true)
    {
        Actor actor = null;
        if (UIActors.ContainsKey(id))
        {
            // Only the first descendant that is not the slot itself is checked, which is the
            // slot's first child. The result is null when the name is unknown or when that child
            // has no Actor component.
            Transform[] actorTransforms = UIActors[id].GetComponentsInChildren<Transform>();
            for (int n = 0; n < actorTransforms.Length; n++)
            {
                if (actorTransforms[n].gameObject != UIActors[id])
                {
                    actor = actorTransforms[n].gameObject.GetComponent<Actor>();
                    break;
                }
            }
        }
        return actor;
    }

    // format the plot string
    string reviseString(string str, bool isPrivate = true)
    {
        // Keeps only the first line and drops carriage returns, then adds four DEFAULT fields.
        // Example: "Actor1,right" becomes "Actor1,right" followed by four DEFAULT fields, so
        // data[2] to data[5] compare equal to DEFAULT. A field that is present but empty, as in
        // "a,,b", is not DEFAULT and gets parsed.
        str = str.Split('\n')[0].Replace("\r", string.Empty);
        if (str.Length > 0)
        {
            str += SEPARATOR + SUFFIX;
        }
        else
        {
            str += SUFFIX;
        }
        return str;
    }

	// switch resume and suspend
    void setAnimationSuspend(object param)
    {
        // A null parameter means resume. Any other value must be a boxed bool, or the cast throws.
        // Pausing only happens while the clip is playing, and resuming only while it is stopped,
        // so repeated calls do nothing.
        bool suspend = param == null ? false : (bool) param;
        if (suspend)
        {
            if (animation.isPlaying)
            {
                suspendTime = animationState.time;
                animation.Stop();
            }
        }
        else
        {
            if (!animation.isPlaying)
            {
                animationState.time = suspendTime;
                animation.Play();
                suspendTime = 0;
            }
        }
    }

    // switch resume and suspend and close background text
    void finishBackgroundTextSuspend(object param)
    {
        // Resumes unconditionally, even when showBackgroundText did not pause, and then hides the
        // background text.
        setAnimationSuspend(false);
        if (shieldingPanel != null)
        {
            shieldingPanel.showBackgroundText(false, null, null, 1f);
        }
    }
	
	// get actor index 
	int getActorIndex(string name, object param = null)
	{
		// Strips the first five characters and negates the number: "Actor12" gives -(10000000 +
		// 12) = -10000012. A name whose remaining characters are not an integer throws a
		// FormatException.
		return - (10000000 + Convert.ToInt32(name.Substring(("Actor").Length)));
	}
	
	// get the id string from argument
	string getActorList(string param, List<string> list, int index = 0)
	{
		string result = string.Empty;
        string[] data = param.Split(SEPARATOR.ToCharArray());
		bool isMayBeId = true;
		for (int i=index; i < data.Length; i++)
		{
			// Leading fields that contain "Actor" anywhere are collected as names. The first field
			// that does not flips isMayBeId, and from then on every field, including later Actor
			// names, is added to the returned string with a leading comma. Example:
			// "Actor1,Actor2,right" gives list [Actor1, Actor2] and returns ",right".
			if (isMayBeId && data[i].IndexOf("Actor") != -1)
			{
				list.Add(data[i]);
			}
			else
			{
				result += "," + data[i];
				isMayBeId = false;
			}
		}
		return result;
	}

	// do the callback with multiple actors
	void doBatchPlotEvent(string param, OneParamCallback<object> plotEvent)
	{
		// Each collected name is joined with the shared tail, so "Actor1,Actor2,right" calls
		// plotEvent("Actor1,right") and then plotEvent("Actor2,right"). If the first field is not
		// an actor name, the list is empty and nothing runs.
		List<string> list = new List<string>();
		string parameters = getActorList(param, list);
		for (int i=0; i<list.Count; i++)
		{
			plotEvent(list[i] + parameters);
		}
	}

    /// <summary>
    /// 根据参数字符串获得角色Id
    /// </summary>
    /// <param name="param"></param>
    /// <param name="isPrivate"></param>
    /// <returns></returns>
    int getActorId(string param, bool isPrivate = true)
    {
		int actorId = -1;
		// Cleared first so that a stale actor from an earlier call cannot position a new one.
		baseActor = null;
        if (param == "player")
        {
            actorId = (int)Account.instance.mJob;
        }
		else
		{
			int index = 0;
			if ((index = param.IndexOf("partner")) != -1)
			{
				// The number is read from the characters after the keyword's length, so "partner2"
				// means partner number 2 and the keyword must start the field. The same holds for
				// "rival" below. If the actor is not found, the result stays -1.
				index = Convert.ToInt32(param.Substring("partner".Length));
				baseActor = SceneController.instance.GetActorByNumber(true, index);
				if (baseActor != null)
				{
					actorId = baseActor.actor.id;
				}
			}
			else if((index = param.IndexOf("rival")) != -1)
			{
				index = Convert.ToInt32(param.Substring("rival".Length));
				baseActor = SceneController.instance.GetActorByNumber(false, index);
				if (baseActor != null)
				{
					actorId = baseActor.actor.id;
				}
			}
			else
			{
				// Any field that is not player, partnerN or rivalN must be an integer role id, or
				// Convert.ToInt32 throws.
				actorId = Convert.ToInt32(param);
			}
		}
		return actorId;
    }

    /// <summary>
    /// 预加载关卡角色
    /// </summary>
    /// <param name="param"></param>
    public void preload(string param = "actor,1,2,3,skill,1,2,3")
    {
        param = reviseString(param, true);
        string[] data = param.Split(SEPARATOR.ToCharArray());
		List<int> roles = new List<int>();
        List<int> skills = new List<int>();
		List<int> ids = new List<int>();
		// "actor" and "skill" switch which list later numbers go into. Numbers that come before
		// either keyword go into a throwaway list and are dropped, and fields that Util.isNumber
		// rejects, such as the padding, are skipped. Example: "actor,1,2,skill,5" gives roles [1,
		// 2] and skills [5].
		for (int n = 0; n < data.Length; n++)
		{
			if (data[n] == "actor")
			{
                ids = roles;
            }
            else if (data[n] == "skill")
            {
                ids = skills;
            }
            else if (Util.isNumber(data[n]))
            {
                ids.Add(int.Parse(data[n]));
            }
        }
        // The animation is paused and the shielding faded out while loading. The callback
        // registered below reverses both steps once the preloading panel invokes it.
        setAnimationSuspend(true);
        if (shieldingPanel != null)
        {
			shieldingPanel.FadeTo(0f, 0.5f, 0f);
        }
        PreloadingPanel panel = UIManager.Instance.ShowPanel(ePanelType.PreloadingPanel, 0f) as PreloadingPanel;
        panel.registerCallback(delegate() 
        {
            if (shieldingPanel != null)
            {
                shieldingPanel.FadeTo(1);
            }
            setAnimationSuspend(false);
        });
        panel.roles = roles;
        panel.SetSkillIds(skills);
        panel.PreLoad(false);
    }

    /// <summary>
    /// 根据指定Id生成一个角色
    /// </summary>
    /// <param name="param"></param>
    void createActorHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        // Must run before the position is chosen, because it sets baseActor for partnerN and
        // rivalN sources. Commands need at least five fields, because data[8] sits past the four
        // padding fields.
        int id = getActorId(data[1]);
        bool isLeft = data[2] == DEFAULT ? true : bool.Parse(data[2]);
        int hp = data[3] == DEFAULT ? 0 : int.Parse(data[3]);
        int maxHp = data[4] == DEFAULT ? hp : int.Parse(data[4]);
        bool isBloodVisible = data[5] == DEFAULT ? false : bool.Parse(data[5]);
        // When no x offset is given, the actor takes the resolved partner's or rival's initial
        // position. With an offset, or with no base actor, (offsetX, offsetY) is used, where a
        // missing value counts as 0.
        bool isBasedActorPosition = data[6] == DEFAULT ? true : false;
        float offsetX = data[6] == DEFAULT ? 0 : float.Parse(data[6], CultureInfo.InvariantCulture);
        float offsetY = data[7] == DEFAULT ? 0 : float.Parse(data[7], CultureInfo.InvariantCulture);
		bool isShowName = data[8] == DEFAULT ? false : bool.Parse(data[8]);
		RoleData role = RoleCache.instance.GetRoleData(id);
        // Nothing is created if the slot name is unknown or RoleCache has no data for the id, for
        // example when a partner lookup returned -1.
        if (UIActors.ContainsKey(name) && role != null)
        {
            ActorVo vo = new ActorVo();
			vo.index = getActorIndex(name);
            vo.id = id;
            vo.job = role.job;
            vo.isLeft = isLeft;
            // hp is clamped to maxHp. Example "Actor1,2,true,20,50,true,0,0": hp 20, maxHp 50,
            // facing left, blood bar visible, placed at (0,0), name hidden because data[8] is
            // padding.
            vo.hp = Mathf.Min(hp, maxHp);
            vo.maxHp = maxHp;
			vo.bOpenBoxCollider = false;
			
			if (data[1] == "player" || data[1] == "partner0")
			{
				vo.SetClothing(Account.instance.mPlayer.getMainRole().actorVo);
			}
			Actor actor = SceneController.instance.CreateActorUI(vo, UIActors[name], Vector3.zero, isShowName, false);
			// Registered under the negative slot index before the null check, so a null result is
			// stored too. Creating into the same slot again overwrites the entry.
			SceneController.instance.actors[vo.index] = actor;
			
            if (actor != null)
            {
                actor.CreateBloodBar();
                actor.SetBloodBarVisible(isBloodVisible);
                actor.SetBlood(null);
            }
            // Nothing is placed when CreateActorUI returns null.
            if (actor == null)
            {
                return;
            }
            if (isBasedActorPosition && baseActor != null)
            {
                actor.position = baseActor.initPosition;
            }
            else
            {
                actor.position = new Vector3(offsetX, offsetY, 0f);
            }
            // Both the initial and the move position are synced to the placement, and moveHelp
            // keeps them in step when it moves the actor later.
            actor.initPosition = actor.position;
            actor.movePosition = actor.position;
        }
    }
    public void createActor(string param = "Actor1,2,true,20,50,true,0,0")
    {
		doBatchPlotEvent(param, createActorHelp);
    }

    /// <summary>
    /// 将指定的角色移动到一个场景位置
    /// </summary>
    /// <param name="id">角色Id</param>
    /// <param name="time">移动时间</param>
    /// <param name="toX">移动终点位置x</param>
    /// <param name="toY">移动终点位置y</param>
    void moveHelp(string param = "Actor1,5,10,0", bool fromBefore = true)
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        // The duration has no default and must parse, while a missing x or y counts as 0.
        float time = float.Parse(data[1], CultureInfo.InvariantCulture);
        float toX = data[2] == DEFAULT ? 0 : float.Parse(data[2], CultureInfo.InvariantCulture);
        float toY = data[3] == DEFAULT ? 0 : float.Parse(data[3], CultureInfo.InvariantCulture);

        Actor actor = getActor(name);
        if (actor != null)
        {
            // moveBy adds the offset to the current position, while moveTo treats it as an
            // absolute point. Example: moveBy "Actor1,5,10,0" on an actor at (3,2) targets (13,2)
            // over 5 seconds. The stored positions switch to the target at once, before the tween
            // finishes.
            Vector3 from = fromBefore ? actor.position : Vector3.zero;
            Vector3 pos = from + new Vector3(toX, toY, 0f);
			actor.initPosition = pos;
			actor.movePosition = pos;
            TweenPosition.Begin(actor.gameObject, time, pos);
        }
    }
    void moveToHelp(object o)
    {
        string param = (string)o;
        moveHelp(param, false);
    }
    /// <summary>
    /// 将指定的角色移动到一个场景位置
    /// </summary>
    /// <param name="id">角色Id</param>
    /// <param name="time">移动时间</param>
    /// <param name="x">移动终点位置x</param>
    /// <param name="y">移动终点位置y</param>
    public void moveTo(string param)
    {
		doBatchPlotEvent(param, moveToHelp);
	}
    
    void moveByHelp(object o)
    {
        string param = (string)o;
        moveHelp(param, true);
    }
    /// <summary>
    /// 将指定的角色从当前场景位置进行移动
    /// </summary>
    /// <param name="id">角色Id</param>
    /// <param name="time">移动时间</param>
    /// <param name="x">移动终点位置x</param>
    /// <param name="y">移动终点位置y</param>
    public void moveBy(string param)
    {
		doBatchPlotEvent(param, moveByHelp);
	}

    /// <summary>
    /// 设置角色方位
    /// </summary>
    /// <param name="id">角色Id</param>
    /// <param name="direction">角色方位 1 right 2 left</param>
    void turnDirectionHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        // Only the exact text "left" turns the actor left. Anything else, including a missing
        // field, means right.
        Direction direction = data[1] == "left" ? Direction.Left : Direction.Right;

        Actor actor = getActor(name);
        if (actor != null)
        {
            actor.direction = direction;
        }
    }
    public void turnDirection(string param = "Actor1,right")
    {
		doBatchPlotEvent(param, turnDirectionHelp);
	}
	
	void playActionHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        string actionName = data[1] == DEFAULT ? "Idle" : data[1];
        float enterTime = data[2] == DEFAULT? 0 : float.Parse(data[2], CultureInfo.InvariantCulture);
        float loop = data[3] == DEFAULT? -1 : float.Parse(data[3], CultureInfo.InvariantCulture);

        Actor actor = getActor(name);
        if (actor != null)
        {
            actor.Play(actionName, enterTime, loop);
        }
    }
    /// <summary>
    /// 为指定的角色添加动作
    /// </summary>
    /// <param name="id">角色Id</param>
    /// <param name="action">动作名称</param>
    /// <param name="loop">动作循环次数，小于0表示无限循环动作</param>
    public void playAction(string param = "Actor1,Move,0,4")
    {
		doBatchPlotEvent(param, playActionHelp);
    }
	
	void playEffectHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        string effectId = data[1];
        // A missing target field stays as the DEFAULT marker, which normally matches no slot, so
        // AddEffect receives a null target.
        string targetName = data[2];
        float time = data[3] == DEFAULT ? 0 : float.Parse(data[3], CultureInfo.InvariantCulture);
		
		Actor actor = getActor(name);
        if (actor != null)
        {
			EffectData vo = SkillCache.instance.GetEffectData(effectId);
			if (vo != null)
			{
				actor.AddEffect(vo, getActor(targetName), time);
			}
		}
    }
	public void playEffect(string param = "Actor1,3,Actor1,2")
    {
		doBatchPlotEvent(param, playEffectHelp);
    }
	
	void removeEffectHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        string effectId = data[1];
		
		Actor actor = getActor(name);
        if (actor != null)
        {
			actor.RemoveEffect(effectId);
		}
    }
	public void removeEffect(string param = "Actor1,3")
    {
		doBatchPlotEvent(param, removeEffectHelp);
    }
	
	// get skill id by the role's id and job
	int getSkillId(string id, string name)
	{
		int skillId = 0;
		// A numeric field is used as the skill id directly. Any other text is looked up as a job
		// skill name for the source actor's job, which needs that actor to exist already. The
		// result is 0 when no job skill matches.
		if (Util.isNumber(name))
		{
			skillId = int.Parse(name);
		}
		else
		{
			Actor actor = getActor(id);
			PlotManager.JobSkill jobSkill = PlotManager.Instance.getJobSkill((int)actor.actor.job, name);
			if (jobSkill != null)
			{
				skillId = jobSkill.skillId;
			}
		}
		return skillId;
	}

    /// <summary>
    /// 为指定的角色使用技能
    /// </summary>
    /// <param name="source">发起者Id</param>
    /// <param name="skill">技能Id</param>
    /// <param name="target">目标Id</param>
    void useSkillHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        ERoleFightState skillState = (ERoleFightState)int.Parse(data[1]);
        int skillId = getSkillId(name, data[2]);
        List<string> targetList = new List<string>();
        // Targets are the Actor names from field 3 onward and stop at the first other field. In
        // the default "Actor3,3,11000210,Actor4,Actor5" the targets are Actor4 and Actor5, and the
        // padding ends the scan.
        getActorList(param, targetList, 3);

        Skill skillVo = SkillManager.Instance.GetSkill(skillId);
        if (skillVo != null)
        {
			FightRecordVo record = new FightRecordVo();
			record.srcIndex = getActorIndex(name);
			record.skillState = skillState;
			record.skillId = skillId;
			// Each target gets one buff entry marked as cure or damage, depending on the skill,
			// with a TargetValue of 1. The record goes to SceneController only when SkillManager
			// knows the skill id.
			record.useTime = 1000;
            for (int i = 0; i < targetList.Count; i++)
			{
				FightTarget target = new FightTarget();
				target.RoleIdx = getActorIndex(targetList[i]);
				
				FightBuffEffect fightBuff = new FightBuffEffect();
				fightBuff.Damage = new FightDamage();
                fightBuff.Damage.DamageType = skillVo.isCure ? EBuffDamageType.EBDT_Cure : EBuffDamageType.EBDT_Damage;
				fightBuff.Damage.TargetValue = 1;
				target.BuffEffect.Add(fightBuff);
				
				record.targetList.Add(target);
			}
			SceneController.instance.AddFightRecord(record, false);
		}
    }
    public void useSkill(string param = "Actor3,3,11000210,Actor4,Actor5")
    {
		doBatchPlotEvent(param, useSkillHelp);
    }

    // show bubble text
    void showDialogHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        // The text is looked up by language id, so data[1] must be an integer. A missing bubble
        // type falls back to the enum's zero value.
        string content = Language.Lang(int.Parse(data[1]));
        int bubble = data[2] == DEFAULT ? (int)default(Actor.BubbleType) : int.Parse(data[2]);
        float lifeTime = data[3] == DEFAULT ? 0 : float.Parse(data[3], CultureInfo.InvariantCulture);

        Actor actor = getActor(name);
        if (actor != null)
        {
            actor.CreateTalkBubble(content, (Actor.BubbleType)bubble, lifeTime);
        }
    }
    public void showDialog(string param = "Actor1,1555134,1,0")
    {
		doBatchPlotEvent(param, showDialogHelp);
    }

    void showDialogHelp2(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        // The text is used exactly as given, and it cannot contain a comma because the parameter
        // is split on commas.
        string content = data[1];
        int bubble = data[2] == DEFAULT ? (int)default(Actor.BubbleType) : int.Parse(data[2]);
        float lifeTime = data[3] == DEFAULT ? 0 : float.Parse(data[3], CultureInfo.InvariantCulture);

        Actor actor = getActor(name);
        if (actor != null)
        {
            actor.CreateTalkBubble(content, (Actor.BubbleType)bubble, lifeTime);
        }
    }
    public void showDialog2(string param = "Actor1,test,1,0")
    {
		doBatchPlotEvent(param, showDialogHelp2);
    }

    // close bubble text
    void closeDialogHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];

        Actor actor = getActor(name);
        if (actor != null)
        {
            actor.CloseTalkBubble();
        }
    }
    public void closeDialog(string param = "Actor1")
    {
		doBatchPlotEvent(param, closeDialogHelp);
    }
	
	 // switch the blood bar of role
    void setBloodVisibleHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        // A missing visibility field shows the bar.
        bool visible = data[1] == DEFAULT ? true : bool.Parse(data[1]);

        Actor actor = getActor(name);
        if (actor != null)
        {
            actor.SetBloodBarVisible(visible);
        }
    }
    public void setBloodVisible(string param = "Actor1,true")
    {
		doBatchPlotEvent(param, setBloodVisibleHelp);
    }
	
    // update the blood of role
    void updateBloodHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        int hp = int.Parse(data[1]);
        // -1 means no max was given. The actor's max HP is replaced only when a new value differs
        // from the current one, and this happens before SetHp, so the new hp is applied against
        // the new maximum.
        int maxHp = data[2] == DEFAULT ? -1 : int.Parse(data[2]);

        Actor actor = getActor(name);
        if (actor != null)
        {
            if (maxHp != -1 && maxHp != actor.actor.maxHp)
            {
                ActorVo vo = actor.actor;
                vo.maxHp = maxHp;
                actor.actor = vo;
            }
            actor.SetHp(hp);
            actor.SetBlood(null);
        }
    }
    public void updateBlood(string param = "Actor1,10,50")
    {
		doBatchPlotEvent(param, updateBloodHelp);
    }

    // show blood text like damage text, heal text...
    void showDamageTextHelp(object o)
    {
        string param = (string)o;
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
        int num = int.Parse(data[1]);
        // A missing type becomes 0 cast to EBuffDamageType. The number is only shown when the
        // shielding panel exists, because the panel's object is passed to ShowBloodFont.
        int type = data[2] == DEFAULT ? 0 : int.Parse(data[2]);

        Actor actor = getActor(name);
        if (actor != null)
        {
            FightDamage damage = new FightDamage();
            damage.DamageType = (EBuffDamageType)type;
            damage.Value = num;
			if (shieldingPanel != null)
			{
				SceneController.instance.ShowBloodFont(damage, actor.GetFontPosition(), actor.IsLeft(), shieldingPanel.gameObject);
			}
        }
    }
    public void showDamageText(string param = "Actor1,10,0")
    {
		doBatchPlotEvent(param, showDamageTextHelp);
    }

    // play effect on the scene
    public void publicEffect(string param = "bg_003,4,0,0")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string name = data[0];
		float time = data[1] == DEFAULT ? 0 : float.Parse(data[1], CultureInfo.InvariantCulture);
        float x = data[2] == DEFAULT ? 0 : float.Parse(data[2], CultureInfo.InvariantCulture);
        float y = data[3] == DEFAULT ? 0 : float.Parse(data[3], CultureInfo.InvariantCulture);
        // Loads the prefab "Effects/" plus the name, parents it under this object at local (x, y)
        // with unit scale, and names the instance after the prefab.
        GameObject p = Util.LoadGameObject("Effects/" + name);
        if (p != null)
        {
            p.name = name;
            p.transform.parent = gameObject.transform;
			p.transform.localScale = Vector3.one;
			p.transform.localPosition = new Vector3(x, y, 0);
			// A positive time schedules destruction after that many seconds. With 0 or no time the
			// effect stays as a child of this object.
			if (time > 0)
			{
				MyTimer.SetTimeout(gameObject, time, Util.DestroyGameObject, p);
			}
        }
    }

    // show up-bottom bubble text
    public void publicDialog(string param = "1555134,3,0.1,2")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string content = Language.Lang(int.Parse(data[0]));
        float time = data[1] == DEFAULT ? 0 : float.Parse(data[1], CultureInfo.InvariantCulture);
        // Missing values default to a time of 0, a wait of 0.1 seconds and the Normal_W bubble.
        // The text field must be a language id.
        float waitTime = data[2] == DEFAULT ? 0.1f : float.Parse(data[2], CultureInfo.InvariantCulture);
        Actor.BubbleType bubble = (Actor.BubbleType)(data[3] == DEFAULT ? (int)Actor.BubbleType.Normal_W : int.Parse(data[3]));
        if (shieldingPanel != null)
        {
            shieldingPanel.showTextBubble(true, content, time, waitTime, bubble);
        }
    }

	void setShielding(string type, float time = 0)
	{
		// Any type other than "inside" or "border" opens the shielding. There is no null check on
		// the panel here, so callers must check it first.
		if (type == "inside")
		{
			shieldingPanel.ToClose(time);
		}
		else if (type == "border")
		{
			shieldingPanel.ToBorder(time);
        }
        else
        {
            shieldingPanel.ToOpen(time);
        }
	}
	
	// switch the size of shielding
	public void switchShielding(string param = "inside,border,1")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string type1 = data[0] == DEFAULT ? "inside" : data[0];
        string type2 = data[1] == DEFAULT ? "border" : data[1];
        float time = data[2] == DEFAULT ? 0 : float.Parse(data[2], CultureInfo.InvariantCulture);
        if (shieldingPanel != null)
        {
            // The first state is applied instantly and then the panel animates to the second over
            // time. With "inside,border,1" it snaps closed, widens to the border over 1 second,
            // and the skip button appears when that second is up.
            setShielding(type1, 0);
            setShielding(type2, time);
            if (type2 == "border")
            {
                MyTimer.SetTimeout(shieldingPanel.gameObject, time, shieldingPanel.setSkipButtonlVisible, true);
            }
            else
            {
                shieldingPanel.setSkipButtonlVisible(false);
            }
        }
	}
	
	// fade the shielding
	public void fadeShielding(string param = "0,1,1")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        float alpha1 = data[0] == DEFAULT ? 0.0f : float.Parse(data[0], CultureInfo.InvariantCulture);
        // A missing end alpha mirrors the start: "0.3" snaps to 0.3 and then fades to 0.7 over the
        // default 1 second.
        float alpha2 = data[1] == DEFAULT ? 1.0f - alpha1 : float.Parse(data[1], CultureInfo.InvariantCulture);
        float time = data[2] == DEFAULT ? 1.0f :  float.Parse(data[2], CultureInfo.InvariantCulture);
        if (shieldingPanel != null)
        {
            shieldingPanel.FadeTo(alpha1, 0f, 0f);
            shieldingPanel.FadeTo(alpha2, time, 0f);
        }
	}
	
	// suspend the plot
	public void suspend(string param = "1,false")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        float time = data[0] == DEFAULT ? 0 : float.Parse(data[0], CultureInfo.InvariantCulture);
        // Only the exact text "true" sets this flag.
        bool preventTouch = data[1] == "true"? true : false;
        setAnimationSuspend(true);
		if (shieldingPanel != null)
		{
			// setAnimationSuspend is passed as the touch layer's callback; called with null or
			// false, it resumes the animation. Without a shielding panel nothing is set up to
			// resume it.
			shieldingPanel.showTouchLayer(true, setAnimationSuspend, time, preventTouch);
		}
	}
	
    // show background text
	public void showBackgroundText(string param = "51110001,50158111,0,false,false")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        string titleText = Language.Lang(int.Parse(data[0]));
        string contentText = Language.Lang(int.Parse(data[1]));
        float time = data[2] == DEFAULT ? 0 : float.Parse(data[2], CultureInfo.InvariantCulture);
        bool preventTouch = data[3] == "true" ? true : false;
        bool showSkipButton = data[4] == "true" ? true : false;
		if (shieldingPanel != null)
		{
			shieldingPanel.showBackgroundText(true, titleText, contentText);
		}
		// The animation is paused only when the fourth field is exactly "true".
		// finishBackgroundTextSuspend resumes it and hides the text either way.
		if (preventTouch)
        {
            setAnimationSuspend(true);
        }
		if (shieldingPanel != null)
		{
			shieldingPanel.showTouchLayer(true, finishBackgroundTextSuspend, time, showSkipButton);
		}
	}
	
	// show the voice over
	public void showVoiceover(string param = "down,51110001,3")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        // Only the exact text "up" uses the top voiceover. Anything else uses the bottom one, and
        // a missing duration becomes 3 seconds.
        bool isUp = data[0] == "up" ? true : false;
        string text = data[1] == DEFAULT ? string.Empty : Language.Lang(int.Parse(data[1]));
        float time = data[2] == DEFAULT ? 3 : (float) Convert.ToDouble(data[2], CultureInfo.InvariantCulture);
		if (shieldingPanel != null)
		{
            if (isUp)
            {
                shieldingPanel.showUpVoiceover(text, time);
            }
            else
            {
                shieldingPanel.showDownVoiceover(text, time);
            }
		}
	}
	
	// shake the screen
	void stopCameraShake(object param = null)
	{
		// Puts the camera back where it was before the shake and stops the tween. The handle is
		// cleared so the next shake knows nothing is pending.
		cameraTween.transform.localPosition = cameraPos;
		cameraTween.enabled = false;
		shakeTimer = null;
	}
	public void shakeScreen(string param = "0.1,0.02,8,0")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        float time = data[0] == DEFAULT ? 0.1f : (float) Convert.ToDouble(data[0], CultureInfo.InvariantCulture);
        float space = data[1] == DEFAULT ? 0.02f : (float) Convert.ToDouble(data[1], CultureInfo.InvariantCulture);
        float offsetY = data[2] == DEFAULT ? 8 : (float) Convert.ToDouble(data[2], CultureInfo.InvariantCulture);
		float offsetX = data[3] == DEFAULT ? 0 : (float) Convert.ToDouble(data[3], CultureInfo.InvariantCulture);
		// A shake that is still running is cancelled and reset first, so the rest position saved
		// below is not taken from a point in the middle of a swing.
		if (shakeTimer != null)
		{
			MyTimer.Remove(gameObject, shakeTimer);
			stopCameraShake();
		}
		cameraPos = cameraTween.transform.localPosition;
		// The tween swings between the rest position and rest plus (offsetX, offsetY), one leg
		// every `space` seconds, until the timer ends it. The default "0.1,0.02,8,0" gives about
		// five legs of 8 units upward.
		TweenPosition.Begin(cameraTween.gameObject, space, cameraPos + new Vector3(offsetX, offsetY, 0));
		cameraTween.style = UITweener.Style.PingPong;
		cameraTween.enabled = true;
		shakeTimer = MyTimer.SetTimeout(gameObject, time, stopCameraShake);
	}
	
	// switch music
	public void playBGM(string param = "true,BGM_Title,false")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        // Only the exact text "false" stops the music or turns looping off. A missing field counts
        // as true.
        bool play = data[0] == "false" ? false : true;
        string name = data[1];
        bool loop = data[2] == "false" ? false : true;
        if (play)
        {
            MusicManager.Instance.PlayBGM(name, loop);
        }
        else
        {
            MusicManager.Instance.StopBGM(name);
        }
	}
	
	// switch the skip button
	public void showSkipButton(string param = "true")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        bool visible = data[0] == "false" ? false : true;
		if (shieldingPanel != null)
        {
            // Besides turning the button on or off, the button's x position is changed, while its
            // y and z stay as they were.
            shieldingPanel.SkipButton.SetActive(visible);
            Vector3 position = shieldingPanel.SkipButton.transform.localPosition;
            position.x = visible ? 500 : 10000000;
            shieldingPanel.SkipButton.transform.localPosition = position;
        }
	}
	
	// close the plot
	public void finish(string param = "")
    {
        param = reviseString(param);
        string[] data = param.Split(SEPARATOR.ToCharArray());
        // A missing or empty delay becomes 1 second before PlotManager closes the plot.
        float time = data[0] == DEFAULT ? 1.0f :  float.Parse(data[0], CultureInfo.InvariantCulture);
        PlotManager.Instance.ClosePlot(time);
    }

	// destroy the plot
    public void destroy(object param = null)
    {
        // Removes the index of every slot collected in Awake, matching the keys used by
        // createActorHelp. Every slot name must therefore be "Actor" followed by an integer, or
        // getActorIndex throws.
        foreach (string id in UIActors.Keys)
        {
            SceneController.instance.actors.Remove(getActorIndex(id));
        }
    }
}
