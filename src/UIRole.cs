/*
 * Drives one party member's portrait card: the name colored by quality, the job, the strengthen
 * level, the avatar with a clothing variant, the health bar and a skill bar with per-skill
 * cooldowns. Init must run first, because the other members read _role and the healthMax it
 * captures. The card listens for clothes changes for its whole lifetime, and for main-role
 * upgrades only while its VIP icon is shown. A separate pair of one-second timers drives the
 * card-wide cooldown mask and countdown text. Input is forwarded through three delegates that
 * receive both the role and the card.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public delegate void RoleItemClicked(Role role, UIRole ui);
public delegate void RoleItemPress(Role role, UIRole ui);
public delegate void RoleItemRelease(Role role, UIRole ui);

public class UIRole : MonoBehaviour
{
	public UILabel name;
	public UILabel title;
	public UILabel strengthen;
	public UISprite quality;
	public UISprite qualityIcon;
	
	public UISprite box;
	public UITexture avatar;
	public UISprite duty;
	public UISprite function;
	public UISprite health;
	public UISprite healthBg;
	public Transform tsfSkillBar;
	public UISprite goCDMask;
	public UILabel txtCD;

	public UISprite tmpSprite;
	
	public UISprite Leveling;
	
	// 有效次数
	public GameObject effectAid;
	// 强化
	public GameObject effectStrength;
	// 选中效果
	public GameObject EffectSelected;
	
	public RoleItemClicked handler;
	public RoleItemPress pressHandler;
	public RoleItemRelease releaseHandler;
	
	public Sprite_VipIcon vipIcon;
	/// <summary>
	/// Maps a skill id to the SkillCD on that skill's icon. InitSkills rebuilds it, and Add throws
	/// if two active skills share an id.
	/// </summary>
	public Dictionary<int, SkillCD> dictSkillCD = new Dictionary<int, SkillCD>();
	
	/// <summary>
	/// This is the bar width at full health, read in Init. SetHp scales against it.
	/// </summary>
	private float healthMax;
	
	private Role _role;
	public Role Role
	{
		get { return _role; }
	}
	
	/// <summary>
	/// cdTime is the total length of the main cooldown and the denominator for the mask fill.
	/// cdAidTime is the total length of the countdown shown as text.
	/// </summary>
	private int cdTime; 
	private int cdAidTime; 

	/// <summary>
	/// True from RunCD(time, aidTime) until TimeCD counts past zero.
	/// </summary>
	[HideInInspector]
	public bool CDing = false;
	/// <summary> aidCDing </summary>
	private bool CDingAid = false;
	
	/// <summary> 强化有效CD </summary>
	private float tempTime;
	/// <summary>
	/// This is the remaining count shown in txtCD, decremented once per second by AidTimeCD.
	/// </summary>
	private float tempAidTime;
	
	public static GameObject New()
	{
		return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "Role");
	}
	
	/// <summary>
	/// The clothes-change subscription made here is paired with the unregister in OnDestroy.
	/// </summary>
	void Awake()
	{
		goCDMask.gameObject.SetActive(false);
		txtCD.text = string.Empty;
		
		OZEventManager.Instance.register (eOZEventNotifyId.CHANGE_CLOTHES, OZEventNotify_ChangeClothes);
	}
	
	/// <summary>
	/// The upgrade handler may have been registered by ShowVip, so it is removed here as well.
	/// </summary>
	void OnDestroy()
	{
		OZEventManager.Instance.unregister (eOZEventNotifyId.CHANGE_CLOTHES, OZEventNotify_ChangeClothes);
		
		OZEventManager.Instance.unregister (eOZEventNotifyId.MAINROLE_UPGRADED, FlashVip);
	}
	
	private void FlashVip(int i, params object[] args)
	{
		vipIcon.FlashVip(Account.instance.VipInfo.VipLevel);
	}
	
	/// <summary>
	/// Unregistering first keeps repeated calls from stacking duplicate handlers. When shown, the
	/// icon flashes immediately and again on each main-role upgrade.
	/// </summary>
	public void ShowVip(bool flag)
	{
		vipIcon.gameObject.SetActive(flag);
		
		OZEventManager.Instance.unregister(eOZEventNotifyId.MAINROLE_UPGRADED , FlashVip);
		
		if (flag)
		{
			FlashVip(0, null);
			OZEventManager.Instance.register(eOZEventNotifyId.MAINROLE_UPGRADED, FlashVip);
		}
	}
	
	/// <summary>
	/// healthEnabled only hides the bar renderers, and the width is still computed below.
	/// </summary>
	public void Init(Role role, RolesPanelPosType rpt, bool healthEnabled = true)
	{
		health.enabled = healthEnabled;
		healthBg.enabled = healthEnabled;
		
		vipIcon.gameObject.SetActive(false);
		// The VIP icon and its subscription are cleared first, because a reused card may now hold
		// a role that is not the main role.
		OZEventManager.Instance.unregister(eOZEventNotifyId.MAINROLE_UPGRADED , FlashVip);
		
		if (Account.instance.mPlayer.getMainRole().mIndex == role.mIndex)
		{
			ShowVip(true);
		}
		
		_role = role;
		
		// Unknown role types are treated as the main role for names and strengthen data.
		bool isMainRole = role.mRoleTye == ERoleType.ERT_MainRole || role.mRoleTye == ERoleType.ERT_Unknown;
		
		if(isMainRole)
		{
			// The name is the quality color tag, then "level.name", then "[-]", for example
			// "12.Ann". A matching monster config replaces the name with its localized name.
			name.text = ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue (AttrType.AT_Quality)] + string.Format("{0}.{1}", role.mLevel, role.mName) + "[-]";
			MonsterManager.MonsterConfig mConfig = MonsterManager.Instance.getMonsterConfigById(role.mRoleID);
			if(mConfig != null)
			{
				name.text = ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue (AttrType.AT_Quality)] + string.Format("{0}.{1}", role.mLevel, Language.Lang(mConfig.nameId)) + "[-]";	
			}	
		}
		else
		{
			// Non-main roles use the colleague name, or else the monster name. If neither exists,
			// the label keeps its previous text.
			Colleague cg = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
			if(cg != null)
			{
				name.text = ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue (AttrType.AT_Quality)] + string.Format("{0}.{1}", role.mLevel, Language.Lang(cg.Name)) + "[-]";	
			}
			else
			{
				MonsterManager.MonsterConfig mConfig = MonsterManager.Instance.getMonsterConfigById(role.mRoleID);
				if(mConfig != null)
				{
					name.text = ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue (AttrType.AT_Quality)] + string.Format("{0}.{1}", role.mLevel, Language.Lang(mConfig.nameId)) + "[-]";	
				}
			}
		}
		
		title.text = Role.GetRoleJob(role.mJob);
		
		int qualityLv = (int)role.getRoleBaseValue (AttrType.AT_Quality);
		
		if (isMainRole)
		{
			PlayerData pd = PlayerDataManager.Instance.GetPlayerData(qualityLv, role.mLevel, role.mJob);
			
			// An example with a limit of 10: a strengthen count of 3 shows "+3", a count of 10 or
			// more shows "+MAX", and 0 shows nothing.
			strengthen.text = role.getRoleBaseValue (AttrType.AT_StrengthenTime) > 0 ? ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue (AttrType.AT_Quality)] + "+" + (role.getRoleBaseValue (AttrType.AT_StrengthenTime) < pd.strengthenLimit ? role.getRoleBaseValue (AttrType.AT_StrengthenTime).ToString () : "MAX") + "[-]" : string.Empty;
		}
		else
		{
			PetData pd = PetCache.instance.GetPetData(role.mRoleID, role.mLevel);
			
			strengthen.text = role.getRoleBaseValue (AttrType.AT_StrengthenTime) > 0 ? ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue (AttrType.AT_Quality)] + "+" + (role.getRoleBaseValue (AttrType.AT_StrengthenTime) < pd.strengthenLimit ? role.getRoleBaseValue (AttrType.AT_StrengthenTime).ToString () : "MAX") + "[-]" : string.Empty;
		}
		
		// avator
		string avatar = RoleCache.instance.GetRoleData((role.mRoleTye == ERoleType.ERT_MainRole) ? (int)(role.mJob) : role.mRoleID).avatorName;
		if(isMainRole)
		{
			Equip tempEquip = _role.GetEquip (eEquipWearPos.Clothing_Cloth);
			if (tempEquip != null && !tempEquip.IsTimeLimit)
			{
				// If the last character of the clothing texture name is a digit, it picks an
				// avatar variant. For example, a name ending "2" loads "avatar_2". Time-limited
				// clothing and names with no digit at the end keep the base avatar.
				string last = tempEquip.m_BoneTextureName.Substring(tempEquip.m_BoneTextureName.Length - 1, 1);
				int iLast = 0;
				if (int.TryParse(last, out iLast))
				{
					avatar += "_" + iLast;
				}
			}
		}
		this.avatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + avatar) as Texture;
		this.duty.spriteName = GetFunctionAsset(role.mJob);
		this.function.spriteName = GetFunctionAsset(role.mJob);
		// This must be read before SetHp below, which divides by it.
		healthMax = health.width;
		
		// Main and Colleague positions draw a full bar from a fixed 10/10. Other positions use the
		// role's total health as both value and maximum, so they are also drawn full.
		if (rpt == RolesPanelPosType.Main || rpt == RolesPanelPosType.Colleague)
		{
			health.spriteName = "UI_gage_health_green";
			SetHp(10.0f, 10.0f);
		}
		else
		{
			health.spriteName = "UI_gage_health_green";
			SetHp((float)role.getRoleAllValue(AttrType.AT_Health), (float)role.getRoleAllValue(AttrType.AT_Health));
		}
		
		int roleQuality = (int)role.getRoleBaseValue(AttrType.AT_Quality);
		
		Equip equip = role.GetEquip(eEquipWearPos.Clothing_Cloth);
		
		quality.color = global::Role.GetRoleQuality((eQuality)roleQuality);
	}
    
    /// <summary>
    /// args[0] must be an ActorVo. The event is ignored unless its index matches this card's role.
    /// Only the quality color and the avatar are refreshed, with the same digit-suffix rule as
    /// Init.
    /// </summary>
    private void OZEventNotify_ChangeClothes(int i, params object[] args)
	{
		Game2D.ActorVo playerVo = (Game2D.ActorVo)args[0];
		if (playerVo == null || playerVo.index != _role.actorVo.index)
			return;
		quality.color = global::Role.GetRoleQuality((eQuality)(int)_role.getRoleBaseValue(AttrType.AT_Quality));
		
		bool isMainRole = (_role.mRoleTye == ERoleType.ERT_MainRole || _role.mRoleTye == ERoleType.ERT_Unknown);
		
		// Here main and Unknown roles both use the job as the avatar key, and only other types use
		// the role id.
		string avatar = RoleCache.instance.GetRoleData(!isMainRole ?  (int)(_role.mRoleID): (int)(_role.mJob)).avatorName;
		if(isMainRole)
		{
			Equip tempEquip = _role.GetEquip (eEquipWearPos.Clothing_Cloth);
			if (tempEquip != null && !tempEquip.IsTimeLimit)
			{
				string last = tempEquip.m_BoneTextureName.Substring(tempEquip.m_BoneTextureName.Length - 1, 1);
				int iLast = 0;
				if (int.TryParse(last, out iLast))
				{
					avatar += "_" + iLast;
				}
			}
		}
		this.avatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + avatar) as Texture;
	}
	
	/// <summary>
	/// Rebuilds the skill bar: it clears the cooldown map, destroys the old icons and creates one
	/// icon per active skill. Each icon's SkillCD reports its end to CDEnd.
	/// </summary>
	public void InitSkills()
	{
		dictSkillCD.Clear();
		
		for (int i = 0; i < tsfSkillBar.childCount; i++)
		{
			// Destroy is deferred until the end of the frame, so childCount stays stable while
			// this loop runs.
			Destroy(tsfSkillBar.GetChild(i).gameObject);
		}
		
		for (int i = 0; i < this.Role.GetSkillCount(SkillType.Active); i++)
		{
			GameObject go = UIRoleSkill.New();
			go.transform.parent = tsfSkillBar;
			// Icons are spaced 32 units apart at quarter scale, so the third skill sits at x = 64.
			go.transform.localPosition = new Vector3((i) * 32, 0, 0);
			go.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
			UIRoleSkill uirs = go.GetComponent<UIRoleSkill>();
			uirs.Init(this.Role.GetSkill(SkillType.Active, i));
			SkillCD scd = go.GetComponent<SkillCD>();
			scd.handler = CDEnd;
			dictSkillCD.Add(uirs.Skill.id, scd);
		}
	}
	
	/// <summary>
	/// Stores the new level on the role and rebuilds the name label with the same rules as Init.
	/// </summary>
	public void SetLevel(int level)
	{
		_role.mLevel = level;
		bool isMainRole = (_role.mRoleTye == ERoleType.ERT_MainRole || _role.mRoleTye == ERoleType.ERT_Unknown);
		if( isMainRole )
		{
			name.text = ConstantManager.Instance.mColorDict[(int)_role.getRoleBaseValue (AttrType.AT_Quality)] + string.Format("{0}.{1}", _role.mLevel, _role.mName) + "[-]";
			MonsterManager.MonsterConfig mConfig = MonsterManager.Instance.getMonsterConfigById(_role.mRoleID);
			if( mConfig != null )
				name.text = ConstantManager.Instance.mColorDict[(int)_role.getRoleBaseValue (AttrType.AT_Quality)] + string.Format("{0}.{1}", _role.mLevel, Language.Lang(mConfig.nameId)) + "[-]";
		}
		else
		{
			Colleague cg = ColleagueManager.Instance.GetColleagueById(_role.mRoleID);
			if(cg != null)
			{
				name.text = ConstantManager.Instance.mColorDict[(int)_role.getRoleBaseValue (AttrType.AT_Quality)] + string.Format("{0}.{1}", _role.mLevel, Language.Lang(cg.Name)) + "[-]";	
			}
			else
			{
				MonsterManager.MonsterConfig mConfig = MonsterManager.Instance.getMonsterConfigById(_role.mRoleID);
				if(mConfig != null)
				{
					name.text = ConstantManager.Instance.mColorDict[(int)_role.getRoleBaseValue (AttrType.AT_Quality)] + string.Format("{0}.{1}", _role.mLevel, Language.Lang(mConfig.nameId)) + "[-]";	
				}
			}
		}
	}
	
	public void SetHp(float hpValue, float hpMax)
	{
		health.gameObject.SetActive(true);

		// The width is health scaled to the bar and truncated. For example, healthMax 100 with 30
		// of 120 health gives 25. Wider results are clamped, and a width of 0 or less hides the
		// bar.
		int tmpWidth = (int)(hpValue * healthMax/hpMax);
		if(  tmpWidth > healthMax )
		{
			tmpWidth = (int)healthMax;
		}
		health.width = tmpWidth ;
		if( tmpWidth <= 0)
			health.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Scans the map for the id and starts that icon's SkillCD using the skill's coolTime. Unknown
	/// ids do nothing.
	/// </summary>
	public void RunCD(int skillId)
	{
		foreach (var item in dictSkillCD)
		{
			if (item.Key == skillId)
			{
				UIRoleSkill skill = item.Value.GetComponent<UIRoleSkill>();
				item.Value.RunCD(skill.Skill.id, skill.Skill.coolTime);
			}
		}
	}
	
	/// <summary>
	/// When a skill's cooldown finishes, its icon plays the highlight flash.
	/// </summary>
	private void CDEnd(int skillId)
	{
		foreach (var item in dictSkillCD)
		{
			if (item.Key == skillId)
			{
				UIRoleSkill skill = item.Value.GetComponent<UIRoleSkill>();
				skill.RunHighlight();
			}
		}
	}
	
	public void EndAllSkillCD()
	{
		foreach (var item in dictSkillCD)
		{
			item.Value.EndCD();
		}
	}
	
	public void ItemClicked()
	{
		if (handler != null)
			handler(Role, this);
	}
	
	public void ItemPress()
	{
		if (pressHandler != null)
			pressHandler(Role, this);
	}
	
	public void ItemRelease()
	{
		if (releaseHandler != null)
			releaseHandler(Role, this);
	}

	/// <summary>
	/// Turning the object off and then on makes it re-enable even if it was already active.
	/// </summary>
	public void ShowEffectStrength()
	{
		effectStrength.SetActive(false);
		effectStrength.SetActive(true);
	}
	
	public void ShowEffect()
	{
		effectAid.SetActive(false);
		effectAid.SetActive(true);
		
		// Along with the aid effect, the mask is shown completely filled.
		goCDMask.fillAmount = 1f;
		goCDMask.gameObject.SetActive(true);	
	}
	
	
	/// <summary>
	/// Does nothing unless both times are positive. The mask stays full while the aid countdown
	/// runs, then drains as the main time runs out. For example, with time 10 a remaining 6 gives a
	/// fill of 0.6.
	/// </summary>
	public void RunCD(int time, int aidTime)
	{
		if (time <= 0)
			return;
		if (aidTime <= 0)
			return;
		
		cdTime = time;
		cdAidTime = aidTime;
		tempTime = time;
		tempAidTime = aidTime;
		
		CDing = true;
		CDingAid = true;
		goCDMask.gameObject.SetActive(true);
		
		InvokeRepeating("TimeCD", 0.001f, 1);
		InvokeRepeating("AidTimeCD", 0.001f, 1);
	}
	
	/// <summary>
	/// 时间CD
	/// </summary>
	private void TimeCD()
	{
		goCDMask.fillAmount = CDingAid ? 1f : tempTime / cdTime;
		tempTime--;
		
		// The count runs down through zero, so a time of N takes N + 1 ticks before CDing clears.
		if (tempTime < 0)
		{
			txtCD.text = string.Empty;
			CDing = false;
			CancelInvoke("TimeCD");
		}
	}
	
	/// <summary>
	/// 时间CD
	/// </summary>
	public void AidTimeCD()
	{
		// The remaining value is shown and then decremented, so an aidTime of 3 shows 3, 2, 1 and
		// 0 before the text clears.
		txtCD.text = tempAidTime.ToString();
		tempAidTime--;
		
		if (tempAidTime < 0)
		{
			txtCD.text = string.Empty;
			CDingAid = false;
			CancelInvoke("AidTimeCD");
		}	
	}

	/// <summary>
	/// Unlisted duties throw, while GetFunctionAsset below logs and returns an empty sprite name
	/// instead.
	/// </summary>
	public static string GetDutyAsset(ERoleDuty type)
	{
		switch (type)
		{
		case ERoleDuty.ERD_Tank:
			return "UI_portrait_mark_tanker";
		case ERoleDuty.ERD_Heals:
			return "UI_portrait_mark_healer";
		case ERoleDuty.ERD_Dps:
			return "UI_portrait_mark_attacker";
		default:
			throw new System.Exception("职能图片数据获取失败！");
		}
	}
	
	public static string GetFunctionAsset(ERoleJob job) 
	{
		switch (job)
		{
		case ERoleJob.ERJ_Frigate:
			return "UI_portrait_class_warrior";
		case ERoleJob.ERJ_Assault:
			return "UI_portrait_class_rogue";
		case ERoleJob.ERJ_Sniper:
			return "UI_portrait_class_sorceress";
		case ERoleJob.ERJ_Ghost:
			return "UI_portrait_class_archer";
		case ERoleJob.ERJ_Oracle:
			return "UI_portrait_class_priest";
		default:
			Debug.Log("职业图片数据获取失败！");
			return string.Empty;
		}
	}
	
	/// <summary>
	/// Set while the hit overlay plays, so hits during the 0.4 seconds after one starts are
	/// ignored.
	/// </summary>
	private bool isPlayingHitEffect = false;
	// 被打时的效果
	public UITexture EffectHit;
	public void playHitEffect () 
	{
		if (isPlayingHitEffect)
		{
			return;
		}
		isPlayingHitEffect = true;
		
		MyTween.BeginAlpha (EffectHit.gameObject, 0, 0, 0,this.gameObject);
		MyTween.BeginAlpha (EffectHit.gameObject, 0.4f, 0.7f, 0,this.gameObject);
		MyTween.BeginAlpha (EffectHit.gameObject, 0.2f, 0, 0.4f,this.gameObject);
		// The guard is released by a timer tied to this card's GameObject.
		MyTimer.SetTimeout(this.gameObject , 0.4f , delegate(object param) {
	           isPlayingHitEffect = false;
	    });
	}
	
	public void showSelectedBox (bool flag)
	{
		EffectSelected.SetActive(flag);
	}
}
