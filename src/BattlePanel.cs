/*
 * Drives the in-battle heads-up display: skill bar, potion bar, auto-battle toggle, boss health,
 * timers, loot flights and the formation-change button. OpenPanel stores the battle type and the
 * panel to return to in statics before showing the panel, and Awake, RunSkill, the click handlers
 * and the server callbacks all branch on that static battleType. Awake builds two RolesPanel
 * children (left for the player's side, right for the opponents) and sets up which widgets each
 * battle type shows. Click handlers send requests through DungeonManager or UnityNetWork, and the
 * S2C_ methods apply the replies to the same skill and potion slots, mostly through their SkillCD
 * components. OnClose clears battleType and ClosePanel clears backPanelType, so each battle must
 * go through OpenPanel again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Game2D;
using CydaVik;
using rpc;

public class BattlePanel : ViewPanel
{
	public static int CurWave;
	public static int TotalWave;
	public Transform leftNode;
	public Transform rightNode;

	/// <summary>
	/// Three main-role skill slots. Index i pairs with mainSkillEffect[i] and
	/// mainSkillPrepareEffect[i], and InitMainRoleSkills fills slot i from the role's active skill
	/// i.
	/// </summary>
	public UIMainRoleSkill[] mainSkills = new UIMainRoleSkill[3];
	public GameObject[] mainSkillEffect = new GameObject[3];
	public GameObject[] mainSkillPrepareEffect = new GameObject[3];

	public GameObject MainSkillsBar;

	/// <summary>
	/// Potion slots. Slot i maps to wear position Medicine1, Medicine2 or Medicine3 in
	/// InitBattleDrug; battleDrugEffect is indexed by each slot's goIndex instead.
	/// </summary>
	public UIBattleDrug[] battleDrugs = new UIBattleDrug[3];
	public GameObject[] battleDrugEffect = new GameObject[3];

	public GameObject MedicineBar;
	
	public RolesPanel leftRp;
	public RolesPanel rightRp;

	public UIEventListener Auto;
	/// <summary>
	/// Mirrors the auto-battle button, which setAutoBattle writes. ItemSkillClicked only sends a
	/// skill request while this is false.
	/// </summary>
	private bool IsAuto = true;

	public UILabel fightFont;

	public GameObject head;
	public GameObject getItemEffect;

	public Transform tsfSkillInfoLeft;
	public Transform tsfSkillInfoRight;

	public bool isFighting = true;
	public Transform tsfBossHp;
	public Transform tsfBossBuff;

	public UISprite hpBg;
	public UISprite hpValueBg;
	public UISprite hpValue;
	public UILabel hpText;

	/// <summary>
	/// mIndex of the role whose skills fill the main skill bar. It stays -1 until
	/// InitMainRoleSkills runs, and RunSkill compares against it to decide whether a cast updates
	/// the bar or a role panel.
	/// </summary>
	int firstRoleIndex = -1;
	int count = 1;
	/// <summary>
	/// Test health fed to SetBossHp by Message_Click. It starts at 80 and falls by 20 after each
	/// call.
	/// </summary>
	private int hp = 80;

	public UISprite MessageIcon;

	public UILabel ShowTime;

	public UILabel CountDown;

	public GameObject HomeButton;

	public UISprite expBg;

	public UISprite exp;

	public UILabel txtExp;

	public UILabel EnemyInfo;

	public GameObject changeFormationBtn;
	public UISprite changeFormationCD;
	public GameObject changeFormationeffect1;
	public GameObject changeFormationeffect2;
	public GameObject changeFormationeffect3;
	public bool playeffect3 = false;
	private GameObject curEffect;
	public GameObject mEffectFather;
	/// <summary>
	/// Latest formation-change timer from the server. Update counts it down only in the cooldown
	/// phase, and null means there is no timer, so OnClickChangeFormation does nothing.
	/// </summary>
	private S2C_DungeonChangeFormationTime changeFormationMSG = null;
	/// <summary>
	/// Seconds left and total seconds of the current formation cooldown. Their ratio drives
	/// changeFormationCD.fillAmount.
	/// </summary>
	private float changeFormationCurTime;
	private float changeFormationTotalTime;

	/// <summary>
	/// Main role captured in Awake. ItemSkillClicked looks up its actor to check for death and mana
	/// before casting.
	/// </summary>
	private Role curRole;
	
	// 退出状态
	public bool isQuit = false;
	
	// 战斗完后的返回面板面板
	static ePanelType backPanelType = ePanelType.UnknownPanel;
	
	// 战斗类型
	public static Game2D.MapScaleType battleType = Game2D.MapScaleType.Unknow;
	
	/// <summary>
	/// Skill-info entries for each side. PopSkillInfo picks the list to remove from by the entry's
	/// dir flag, true meaning left.
	/// </summary>
	List<UISkillInfo> listSkillInfoLeft = new List<UISkillInfo>();
	List<UISkillInfo> listSkillInfoRight = new List<UISkillInfo>();
	

	public static BattlePanel OpenPanel(MapScaleType battleType = MapScaleType.Dungeon, ePanelType backPanelType = ePanelType.UnknownPanel)
	{
		// The statics are set before ShowPanel because Awake branches on battleType. The return
		// panel is hidden here and ClosePanel shows it again.
		BattlePanel.battleType = battleType;
		BattlePanel.backPanelType = backPanelType;
		UIManager.Instance.SetPanelActive(backPanelType, false);
		return UIManager.Instance.ShowPanel(ePanelType.BattlePanel) as BattlePanel;
	}
	
	void Awake()
	{
		txtExp.text = string.Empty;
		
		// Without a player, neither role panel is built and leftRp and rightRp stay null.
		// InitRolesSkills, InitRoles, SetHp and AddFriendToFormation check for this, but the other
		// methods that use those panels do not.
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		
		// true builds the left (player) panel; the false call below builds the right one. Both are
		// reset to local origin and unit scale under their anchor nodes.
		GameObject child = RolesPanel.New(RolesPanelPosType.Battle, true);
		child.transform.parent = leftNode;
		child.transform.localPosition = Vector3.zero;
		child.transform.localScale = Vector3.one;
		leftRp = child.GetComponent<RolesPanel>();
		
		// The main-role avatar is the point that dropped loot flies to in ShowDropThing.
		head = leftRp.tsfRoleMain.gameObject;
		leftRp.SetAllClickEvent(OnClickUIRoleAvatar);
		leftRp.SetAddRoleClickEvent(OnColick_AidPetUIRoleAvatar);
		
		GameObject child2 = RolesPanel.New(RolesPanelPosType.Battle, false);
		child2.transform.parent = rightNode;
		child2.transform.localPosition = Vector3.zero;
		child2.transform.localScale = Vector3.one;
		rightRp = child2.GetComponent<RolesPanel>();

		// While the preloading panel reports it is still loading, the battle panel stays inactive.
		PreloadingPanel preloadingPanel = UIManager.Instance.GetPanel(ePanelType.PreloadingPanel) as PreloadingPanel;
		if (preloadingPanel != null && preloadingPanel.loading)
		{
			this.gameObject.SetActive(false);
		}

		curRole = Account.instance.mPlayer.getMainRole();
		Auto.onClick = Auto_Click;
		for (int i = 0; i < mainSkills.Length; i++)
		{
			mainSkills[i].handler = ItemSkillClicked;
		}
		
		// Asks DungeonManager.PlayerAutoFight(true) as soon as the panel wakes. The button state
		// only follows later, through S2C_AutoBattle or the setAutoBattle calls below.
		C2S_AutoBattle(true);
		
		tsfBossHp.gameObject.SetActive(false);
		
		// Arena battles are always automatic. The formation button, potions and home button are
		// hidden, the battle timer is shown, and the right panel is shown for the opponent.
		if (battleType == MapScaleType.Arena)
		{
			// 竞技场
			changeFormationBtn.SetActive(false);
			SetIsBattle(true, 0);
			// Moves the message icon's grandparent down 100 units. Each of these branches applies
			// the shift once per Awake.
			MessageIcon.gameObject.transform.parent.parent.localPosition += new Vector3(0, -100, 0);
			MedicineBar.SetActive(false);
			HomeButton.SetActive(false);
			setAutoBattle(true);
			ShowTime.gameObject.SetActive(true);
			rightRp.gameObject.SetActive(true);
			Util.HideGameObject(leftRp.difficulty.gameObject);
			Util.HideGameObject(rightRp.difficulty.gameObject);
		}
		else if (battleType == MapScaleType.WorldBoss || battleType == MapScaleType.CashCow || battleType == MapScaleType.Snowman)
		{
			// 世界BOSS战斗
			changeFormationBtn.SetActive(false);
			SetIsBattle(true, 0);
			MessageIcon.gameObject.transform.parent.parent.localPosition += new Vector3(0, -100, 0);
			MedicineBar.SetActive(false);
			HomeButton.SetActive(false);
			setAutoBattle(true);
			ShowTime.gameObject.SetActive(true);
			// World boss, cash cow and snowman battles share the arena setup, but the right panel
			// is hidden because no opposing roster is shown.
			rightRp.gameObject.SetActive(false);
			Util.HideGameObject(leftRp.difficulty.gameObject);
			Util.HideGameObject(rightRp.difficulty.gameObject);
		}

		// Boss battles only lose the formation button; every other widget keeps its default.
		if (battleType == MapScaleType.Boss)
		{
			changeFormationBtn.SetActive(false);
		}

		// Guild-style adventure battles are forced to auto. The left difficulty label shows the
		// dungeon's name, or a fixed text id when no dungeon matches prepareMapId; the trailing
		// spaces pad the label.
		if (battleType == MapScaleType.SocietyAdventure)
		{
			changeFormationBtn.SetActive(false);
			setAutoBattle(true);

			SocietyDungeon dungeon = LevelManager.Instance.getSocietyDungeonById(SceneManager.instance.prepareMapId);
			string diff = Language.Lang(1570487);
			if (dungeon != null) diff = Language.Lang(dungeon.nameId);
			leftRp.SetDifficultyName(diff + "    ");
		}

		// Society battles show both rosters but hide the right difficulty label, and they shift
		// the message icon like the arena branch.
		if (battleType == MapScaleType.SocietyBattle)
		{
			changeFormationBtn.SetActive(false);
			setAutoBattle(true);

			MessageIcon.transform.parent.parent.localPosition += new Vector3(0, -100, 0);
			MedicineBar.SetActive(false);

			leftRp.SetDifficultyName(Language.Lang(1000000515) + "    ");
			rightRp.gameObject.SetActive(true);
			Util.HideGameObject(rightRp.difficulty.gameObject);
		}
	}

	void Start()
	{
		// Start runs after Awake, so the potion slots are filled after the role panels exist. The
		// three formation effects are templates that are cloned when played, so the originals stay
		// hidden.
		InitBattleDrug();
		
		SetExperience();
		changeFormationeffect1.SetActive(false);
		changeFormationeffect2.SetActive(false);
		changeFormationeffect3.SetActive(false);
	}
	
	void Update()
	{
		// Only the cooldown phase ticks. For example, timeValue 3000 gives a 3 s total, and after
		// 1.5 s fillAmount is 0.5. At zero the time is clamped and the message cleared, so later
		// button clicks return early until the server sends a new timer.
		if (changeFormationMSG != null)
		{
			switch (changeFormationMSG.timeType)
			{
			case EDungeonChangeFormationTime.DCFTime_Cooldown: //冷却时间
				changeFormationCurTime -= Time.deltaTime;
				if (changeFormationCurTime <= 0.0f)
				{
					changeFormationCurTime = 0.0f;
					changeFormationMSG = null;
				}
				changeFormationCD.fillAmount = changeFormationCurTime / changeFormationTotalTime;
				break;
			case EDungeonChangeFormationTime.DCFTime_Operate: //操作时间
				break;
			}
		}
	}

	public override void OnClose()
	{
		// Resets the shared battle type so a later panel does not inherit it. backPanelType is
		// cleared in ClosePanel instead.
		battleType = MapScaleType.Unknow;
	}

	public void playchangeFormationeffect3()
	{
		// No effect while a result, end or partner-show panel is up. The clone goes under
		// mEffectFather, is kept in curEffect so stopchangeFormationeffect can hide it, and is
		// destroyed after 1.5 s.
		if(UIManager.Instance.hasPanel(ePanelType.BattleResultPanel)
		   || UIManager.Instance.hasPanel(ePanelType.BattleEndPanel)
		   || UIManager.Instance.hasPanel(ePanelType.PartnerShow))
			return;
		curEffect = Instantiate(changeFormationeffect3) as GameObject;
		if (curEffect != null)
		{
			curEffect.SetActive(true);
			curEffect.transform.parent = mEffectFather.transform;
			curEffect.transform.localPosition = new Vector3(0, 0, 0);
			curEffect.transform.localScale = Vector3.one;
			Destroy(curEffect, 1.5f);
		}
	}

	public void playchangeFormationeffect2()
	{
		// Same as playchangeFormationeffect3 but clones the second template; it is played when the
		// player confirms a formation change.
		if(UIManager.Instance.hasPanel(ePanelType.BattleResultPanel)
		   || UIManager.Instance.hasPanel(ePanelType.BattleEndPanel)
		   || UIManager.Instance.hasPanel(ePanelType.PartnerShow))
			return;
		curEffect = Instantiate(changeFormationeffect2) as GameObject;
		if (curEffect != null)
		{
			curEffect.SetActive(true);
			curEffect.transform.parent = mEffectFather.transform;
			curEffect.transform.localPosition = new Vector3(0, 0, 0);
			curEffect.transform.localScale = Vector3.one;
			Destroy(curEffect, 1.5f);
		}
	}

	public void playchangeFormationeffect()
	{
		// Clones the first template and keeps it for 5.5 s, longer than the other two effects.
		if(UIManager.Instance.hasPanel(ePanelType.BattleResultPanel)
		   || UIManager.Instance.hasPanel(ePanelType.BattleEndPanel)
		   || UIManager.Instance.hasPanel(ePanelType.PartnerShow))
			return;
		
		curEffect = Instantiate(changeFormationeffect1) as GameObject;
		if (curEffect != null)
		{
			curEffect.SetActive(true);
			curEffect.transform.parent = mEffectFather.transform;
			curEffect.transform.localPosition = new Vector3(0, 0, 0);
			curEffect.transform.localScale = Vector3.one;
			Destroy(curEffect, 5.5f);
		}
	}

	public void stopchangeFormationeffect()
	{
		// Only hides the last clone; the timed Destroy set when it was created still removes it.
		if (curEffect != null)
		{
			curEffect.SetActive(false);
		}
	}
	
	public void SetExperience()
	{
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		
		Role mainRole = Account.instance.mPlayer.getMainRole();
		if (mainRole == null)
		{
			return;
		}

		exp.gameObject.SetActive(true);
		
		// Bar width is (expBg.width - 6) * cur / max, clamped to the full width. For example,
		// expBg.width 206, cur 30 and max 120 give 200 * 0.25 = 50. At max level mMaxExperience is
		// -1, so the ratio goes negative and the bar is hidden below.
		int totalWidth = expBg.width - 6;
		int expWidth = (int)(totalWidth * (float)mainRole.mCurExperience / mainRole.mMaxExperience);
		if (expWidth > totalWidth)
		{
			expWidth = totalWidth;
		}
		exp.width = expWidth;
		if (expWidth <= 0)
		{
			exp.gameObject.SetActive(false);
		}
		
		string strNum = string.Empty;
		// -1 marks the maximum level, shown as fixed text instead of a cur/max count.
		if (mainRole.mMaxExperience == -1)
		{
			// 满级
			strNum = Language.Lang(1570457);
		}
		else
		{
			strNum = mainRole.mCurExperience + "/" + mainRole.mMaxExperience;
		}
		
		txtExp.text = strNum;
	}

	public void InitBattleDrug()
	{
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		Role role = Account.instance.mPlayer.getMainRole();
		// Slots below mUnlockMedicineCell are unlocked. For example, a value of 2 unlocks slots 0
		// and 1, and slot 2 shows its lock.
		int unlockNum = Account.instance.mPlayer.mUnlockMedicineCell;
		for (int i = 0; i < battleDrugs.Length; i++)
		{	
			if (i < unlockNum)
			{
				Equip equip = null;
				if (i == 0)
				{
					equip = role.GetEquip(eEquipWearPos.Medicine1);
				}
				else if (i == 1)
				{
					equip = role.GetEquip(eEquipWearPos.Medicine2);
				}
				else if (i == 2)
				{
					equip = role.GetEquip(eEquipWearPos.Medicine3);
				}
					
				// The click handler is cleared first so an unlocked but empty slot ignores clicks.
				// It is set again only when a potion is equipped.
				battleDrugs[i].GetComponent<UIEventListener>().onClick = null;
				if (equip != null)
				{
					battleDrugs[i].GetComponent<UIEventListener>().onClick = ItemDrugClicked;
					// The icon texture is loaded synchronously from the Texture/ folder by the
					// equip's asset name.
					battleDrugs[i].icon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + equip.m_AssetName) as Texture;
					battleDrugs[i].name.text = Language.Lang(equip.m_NameId);
					battleDrugs[i].SetCount(equip.m_OverlayNumber, equip.m_OverlayNumber_MAX);
					battleDrugs[i].equip = equip;
					// When this slot's cooldown ends, SkillCD calls ItemDrugCDEng with the equip
					// id.
					battleDrugs[i].GetComponent<SkillCD>().handler = ItemDrugCDEng;
					battleDrugs[i].item.SetActive(true);
				}
				else
				{
					battleDrugs[i].item.SetActive(false);
				}
				battleDrugs[i].itemLock.SetActive(false);
			}
			else
			{
				battleDrugs[i].item.SetActive(false);
				battleDrugs[i].itemLock.SetActive(true);
			}
		}
	}

	private void ItemDrugCDEng(int id)
	{
		// SkillCD end callback for potions, keyed by equip m_Id. Every slot holding that id is
		// released and highlighted, so duplicate potions end their cooldown together.
		for (int i = 0; i < battleDrugs.Length; i++)
		{
			if (battleDrugs[i] != null
				&& battleDrugs[i].equip != null
				&& battleDrugs[i].equip.m_Id == id)
			{
				battleDrugs[i].CDing = false;
				battleDrugs[i].RunHighlight();
			}
		}
	}
	
	public void InitRolesSkills(List<Role> roleList, bool isLeft = true)
	{
		RolesPanel rp;
		if (isLeft)
		{
			rp = leftRp;
		}
		else
		{
			rp = rightRp;
		}
		
		if (rp == null)
		{
			return;
		}
		
		// Main roles are moved to the front and the others keep their order. Only index 0 is
		// treated as the main role, so if the list has no main role the first non-null role takes
		// that place. On the right side the role at index 0 gets no skill loading at all.
		List<Role> temp = new List<Role>();
		for (int i = 0; i < roleList.Count; ++i)
		{
			Role role = roleList[i];
			if (role == null)
			{
				continue;
			}
			
			if (role.mRoleTye == ERoleType.ERT_MainRole)
			{
				// With several main roles, each one is inserted at 0, so the last one ends up
				// first.
				temp.Insert(0, role);
			}
			else
			{
				temp.Add(role);
			}
		}
		
		for (int i = 0; i < temp.Count; ++i)
		{
			Role role = temp[i];
			if (i == 0)
			{
				// 人物技能
				if (isLeft)
				{
					InitMainRoleSkills(role);
				}
			}
			else
			{
				// 宠物技能
				rp.LoadRoleSkill(role);
			}
		}
	}
	
	public void InitRoles(List<int> listRoleIdx)
	{
		if (leftRp != null)
		{
			// The aid role is passed along so the left panel can show the helper slot.
			leftRp.InitRoles(listRoleIdx, DungeonManager.instance.AidRole);
			
			// Skills are only loaded for dungeon and endless battles, from the player's actors in
			// the scene; null lookups are skipped in InitRolesSkills.
			if (battleType == MapScaleType.Dungeon || battleType == MapScaleType.Infinite)
			{
				List<Role> roleList = new List<Role>();
				for (int i = 0; i < SceneController.instance.myActors.Count; ++i)
				{
					roleList.Add(Account.instance.mPlayer.getRoleByIdx(SceneController.instance.myActors[i]));
				}
				
				InitRolesSkills(roleList, true);
			}
		}
	}
	
	public void RunSkill(int roleIdx, int skillId)
	{
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		
		Role role = null;
		// Which manager owns a role depends on battleType, and each lookup only covers its own
		// kind of battle. The actor for roleIdx must exist, because .actor is read without a
		// check.
		if (SceneController.instance.GetActor(roleIdx).actor.isLeft)
		{
			if (battleType == MapScaleType.Arena || battleType == MapScaleType.WorldBoss || battleType == MapScaleType.CashCow || battleType == MapScaleType.Snowman)
			{
				role = BattalManager.instance.getRoleById(roleIdx, true);
			}
			else if (battleType == MapScaleType.Boss)
			{
				role = TeamManager.Instance.getRoleByIndex(roleIdx);
			}
			else if (battleType == MapScaleType.SocietyAdventure)
			{
				role = SocietyManager.Instance.getRoleByIdx(roleIdx);
			}
			else if (battleType == MapScaleType.SocietyBattle)
			{
				role = SocietyBattleManager.Instance.getRoleById(roleIdx, true);
			}
			else
			{
				role = Account.instance.mPlayer.getRoleByIdx(roleIdx);
			}
			
			// On the left side, a role no manager knows is taken as the aid pet. Its skill goes to
			// the left panel, but only if an aid role exists.
			if (role == null)
			{
				role = DungeonManager.instance.AidRole;
				if (role == null)
				{
					return;
				}
				
				// pet skill
				leftRp.RunSkill(roleIdx, skillId);
				PushSkillInfo( SkillManager.Instance.GetSkill(skillId),true);
			}
			else
			{
				// Only the role whose skills fill the bar updates the main skill slots; other
				// left-side roles animate in the left panel.
				if (firstRoleIndex == role.mIndex)
				{
					Skill skill = SkillManager.Instance.GetSkill(skillId);
					if (skill == null)
					{
						return;
					}
					
					// set skill
					for (int i = 0; i < mainSkills.Length; i++)
					{
						// Normal and passive skills never start a cooldown on the bar: the check
						// is on the cast skill, so such a cast skips every slot.
						if (mainSkills[i].Skill == null
							|| skill.type == SkillType.Normal
							|| skill.type == SkillType.Passive)
						{
							continue;
						}

						// The cast slot starts its own coolTime cooldown and drops its ready glow.
						if (mainSkills[i].Skill.id == skillId)
						{
							mainSkills[i].CDing = true;
							mainSkills[i].GetComponent<SkillCD>().RunCD(mainSkills[i].Skill.id, mainSkills[i].Skill.coolTime);

							PushSkillInfo( SkillManager.Instance.GetSkill(skillId),true);

							mainSkillPrepareEffect[i].gameObject.SetActive(false);
						}
						else
						{
							// Every other slot that is neither cooling down nor preparing a cast
							// gets the shared global cooldown, so the whole bar greys out briefly
							// after each cast.
							if (!mainSkills[i].CDing)
							{
								SkillCD skillCd = mainSkills[i].GetComponent<SkillCD>();
								if (!skillCd.GetIsPrepare())
								{
									// 设置默认公共cd
									skillCd.RunCD(mainSkills[i].Skill.id, SkillManager.Instance.GlobalCoolTime);
									
									mainSkillPrepareEffect[i].gameObject.SetActive(false);
								}
							}
						}
					}

					// count is incremented once per main-role cast that passes the null-skill
					// check.
					count++;
				}
				else
				{
					leftRp.RunSkill(roleIdx, skillId);
					PushSkillInfo( SkillManager.Instance.GetSkill(skillId),true);
				}
			}
		}
		else
		{
			if (battleType == MapScaleType.Arena || battleType == MapScaleType.WorldBoss || battleType == MapScaleType.CashCow || battleType == MapScaleType.Snowman)
			{
				role = BattalManager.instance.getRoleById(roleIdx, false);
			}
			else if (battleType == MapScaleType.SocietyBattle)
			{
				role = SocietyBattleManager.Instance.getRoleById(roleIdx, false);
			}
			if (role != null)
			{
				rightRp.RunSkill(roleIdx, skillId);
			}
			// On the right side only arena-type and society battles resolve a role, so in other
			// modes the right panel is not animated.
			PushSkillInfo( SkillManager.Instance.GetSkill(skillId),false);
		}
	}
	
	// 设置技能CD
	public void ResetSkill(List<int> skills)
	{
		// Every slot whose skill id appears in skills has its cooldown ended. Duplicate ids in the
		// list just call EndCD again.
		for (int j = 0; j < mainSkills.Length; j++)
		{
			for (int k = 0; k < skills.Count; k++)
			{
				if (mainSkills[j].Skill != null
					&& mainSkills[j].Skill.id == skills[k])
				{
					mainSkills[j].CDing = false;
					mainSkills[j].GetComponent<SkillCD>().EndCD();
				}
			}
		}
	}

	public void EndAllSkillCD()
	{
		// Clears cooldowns on both role panels and on all three main slots, including empty ones.
		leftRp.EndAllSkillCD();
		rightRp.EndAllSkillCD();
		
		for (int j = 0; j < mainSkills.Length; j++)
		{
			mainSkills[j].CDing = false;
			mainSkills[j].GetComponent<SkillCD>().EndCD();
		}
	}
	
	public void StopAllSkillEffect()
	{
		// Hides every skill, ready and potion effect object, with no checks on battle type or slot
		// contents.
		for (int i = 0; i != mainSkillEffect.Length; i++)
		{
			mainSkillEffect[i].SetActive(false);
		}
		for (int i = 0; i != mainSkillPrepareEffect.Length; i++)
		{
			mainSkillPrepareEffect[i].SetActive(false);
		}
		for (int i = 0; i != battleDrugEffect.Length; i++)
		{
			battleDrugEffect[i].SetActive(false);
		}
	}
	
	// 设置血量
	public void SetHp(int roleIdx, float hpValue, float hpMax)
	{
		// Routes the update by the actor's side; the actor for roleIdx must exist in
		// SceneController.
		if (SceneController.instance.GetActor(roleIdx).actor.isLeft)
		{
			if (leftRp != null)
			{
				leftRp.SetHp(roleIdx, hpValue, hpMax);
			}
		}
		else
		{
			if (rightRp != null)
			{
				rightRp.SetHp(roleIdx, hpValue, hpMax);
			}
		}
	}
	
	public void Message_Click()
	{
		// Shows the current test value, then lowers it: 80/100, then 60/100 and so on. After four
		// calls it reaches 0 and the bar hides, and later calls go negative.
		SetBossHp(hp, 100);
		hp -= 20;
	}
	
	public void OnPressedButtonForshelter()
	{
		ClickBehaviour.BtnShelter = false;
	}
	
	private void C2S_AutoBattle(bool isGet)
	{
		// isGet is passed straight to DungeonManager.PlayerAutoFight; the button state only
		// changes when the reply comes back through S2C_AutoBattle.
		DungeonManager.instance.PlayerAutoFight(isGet);
	}

	public void Auto_Click(GameObject go)
	{
		// Checks run in order: the function must be unlocked, then the tutorial step must allow
		// the button. Each failure shows its message and stops.
		if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_AutoBattle))
		{
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_AutoBattle).nameId)), MsgBox.Null);
			return;
		}
		
		if (!InitGame.instance.CheckStep((int)EStepType.LeftBtn, (int)MainBtnTeams.AutoBattle))
		{
			MsgPopPanel.PopMsg(Language.Lang(1570821), 1f, true);
			return;
		}
		
		// Battle types that force auto only explain that auto cannot be changed.
		if (battleType == MapScaleType.Arena)
		{
			MsgPopPanel.PopMsg(Language.Lang(1570420), 1, true);
		}
		else if (battleType == MapScaleType.WorldBoss)
		{
			MsgPopPanel.PopMsg(Language.Lang(1000000428), 1, true);
		}
		else if (battleType == MapScaleType.CashCow)
		{
			MsgPopPanel.PopMsg(Language.Lang(1000000938), 1, true);
		}
		else if (battleType == MapScaleType.Snowman)
		{
			MsgPopPanel.PopMsg(Language.Lang(1000001052), 1, true);
		}
		else if (battleType == MapScaleType.SocietyAdventure)
		{
			MsgPopPanel.PopMsg(Language.Lang(1570652), 1, true);
		}
		else if (battleType == MapScaleType.SocietyBattle)
		{
			MsgPopPanel.PopMsg(Language.Lang(1570652), 1, true);
		}
		else
		{
			// 判断VIP等级是否可以开启自动战斗
			VipData vipData = VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel);
			// In other battles, VIP data for the player's level decides whether
			// PlayerAutoFight(false) is sent or a message names the lowest VIP level that allows
			// auto fight.
			if (vipData.open_AutoFight)
			{
				C2S_AutoBattle(false);
			}
			else
			{
				MsgManager.Instance.ShowPopMsg(1570884, VipConfig.Instance.GetVipData_MinOpenAutoFight().level);
			}
		}
	}

	void setAutoBattle(bool result)
	{
		UIBtnPressed btnPressed = Auto.GetComponent<UIBtnPressed>();
		// The Mask child on the Auto button is shown while auto is off.
		btnPressed.transform.Find("Mask").gameObject.SetActive(!result);
		IsAuto = result;
	}
	
	public void S2C_AutoBattle(bool result)
	{
		// Replies are ignored in battle types that Awake already forced to auto, so the button
		// stays on.
		if (battleType != MapScaleType.Arena
			&& battleType != MapScaleType.WorldBoss 
			&& battleType != MapScaleType.CashCow
			&& battleType != MapScaleType.Snowman
			&& battleType != MapScaleType.SocietyAdventure
			&& battleType != MapScaleType.SocietyBattle)
		{
			setAutoBattle(result);
		}
	}
	
	public void ClosePanel()
	{
		// Closes the battle panel first, then reopens the stored return panel. Arena also needs
		// ArenaPanel.OpenPanel, and the static is reset so a later battle without a return panel
		// does not reuse it.
		UIManager.Instance.ClosePanel(ePanelType.BattlePanel);

		// 重新打开之前的界面
		UIManager.Instance.ShowPanel(backPanelType);
		if (backPanelType == ePanelType.ArenaPanel)
		{
			ArenaPanel.OpenPanel();
		}

		backPanelType = ePanelType.UnknownPanel;
	}
	
	public void ShowHomeButton()
	{
		HomeButton.SetActive(true);
	}

	public void Home_Click()
	{
		// Each battle type leaves differently: dungeon, boss and endless battles ask for
		// confirmation, while the boss-event and arena types finish through their own managers
		// straight away.
		if (battleType == MapScaleType.Dungeon)
		{
			MsgBox.Show(1570217, MsgBox.Null, ConfirmLeave);
		}
		else if (battleType == MapScaleType.WorldBoss)
		{
			WorldBossManager.instance.OnBattleFinish();
		}
		else if (battleType == MapScaleType.CashCow)
		{
			CashCowManager.instance.OnBattleFinish();
		}
		else if (battleType == MapScaleType.Snowman)
		{
			SnowmanManager.instance.OnBattleQuickFinish();
		}
		else if (battleType == MapScaleType.Arena)
		{
			BattalManager.instance.finishBattle();
		}
		else if (battleType == MapScaleType.Boss)
		{
			MsgBox.Show(1570218, MsgBox.Null, ConfirmLeaveBoss);
		}
		else if (battleType == MapScaleType.Infinite)
		{
			MsgBox.Show(Language.Lang(1570097), MsgBox.Null, ConfirmLeave);
		}
		else if (battleType == MapScaleType.SocietyAdventure)
		{
			// With more than two room members, leaving is refused with a message.
			if (SocietyAdventurePanel.RoomInfo.members.Count > 2)
			{
				MsgPopPanel.PopMsg(Language.Lang(1570653), 1f, true);
			}
			else
			{
				MsgBox.Show(1570217, MsgBox.Null, ConfirmLeave);
			}
		}
		else if (battleType == MapScaleType.SocietyBattle)
		{
			// The confirm callback is created on first use and cached in the static pb, so later
			// clicks reuse the same delegate.
			MsgBox.Show(Language.Lang(1000000367), MsgBox.Null, pb ?? (pb = delegate(string param) {
				SocietyBattleManager.Instance.cancel();
			}));
		}
	}
	static OneParamCallback<string> pb;

	private void ConfirmLeave(string result = "")
	{
		// isQuit is set after the dungeon is cancelled and any plot is closed.
		DungeonManager.instance.CancelDungeon();
		Debug.LogWarning("离开副本");

		PlotManager.Instance.ClosePlot();
		
		isQuit = true;
	}
	
	private void ConfirmLeaveBoss(string result)
	{
		LeaveBoss();
	}
	
	public void LeaveBoss()
	{
		DungeonManager.instance.CancelDungeon();

		PlotManager.Instance.ClosePlot();
	}
	
	public void SetIsBattle(bool bBattle, float delayTime = 0)
	{
		// _isBattle gates skill clicks in ItemSkillClicked. Both bars tween with the same delay:
		// forward when entering battle, back when leaving. The IsBattle setter always uses delay
		// 0.
		_isBattle = bBattle;
		
		if (_isBattle)
		{
			MainSkillsBar.GetComponent<TweenPosition>().delay = delayTime;
			MainSkillsBar.GetComponent<TweenPosition>().Play(true);

			MedicineBar.GetComponent<TweenPosition>().delay = delayTime;
			MedicineBar.GetComponent<TweenPosition>().Play(true);
		}
		else
		{
			MainSkillsBar.GetComponent<TweenPosition>().delay = delayTime;
			MainSkillsBar.GetComponent<TweenPosition>().Play(false);

			MedicineBar.GetComponent<TweenPosition>().delay = delayTime;
			MedicineBar.GetComponent<TweenPosition>().Play(false);
		}
	}

	public bool IsBattle
	{
		get { return _isBattle;}
		set { SetIsBattle(value); }
	}

	private bool _isBattle;
	public int selectRoleIndex = 0;
	
	void InitMainRoleSkills(Role role)
	{
		// Records which role owns the bar, which RunSkill relies on. Slot i shows either active
		// skill i or final skill i.
		firstRoleIndex = role.mIndex;
		for (int i = 0; i < role.GetSkillCount(SkillType.Active); i++)
		{
			Skill skill = role.GetSkill(SkillType.Active, i);
			Skill skillFinal = role.GetSkill(SkillType.Final, i);
			
			if (skill != null)
			{
				// 技能未学习
				if (!skill.isLearned)
				{
					// Unlearned skills with no upgrade data are skipped and their slot is left as
					// it was.
					SkillAdd skillAdd = SkillManager.Instance.GetSkillAdd(skill.id);
					if (skillAdd == null)
					{
						continue;
					}
					// If the role's level already meets the unlock level, the small lock is
					// hidden; otherwise the slot shows the required level, for example "Lv.20".
					if (skillAdd.limitRoleLevel <= role.mLevel)
					{
						// 等级未达到限制，显示小锁，达到则不显示
						mainSkills[i].iconLock.SetActive(false);
					}
					else
					{
						// 显示限制等级
						mainSkills[i].limitLv.text = "Lv." + SkillManager.Instance.GetSkillAdd(skill.id).limitRoleLevel;
					}
				}
				// 技能已学习,但没有满级
				else
				{
					if (skill.isLearned)
					{
						// The active skill stays in the slot unless it is at max level and its
						// final skill is learned. For example, level 3 of 5 shows the active
						// skill, and level 5 of 5 with a learned final skill falls through to the
						// final skill.
						if (skill.level != skill.levelMax
							|| (skill.level == skill.levelMax && (skillFinal == null || (skillFinal != null && !skillFinal.isLearned))))
						{
							mainSkills[i].Init(skill);
							SkillCD cd = mainSkills[i].GetComponent<SkillCD>();
							cd.handler = CDEnd;
							continue;
						}
					}
					if (skillFinal != null && skillFinal.isLearned)
					{
						mainSkills[i].Init(skillFinal);
						SkillCD cd = mainSkills[i].GetComponent<SkillCD>();
						cd.handler = CDEnd;
					}
				}
			}
		}
	}

	private void CDEnd(int skillId)
	{
		for (int i = 0; i < mainSkills.Length; i++)
		{
			// SkillCD end callback for the main bar. Every slot holding skillId leaves cooldown
			// and is highlighted.
			if (mainSkills[i].Skill != null
			    && mainSkills[i].Skill.id == skillId)
			{
				mainSkills[i].CDing = false;
				mainSkills[i].RunHighlight();
			}
		}
	}
	
	//点击技能图片上的回调
	public void ItemSkillClicked(UIMainRoleSkill mrs)
	{
		Actor a;
		// Clicks do nothing outside battle or on an empty slot. Forced-auto types explain that
		// skills cannot be cast, and society battles ignore the click silently.
		if (IsBattle && mrs.Skill != null)
		{
			if (battleType == MapScaleType.Arena)
			{
				MsgPopPanel.PopMsg(Language.Lang(1570219), 1, true);
			}
			else if (battleType == MapScaleType.WorldBoss)
			{
				MsgPopPanel.PopMsg(Language.Lang(1000000429), 1, true);
			}
			else if (battleType == MapScaleType.CashCow)
			{
				MsgPopPanel.PopMsg(Language.Lang(1000000939), 1, true);
			}
			else if (battleType == MapScaleType.Snowman)
			{
				MsgPopPanel.PopMsg(Language.Lang(1000001053), 1, true);
			}
			else if (battleType == MapScaleType.SocietyBattle)
			{
			}
			else
			{
				if (IsAuto == false)
				{	
					// 手动战斗
					if (mrs.CDing == false)
					{
						// a is checked for null before use, as in the auto branch below.
						a = SceneController.instance.GetActor(curRole.mIndex);
						if (a != null && a.myActorVo.dead)
						{
							MsgPopPanel.PopMsg(Language.Lang(1571026), 1, true);
							return;
						}
						
						if ((a != null) && (a.actor.mp < mrs.Skill.needThreshold))
						{
							// Not enough mana: the message id is offset by the role's job value.
							MsgManager.Instance.ShowPopMsg(1520000 + (int)curRole.mJob);
							return;
						}
						
						//发出请求
						DungeonManager.instance.PlayerUseSkill(mrs.Skill.id);

						//开始读条
						bool result = mrs.GetComponent<SkillCD>().PrepareCD();
						if (!result)
						{
							return;
						}
						
						for (int i = 0; i < mainSkills.Length; i++)
						{
							if (mainSkills[i] != null
								&& mainSkills[i].Skill != null
								&& mrs.Skill.id == mainSkills[i].Skill.id)
							{
								// Turning the effect off and on again restarts its enable-time
								// behaviour even if it was already showing.
								mainSkillEffect[i].gameObject.SetActive(false);
								mainSkillEffect[i].gameObject.SetActive(true);
							}
						}
					}
					else
					{
						MsgManager.Instance.ShowPopMsg(1570395);
					}
				}
				else if (mrs.CDing == false)
				{
					// In auto mode no request is sent; the click only reports death or low mana.
					a = SceneController.instance.GetActor(curRole.mIndex);
					if (a != null)
					{
						if (a.myActorVo.dead)
						{
							MsgPopPanel.PopMsg(Language.Lang(1571026), 1, true);
							return;
						}
						
						if ((a != null) && (a.actor.mp < mrs.Skill.needThreshold))
						{
							MsgManager.Instance.ShowPopMsg(1520000 + (int)curRole.mJob);
							return;
						}
					}
				}
			}
		}
	}

	public void S2C_PlayerUseSkill(s2c_player_use_skill msg)
	{
		// A refusal shows a message, but the loop below still runs.
		if (!msg.CanUse)
		{
			MsgManager.Instance.ShowPopMsg(1520017);
		}
		
		// Slots in cooldown are left alone. The slot matching the server's skill restarts its
		// ready glow, and every other idle slot has its prepare state cancelled and its glow
		// hidden.
		for (int i = 0; i < mainSkills.Length; i++)
		{
			if (mainSkills[i].Skill != null
				&& !mainSkills[i].CDing)
			{
				if (mainSkills[i].Skill.id == msg.SkillID)
				{
					mainSkillPrepareEffect[i].gameObject.SetActive(false);
					mainSkillPrepareEffect[i].gameObject.SetActive(true);
				}
				else
				{
					// cancel '准备'
					mainSkills[i].GetComponent<SkillCD>().CancelPrepareCD();
					
					mainSkillPrepareEffect[i].gameObject.SetActive(false);
				}
			}
		}
	}
	
	public void ItemDrugClicked(GameObject go)
	{
		UIBattleDrug drugs = go.GetComponent<UIBattleDrug>();
		Equip equip = drugs.equip;
		// Clicks on an empty, hidden or cooling slot are ignored.
		if (equip == null
			|| drugs.CDing
			|| !drugs.item.activeSelf)
		{
			return;
		}
		
		C2S_UseMedicine_Battle c2sM = new C2S_UseMedicine_Battle();
		c2sM.room = RoomType.RoomType_Equip;
		// The wear position maps to the wire enum; any other position falls back to Medicine1.
		EquipPos ep = EquipPos.EP_Medicine1;
		if (equip.m_CurWearPos == eEquipWearPos.Medicine1)
		{
			ep = EquipPos.EP_Medicine1;
		}
		else if (equip.m_CurWearPos == eEquipWearPos.Medicine2)
		{
			ep = EquipPos.EP_Medicine2;
		}
		else if (equip.m_CurWearPos == eEquipWearPos.Medicine3)
		{
			ep = EquipPos.EP_Medicine3;
		}
		c2sM.pos = (int)ep;
		c2sM.GlobalId = equip.m_GlobalId;
		UnityNetWork.instance.SendRPC(c2sM);
		
		//开始读条
		bool result = drugs.GetComponent<SkillCD>().PrepareCD();
		if (!result)
		{
			return;
		}
		
		battleDrugEffect[drugs.goIndex].SetActive(false);
		battleDrugEffect[drugs.goIndex].SetActive(true);
	}
	
	public void S2C_ItemCD(S2C_ItemCD item)
	{
		for (int i = 0; i < battleDrugs.Length; i++)
		{
			if (battleDrugs[i] != null
				&& battleDrugs[i].equip != null)
			{
				SkillCD skillCd = battleDrugs[i].GetComponent<SkillCD>();
				float time = 0f;
				// item_id -1 applies cd_time in milliseconds to every equipped slot, except a slot
				// whose remaining cooldown, scaled to milliseconds, is longer. For example,
				// cd_time 2000 skips a slot with 3.5 s left and restarts one with 1 s left at 2 s.
				if (item.item_id == -1)
				{
					time = item.cd_time * 1f;
					if (battleDrugs[i].CDing)
					{
						float currCd = skillCd.GetCurCDTime() * 1000;
						if (currCd > time)
						{
							continue;
						}
					}
				}
				else if (item.item_id != -1 && battleDrugs[i].equip.m_Id == item.item_id)
				{
					time = item.cd_time * 1f;
				}
				
				if (time == 0f)
				{
					continue;
				}
				
				battleDrugs[i].CDing = true;
				// Converted back to seconds for SkillCD.
				skillCd.RunCD(battleDrugs[i].equip.m_Id, time / 1000f);
			}
		}
	}
	
	public void S2C_UseMedicine_Battle(int id)
	{
		for (int i = 0; i < battleDrugs.Length; i++)
		{
			// Matched by global id, not by equip m_Id as the cooldown callbacks are; this only
			// cancels the prepare bar.
			if (battleDrugs[i] != null
				&& battleDrugs[i].equip != null
				&& battleDrugs[i].equip.m_GlobalId == id)
			{
				battleDrugs[i].GetComponent<SkillCD>().CancelPrepareCD();
			}
		}
	}
	
	// 添加好友
	public void AddFriendToFormation(S2C_AddFriendToFormation msg)
	{
		// A failed add or a missing left panel leaves the helper slot unchanged.
		if (!msg.isOk 
		    || leftRp == null)
		{
			// 添加失败
			return;
		}
		
		// 添加成功
		leftRp.UpdateAidRoleInfo(msg.roleIdx, msg.coolDownTime, msg.assistTime);
	}
	
	public static void ShowBloodFont(FightFontVo vo, GameObject parent)
	{
		// Each number gets a fresh object under parent, and FightFontItem renders vo.
		GameObject go = Util.getFightFont();
		go.transform.parent = parent.transform;
		go.transform.localScale = Vector3.one;
		FightFontItem item = go.AddComponent<FightFontItem>();
		item.data = vo;
	}
	
	public void ShowDropItem(Vector3 postition, float offsetX, int id, float delay = 0)
	{
		// id selects the item data and is also stored as the icon's m_globalId. Unknown ids show
		// nothing.
		ItemBase item = ItemFactory.Instance.GetItemData(id);
		if (item == null)
		{
			return;
		}
		GameObject itemgo = BagPanel.GetItemAssets(eUIItemType.Item);
		itemgo.name = "item";
		UIItem uii = itemgo.GetComponent<UIItem>();
		uii.m_globalId = id;
		uii.Init(item, Account.instance.mPlayer.getMainRole(), true);
		// The icon is stripped to its picture: no labels, mask, collider or dragging.
		uii.mask.gameObject.SetActive(false);
		uii.textCount.gameObject.SetActive(false);
		uii.textLevel.gameObject.SetActive(false);
		uii.textName.gameObject.SetActive(false);
		uii.GetComponent<BoxCollider>().enabled = false;
		uii.GetComponent<UIDragObject>().enabled = false;
		itemgo.AddComponent<UIWidget>();
		// Background tint follows quality; qualities not listed keep the prefab's color.
		switch (item.m_Quality)
		{
		case eQuality.C:
			uii.bg.color = new Color(1f, 1f, 1f);
			break;
		case eQuality.B:
			uii.bg.color = new Color(36f / 255f, 210f / 255f, 93f / 255f);
			break;
		case eQuality.A:
			uii.bg.color = new Color(26f / 255f, 145f / 255f, 1f);
			break;
		case eQuality.S:
			uii.bg.color = new Color(158f / 255f, 55f / 255f, 1f);
			break;
		case eQuality.SS:
			uii.bg.color = new Color(1f, 149f / 255f, 35f / 255f);
			break;
		case eQuality.SSS:
			uii.bg.color = new Color(211f / 255f, 31f / 255f, 12f / 255f);
			break;
		}
		
		GameObject effect = Instantiate(ResourceManager.Instance.LoadSync("Effects/Effect_UI_009", "Effect")) as GameObject;
		effect.transform.parent = itemgo.transform;
		
		// Materials fly at 0.7 scale and all other item types at full size.
		ShowDropThing(itemgo, postition, ((item.m_ItemType != eItemType.Material) ? Vector3.one : new Vector3(0.7f, 0.7f, 0.7f)), offsetX, delay);
	}
	
	public void ShowDropGold(Vector3 position, float offsetX, float delay = 0)
	{
		// Gold, gem, stamina and ticket drops share the Money prefab; only the sprite name
		// differs.
		GameObject go = UIManager.Instance.LoadSync(ePanelAttribution.BattleUI, "NewUI/BattleUI/ElementsForUI/", "Money") as GameObject;
		go.name = "Gold";

		GameObject effect = Instantiate(ResourceManager.Instance.LoadSync("Effects/Effect_UI_009", "Effect")) as GameObject;
		effect.transform.parent = go.transform;

		ShowDropThing(go, position, Vector3.one, offsetX, delay);
	}

	public void ShowDropGem(Vector3 position, float offsetX, float delay = 0)
	{
		GameObject go = UIManager.Instance.LoadSync(ePanelAttribution.BattleUI, "NewUI/BattleUI/ElementsForUI/", "Money") as GameObject;
		go.name = "Gem";
		UISprite sprite = go.GetComponent<UISprite>();
		sprite.spriteName = "UI_common_free_ruby_icon";
		sprite.MakePixelPerfect();
		
		GameObject effect = Instantiate(ResourceManager.Instance.LoadSync("Effects/Effect_UI_009", "Effect")) as GameObject;
		effect.transform.parent = go.transform;
		
		ShowDropThing(go, position, Vector3.one, offsetX, delay);
	}

	public void ShowDropMobility(Vector3 position, float offsetX, float delay = 0)
	{
		GameObject go = UIManager.Instance.LoadSync(ePanelAttribution.BattleUI, "NewUI/BattleUI/ElementsForUI/", "Money") as GameObject;
		go.name = "Mobility";
		UISprite sprite = go.GetComponent<UISprite>();
		sprite.spriteName = "UI_common_free_Physical_icon";
		sprite.MakePixelPerfect();
		
		GameObject effect = Instantiate(ResourceManager.Instance.LoadSync("Effects/Effect_UI_009", "Effect")) as GameObject;
		effect.transform.parent = go.transform;
		
		ShowDropThing(go, position, Vector3.one, offsetX, delay);
	}
	
	public void ShowDropChallengeTicket(Vector3 position, float offsetX, float delay = 0)
	{
		GameObject go = UIManager.Instance.LoadSync(ePanelAttribution.BattleUI, "NewUI/BattleUI/ElementsForUI/", "Money") as GameObject;
		go.name = "ChallengeTicket";
		UISprite sprite = go.GetComponent<UISprite>();
		sprite.spriteName = "UI_common_free_ ticket_icon";
		sprite.MakePixelPerfect();
		
		GameObject effect = Instantiate(ResourceManager.Instance.LoadSync("Effects/Effect_UI_009", "Effect")) as GameObject;
		effect.transform.parent = go.transform;
		
		ShowDropThing(go, position, Vector3.one, offsetX, delay);
	}
	
	private void ShowDropThing(GameObject go, Vector3 postition, Vector3 scale, float offsetX, float delay = 0)
	{
		// The screen position becomes a world point through the UI camera, and the drop is placed
		// under this panel at local z -10.
		Vector3 pos = UIManager.Instance.uiCamera.ScreenToWorldPoint(postition);
		go.transform.parent = this.gameObject.transform;
		go.transform.position = pos;
		go.transform.localScale = scale;
		pos = go.transform.localPosition;
		pos.z = -10f;
		go.transform.localPosition = pos;
		
		List<Vector3> list = new List<Vector3>();
		pos = go.transform.position;
		list.Add(pos);
		// First flight: a bounce made of three steps whose heights sum to zero, so the drop lands
		// at its start height shifted by offsetX. For example, offsetX 0.4 moves +0.2 on the way
		// up and +0.2 on the way down, over 1.5 s.
		float x = pos.x + offsetX / 2f;
		pos.x = x;
		pos.y += 0.35f;
		list.Add(pos);
		x = pos.x + offsetX / 2f;
		pos.x = x;
		pos.y -= 0.2f;
		list.Add(pos);
		pos.y -= 0.15f;
		list.Add(pos);
		iTween.MoveTo(go, iTween.Hash(new object[] {
				"path",list.ToArray(),
				"time", 1.5f,
				"delay", delay,
				"easeType", "easeOutBounce",
				"looptype", "none"
			}));
		// Second flight starts 2 s after the first begins, from the landing point. It goes through
		// a midpoint 40% of the way from the head to the drop in x and halfway up to the head in
		// y, then ends at the head.
		list.Clear();
		list.Add(pos);
		Vector3 headPos = head.transform.position;
		x = headPos.x + ((pos.x - head.transform.position.x) * 0.4f);
		pos.x = x;
		pos.y += (head.transform.position.y - pos.y) / 2f;
		pos.z = go.transform.position.z;
		list.Add(pos);
		pos = head.transform.position;
		list.Add(pos);
		iTween.MoveTo(go, iTween.Hash(new object[] {
				"path",list.ToArray(),
				"time", 1.0f,
				"delay", 2.0f + delay,
				"easeType", "easeInOutSine",
				"looptype", "none",
				"oncomplete", "CreateDropEffect",
				"oncompletetarget", this.gameObject
			}));
		// Shrinks to 0.6 as it flies, fades from 3 s, and is destroyed at 3.5 s plus delay, when
		// the fade ends.
		TweenScale.Begin(go, 1.0f, new Vector3(0.6f, 0.6f, 1f)).delay = 2f + delay;
		TweenAlpha.Begin(go, 0.5f, 0f).delay = 3f + delay;
		Destroy(go, 3.5f + delay);
	}
	
	public void CreateDropEffect()
	{
		//创建获取物品的爆炸
		getItemEffect.SetActive(false);
		// Toggling the burst object off and on lets it play again even while it is already
		// showing.
		getItemEffect.SetActive(true);
		UIMusic.Instance.PlayUISound(eMusicType.BattleDropMusic);
	}
	
	public void PushSkillInfo(Skill skill, bool dir)
	{
	}
	
	private void FlyUp(List<UISkillInfo> listSkillInfo)
	{
		// At eight entries the oldest is removed. PopSkillInfo removes it from the list chosen by
		// its dir flag, so Count drops here only when that is this list.
		if (listSkillInfo.Count >= 8)
		{
			// 清理，只保留8条信息
			PopSkillInfo(listSkillInfo[0]);
		}

		for (int i = 0; i < listSkillInfo.Count; i++)
		{
			TweenAlpha ta = listSkillInfo[i].GetComponent<TweenAlpha>();
			// Entries stack upward by 35 units per place from the end. For example, with three
			// entries they move to 105, 70 and 35.
			TweenPosition.Begin(listSkillInfo[i].gameObject, 0.9f, new Vector3(0, (listSkillInfo.Count - i) * 35, 0));
			// Remaining fade time at the current alpha, minus one second but not below 0.5. For
			// example, from 1, to 0, duration 3 and value 0.5 give 1.5, then 0.5. The fade then
			// restarts from the current alpha down to 0.
			float val = (ta.value - ta.to) * ta.duration / (ta.from - ta.to);
			if (val >= 0.5f)
			{
				val--;
				if (val < 0.5f)
				{
					val = 0.5f;
				}
			}
			float from = ta.value;
			
			ta.ResetToBeginning();
			ta.duration = val;
			ta.from = from;
			ta.to = 0;
			ta.delay = 0f;
			ta.PlayForward();
		}
	}

	private void PopSkillInfo(UISkillInfo skillInfo)
	{
		if (skillInfo.dir)
		{	
			listSkillInfoLeft.Remove( skillInfo);
		}
		else
		{	
			listSkillInfoRight.Remove( skillInfo);
		}

		Destroy( skillInfo.gameObject);
	}

	public void SetBossHp(float value, float max)
	{
		// At zero health the front bar hides at once and the trailing bar hides 1.5 s later.
		if (value > 0)
		{
			hpValue.gameObject.SetActive(true);
			hpValueBg.gameObject.SetActive(true);
		}
		else
		{
			hpValue.gameObject.SetActive(false);
			MyTimer.SetTimeout(this.gameObject, 1.5f, Util.HideGameObject, hpValueBg.gameObject);
		}
		
		// The label shows the value truncated to a whole number.
		long valStr = (long)value;
		hpText.text = valStr.ToString();

		int hpValueLen = hpBg.width - 14;
		int oldHpValueWidth = hpValue.width;
		// Width is value * (hpBg.width - 14) / max. For example, hpBg.width 214, value 80 and max
		// 100 give 160.
		hpValue.width = (int)(value * hpValueLen / max);
		bool bHpReduce = false;
		if (oldHpValueWidth > hpValue.width)
		{
			bHpReduce = true;
		}
		// On damage the trailing bar shrinks from its old width to the new one over 1.5 s; on
		// healing it snaps to the new width.
		if (bHpReduce)
		{
			
			TweenWidth tWidth = hpValueBg.GetComponent<TweenWidth>();
			int oldWidth = hpValueBg.width;

			tWidth.ResetToBeginning();
			tWidth.duration = 1.5f;
			tWidth.from = oldWidth;
			tWidth.to = hpValue.width;
			tWidth.PlayForward();
		}
		else
		{
			hpValueBg.width = hpValue.width;
		}
	}
	
	public void ShowBossBuff(List<Buff> listBuff)
	{
		// The icons are rebuilt from scratch, ten per row at 40-unit spacing. For example, index
		// 13 is placed at (120, -40).
		MyTools.ClearItems(tsfBossBuff);
		for (int i = 0; i < listBuff.Count; i++)
		{
			GameObject item = UIBossBuff.New();
			item.transform.parent = tsfBossBuff;
			item.transform.localPosition = new Vector3(i % 10 * 40, i / 10 * -40, 0);
			item.transform.localScale = Vector3.one;
			UIBossBuff uiBossBuff = item.GetComponent<UIBossBuff>();
			uiBossBuff.icon.spriteName = listBuff[i].iconName;
		}
	}
	
	public void clearBossBuff()
	{
		MyTools.ClearItems(tsfBossBuff);
	}
	
	// 到达战斗时间后的倒计时
	public void setShowtime(int showTime)
	{
		// Formats seconds as zero-padded mm:ss, for example 125 becomes "02:05". Minutes above 99
		// show three digits.
		string minStr = (showTime / 60) + string.Empty;
		string secStr = (showTime % 60) + string.Empty;
		
		if (minStr.Length < 2) minStr = "0" + minStr;
		if (secStr.Length < 2) secStr = "0" + secStr;
		
		ShowTime.text = minStr + ":" + secStr;
	}

	void updateShowTime(float dalay, float duration, object param)
	{
		// Shows duration - dalay + 0.9, truncated and floored at 0. For example, duration 10 gives
		// 10 at dalay 0.5 and 1 at dalay 9.2.
		int showTime = (int)Mathf.Max(duration - dalay + 0.9f, 0);
		setShowtime(showTime);
	}
	
	public object startShowTime(float time, OneParamCallback<object> endCallback = null)
	{
		// Returns MyTimer's handle; endCallback is passed through unchanged.
		return MyTimer.Run(time, updateShowTime, endCallback);
	}
	
	// 战斗开始前的倒计时
	public void setCountDown(bool isActive, int time = 0)
	{
		// The label is filled through a localized format that takes the seconds left.
		CountDown.gameObject.SetActive(isActive);
		CountDown.text = Language.Lang(1570220, time);
	}
	
	void updateCountDown(float dalay, float duration, object param)
	{
		// Uses the same rounding as updateShowTime.
		int showTime = (int)Mathf.Max(duration - dalay + 0.9f, 0);
		setCountDown(true, showTime);
	}
	
	public object startCountDown(float time, OneParamCallback<object> endCallback = null)
	{
		return MyTimer.Run(time, updateCountDown, endCallback);
	}
	
	#region 阵型更换
	public void OnClickChangeFormation()
	{
		// Without a timer message the button does nothing.
		if (changeFormationMSG == null)
		{
			return;
		}
		
		switch (changeFormationMSG.timeType)
		{
		case EDungeonChangeFormationTime.DCFTime_Cooldown: //冷却时间
			MsgManager.Instance.ShowPopMsg(1570559);
			break;
		case EDungeonChangeFormationTime.DCFTime_Operate: //操作时间
			DungeonManager.instance.DungeonChangeFormation();
			// playeffect3 marks the change as player-made, so the following cooldown message does
			// not play effect3 a second time.
			playeffect3 = true;
			stopchangeFormationeffect();
			playchangeFormationeffect2();
			break;
		}
	}
	
	public void OnDungeonChangeFormationTime(S2C_DungeonChangeFormationTime msg)
	{
		// The message is kept for Update and OnClickChangeFormation.
		changeFormationMSG = msg;
		switch (msg.timeType)
		{
		case EDungeonChangeFormationTime.DCFTime_Cooldown: //冷却时间
			changeFormationCD.fillAmount = 1.0f;
			// timeValue is in milliseconds. For example, 5000 gives a full overlay that drains
			// over 5 s.
			changeFormationTotalTime = changeFormationCurTime = msg.timeValue / 1000.0f;
			// Effect3 plays only when an earlier effect clone exists and the player did not
			// trigger the change; the flag is reset either way.
			if (curEffect != null && playeffect3 == false)
			{
				stopchangeFormationeffect();
				playchangeFormationeffect3();
			}
			playeffect3 = false;
			break;
		case EDungeonChangeFormationTime.DCFTime_Operate: //操作时间
			// During the operate phase the overlay is cleared and Update does not count.
			changeFormationCD.fillAmount = 0f;
			break;
		}
	}
	#endregion

	#region 出招硬直 选中
	public void playHitEffect(int roleIdx)
	{
		// Both panels get the index; each panel decides whether the role is its own.
		leftRp.playHitEffect(roleIdx);
		rightRp.playHitEffect(roleIdx);
	}
	
	public void showSelectedBox(int roleIdx)
	{
		// Only the left panel shows selection. Passing -1 is how clearSelectedBox clears it.
		selectRoleIndex = roleIdx;

		leftRp.showSelectedBox(roleIdx);
	}
	
	public void clearSelectedBox(int roleIdx)
	{
		// A role that is not currently selected leaves the selection as it is.
		if (roleIdx == selectRoleIndex)
		{
			showSelectedBox(-1);
		}
	}
	
	// 点击人物头像
	void OnClickUIRoleAvatar(GameObject go)
	{
		// The avatar's role index leads to its scene actor, and the click is handed to the scene
		// as if the actor was clicked; roles without an actor are ignored.
		Actor actor = SceneController.instance.GetActor(go.GetComponent<UIRole>().Role.mIndex);
		if (actor != null)
		{
			SceneController.instance.ActorClickHandler(actor);
		}
	}
	#endregion
	
	// 添加好友至阵型
	void OnColick_AidPetUIRoleAvatar(GameObject go)
	{
		UIRole uiRole = go.GetComponent<UIRole>();
		// The helper slot ignores clicks during its cooldown. Otherwise it shows its effect and
		// sends the request, and the reply arrives through AddFriendToFormation.
		if (uiRole.CDing)
		{
			return;
		}
		
		uiRole.ShowEffect();
		
		FriendCall.Instance.AddFriendToFormation(uiRole.Role.mIndex);
	}
}
