/*
 * Shows a loading screen with a random pet while it preloads fonts, role skeletons and skill
 * effects, and draws progress as finished tasks over total tasks. SetSkillIds, the public roles
 * list and extraLoad must be set before PreLoad, because PreLoad adds up the task total from them
 * and starts the ProcessPreload coroutine. Completion is counted by that coroutine, by skeleton
 * callbacks, by effect loads and by an optional timed extra step. Update notices when Percent
 * reaches one. LoadCompleted, or the EndPreload timeout, then closes the panel, reactivates the
 * battle panel and scene camera, and fires the registered callback once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreloadingPanel : ViewPanel
{	
	public GameObject go_actor;
	public UILabel precent;
	public UISprite progress;
	public UILabel name;
	public UILabel introduce;
	public Camera effectCamera;
	
	/// <summary>
	/// Gates Update and blocks a second PreLoad. PreLoad sets it and Update clears it once progress
	/// is full.
	/// </summary>
	public bool loading;
	/// <summary>
	/// Built up by PreLoad and extraLoad and never reset, so a repeated PreLoad adds 2 more on top.
	/// </summary>
	private int _tasknum_total;
	private int _tasknum_finished;
	/// <summary>
	/// Role ids to load skeletons for. PreLoad cuts the list to at most 10 distinct ids, and
	/// ProcessPreload empties it.
	/// </summary>
	public List<int> roles;
	/// <summary>
	/// Distinct effect ids from SetSkillIds. Only the first 20 are loaded.
	/// </summary>
	private List<string> effectList = new List<string>();
	private float extraDuration;
	/// <summary>
	/// Task count credited after extraDuration seconds. Update zeroes it once the timer is
	/// scheduled, so that happens once.
	/// </summary>
	private int extraNumber;
	private NoParamCallback completedCallback;

	public static void StopPreload()
	{
		PreloadingPanel pre = UIManager.Instance.GetPanel(ePanelType.PreloadingPanel) as PreloadingPanel;
		if (pre != null)
		{
			pre.stopPreload();
		}
	}

	//加载完成百分比
	public float Percent
	{
		get 
		{
			if (_tasknum_total == 0)	return 1.0f;
			return (float)_tasknum_finished/_tasknum_total;
		}
	}
	
	/// <summary>
	/// Gathers distinct effect ids from the six effect lists of each skill and from the effects of
	/// its friend and normal buffs. Buff ids with no config are skipped. The list is cleared first,
	/// so each call replaces the previous set.
	/// </summary>
	public void SetSkillIds(List<int> skillIds)
	{
		skillIds = Util.GetSimpleList(skillIds);
		effectList.Clear();

		for (int i = 0; i != skillIds.Count; i++)
		{
			SkillData data = SkillCache.instance.GetSkillData(skillIds[i]);
			for (int j = 0; j != data.singEffect.Count; j++)
			{
				SkillData.Effect sd = data.singEffect[j];
				if (effectList.Contains(sd.id))	
				continue;
				effectList.Add(sd.id);
			}

			for (int j = 0; j != data.releaseBulletEffect.Count; j++)
			{
				SkillData.Effect sd = data.releaseBulletEffect[j];
				if (effectList.Contains(sd.id))	
					continue;
				effectList.Add(sd.id);
			}

			for (int j = 0; j != data.releaseEffect.Count; j++)
			{
				SkillData.Effect sd = data.releaseEffect[j];
				if (effectList.Contains(sd.id))	
					continue;
				effectList.Add(sd.id);
			}
			
			for (int j = 0; j != data.releaseEffectHit.Count; j++)
			{
				SkillData.Effect sd = data.releaseEffectHit[j];
				if (effectList.Contains(sd.id))	
					continue;
				effectList.Add(sd.id);
			}
			
			for (int j = 0; j != data.hitEffect.Count; j++)
			{
				SkillData.Effect sd = data.hitEffect[j];
				if (effectList.Contains(sd.id))	
					continue;
				effectList.Add(sd.id);
			}

			for (int j = 0; j != data.endEffect.Count; j++)
			{
				SkillData.Effect sd = data.endEffect[j];
				if (effectList.Contains(sd.id))	
					continue;
				effectList.Add(sd.id);
			}

			Skill skill = SkillManager.Instance.GetSkill(skillIds[i]);
			List<int> ids = new List<int>();
			ids.AddRange (skill.buffReleaseIdFriendArr);
			ids.AddRange (skill.buffReleaseIdArr);
			for (int j = 0; j != ids.Count; j++)
			{
				Buff buff = BuffManager.Instance.GetBuffConf(ids[j]);
				if (buff == null)	continue;
				for (int k = 0; k != buff.m_BuffEffectArr.Count; k++)
				{
					BuffEffect bd = buff.m_BuffEffectArr[k];
					if (effectList.Contains(bd.effectId))	
						continue;
					effectList.Add(bd.effectId);
				}
			}
		}
	}
	
	/// <summary>
	/// The actor starts at scale zero. A 0.01 s interval waits until the Body and ArmatureDisplay
	/// children exist and the collider size exceeds 2 on both axes. It then shows the actor and
	/// shrinks any body taller than 400. For example, a height of 800 halves the body scale. The
	/// interval removes itself after that.
	/// </summary>
	void Awake()
	{
		precent.text	= "0%";
		progress.SetDimensions(2, 10);
		loading = false;
		PetData p			= PetCache.instance.petList[Random.Range(0, PetCache.instance.petList.Count)];
		// The pet name field holds a numeric language key, so int.Parse throws if it is not an
		// integer.
		name.text	= Language.Lang(int.Parse(p.name));
		introduce.text	= Language.Lang(p.PetBg);
		
		Game2D.ActorVo vo	= new Game2D.ActorVo();
		vo.id	= p.typeID;
		vo.isLeft = true;
		Game2D.Actor actor	= Game2D.SceneController.instance.CreateActorUI(vo, go_actor, Vector3.zero, true, true);
		actor.transform.localPosition	= Vector3.zero;
		actor.transform.localScale		= Vector3.zero;
		object sizeTimer = null;
		sizeTimer = MyTimer.SetInterval(actor.gameObject, 0.01f, delegate (object param)
		{
			GameObject bodyGo	= Util.getChildren(actor.gameObject, "Body", 0);
			GameObject boneGo	= Util.getChildren(actor.gameObject, "ArmatureDisplay", 0);
			if (bodyGo != null && boneGo != null)
			{
				Vector3 size	= Util.Scale(boneGo.GetComponent<BoxCollider>().size, bodyGo.transform.localScale);
				if (size.x > 2 && size.y > 2)
				{
					actor.transform.localScale = Vector3.one;
					float yHeight	= 400;
					if (size.y > yHeight)
					{
						bodyGo.transform.localScale *= yHeight / size.y;
					}
					MyTimer.Remove(actor.gameObject, sizeTimer);
				}
			}
		});
		BlockManager.Instance.m_SceneCamera.gameObject.SetActive(false);
	}
	
	private void loadVirtualItem(object param)
	{
		_tasknum_finished += (int)param;
	}

	/// <summary>
	/// Adds number to the total at once, but those tasks count as done only after duration seconds,
	/// once every real task has finished (see Update).
	/// </summary>
	public void extraLoad(float duration, int number)
	{
		extraDuration = duration;
		extraNumber = number;
		_tasknum_total += number;
	}

	public void registerCallback(NoParamCallback callback)
	{
		completedCallback = callback;
	}

	/// <summary>
	/// Clears the callback after calling it, so a second stop from both LoadCompleted and the
	/// EndPreload timeout does not fire it twice.
	/// </summary>
	private void notifyCallback()
	{
		if (completedCallback != null)
		{
			completedCallback();
			completedCallback	= null;
		}
	}

	private void EndPreload()
	{
		LoadCompleted();
	}

	private void stopPreload()
	{
		BlockManager.Instance.m_SceneCamera.gameObject.SetActive(true);
		UIManager.Instance.SetPanelActive(ePanelType.BattlePanel, true);
		UIManager.Instance.ClosePanel(ePanelType.PreloadingPanel, 0);
		notifyCallback();
	}

	public void LoadCompleted(object param = null)
	{
		stopPreload();
		Game2D.Actor playerActor = Game2D.SceneController.instance.GetActor(Game2D.SceneController.instance.playerActorId);
		if (playerActor != null)
		{
			playerActor.PlayActionVoiceAndEffect("startBattle");
		}
	}

	void Update()
	{
		if (!loading)	return;
		precent.text			= (int)(Percent * 100) + "%";
		progress.SetDimensions((int)(Percent * 594), 10);
		// Example: the total is 2 + 3 roles × 4 + 5 effects × 2 + 6 extra = 30. When 24 real tasks
		// finish, a timer adds the 6 after extraDuration, which brings Percent to 1.
		if (extraNumber != 0 && _tasknum_finished == (_tasknum_total - extraNumber))
		{
			MyTimer.SetTimeout(gameObject, extraDuration, loadVirtualItem, extraNumber);
			extraNumber = 0;
		}
		if (Percent >= 1.0f)
		{
			// Clearing loading stops this branch from scheduling LoadCompleted again on later
			// frames.
			MyTimer.SetTimeout(gameObject, 0.3f, LoadCompleted);
			loading							= false;
		}
	}

	/// <summary>
	/// When silent, the panel is moved off screen to 1000, the battle panel and scene camera stay
	/// active, and the effect camera is turned off.
	/// </summary>
	public void PreLoad(bool bSilent = false)
	{
		if (loading)	return;		// 预加载开始之后(首次加载)再设置别的

		transform.localPosition		= bSilent ? Vector3.one * 1000 : Vector3.zero;
		UIManager.Instance.SetPanelActive(ePanelType.BattlePanel, bSilent);
		BlockManager.Instance.m_SceneCamera.gameObject.SetActive(bSilent);
		effectCamera.gameObject.SetActive(!bSilent);

		loading					= true;
		Hashtable proTable	= new Hashtable();
		int maxNum			= 10;
		// Counts distinct ids. When the 11th distinct id appears, it and everything after it are
		// cut, so duplicates of kept ids before that point remain.
		for (int i = 0; i < roles.Count; i++)
		{
			if (!proTable.ContainsKey(roles[i]))
			{
				proTable.Add(roles[i], 1);
			}
			if (proTable.Count > maxNum)
			{
				roles.RemoveRange(i, roles.Count - i);
				break;
			}
		}
		_tasknum_finished	= 0;
		// The two font steps at the start of ProcessPreload.
		_tasknum_total		+= 2;
		if (roles != null && roles.Count > 0)
		{
			// Four per role: ProcessPreload credits 3 up front and SkeletonParseCallBack credits
			// 1. A role with no data gets all 4 at once.
			_tasknum_total	+= roles.Count * 4;
		}
		int effectCount		= effectList.Count <= maxNum * 2 ? effectList.Count : maxNum * 2;
		if (effectCount > 0)
		{
			// Two per effect, one for each LoadEffectComplite call ("Effect" and "Effect2"). The
			// cap of 20 matches the one in ProcessPreload.
			_tasknum_total	+= effectCount * 2;
		}
		StartCoroutine ( ProcessPreload() );
		// A fallback that finishes after 10 s plus 1 s per 45 tasks, even if counting never
		// reaches the total.
		Invoke("EndPreload", 10 + _tasknum_total / 45f);
	}

	private IEnumerator ProcessPreload()
	{
		GameObject go		= Util.getFightFont();
		Object.Destroy(go);
		_tasknum_finished++;
		yield return 0;

		//预加载FZCuYuan-M03 字体
		ResourceManager.Instance.LoadSync("Fonts/FZCuYuan-M03");
		_tasknum_finished++;
		yield return 0;

		if (roles != null && roles.Count > 0)
		{
			for (int i = 0; i < roles.Count; i++)
			{
				RoleData roleData	= RoleCache.instance.GetRoleData(roles[i]);
				if (roleData == null)
				{
					_tasknum_finished	+= 4;
				}
				else
				{
					_tasknum_finished += 3;
					SkeletonManager.instance.ResourceLoad(roleData.bonesName, roleData.bonesName, SkeletonParseCallBack);
				}
			}
			roles.Clear();
		}

		// Same cap of 20 as PreLoad, so the counted and loaded effects agree.
		int effectCount		= effectList.Count <= 20 ? effectList.Count : 20;
		if (effectCount > 0)
		{
			for (int i = 0; i != effectCount; i++)
			{
				EffectData effectData = SkillCache.instance.GetEffectData(effectList[i]);
                Object o = ResourceManager.Instance.LoadSync("Effects/"+effectData.name, "Effect");
                LoadEffectComplite(effectData.name, "Effect", o, null);
                o = ResourceManager.Instance.LoadSync("Effects/" + effectData.name, "Effect2");
                LoadEffectComplite(effectData.name, "Effect2", o, null);
                yield return 0;
			}
			effectList.Clear();
		}
	}

	private void SkeletonParseCallBack(string tagName)
	{
		_tasknum_finished++;
	}
	
	/// <summary>
	/// Counts the task before the null checks, so a missing asset still moves progress. A loaded
	/// effect is shown under the effect camera and destroyed after 3 seconds.
	/// </summary>
	private void LoadEffectComplite(string pkg, string name, Object obj, object arg)
	{
		_tasknum_finished++;
		if (this == null || obj == null)	return;
		GameObject go		= Object.Instantiate(obj) as GameObject;
		go.transform.parent = effectCamera.transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		Object.Destroy(go, 3);
	}
}
