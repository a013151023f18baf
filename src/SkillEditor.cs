/*
 * Drives a skill-preview scene. At start it initializes global config, loads a scene and draws
 * three buttons. The first button spawns one hero and four rivals once; the other two build fight
 * records that make the chosen caster sing or release SkillId, then pass them to SceneController.
 * All methods share the same indices: the hero is actor 100 and, when IsEnemy is set, the caster
 * is rival 2, which is built from RoleId.
 */
using UnityEngine;
using Game2D;
using rpc;
using System.Collections.Generic;

public class SkillEditor : MonoBehaviour {
	public int RoleId;
	public int SkillId;
	public bool IsEnemy;
	/// <summary>
	/// Both flags are static, so every instance shares them and they persist when another scene is
	/// loaded in the same session.
	/// </summary>
	public static bool isOpen = false;
	public static bool isLoaded = false;

	void OnGUI () {
		if(GUI.Button(new Rect(50, 50, 100, 50), "加载"))
		{
			// Skill config is reloaded on every press, but actors are created only on the first,
			// because isLoaded then returns early.
			GlobalConfigTable.Instance.LoadSkill();
			if(isLoaded) return;
			InitHero();
			InitEnemy();
			isLoaded = true;
		}
		if(GUI.Button(new Rect(50, 120, 100, 50), "技能吟唱"))
		{
			if(!isLoaded) return;
			SingSkill();
		}
		if(GUI.Button(new Rect(50, 190, 100, 50), "技能释放"))
		{
			if(!isLoaded) return;
			ReleaseSkill();
		}
	}
	// Use this for initialization
	void Awake() {
		Application.targetFrameRate = 35;
		isOpen = true;
		Global.Initial();
		GlobalConfigTable.Instance.Initial();

		UIManager.Instance.uiRoot = this.gameObject;
		// Loaded additively, so this object, now the UI root, stays alive alongside the loaded
		// scene.
		Application.LoadLevelAdditive("Scene");
	}

	void Start () {
		UIManager.Instance.uiCamera = GameObject.Find("SceneCamera").GetComponent<Camera>();

		Init();
	}

	private void Init() {
		BattlePanel.battleType = MapScaleType.Dungeon;
		SceneManager.instance.LoadScene(11100101, true);
	}

	public void InitEnemy() {
		SceneGlobal.CalculateFormation(0);
		// Rival i is placed at position[i], so i = 2 (the RoleId rival when IsEnemy) goes to
		// position 4.
		int[] position = { 0, 1, 4, 5 };
		for (int i = 0; i != 4; ++i) {
			ActorVo vo = new ActorVo();
			vo.isLeft = false;
			vo.index = i;
			if(IsEnemy && i == 2) vo.id = RoleId;
			else vo.id = 1001;
			vo.name = "Enemy";
			vo.job = ERoleJob.ERJ_Frigate;
			vo.level = 100;
			vo.hp = 100000000f;
			vo.maxHp = 100000000f;
			vo.mp = 100000000f;
			vo.maxMp = 100000000;
			vo.position = position[i];
			SceneController.instance.AddRival(vo);
		}
		SceneController.instance.InitRival();
		SceneController.instance.RivalArrival(false);
	}

	public void InitHero() {
		ActorVo vo = new ActorVo();
		// Index 100 is the id every other method uses to look up or target the hero.
		vo.index = 100;
		vo.job = ERoleJob.ERJ_Frigate;
		vo.id = RoleId;
		vo.name = "Hero";
		vo.level = 100;
		vo.hp = 100000000f;
		vo.maxHp = 100000000f;
		vo.mp = 100000000f;
		vo.maxMp = 100000000;
		vo.position = 0;
		SceneController.instance.AddActor(vo);
		SceneController.instance.GetActor(100).Idle();
	}

	public void SingSkill() {
		FightRecordVo frecord = new FightRecordVo();
		// The caster index matches the actors made by InitHero (100) and InitEnemy (rival 2).
		if(IsEnemy) frecord.srcIndex = 2;
		else frecord.srcIndex = 100;
		frecord.skillId = SkillId;
		frecord.skillState = ERoleFightState.ERFS_Sing;
		FightTarget ftarget = new FightTarget();
		
		// The sing record targets the caster itself.
		if(IsEnemy) ftarget.RoleIdx = 2;
		else ftarget.RoleIdx = 100;
		
		Skill skillVo = SkillManager.Instance.GetSkill(SkillId);
		Buff buff = BuffManager.Instance.GetBuffConf(skillVo.buffSingId);
		if(buff != null) {
			for(int i = 0; i != buff.m_BuffFactorArr.Count; ++i)
			{
				// Only factors with stateId 3004 or 3005 add an effect; continue moves on to the
				// next factor, and other ids are skipped.
				switch(buff.m_BuffFactorArr[i].stateId) {
					case 3004:
						FightBuffEffect effect = new FightBuffEffect();
						effect.States = new FightRoleState();
						effect.States.StateType = EBuffEffectState.EBES_YinShen;
						ftarget.BuffEffect.Add(effect);
					continue;
					case 3005:
						FightBuffEffect effect2 = new FightBuffEffect();
						effect2.States = new FightRoleState();
						effect2.States.StateType = EBuffEffectState.EBES_BianShen;
						effect2.States.StateValue = buff.m_BuffFactorArr[i].stateValue;
						ftarget.BuffEffect.Add(effect2);
					continue;
				}
			}
			
			// The sing buff itself is added once, after its factors, and only when its config was
			// found.
			FightBuff buffState = new FightBuff();
			buffState.BuffID = buff.id;
			buffState.IsAdd = true;
			ftarget.Buffs.Add(buffState);
		}
		frecord.targetList.Add(ftarget);
		
		SceneController.instance.AddFightRecord(frecord, true);
	}
	public void ReleaseSkill() {
		FightRecordVo frecord = new FightRecordVo();
		if(IsEnemy) frecord.srcIndex = 2;
		else frecord.srcIndex = 100;
		frecord.skillId = SkillId;
		frecord.skillState = ERoleFightState.ERFS_Attack;
		frecord.useTime = 1000000000f;
		// Target 0 is the selected actor (the hero when IsEnemy) and receives buffReleaseIdArr;
		// target 1 is the hero (rival 2 when IsEnemy) and receives buffReleaseIdFriendArr. With an
		// empty friend list, the loop stops after one target.
		for(int targetIndex = 0; targetIndex != 2; ++targetIndex)
		{
			FightTarget ftarget = new FightTarget();
			
			var actor = targetIndex == 1 ? SceneController.instance.GetActor(100) : SceneController.instance.selectActor;
			if(IsEnemy) actor = targetIndex == 1 ? SceneController.instance.GetActor(2) : SceneController.instance.GetActor(100);
			// A missing actor falls back to the loop counter, 0 or 1, as the role index.
			if(actor == null)
				ftarget.RoleIdx = targetIndex;
			else ftarget.RoleIdx = actor.actor.index;
			
			Skill skillVo = SkillManager.Instance.GetSkill(SkillId);
			List<int> releaseArr = targetIndex == 1 ? skillVo.buffReleaseIdFriendArr : skillVo.buffReleaseIdArr;
			if(targetIndex == 1 && releaseArr.Count == 0) break;
			for(int i = 0; i != releaseArr.Count; ++i)
			{
				Buff buff = BuffManager.Instance.GetBuffConf(releaseArr[i]);
				if(buff == null) continue;
				for(int j = 0; j != buff.m_BuffFactorArr.Count; ++j)
				{
					switch(buff.m_BuffFactorArr[j].stateId) {
						case 3004:
							FightBuffEffect effect = new FightBuffEffect();
							effect.States = new FightRoleState();
							effect.States.StateType = EBuffEffectState.EBES_YinShen;
							ftarget.BuffEffect.Add(effect);
						continue;
						case 3005:
							FightBuffEffect effect2 = new FightBuffEffect();
							effect2.States = new FightRoleState();
							effect2.States.StateType = EBuffEffectState.EBES_BianShen;
							effect2.States.StateValue = buff.m_BuffFactorArr[j].stateValue;
							ftarget.BuffEffect.Add(effect2);
						continue;
					}
				}
				
				FightBuff buffState = new FightBuff();
				buffState.BuffID = buff.id;
				buffState.IsAdd = true;
				ftarget.Buffs.Add(buffState);
			}
			
			{
				FightBuffEffect fightEffect = new FightBuffEffect();
				fightEffect.Damage = new FightDamage();
				// After its buffs, every target gets one fixed damage or cure effect, chosen by
				// the skill's isCure flag.
				fightEffect.Damage.DamageType = skillVo.isCure ? EBuffDamageType.EBDT_Cure : EBuffDamageType.EBDT_Damage;
				fightEffect.Damage.Value = 88;
				fightEffect.Damage.TargetValue = 100000000;
				ftarget.BuffEffect.Add(fightEffect);
			}
			frecord.targetList.Add(ftarget);
		}
		SceneController.instance.AddFightRecord(frecord, true);
	}
}
