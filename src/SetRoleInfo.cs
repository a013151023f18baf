/*
 * Fills a stat panel of NGUI labels for a role, a colleague, or an equipment swap. Each public
 * setLabel overload runs one SetAttr overload and then Dispaly. SetAttr loads three attribute
 * tables (base, extra and item difference) plus matching attack figures. Dispaly renders captions
 * in one column, base values in a second, and extra-plus-item values behind a color tag in a
 * third. The equipment overload replaces only the item table and item attack, so it depends on an
 * earlier setLabel(Role) having filled the base and extra tables and mRole. Rate and resistance
 * values are divided by 100 before percent formatting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using rpc;

public class SetRoleInfo : MonoBehaviour
{
	/// <summary>
	/// Frame sprite set from the quality asset; mQualityEffect is shown or hidden by whether the
	/// role counts as a hero pet.
	/// </summary>
	public UISprite mIconQuality;
	public GameObject mQualityEffect;
	/// <summary>
	/// Unsuffixed labels hold localized captions, labels ending in 1 hold base values, and labels
	/// ending in 2 hold extra-plus-item values, all written by Dispaly.
	/// </summary>
	public UILabel mFight;
	public UILabel mMinAttack;
	public UILabel mDefense;
	public UILabel mAttackSpeed;
	public UILabel mMaxLife;
	public UILabel mCritical;
	public UILabel mCriticalRate;
	public UILabel mHitRate;
	public UILabel mDefenseRate;
	public UILabel mDodgeRate;
	public UILabel mAntiFire;
	public UILabel mAntiIce;
	public UILabel mAntiLightning;
	public UILabel mAntiBright;
	public UILabel mAntiDarkness;
	public UILabel mAntiTenacity;
	public UILabel mStrength;
	public UILabel mAgility;
	public UILabel mWit;
	public UILabel mVit;
	public UILabel mFight1;
	public UILabel mMinAttack1;
	public UILabel mDefense1;
	public UILabel mAttackSpeed1;
	public UILabel mMaxLife1;
	public UILabel mCritical1;
	public UILabel mCriticalRate1;
	public UILabel mHitRate1;
	public UILabel mDefenseRate1;
	public UILabel mDodgeRate1;
	public UILabel mAntiFire1;
	public UILabel mAntiIce1;
	public UILabel mAntiLightning1;
	public UILabel mAntiBright1;
	public UILabel mAntiDarkness1;
	public UILabel mAntiTenacity1;
	public UILabel mStrength1;
	public UILabel mAgility1;
	public UILabel mWit1;
	public UILabel mVit1;
	public UILabel mMinAttack2;
	public UILabel mDefense2;
	public UILabel mAttackSpeed2;
	public UILabel mMaxLife2;
	public UILabel mCritical2;
	public UILabel mCriticalRate2;
	public UILabel mHitRate2;
	public UILabel mDefenseRate2;
	public UILabel mDodgeRate2;
	public UILabel mAntiFire2;
	public UILabel mAntiIce2;
	public UILabel mAntiLightning2;
	public UILabel mAntiBright2;
	public UILabel mAntiDarkness2;
	public UILabel mAntiTenacity2;
	public UILabel mStrength2;
	public UILabel mAgility2;
	public UILabel mWit2;
	public UILabel mVit2;
	public UILabel mName;
	public UILabel mLevel;
	public UILabel mAttack;
	public UILabel mLife;
	public UILabel mAnti;
	public UILabel mPrimeAttribute;
	
	/// <summary>
	/// NGUI bracket color formats: mFormat1 wraps a caption, mFormat2 a whole number, and mFormat3
	/// a percent with one decimal; [-] closes the last color.
	/// </summary>
	private string mFormat1 = "[070707]{0}";
	private string mFormat2 = "[070707]{0:F0}[-]";
	private string mFormat3 = "[070707]{0:P1}[-]";
	/// <summary>
	/// mFormat4 and mFormat5 carry no color of their own, so callers prefix a tag from
	/// getAttrItemColor; their leading space is removed by FormatWithoutBlank.
	/// </summary>
	private string mFormat4 = " +{0:F0}[-]";
	private string mFormat5 = " +{0:P1}[-]";
	/// <summary>
	/// Base, extra and item tables keyed by attribute. SetAttr(Role) and SetAttr(Colleague) both
	/// fill the same twenty keys in attr_base, which getRoleBaseValue reads without a key check.
	/// </summary>
	private Dictionary<AttrType, float> attr_base = new Dictionary<AttrType, float>();
	private Dictionary<AttrType, float> attr_extra = new Dictionary<AttrType, float>();
	/// <summary>
	/// Stat difference made by an equipment swap. The role and colleague loaders clear it, so their
	/// displays show no item change.
	/// </summary>
	private Dictionary<AttrType, float> attr_item = new Dictionary<AttrType, float>();
	/// <summary>
	/// Strengthen count shown as a name suffix and compared against the level data's
	/// strengthenLimit.
	/// </summary>
	private int StrengthenTime;
	public GameObject Extras;
	private int level;
	private ERoleJob mJop;
	private ERoleType mType;
	private int roleID;
	
	/// <summary>
	/// Role last loaded through SetAttr(Role); equipment properties are computed against it.
	/// </summary>
	Role mRole;
	/// <summary>
	/// Attack is kept outside the tables: attackbs is base, attackex is extras beyond base, and
	/// attackit is the swap difference.
	/// </summary>
	float attackbs;
	float attackex;
	float attackit;
	eQuality curQuality;

	/// <summary>
	/// Formats and then strips every space, so " +5[-]" becomes "+5[-]". A culture that puts a
	/// space before the percent sign still yields a compact value.
	/// </summary>
	private string FormatWithoutBlank(string format, params System.Object[] args)
	{
		return string.Format(format, args).Replace(" ", string.Empty);
	}

	/// <summary>
	/// mtype 0 formats the raw base value. mtype 1 divides by 100 first because the P format
	/// multiplies by 100, so a stored 15 prints as 15.0%. Any other mtype yields an empty string.
	/// The dictionary indexer throws if the attribute was never loaded into attr_base.
	/// </summary>
	private string setBaseTextValue(string format, AttrType type, int mtype)
	{
		string value = string.Empty;
		if (mtype == 0)
		{
			value = FormatWithoutBlank(format, getRoleBaseValue(type));
		}
		else if (mtype == 1)
		{
			value = FormatWithoutBlank(format, getRoleBaseValue(type) / 100.0f);
		}
		return value;
	}

	/// <summary>
	/// Shows extra plus item value, prefixed with a color chosen from the item difference alone.
	/// For example, extra 20 and item 5 with mFormat4 give a gain tag followed by "+25[-]". Missing
	/// keys count as zero, so this still works after the item table is cleared.
	/// </summary>
	private string setExtraTextValue(string format, AttrType type, int mtype)
	{
		string value = string.Empty;
		if (mtype == 0)
		{
			value = getAttrItemColor(type) + FormatWithoutBlank(format, getRoleExtraValue(type) + getRoleItemValue(type));
		}
		else if (mtype == 1)
		{
			value = getAttrItemColor(type) + FormatWithoutBlank(format, (getRoleExtraValue(type) + getRoleItemValue(type)) / 100.0f);
		}
		return value;
	}

	/// <summary>
	/// Loads a live Role. Quality and display name depend on the role type. Base values come from
	/// getRoleCalValue with PT_Base, and extras come from getRoleAllExtraValue.
	/// </summary>
	private void SetAttr(Role role)
	{
		mRole = role;
		level = role.mLevel;
		roleID = role.mRoleID;
		// this.name renames the GameObject. Dispaly later reads it as the display name, and the
		// pet lookups below may replace it with a localized name.
		this.name = role.mName;
		if (role.mRoleTye == ERoleType.ERT_Pet)
		{
			// Pets are resolved as a colleague first, then as a monster config. If neither is
			// found, curQuality, the sprite and the effect keep their previous values.
			Colleague colleague = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
			if (colleague != null)
			{
				curQuality = colleague.Quality;
				this.name = Language.Lang(colleague.Name);
				mIconQuality.spriteName = ItemBase.GetQualityAsset(colleague.Quality);
				mQualityEffect.SetActive(PetCache.instance.IsHeroPet(colleague.TypeId));
			}
			else {
				MonsterManager.MonsterConfig monsterConfig = MonsterManager.Instance.getMonsterConfigById(role.mRoleID);
				if(monsterConfig != null){
					curQuality = monsterConfig.quality;
					this.name = Language.Lang(monsterConfig.nameId);
					mIconQuality.spriteName = ItemBase.GetQualityAsset(monsterConfig.quality);
					mQualityEffect.SetActive(PetCache.instance.IsHeroPet(role.mRoleID));
				} 
			}

		}
		else if (role.mRoleTye == ERoleType.ERT_MainRole)
		{
			// Main role quality is read from its AT_Quality base value and cast to the enum; it
			// also keys the PlayerData lookup in Dispaly.
			curQuality = (eQuality)role.getRoleBaseValue(AttrType.AT_Quality);
			mIconQuality.spriteName = ItemBase.GetQualityAsset(curQuality);
			mQualityEffect.SetActive(PetCache.instance.IsHeroPet(roleID));
		}
		StrengthenTime = (int)role.getRoleBaseValue(AttrType.AT_StrengthenTime);
		mJop = role.mJob;
		mType = role.mRoleTye;
		attr_base[AttrType.AT_Strength] = role.getRoleCalValue(AttrType.AT_Strength, PropertyType.PT_Base);
		attr_base[AttrType.AT_Agility] = role.getRoleCalValue(AttrType.AT_Agility, PropertyType.PT_Base);
		attr_base[AttrType.AT_Intelligence] = role.getRoleCalValue(AttrType.AT_Intelligence, PropertyType.PT_Base);
		attr_base[AttrType.AT_Stamina] = role.getRoleCalValue(AttrType.AT_Stamina, PropertyType.PT_Base);
		attr_base[AttrType.AT_Health] = role.getRoleCalValue(AttrType.AT_Health, PropertyType.PT_Base);
		attr_base[AttrType.AT_SkillEnergy] = role.getRoleCalValue(AttrType.AT_SkillEnergy, PropertyType.PT_Base);
		attr_base[AttrType.AT_DamageSpeed] = role.getRoleCalValue(AttrType.AT_DamageSpeed, PropertyType.PT_Base);
		attr_base[AttrType.AT_DamageCritical] = role.getRoleCalValue(AttrType.AT_DamageCritical, PropertyType.PT_Base);
		attr_base[AttrType.AT_Defense] = role.getRoleCalValue(AttrType.AT_Defense, PropertyType.PT_Base);
		attr_base[AttrType.AT_RateCritical] = role.getRoleCalValue(AttrType.AT_RateCritical, PropertyType.PT_Base);
		attr_base[AttrType.AT_RateDefense] = role.getRoleCalValue(AttrType.AT_RateDefense, PropertyType.PT_Base);
		attr_base[AttrType.AT_RateDodge] = role.getRoleCalValue(AttrType.AT_RateDodge, PropertyType.PT_Base);
		attr_base[AttrType.AT_ResistanceFire] = role.getRoleCalValue(AttrType.AT_ResistanceFire, PropertyType.PT_Base);
		attr_base[AttrType.AT_ResistanceIce] = role.getRoleCalValue(AttrType.AT_ResistanceIce, PropertyType.PT_Base);
		attr_base[AttrType.AT_ResistanceFlash] = role.getRoleCalValue(AttrType.AT_ResistanceFlash, PropertyType.PT_Base);
		attr_base[AttrType.AT_ResistanceLight] = role.getRoleCalValue(AttrType.AT_ResistanceLight, PropertyType.PT_Base);
		attr_base[AttrType.AT_ResistanceDark] = role.getRoleCalValue(AttrType.AT_ResistanceDark, PropertyType.PT_Base);
		attr_base[AttrType.AT_ResistanceAll] = role.getRoleCalValue(AttrType.AT_ResistanceAll, PropertyType.PT_Base);
		attr_base[AttrType.AT_RateHit] = role.getRoleCalValue(AttrType.AT_RateHit, PropertyType.PT_Base);
		attr_base[AttrType.AT_DefenseTenacity] = role.getRoleCalValue(AttrType.AT_DefenseTenacity, PropertyType.PT_Base);
		attackbs = role.getRoleBaseAttack();
		attr_extra[AttrType.AT_Strength] = role.getRoleAllExtraValue(AttrType.AT_Strength);
		attr_extra[AttrType.AT_Agility] = role.getRoleAllExtraValue(AttrType.AT_Agility);
		attr_extra[AttrType.AT_Intelligence] = role.getRoleAllExtraValue(AttrType.AT_Intelligence);
		attr_extra[AttrType.AT_Stamina] = role.getRoleAllExtraValue(AttrType.AT_Stamina);
		attr_extra[AttrType.AT_Health] = role.getRoleAllExtraValue(AttrType.AT_Health);
		attr_extra[AttrType.AT_SkillEnergy] = role.getRoleAllExtraValue(AttrType.AT_SkillEnergy);
		attr_extra[AttrType.AT_DamageSpeed] = role.getRoleAllExtraValue(AttrType.AT_DamageSpeed);
		attr_extra[AttrType.AT_DamageCritical] = role.getRoleAllExtraValue(AttrType.AT_DamageCritical);
		attr_extra[AttrType.AT_Defense] = role.getRoleAllExtraValue(AttrType.AT_Defense);
		attr_extra[AttrType.AT_RateCritical] = role.getRoleAllExtraValue(AttrType.AT_RateCritical);
		attr_extra[AttrType.AT_RateDefense] = role.getRoleAllExtraValue(AttrType.AT_RateDefense);
		attr_extra[AttrType.AT_RateDodge] = role.getRoleAllExtraValue(AttrType.AT_RateDodge);
		attr_extra[AttrType.AT_ResistanceFire] = role.getRoleAllExtraValue(AttrType.AT_ResistanceFire);
		attr_extra[AttrType.AT_ResistanceIce] = role.getRoleAllExtraValue(AttrType.AT_ResistanceIce);
		attr_extra[AttrType.AT_ResistanceFlash] = role.getRoleAllExtraValue(AttrType.AT_ResistanceFlash);
		attr_extra[AttrType.AT_ResistanceLight] = role.getRoleAllExtraValue(AttrType.AT_ResistanceLight);
		attr_extra[AttrType.AT_ResistanceDark] = role.getRoleAllExtraValue(AttrType.AT_ResistanceDark);
		attr_extra[AttrType.AT_ResistanceAll] = role.getRoleAllExtraValue(AttrType.AT_ResistanceAll);
		attr_extra[AttrType.AT_RateHit] = role.getRoleAllExtraValue(AttrType.AT_RateHit);
		attr_extra[AttrType.AT_DefenseTenacity] = role.getRoleAllExtraValue(AttrType.AT_DefenseTenacity);
		// Extra attack is everything beyond base; for example, a total of 180 with a base of 150
		// gives 30.
		attackex = role.getRoleAllAttack() - role.getRoleBaseAttack();
		// Clearing drops any earlier equipment comparison, so the third column shows only extras
		// with the neutral color.
		attr_item.Clear();
		attackit = 0.0f;
	}

	/// <summary>
	/// Loads a colleague's static stats with no extras. Attributes it lacks (skill energy,
	/// all-resistance, tenacity) are set to zero so every key still exists for getRoleBaseValue.
	/// </summary>
	private void SetAttr(Colleague col, int strengthentime)
	{
		if (col != null)
		{
			mIconQuality.spriteName = ItemBase.GetQualityAsset(col.Quality);
			mQualityEffect.SetActive(PetCache.instance.IsHeroPet(col.TypeId));
		}
		curQuality = col.Quality;
		level = col.Level;
		roleID = col.TypeId;
		this.name = Language.Instance.Get(col.Name);
		// mType is forced to pet, so Dispaly builds the header from PetData rather than
		// PlayerData.
		mJop = (ERoleJob)col.OccupationId;
		mType = ERoleType.ERT_Pet;
		StrengthenTime = strengthentime;
		attr_base[AttrType.AT_Strength] = col.Strength;
		attr_base[AttrType.AT_Agility] = col.Agility;
		attr_base[AttrType.AT_Intelligence] = col.Intelligence;
		attr_base[AttrType.AT_Stamina] = col.Physical;
		attr_base[AttrType.AT_Health] = col.MaxHealth;
		attr_base[AttrType.AT_SkillEnergy] = 0.0f;
		attr_base[AttrType.AT_DamageSpeed] = col.AttackSpeed;
		attr_base[AttrType.AT_DamageCritical] = col.CritPlus;
		attr_base[AttrType.AT_Defense] = col.Defense;
		attr_base[AttrType.AT_RateCritical] = col.CritRate;
		attr_base[AttrType.AT_RateDefense] = col.DefenseRate;
		attr_base[AttrType.AT_RateDodge] = col.AvoidRate;
		attr_base[AttrType.AT_ResistanceFire] = col.FireResistance;
		attr_base[AttrType.AT_ResistanceIce] = col.IceResistance;
		attr_base[AttrType.AT_ResistanceFlash] = col.ThunderResistance;
		attr_base[AttrType.AT_ResistanceLight] = col.LightResistance;
		attr_base[AttrType.AT_ResistanceDark] = col.DarkResistance;
		attr_base[AttrType.AT_ResistanceAll] = 0.0f;
		attr_base[AttrType.AT_RateHit] = col.HitRate;
		attr_base[AttrType.AT_DefenseTenacity] = 0.0f;
		// Base attack is the midpoint of minimum and maximum attack, taken from getRoleAttack.
		attackbs = getRoleAttack(col);
		attr_extra[AttrType.AT_Strength] = 0.0f;
		attr_extra[AttrType.AT_Agility] = 0.0f;
		attr_extra[AttrType.AT_Intelligence] = 0.0f;
		attr_extra[AttrType.AT_Stamina] = 0.0f;
		attr_extra[AttrType.AT_Health] = 0.0f;
		attr_extra[AttrType.AT_SkillEnergy] = 0.0f;
		attr_extra[AttrType.AT_DamageSpeed] = 0.0f;
		attr_extra[AttrType.AT_DamageCritical] = 0.0f;
		attr_extra[AttrType.AT_Defense] = 0.0f;
		attr_extra[AttrType.AT_RateCritical] = 0.0f;
		attr_extra[AttrType.AT_RateDefense] = 0.0f;
		attr_extra[AttrType.AT_RateDodge] = 0.0f;
		attr_extra[AttrType.AT_ResistanceFire] = 0.0f;
		attr_extra[AttrType.AT_ResistanceIce] = 0.0f;
		attr_extra[AttrType.AT_ResistanceFlash] = 0.0f;
		attr_extra[AttrType.AT_ResistanceLight] = 0.0f;
		attr_extra[AttrType.AT_ResistanceDark] = 0.0f;
		attr_extra[AttrType.AT_ResistanceAll] = 0.0f;
		attr_extra[AttrType.AT_RateHit] = 0.0f;
		attr_extra[AttrType.AT_DefenseTenacity] = 0.0f;
		attackex = 0.0f;
		attr_item.Clear();
		attackit = 0.0f;
	}

	/// <summary>
	/// Computes the stat change of wearing equip_in in place of equip_out and stores it in
	/// attr_item and attackit. The base and extra tables from the previous load are left in place.
	/// </summary>
	private void SetAttr(Equip equip_in, Equip equip_out)
	{
		// Works on a clone so that setting the wear position does not alter the caller's item. The
		// clone takes equip_out's slot, or None, so its properties are computed for that slot.
		equip_in = (Equip)Util.Clone(equip_in);
		equip_in.m_CurWearPos = eEquipWearPos.None;
		if (equip_out != null)
		{
			equip_in.m_CurWearPos = equip_out.m_CurWearPos;
		}
		attr_item.Clear();
		// Properties are evaluated against mRole, the role set by the last SetAttr(Role).
		attackit = equip_in.GetAllAttack(mRole);
		attr_item[AttrType.AT_Strength] = equip_in.GetProperty(AttrType.AT_Strength, mRole);
		attr_item[AttrType.AT_Agility] = equip_in.GetProperty(AttrType.AT_Agility, mRole);
		attr_item[AttrType.AT_Intelligence] = equip_in.GetProperty(AttrType.AT_Intelligence, mRole);
		attr_item[AttrType.AT_Stamina] = equip_in.GetProperty(AttrType.AT_Stamina, mRole);
		attr_item[AttrType.AT_Health] = equip_in.GetProperty(AttrType.AT_Health, mRole);
		attr_item[AttrType.AT_SkillEnergy] = equip_in.GetProperty(AttrType.AT_SkillEnergy, mRole);
		attr_item[AttrType.AT_DamageSpeed] = equip_in.GetProperty(AttrType.AT_DamageSpeed, mRole);
		attr_item[AttrType.AT_DamageCritical] = equip_in.GetProperty(AttrType.AT_DamageCritical, mRole);
		attr_item[AttrType.AT_Defense] = equip_in.GetProperty(AttrType.AT_Defense, mRole);
		attr_item[AttrType.AT_RateCritical] = equip_in.GetProperty(AttrType.AT_RateCritical, mRole);
		attr_item[AttrType.AT_RateDefense] = equip_in.GetProperty(AttrType.AT_RateDefense, mRole);
		attr_item[AttrType.AT_RateDodge] = equip_in.GetProperty(AttrType.AT_RateDodge, mRole);
		attr_item[AttrType.AT_ResistanceFire] = equip_in.GetProperty(AttrType.AT_ResistanceFire, mRole);
		attr_item[AttrType.AT_ResistanceIce] = equip_in.GetProperty(AttrType.AT_ResistanceIce, mRole);
		attr_item[AttrType.AT_ResistanceFlash] = equip_in.GetProperty(AttrType.AT_ResistanceFlash, mRole);
		attr_item[AttrType.AT_ResistanceLight] = equip_in.GetProperty(AttrType.AT_ResistanceLight, mRole);
		attr_item[AttrType.AT_ResistanceDark] = equip_in.GetProperty(AttrType.AT_ResistanceDark, mRole);
		attr_item[AttrType.AT_ResistanceAll] = equip_in.GetProperty(AttrType.AT_ResistanceAll, mRole);
		attr_item[AttrType.AT_RateHit] = equip_in.GetProperty(AttrType.AT_RateHit, mRole);
		attr_item[AttrType.AT_DefenseTenacity] = equip_in.GetProperty(AttrType.AT_DefenseTenacity, mRole);
		// With nothing to replace, the difference is just equip_in's own values.
		if (equip_out == null)
		{
			return;
		}
		// Each property of the removed item is subtracted. For example, new Defense 40 and old
		// Defense 25 leave +15, which getAttrItemColor marks as a gain.
		attackit -= equip_out.GetAllAttack(mRole);
		attr_item[AttrType.AT_Strength] -= equip_out.GetProperty(AttrType.AT_Strength, mRole);
		attr_item[AttrType.AT_Agility] -= equip_out.GetProperty(AttrType.AT_Agility, mRole);
		attr_item[AttrType.AT_Intelligence] -= equip_out.GetProperty(AttrType.AT_Intelligence, mRole);
		attr_item[AttrType.AT_Stamina] -= equip_out.GetProperty(AttrType.AT_Stamina, mRole);
		attr_item[AttrType.AT_Health] -= equip_out.GetProperty(AttrType.AT_Health, mRole);
		attr_item[AttrType.AT_SkillEnergy] -= equip_out.GetProperty(AttrType.AT_SkillEnergy, mRole);
		attr_item[AttrType.AT_DamageSpeed] -= equip_out.GetProperty(AttrType.AT_DamageSpeed, mRole);
		attr_item[AttrType.AT_DamageCritical] -= equip_out.GetProperty(AttrType.AT_DamageCritical, mRole);
		attr_item[AttrType.AT_Defense] -= equip_out.GetProperty(AttrType.AT_Defense, mRole);
		attr_item[AttrType.AT_RateCritical] -= equip_out.GetProperty(AttrType.AT_RateCritical, mRole);
		attr_item[AttrType.AT_RateDodge] -= equip_out.GetProperty(AttrType.AT_RateDodge, mRole);
		attr_item[AttrType.AT_ResistanceFire] -= equip_out.GetProperty(AttrType.AT_ResistanceFire, mRole);
		attr_item[AttrType.AT_ResistanceIce] -= equip_out.GetProperty(AttrType.AT_ResistanceIce, mRole);
		attr_item[AttrType.AT_ResistanceFlash] -= equip_out.GetProperty(AttrType.AT_ResistanceFlash, mRole);
		attr_item[AttrType.AT_ResistanceLight] -= equip_out.GetProperty(AttrType.AT_ResistanceLight, mRole);
		attr_item[AttrType.AT_ResistanceDark] -= equip_out.GetProperty(AttrType.AT_ResistanceDark, mRole);
		attr_item[AttrType.AT_ResistanceAll] -= equip_out.GetProperty(AttrType.AT_ResistanceAll, mRole);
		attr_item[AttrType.AT_RateHit] -= equip_out.GetProperty(AttrType.AT_RateHit, mRole);
		attr_item[AttrType.AT_DefenseTenacity] -= equip_out.GetProperty(AttrType.AT_DefenseTenacity, mRole);
		attr_item[AttrType.AT_RateDefense] -= equip_out.GetProperty(AttrType.AT_RateDefense, mRole);
	}

	/// <summary>
	/// Midpoint of the colleague's minimum and maximum attack, used as its base attack.
	/// </summary>
	public float getRoleAttack(Colleague col)
	{
		return (col.MinAttack + col.MaxAttack) / 2;
	}

	/// <summary>
	/// Reads without a key check, unlike the extra and item getters, because both role and
	/// colleague loaders fill every key that Dispaly asks for.
	/// </summary>
	private float getRoleBaseValue(AttrType type)
	{
		return attr_base[type];
	}

	/// <summary>
	/// Missing keys count as zero, the same as in getRoleItemValue.
	/// </summary>
	private float getRoleExtraValue(AttrType type)
	{
		if (attr_extra.ContainsKey(type))
		{
			return attr_extra[type];
		}
		return 0.0f;
	}

	private float getRoleItemValue(AttrType type)
	{
		if (attr_item.ContainsKey(type))
		{
			return attr_item[type];
		}
		return 0.0f;
	}

	/// <summary>
	/// Writes the captions, the base column and the extra column. It then blanks the six extra item
	/// rows and builds the header name with the level and strengthen suffix.
	/// </summary>
	private void Dispaly()
	{
		// Captions are localized text ids wrapped in mFormat1.
		mMinAttack.text = string.Format(mFormat1, Language.Lang(1350005));
		mDefense.text = string.Format(mFormat1, Language.Lang(1350006));
		mAttackSpeed.text = string.Format(mFormat1, Language.Lang(1350007));
		mMaxLife.text = string.Format(mFormat1, Language.Lang(1350008));
		mCritical.text = string.Format(mFormat1, Language.Lang(1350013));
		mCriticalRate.text = string.Format(mFormat1, Language.Lang(1350014));
		mHitRate.text = string.Format(mFormat1, Language.Lang(1355018));
		mDefenseRate.text = string.Format(mFormat1, Language.Lang(1350015));
		mDodgeRate.text = string.Format(mFormat1, Language.Lang(1350016));
		mAntiFire.text = string.Format(mFormat1, Language.Lang(1350017));
		mAntiIce.text = string.Format(mFormat1, Language.Lang(1350018));
		mAntiLightning.text = string.Format(mFormat1, Language.Lang(1350019));
		mAntiDarkness.text = string.Format(mFormat1, Language.Lang(1350021));
		mAntiTenacity.text = string.Format(mFormat1, Language.Lang(1570955));
		mAntiBright.text = string.Format(mFormat1, Language.Lang(1350020));
		mStrength.text = string.Format(mFormat1, Language.Lang(1350001));
		mAgility.text = string.Format(mFormat1, Language.Lang(1350002));
		mWit.text = string.Format(mFormat1, Language.Lang(1350003));
		mVit.text = string.Format(mFormat1, Language.Lang(1350004));
		// The attack row uses the stored attackbs directly because attack is not in attr_base.
		mMinAttack1.text = FormatWithoutBlank(mFormat2, attackbs);
		mDefense1.text = setBaseTextValue(mFormat2, AttrType.AT_Defense, 0);
		mAttackSpeed1.text = setBaseTextValue(mFormat2, AttrType.AT_DamageSpeed, 0);
		mMaxLife1.text = setBaseTextValue(mFormat2, AttrType.AT_Health, 0);
		// Rates and resistances pass mtype 1 so they are divided by 100 before percent formatting;
		// whole-number stats pass 0.
		mCritical1.text = setBaseTextValue(mFormat3, AttrType.AT_DamageCritical, 1);
		mCriticalRate1.text = setBaseTextValue(mFormat3, AttrType.AT_RateCritical, 1);
		mHitRate1.text = setBaseTextValue(mFormat3, AttrType.AT_RateHit, 1);
		mDefenseRate1.text = setBaseTextValue(mFormat3, AttrType.AT_RateDefense, 1);
		mDodgeRate1.text = setBaseTextValue(mFormat3, AttrType.AT_RateDodge, 1);
		mAntiFire1.text = setBaseTextValue(mFormat3, AttrType.AT_ResistanceFire, 1);
		mAntiIce1.text = setBaseTextValue(mFormat3, AttrType.AT_ResistanceIce, 1);
		mAntiLightning1.text = setBaseTextValue(mFormat3, AttrType.AT_ResistanceFlash, 1);
		mAntiDarkness1.text = setBaseTextValue(mFormat3, AttrType.AT_ResistanceDark, 1);
		mAntiTenacity1.text = setBaseTextValue(mFormat3, AttrType.AT_DefenseTenacity, 1);
		mAntiBright1.text = setBaseTextValue(mFormat3, AttrType.AT_ResistanceLight, 1);
		mStrength1.text = setBaseTextValue(mFormat2, AttrType.AT_Strength, 0);
		mAgility1.text = setBaseTextValue(mFormat2, AttrType.AT_Agility, 0);
		mWit1.text = setBaseTextValue(mFormat2, AttrType.AT_Intelligence, 0);
		mVit1.text = setBaseTextValue(mFormat2, AttrType.AT_Stamina, 0);
		// The attack row shows extra plus item attack but is colored by attackit alone. For
		// example, attackex 30 and attackit -12 print the drop tag followed by "+18[-]".
		mMinAttack2.text = getAttrItemColor(attackit) + FormatWithoutBlank(mFormat4, attackex + attackit);
		mDefense2.text = setExtraTextValue(mFormat4, AttrType.AT_Defense, 0);
		mAttackSpeed2.text = setExtraTextValue(mFormat4, AttrType.AT_DamageSpeed, 0);
		mMaxLife2.text = setExtraTextValue(mFormat4, AttrType.AT_Health, 0);
		mCritical2.text = setExtraTextValue(mFormat5, AttrType.AT_DamageCritical, 1);
		mCriticalRate2.text = setExtraTextValue(mFormat5, AttrType.AT_RateCritical, 1);
		mHitRate2.text = setExtraTextValue(mFormat5, AttrType.AT_RateHit, 1);
		mDefenseRate2.text = setExtraTextValue(mFormat5, AttrType.AT_RateDefense, 1);
		mDodgeRate2.text = setExtraTextValue(mFormat5, AttrType.AT_RateDodge, 1);
		mAntiFire2.text = setExtraTextValue(mFormat5, AttrType.AT_ResistanceFire, 1);
		mAntiIce2.text = setExtraTextValue(mFormat5, AttrType.AT_ResistanceIce, 1);
		mAntiLightning2.text = setExtraTextValue(mFormat5, AttrType.AT_ResistanceFlash, 1);
		mAntiDarkness2.text = setExtraTextValue(mFormat5, AttrType.AT_ResistanceDark, 1);
		mAntiTenacity2.text = setExtraTextValue(mFormat5, AttrType.AT_DefenseTenacity, 1);
		mAntiBright2.text = setExtraTextValue(mFormat5, AttrType.AT_ResistanceLight, 1);
		mStrength2.text = setExtraTextValue(mFormat4, AttrType.AT_Strength, 0);
		mAgility2.text = setExtraTextValue(mFormat4, AttrType.AT_Agility, 0);
		mWit2.text = setExtraTextValue(mFormat4, AttrType.AT_Intelligence, 0);
		mVit2.text = setExtraTextValue(mFormat4, AttrType.AT_Stamina, 0);
		// Rows Item_1 to Item_6 under Extras have their Name, Value1 and Value2 labels emptied; a
		// missing row is skipped.
		for (int i = 1; i <= 6; i++)
		{
			GameObject gameObject = Util.getChildren(Extras, "Item_" + i);
			if (!(gameObject == null))
			{
				UILabel component = Util.getChildren(gameObject, "Name").GetComponent<UILabel>();
				UILabel component2 = Util.getChildren(gameObject, "Value1").GetComponent<UILabel>();
				UILabel component3 = Util.getChildren(gameObject, "Value2").GetComponent<UILabel>();
				component.text = string.Empty;
				component2.text = string.Empty;
				component3.text = string.Empty;
			}
		}

		// Pets and colleagues take their strengthen limit from PetData for this id and level.
		if (mType != ERoleType.ERT_MainRole)
		{
			PetData petData = PetCache.instance.GetPetData(roleID, level);
			string arg1 = string.Empty;
			// Zero strengthens add no suffix. Reaching the limit shows +MAX, and otherwise +count
			// is shown. For example, level 30 with strengthen 3 and limit 10 gives "30. Name+3",
			// colored by quality.
			if (StrengthenTime > 0)
			{
				if (StrengthenTime >= petData.strengthenLimit)
				{
					arg1 = "+MAX";
				}
				else{
					arg1 = "+" + StrengthenTime.ToString();
				}
			}
			mName.text = Role.GetColourfulNameByQuality(string.Format("{0}. {1}{2}", level,this.name,arg1),curQuality);
			// The level is already in the name text, so the separate level label is emptied.
			mLevel.text = string.Empty;
		}
		else
		{
			// The main role takes its strengthen limit from PlayerData, keyed by quality, level
			// and job.
			PlayerData playerData = PlayerDataManager.Instance.GetPlayerData((int)curQuality, level, mJop);
			string arg3 = string.Empty;
			if (StrengthenTime > 0)
			{
				if (StrengthenTime >= playerData.strengthenLimit) 
				{
					arg3 = "+MAX";
				}
				else
				{
					arg3 = "+" + StrengthenTime.ToString();
				}
			}
			mName.text = Role.GetColourfulNameByQuality(string.Format("{0}. {1}{2}",level,this.name,arg3),curQuality);
			mLevel.text = string.Empty;
		}
	}

	/// <summary>
	/// Shows a live role's stats with no equipment difference; it must run before setLabel(Equip,
	/// Equip) for that role.
	/// </summary>
	public void setLabel(Role role)
	{
		SetAttr(role);
		Dispaly();
	}

	/// <summary>
	/// A null colleague leaves the panel as it was.
	/// </summary>
	public void setLabel(Colleague col, int strengthentime)
	{
		if (col == null)
		{
			return;
		}
		SetAttr(col, strengthentime);
		Dispaly();
	}

	/// <summary>
	/// Overlays an equipment swap on the role shown before. equip_out may be null to show
	/// equip_in's full values.
	/// </summary>
	public void setLabel(Equip equip_in, Equip equip_out)
	{
		SetAttr(equip_in, equip_out);
		Dispaly();
	}

	/// <summary>
	/// Color for one attribute's item difference; an attribute with no item entry gets the neutral
	/// tag.
	/// </summary>
	public string getAttrItemColor(AttrType eType)
	{
		if (attr_item.ContainsKey(eType))
		{
			return getAttrItemColor(attr_item[eType]);
		}
		return "[00ff00]";
	}

	/// <summary>
	/// Differences within 0.09 of zero count as no change and get the neutral tag. A value of -0.09
	/// or below gets the drop tag, and 0.09 or above gets the gain tag. For example, 0.05 is
	/// neutral and -1 is a drop.
	/// </summary>
	public string getAttrItemColor(float value)
	{
		if (value <= -0.09f)
		{
			return "[FF0000]";
		}
		if (value >= 0.09f)
		{
			return "[00B0F0]";
		}
		return "[00ff00]";
	}
}
