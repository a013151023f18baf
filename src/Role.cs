/*
 * Holds one character's client-side state, either a player's main role or another role type such
 * as a pet, and derives its shown stats, equipment slots and skill lists from that state. Server
 * data comes in through the RoleInfo constructor, initRole and setRoleAttr, which fill three
 * attribute layers (base, extra, percent). The getRole* methods combine those layers, often by
 * recursing into other attributes, into final values scaled by the strengthen rate from
 * AttributeCalculation and by the role's level. Equipment sits in a fixed array indexed by wear
 * position: CheckCanEquip picks a slot, AddEquip and RemoveEquip change it, and each change calls
 * FlashCloth so a main role's appearance is re-sent through OZEventManager. Static helpers map
 * jobs, equip types and qualities to sprite names, colors and text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using rpc;
using Game2D;

/// <summary>
/// 角色类，挂载角色相关的主要操作
/// </summary>
public class Role
{
    //全局唯一标记ID
    public int mIndex = 0;
    //角色配置模板ID
    public int mRoleID = 0;
    //角色全局ID
    public long mGUID = 0;
    //所属者全局ID
    public long mOwnerGuid = 0;
    //公会全局ID
    public long mSocietyGuid = 0;
    //角色名字
    public string mName;
    //角色职业类型
    public rpc.ERoleJob mJob;
    //角色角色类型
    public rpc.ERoleType mRoleTye;
    //职责
    public rpc.ERoleDuty mDuty;
    //当前等级
    public int mLevel = 0;
    //角色当前血量
    public float mCurLife = 0;
    //是否在阵法中
    public bool mInFormation = false;
    //阵法下标
    public int mFormationIdx = 0;
    //当前经验
    public int mCurExperience = 0;
    //最大经验
    public int mMaxExperience;
    //宠物强化点
    public int mCurStrengthPoint = 0;
    public int mMaxStrengthPoint;
    //最大级别经验
    public int mLastMaxExperience;

    /// <summary>
    /// These are the three attribute layers, keyed by attribute type. initRole and setRoleAttr
    /// overwrite entries and never clear them, and a missing key reads as 0 through the getters.
    /// Most combined stats use (base + extra) * (1 + percent / 100), so a percent entry of 25 means
    /// +25%.
    /// </summary>
    public Dictionary<rpc.AttrType, float> attr_base = new Dictionary<AttrType, float>();
    public Dictionary<rpc.AttrType, float> attr_extra = new Dictionary<AttrType, float>();
    public Dictionary<rpc.AttrType, float> attr_percent = new Dictionary<AttrType, float>();

    public int mLastLevel = -1;
    public int mLastExperience = -1;

    /// <summary>
    /// Sprite-name tables filled once by the static constructor. Lookups use the dictionary
    /// indexer, so a job or equip type with no entry throws KeyNotFoundException. Only
    /// bgEquipCardName has an entry for ERJ_Unknown.
    /// </summary>
    private static Dictionary<rpc.ERoleJob, string> bgEquipCardName = new Dictionary<rpc.ERoleJob, string>();
    private static Dictionary<rpc.ERoleJob, string> bgFriendCardName = new Dictionary<rpc.ERoleJob, string>();
    private static Dictionary<eEquipType, string> bgPetWeaponName = new Dictionary<eEquipType, string>();
    private static Dictionary<rpc.ERoleJob, string> bgWeaponMainName = new Dictionary<rpc.ERoleJob, string>();
    private static Dictionary<rpc.ERoleJob, string> bgWeaponDeputyName = new Dictionary<rpc.ERoleJob, string>();

    /// <summary>
    /// Appearance data for this role. FlashCloth does not edit it directly; it edits and sends the
    /// object returned by Util.Clone(actorVo).
    /// </summary>
    public ActorVo actorVo = new ActorVo();
    /// <summary>
    /// Worn equipment, indexed by the integer value of eEquipWearPos. Every scan in this class
    /// walks indices 1 through 18, so index 0 is never counted, searched or cleared by those loops.
    /// </summary>
    private Equip[] m_EquipArr = new Equip[19];
    /// <summary>
    /// Skills are split by SkillType. AddSkill sets posIndex to the list position when it appends a
    /// skill, and UpgradeSkill later inserts at that posIndex.
    /// </summary>
    private List<Skill> m_SkillActiveArr = new List<Skill>();
    private List<Skill> m_SkillFinalArr = new List<Skill>();
    private List<Skill> m_SkillPassiveArr = new List<Skill>();

    /// <summary>
    /// Runs once before Role is first used. Dictionary.Add throws on a repeated key, so each job or
    /// equip type may appear only once in each table.
    /// </summary>
    static Role()
    {
        bgEquipCardName.Add(ERoleJob.ERJ_Unknown, "UI_character_card_random_s");
        bgEquipCardName.Add(ERoleJob.ERJ_Frigate, "UI_character_card_warrior");
        bgEquipCardName.Add(ERoleJob.ERJ_Assault, "UI_character_card_rogue");
        bgEquipCardName.Add(ERoleJob.ERJ_Sniper, "UI_character_card_sorceress");
        bgEquipCardName.Add(ERoleJob.ERJ_Ghost, "UI_character_card_archer");
        bgEquipCardName.Add(ERoleJob.ERJ_Oracle, "UI_character_card_priest");


        bgFriendCardName.Add(ERoleJob.ERJ_Frigate, "UI_character_card_warrior_s.pvr.ccz");
        bgFriendCardName.Add(ERoleJob.ERJ_Assault, "UI_character_card_rogue_s.pvr.ccz");
        bgFriendCardName.Add(ERoleJob.ERJ_Sniper, "UI_character_card_sorceress_s.pvr.ccz");
        bgFriendCardName.Add(ERoleJob.ERJ_Ghost, "UI_character_card_archer_s.pvr.ccz");
        bgFriendCardName.Add(ERoleJob.ERJ_Oracle, "UI_character_card_priest_s.pvr.ccz");


        bgWeaponMainName.Add(ERoleJob.ERJ_Frigate, "UI_slot_sword_icon");
        bgWeaponMainName.Add(ERoleJob.ERJ_Assault, "UI_slot_dagger_icon");
        bgWeaponMainName.Add(ERoleJob.ERJ_Sniper, "UI_slot_wand_icon");
        bgWeaponMainName.Add(ERoleJob.ERJ_Ghost, "UI_slot_arrows_icon");
        bgWeaponMainName.Add(ERoleJob.ERJ_Oracle, "UI_slot_wand_icon");

        bgPetWeaponName.Add(eEquipType.Dagger, "UI_slot_dagger_icon");
        bgPetWeaponName.Add(eEquipType.Warhammer, "UI_slot_sword_icon");
        bgPetWeaponName.Add(eEquipType.Archer, "UI_slot_arrows_icon");
        bgPetWeaponName.Add(eEquipType.Staff, "UI_slot_wand_icon");
        bgPetWeaponName.Add(eEquipType.Quiver, "UI_slot_quiver_icon");
        bgPetWeaponName.Add(eEquipType.Shield, "UI_slot_shield_icon");
        bgPetWeaponName.Add(eEquipType.Orb, "UI_slot_orb_icon");
        bgPetWeaponName.Add(eEquipType.Helmet, "UI_slot_toukui_icon");
        bgPetWeaponName.Add(eEquipType.Clothes, "UI_slot_yifu_icon");
        bgPetWeaponName.Add(eEquipType.Gloves, "UI_slot_zhuazi_icon");
        bgPetWeaponName.Add(eEquipType.Leg, "UI_slot_xiezi_icon");
        bgPetWeaponName.Add(eEquipType.Ornaments, "UI_slot_jiezhii_icon");

        bgWeaponDeputyName.Add(ERoleJob.ERJ_Frigate, "UI_slot_shield_icon");
        bgWeaponDeputyName.Add(ERoleJob.ERJ_Assault, "UI_slot_dagger_icon");
        bgWeaponDeputyName.Add(ERoleJob.ERJ_Sniper, "UI_slot_orb_icon");
        bgWeaponDeputyName.Add(ERoleJob.ERJ_Ghost, "UI_slot_quiver_icon");
        bgWeaponDeputyName.Add(ERoleJob.ERJ_Oracle, "UI_slot_orb_icon");
    }

    /// <summary>
    /// 获得角色基础属性
    /// </summary>
    /// <param name="type">类型</param>
    /// <returns></returns>
    public float getRoleBaseValue(AttrType type)
    {
        // Returns 0 for an absent attribute instead of throwing, so callers can combine layers
        // without checking which attributes the server sent. The extra and percent getters below
        // follow the same rule.
        if (!attr_base.ContainsKey(type))
        {
            return 0;
        }
        return attr_base[type];
    }

    /// <summary>
    /// 获得角色额外属性
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public float getRoleExtraValue(AttrType type)
    {
        if (!attr_extra.ContainsKey(type))
        {
            return 0;
        }
        return attr_extra[type];
    }

    /// <summary>
    /// 获得角色比率属性
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public float getRolePercentValue(AttrType type)
    {
        if (!attr_percent.ContainsKey(type))
        {
            return 0;
        }
        return attr_percent[type];
    }

    /// <summary>
    /// 获得角色主要属性
    /// </summary>
    /// <returns></returns>
    public float getRoleMainProperty()
    {
        // Uses the fully combined value of the job's primary stat (getRoleAllValue). The overload
        // that takes a PropertyType reads one layer only. Jobs outside the five listed return 0,
        // so their damage bounds get no primary-stat bonus.
        switch (mJob)
        {
            case rpc.ERoleJob.ERJ_Frigate:
                return getRoleAllValue(AttrType.AT_Strength);
            case rpc.ERoleJob.ERJ_Assault:
            case rpc.ERoleJob.ERJ_Ghost:
                return getRoleAllValue(AttrType.AT_Agility);
            case rpc.ERoleJob.ERJ_Sniper:
            case rpc.ERoleJob.ERJ_Oracle:
                return getRoleAllValue(AttrType.AT_Intelligence);
        }
        return 0;
    }

    public float getActivityAdditionExperience()
    {
        // Same formula as getRoleTotalValue, applied to AT_AdditionExp. With base 10, extra 5 and
        // percent 20 the result is 15 * 1.2 = 18.
        float experience = (getRoleValue(AttrType.AT_AdditionExp, PropertyType.PT_Base) + getRoleValue(AttrType.AT_AdditionExp, PropertyType.PT_Extra)) * (1 + getRoleValue(AttrType.AT_AdditionExp, PropertyType.PT_Percent) / 100f);

        return experience;
    }

    public float getActivityAdditionGold()
    {
        // Same combination as the experience bonus, applied to AT_AdditionGold.
        float gold = (getRoleValue(AttrType.AT_AdditionGold, PropertyType.PT_Base) + getRoleValue(AttrType.AT_AdditionGold, PropertyType.PT_Extra)) * (1 + getRoleValue(AttrType.AT_AdditionGold, PropertyType.PT_Percent) / 100f);

        return gold;
    }

    /// <summary>
    /// 计算强化属性
    /// </summary>
    /// <param name="fvalue"></param>
    /// <returns></returns>
    public float calcStrengthenScale(float fvalue)
    {
        // The rate is looked up from the base layer's AT_StrengthenTime truncated to an int, so a
        // stored count of 2.7 looks up 2.
        float ftemp = fvalue * AttributeCalculation.Instance.getStrengthRote((int)getRoleValue(AttrType.AT_StrengthenTime, PropertyType.PT_Base));

        return ftemp;
    }

    /// <summary>
    /// 获得角色总攻击力
    /// </summary>
    /// <returns></returns>
    public float getRoleAllAttack()
    {
        // Averages the two fully combined damage bounds. Each bound already includes the
        // primary-stat and AT_Damage parts added in getRoleAllValue. Example: min 80 and max 120
        // give 100.
        return (getRoleAllValue(AttrType.AT_DamageMin) + getRoleAllValue(AttrType.AT_DamageMax)) / 2;
    }

    /// <summary>
    /// 获得角色基础攻击力
    /// </summary>
    /// <returns></returns>
    public float getRoleBaseAttack()
    {
        return getRoleAttack(PropertyType.PT_Base);
    }

    /// <summary>
    /// 计算后的战斗力
    /// </summary>
    /// <returns></returns>
    public float getCalculatedFightCapacity()
    {
        // Only the base fight capacity is scaled by the strengthen rate. The extra layer is added
        // afterwards without scaling, and the percent layer is not used. Example: base 1000, rate
        // 1.1 and extra 50 give 1100 + 50 = 1150.
        float fvalue = getRoleValue(AttrType.AT_FightCapacity, PropertyType.PT_Base);

        //计算强化的显示
        fvalue = calcStrengthenScale(fvalue);

        //额外点数
        fvalue += getRoleValue(AttrType.AT_FightCapacity, PropertyType.PT_Extra);

        return fvalue;
    }

    /// <summary>
    /// Attack from a single layer: the average of that layer's computed min and max damage, each of
    /// which includes twice that layer's primary stat, plus the layer's own AT_Damage. Example: min
    /// 10, max 20, primary 5 and AT_Damage 4 give (20 + 30) / 2 + 4 = 29.
    /// </summary>
    public float getRoleAttack(PropertyType ptype)
    {
        return (getRoleCalValue(AttrType.AT_DamageMin, ptype) + getRoleCalValue(AttrType.AT_DamageMax, ptype)) / 2 + getRoleValue(AttrType.AT_Damage, ptype);
    }

    /// <summary>
    /// Sends the request to one of the three layer getters; any other PropertyType yields 0.
    /// </summary>
    public float getRoleValue(AttrType type, PropertyType ptype)
    {
        if (ptype == PropertyType.PT_Base)
        {
            return getRoleBaseValue(type);
        }
        else if (ptype == PropertyType.PT_Extra)
        {
            return getRoleExtraValue(type);
        }
        else if (ptype == PropertyType.PT_Percent)
        {
            return getRolePercentValue(type);
        }
        return 0;
    }

    /// <summary>
    /// Plain layer combination with no strengthen scaling and no level curve. Example: base 100,
    /// extra 20 and percent 50 give 120 * 1.5 = 180.
    /// </summary>
    private float getRoleTotalValue(AttrType type)
    {
        return (getRoleValue(type, PropertyType.PT_Base) + getRoleValue(type, PropertyType.PT_Extra)) * (1 + getRoleValue(type, PropertyType.PT_Percent) / 100f);
    }

    /// <summary>
    /// 获得角色属性总值
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public float getRoleAllValue(AttrType type)
    {
        // Strengthen rate taken from the base layer's AT_StrengthenTime. Only the four primary
        // stats apply it directly; other attributes pick it up by recursing into a primary stat.
        float strengthRote = AttributeCalculation.Instance.getStrengthRote((int)getRoleValue(AttrType.AT_StrengthenTime, PropertyType.PT_Base));
        float value1 = getRoleValue(type, PropertyType.PT_Base);
        float value2 = getRoleValue(type, PropertyType.PT_Extra);
        float value3 = 1 + getRoleValue(type, PropertyType.PT_Percent) / 100f;

        // Each case has its own formula, and several recurse into getRoleAllValue for another
        // attribute: block rate into defense into strength, dodge rate into agility, health into
        // stamina, and damage into the primary stat. Changing a primary stat's formula therefore
        // changes all of them. Unlisted types fall through to the plain combination at the end.
        switch (type)
        {
            //暴击
            case rpc.AttrType.AT_RateCritical:
                {
                    // Critical rating becomes a percentage through rating / (rating + 200 *
                    // level). At level 10 a rating of 2000 adds 100 * 2000 / 4000 = 50. The base
                    // and extra rate are then added, and the sum is scaled by this attribute's
                    // percent layer.
                    float criticalValue = getRoleTotalValue(AttrType.AT_CriticalValue);

                    return (getRoleCalValue(type, PropertyType.PT_Base) + 100f * criticalValue / (criticalValue + mLevel * 200) + getRoleExtraValue(type)) * value3;
                }
            //格档概率
            case rpc.AttrType.AT_RateDefense:
                {
                    // Block chance uses only combined defense, on a curve of 50 per level, and
                    // ignores this attribute's own layers. Example: defense 500 at level 10 gives
                    // 100 * 500 / 1000 = 50.
                    float defenseValue = getRoleAllValue(AttrType.AT_Defense);
                    return 100f * defenseValue / (defenseValue + 50 * mLevel);
                }
            //闪避概率
            case rpc.AttrType.AT_RateDodge:
                {
                    // Dodge rating is combined dodge value plus combined agility, on a curve of
                    // 400 per level. The base and extra rates are added flat and no percent layer
                    // is applied. Example: a rating of 400 at level 1 gives 50 plus the flat
                    // layers.
                    float dodgeValue = getRoleAllValue(AttrType.AT_DodgeValue);
                    dodgeValue += getRoleAllValue(AttrType.AT_Agility);
                    return getRoleValue(type, PropertyType.PT_Base) + 100f * dodgeValue / (dodgeValue + mLevel * 400f) + getRoleValue(type, PropertyType.PT_Extra);
                }
            case rpc.AttrType.AT_ResistanceFire:
            case rpc.AttrType.AT_ResistanceIce:
            case rpc.AttrType.AT_ResistanceFlash:
            case rpc.AttrType.AT_ResistanceLight:
            case rpc.AttrType.AT_ResistanceDark:
                {
                    // Picks the matching counter attribute from the element's offset from
                    // AT_ResistanceFire plus 123, so fire itself maps to attribute value 123.
                    AttrType antiPropType = (AttrType)((int)type - (int)AttrType.AT_ResistanceFire + 123);
                    // Takes the totals with their base parts removed, leaving only what the extra
                    // and percent layers add. The base parts come back through getRoleCalValue on
                    // the return line.
                    float resisValue = getRoleTotalValue(type) + getRoleTotalValue(AttrType.AT_ResistanceAll) - getRoleBaseValue(type) - getRoleBaseValue(AttrType.AT_ResistanceAll);
                    float antiValue = getRoleTotalValue(antiPropType) + getRoleTotalValue(AttrType.AT_AntiAllValue) + getRoleTotalValue(AttrType.AT_Intelligence) * 1f;

                    resisValue += 100f * antiValue / (antiValue + mLevel * 300);
                    // Cancels the base-intelligence curve that getRoleCalValue adds for
                    // resistances, which uses the same 300-per-level denominator. The returned
                    // value therefore reduces to total(type) + total(AT_ResistanceAll) + 100 *
                    // anti / (anti + 300 * level). Intelligence enters anti through
                    // getRoleTotalValue, which does not apply the strengthen rate.
                    resisValue -= 100f * getRoleBaseValue(AttrType.AT_Intelligence) / (getRoleBaseValue(AttrType.AT_Intelligence) + mLevel * 300f);

                    return getRoleCalValue(type, PropertyType.PT_Base) + resisValue;
                }
            //硬直概率
            case rpc.AttrType.AT_DefenseTenacity:
                {
                    float antiTenValue = getRoleTotalValue(AttrType.AT_AntiTenacityValue);

                    // getRoleCalValue returns the plain base value here, so the base parts cancel.
                    // The result is this attribute's layer total plus a 300-per-level curve on the
                    // combined anti-tenacity value. Example: total 5 and anti-tenacity 300 at
                    // level 1 give 5 + 50 = 55.
                    return getRoleCalValue(type, PropertyType.PT_Base) + getRoleTotalValue(type) - getRoleBaseValue(type) + 100f * antiTenValue / (antiTenValue + mLevel * 300);
                }
            //最小伤害
            case rpc.AttrType.AT_DamageMin:
                // Both damage bounds use the same shape: base + extra + twice the combined primary
                // stat + extra AT_Damage, scaled by this bound's percent plus AT_Damage's percent.
                // Example: base 10, extra 5, primary 20, damage extra 3 and percents 10 and 10
                // give 58 * 1.2 = 69.6.
                return (value1 + value2 + getRoleMainProperty() * 2f + getRoleValue(AttrType.AT_Damage, PropertyType.PT_Extra)) * (1 + (getRoleValue(type, PropertyType.PT_Percent) + getRoleValue(AttrType.AT_Damage, PropertyType.PT_Percent)) / 100f);
            //最大伤害
            case rpc.AttrType.AT_DamageMax:
                return (value1 + value2 + getRoleMainProperty() * 2f + getRoleValue(AttrType.AT_Damage, PropertyType.PT_Extra)) * (1 + (getRoleValue(type, PropertyType.PT_Percent) + getRoleValue(AttrType.AT_Damage, PropertyType.PT_Percent)) / 100f);
            //物理防御
            case rpc.AttrType.AT_Defense:
                {
                    // Each point of combined strength adds one point of defense before the percent
                    // layer is applied.
                    return (value1 + value2 + getRoleAllValue(AttrType.AT_Strength) * 1f) * value3;
                }
            //命中概率
            case rpc.AttrType.AT_RateHit:
                {
                    // Same curve shape as critical, with 200 per level, on the combined hit value.
                    // The base rate is read through getRoleCalValue and the extra rate is added
                    // flat, with no percent layer.
                    float hitValue = getRoleAllValue(AttrType.AT_HitValue);

                    return getRoleCalValue(type, PropertyType.PT_Base) + 100f * hitValue / (hitValue + mLevel * 200f) + getRoleValue(type, PropertyType.PT_Extra);
                }
            //力量，敏捷，智力，体力
            case rpc.AttrType.AT_Strength:
            case rpc.AttrType.AT_Agility:
            case rpc.AttrType.AT_Intelligence:
            case rpc.AttrType.AT_Stamina:
                // Only the base layer is multiplied by the strengthen rate. Example: base 50, rate
                // 1.2, extra 10 and percent 0 give 70.
                return (value1 * strengthRote + value2) * value3;
            //血
            case rpc.AttrType.AT_Health:
                // Each point of combined stamina adds 32 health before the percent layer. Example:
                // base 100, stamina 10 and percent 0 give 420.
                return (value1 + value2 + getRoleAllValue(AttrType.AT_Stamina) * 32f) * value3;
            //技能能量
            case rpc.AttrType.AT_SkillEnergy:
                {
                    // Only main roles have skill energy; every other role type reports 0. For
                    // ERJ_Ghost the value is the fixed GlobalConfig overflow limit instead of the
                    // attribute layers.
                    if (mRoleTye == ERoleType.ERT_MainRole)
                    {
                        return mJob == rpc.ERoleJob.ERJ_Ghost ? GlobalConfig.Instance.MaxEnergyOverflow : (value1 + value2) * value3;
                    }
                    else
                    {
                        return 0;
                    }
                }
        }
        // Default for every attribute that has no case of its own.
        return (value1 + value2) * value3;
    }

    /// <summary>
    /// 获取基础属性加额外属性总值
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public float getRoleAllExtraValue(AttrType type)
    {
        // Subtracts the single-layer base computation from the full value, leaving what extra,
        // percent and curve terms add. Example: strength base 50, rate 1.2 and extra 10 give 70 -
        // 60 = 10, because getRoleCalValue also scales the base by the rate.
        return getRoleAllValue(type) - getRoleCalValue(type, PropertyType.PT_Base);
    }

    /// <summary>
    /// 计算角色属性
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public float getRoleCalValue(AttrType type, PropertyType ptype)
    {
        // Computes a value from one layer only. The primary stats use that same layer's
        // AT_StrengthenTime for their rate, so an extra-layer stat is scaled by the extra
        // strengthen count, not the base one. Some cases read base values whatever ptype is
        // passed.
        switch (type)
        {
            //最小伤害
            case rpc.AttrType.AT_DamageMin:
                return getRoleValue(type, ptype) + getRoleMainProperty(ptype) * 2f;
            //最大伤害
            case rpc.AttrType.AT_DamageMax:
                return getRoleValue(type, ptype) + getRoleMainProperty(ptype) * 2f;
            //物理防御
            case rpc.AttrType.AT_Defense:
                return getRoleValue(type, ptype) + getRoleCalValue(AttrType.AT_Strength, ptype) * 1f;
            //格档概率
            case rpc.AttrType.AT_RateDefense:
                {
                    // Ignores ptype and the strengthen rate. It puts raw base defense plus raw
                    // base strength on the same 50-per-level curve that getRoleAllValue uses.
                    float tempValue = this.getRoleBaseValue(AttrType.AT_Defense) + this.getRoleBaseValue(AttrType.AT_Strength) * 1f;

                    float defenseValue = tempValue;
                    return 100f * defenseValue / (defenseValue + 50 * mLevel);
                }
            //闪避概率
            case rpc.AttrType.AT_RateDodge:
                {
                    //闪避概率
                    float dodgeValue = getRoleValue(AttrType.AT_Agility, ptype);
                    // Uses raw agility from the same layer, without the strengthen rate, on the
                    // 400-per-level curve.
                    return getRoleValue(type, ptype) + 100f * dodgeValue / (dodgeValue + mLevel * 400);
                }
            //体力，力量，敏捷，智力
            case rpc.AttrType.AT_Stamina:
            case rpc.AttrType.AT_Strength:
            case rpc.AttrType.AT_Agility:
            case rpc.AttrType.AT_Intelligence:
                // Example: base strength 50, with a base AT_StrengthenTime whose rate is 1.2,
                // returns 60.
                return getRoleValue(type, ptype) * AttributeCalculation.Instance.getStrengthRote((int)getRoleValue(AttrType.AT_StrengthenTime, ptype));
            //血
            case rpc.AttrType.AT_Health:
                // Health from this layer plus 32 for each scaled stamina point of the same layer.
                return getRoleValue(type, ptype) + getRoleCalValue(AttrType.AT_Stamina, ptype) * 32f;
            //抗性
            case rpc.AttrType.AT_ResistanceFire:
            case rpc.AttrType.AT_ResistanceIce:
            case rpc.AttrType.AT_ResistanceFlash:
            case rpc.AttrType.AT_ResistanceLight:
            case rpc.AttrType.AT_ResistanceDark:
                {
                    // The intelligence term always reads the base layer, so a call with PT_Extra
                    // still adds the base-intelligence curve.
                    float antiAll = getRoleValue(AttrType.AT_Intelligence, PropertyType.PT_Base);

                    return getRoleValue(type, ptype) + getRoleValue(AttrType.AT_ResistanceAll, ptype) + 100f * antiAll / (antiAll + mLevel * 300f);
                }
            default:
                // Any other attribute returns the raw layer value.
                return getRoleValue(type, ptype);
        }
    }

    /// <summary>
    /// 获取技能能量点
    /// </summary>
    /// <param name="ptype"></param>
    /// <returns></returns>
    public float getRoleSkillPoint(PropertyType ptype)
    {
        // Returns the raw layer value; the main-role and job rules applied in getRoleAllValue are
        // not used here.
        return getRoleValue(AttrType.AT_SkillEnergy, ptype);
    }

    /// <summary>
    /// 获取角色主要属性
    /// </summary>
    /// <param name="ptype"></param>
    /// <returns></returns>
    public float getRoleMainProperty(PropertyType ptype)
    {
        // Only job values strictly between 0 and 17 are considered. A value outside that range, or
        // one inside it that matches none of the five cases, returns 0.
        if ((int)mJob > 0 && (int)mJob < 17)
        {
            switch (mJob)
            {
                case rpc.ERoleJob.ERJ_Frigate:
                    return getRoleCalValue(AttrType.AT_Strength, ptype);
                case rpc.ERoleJob.ERJ_Ghost:
                case rpc.ERoleJob.ERJ_Assault:
                    return getRoleCalValue(AttrType.AT_Agility, ptype);
                case rpc.ERoleJob.ERJ_Sniper:
                case rpc.ERoleJob.ERJ_Oracle:
                    return getRoleCalValue(AttrType.AT_Intelligence, ptype);
            }
        }
        return 0;
    }

    public static string GetEquipViewCardName(ERoleJob job)
    {
        // Static form for any job, not just this role's; a job with no card entry makes it throw
        // KeyNotFoundException.
        return bgEquipCardName[job];
    }

    public string GetEquipViewCardName()
    {
        return bgEquipCardName[mJob];  
    }

    public string GetFriendViewCardName()
    {
        // bgFriendCardName has no ERJ_Unknown entry, so a role with that job makes this lookup
        // throw.
        return bgFriendCardName[mJob];
    }

    public string GetWeaponMainBgName()
    {
        // Main roles pick the icon by job. Every other role type reads the pet template for this
        // role ID and level and picks the icon by its main weapon type cast to eEquipType.
        if (mRoleTye == ERoleType.ERT_MainRole)
        {
            return bgWeaponMainName[mJob];
        }
        else
        {
            PetData petData = PetCache.instance.GetPetData(mRoleID, mLevel);
            return bgPetWeaponName[(eEquipType)petData.mainWeaponType];
        }
    }

    public string GetWeaponDeputyBgName()
    {
        // Same as GetWeaponMainBgName, but it uses the deputy-weapon table and the pet template's
        // fuWeaponType.
        if (mRoleTye == ERoleType.ERT_MainRole)
        {
            return bgWeaponDeputyName[mJob];
        }
        else
        {
            PetData petData = PetCache.instance.GetPetData(mRoleID, mLevel);
            return bgPetWeaponName[(eEquipType)petData.fuWeaponType];
        }
    }


    public Equip GetEquip(eEquipWearPos equipWearPos)
    {
        // Indexes the array directly by the slot's integer value and returns null when nothing is
        // worn there.
        return m_EquipArr[(int)equipWearPos];
    }

    /// <summary>
    /// 获取身上人物装备的数量
    /// </summary>
    /// <returns></returns>
    public int GetEquipCount()
    {
        int equipCount = 0;

        // Counts every occupied index from 1 to 18; index 0 is not counted.
        for (int i = 1; i != 19; i++)
        {
            if (m_EquipArr[i] != null)
                equipCount++;
        }

        return equipCount;
    }

    /// <summary>
    /// 获取身上星石数量
    /// </summary>
    /// <returns></returns>
    public int GetStarStoneCount()
    {
        int count = 0;

        // Checks the three star stone slots.
        eEquipWearPos[] starPos = { eEquipWearPos.StarStone1, eEquipWearPos.StarStone2, eEquipWearPos.StarStone3 };
        for (int i = 0; i != starPos.Length; i++)
        {
            if (GetEquip(starPos[i]) != null)
                count++;
        }
        return count;
    }

    public Equip GetEquip(int globalId)
    {
        // Returns the first worn item with this global ID in slots 1 to 18, or null.
        for (int i = 1; i != 19; i++)
        {
            if (m_EquipArr[i] != null && m_EquipArr[i].m_GlobalId == globalId)
                return m_EquipArr[i];
        }
        return null;
    }

    public Equip GetEquipByTemplateId(int templateId)
    {
        // Returns the first worn item with this template ID; if two worn items share a template,
        // the one at the lower slot index wins.
        for (int i = 1; i != 19; i++)
        {
            if (m_EquipArr[i] != null && m_EquipArr[i].m_Id == templateId)
                return m_EquipArr[i];
        }
        return null;
    }

    public eEquipWearPos CheckCanEquip(Equip equip, eEquipWearPos wearPos = eEquipWearPos.None, bool bNotice = true)
    {
        // Returns the slot to use, or None when the item cannot be worn. Checks run in this order:
        // null or slot-less item, job mask, pet weapon type, star stone replacement, the requested
        // slot, a free slot by role type, and finally the item's first listed slot even when it is
        // occupied. A result other than None therefore does not mean the slot is empty. bNotice
        // only controls whether rejection popups are shown.
        if (equip == null)
        {
            return eEquipWearPos.None;
        }
        if (equip.m_EquipWearPos.Count == 0)
            return eEquipWearPos.None;

        // m_LimitJob is a bit mask: every bit of the role's job value must be set in it. Example:
        // mask 6 accepts job values 2 and 4 and rejects 1, and a mask of -1 accepts every job.
        if ((equip.m_LimitJob & (int)mJob) != (int)mJob) //职业不匹配
        {
            string strlimitJob = " ";
            // Builds the popup text from the job names for mask bits 1, 2, 4, 8 and 16, each read
            // from the language table at 1100000 plus the bit.
            for (int i = 0; i != 5; i++)
            {
                int job = (int)Mathf.Pow(2, i);
                if ((equip.m_LimitJob & job) == job)
                    strlimitJob = strlimitJob + Language.Lang(1100000 + job) + " ";
            }
            if (bNotice) MsgManager.Instance.ShowPopMsg(1500002,new object[]{strlimitJob});
            return eEquipWearPos.None;
        }
        //宠物武器部位处理
        if (mRoleTye != ERoleType.ERT_MainRole)
        {
            // For non-main roles, a weapon whose first listed slot is main or deputy must match
            // one of the pet template's two weapon types, unless its job mask is -1.
            if (equip.m_EquipWearPos[0] == eEquipWearPos.Weapon_Main || equip.m_EquipWearPos[0] == eEquipWearPos.Weapon_Deputy)
            {
                PetData petData = PetCache.instance.GetPetData(mRoleID, mLevel);
                if (petData.mainWeaponType != (int)equip.m_EquipType && petData.fuWeaponType != (int)equip.m_EquipType && equip.m_LimitJob != -1)
                {
                    if (bNotice) MsgManager.Instance.ShowPopMsg(1570804);
                    return eEquipWearPos.None;
                }
            }
        }


        // A star stone replaces a worn star stone of the same equip type. The first listed slot
        // that holds one is returned before the requested or free slots are considered.
        if (Equip.IsStartStone(equip))  //星石模板穿戴处理
        {
            for (int i = 0; i != equip.m_EquipWearPos.Count; i++)
            {
                Equip tempEquip = GetEquip(equip.m_EquipWearPos[i]);
                if (tempEquip != null && equip.m_EquipType == tempEquip.m_EquipType)
                    return equip.m_EquipWearPos[i];
            }
        }

        // A requested slot that the item lists wins over any automatic choice, even when it is
        // occupied.
        if (equip.m_EquipWearPos.Contains(wearPos))
            return wearPos;

        if (mRoleTye == ERoleType.ERT_MainRole)
        {
            // Assault main roles hold two weapons. A requested main or deputy slot is honored even
            // if the item does not list it. Otherwise deputy is chosen only when main is filled
            // and deputy is free, and main is chosen in every other case, replacing whatever is
            // there.
            if (mJob == rpc.ERoleJob.ERJ_Assault
                && equip.m_EquipWearPos.Contains(eEquipWearPos.Weapon_Main))
            {
                if (wearPos == eEquipWearPos.Weapon_Main || wearPos == eEquipWearPos.Weapon_Deputy)
                    return wearPos;

                if (GetEquip(eEquipWearPos.Weapon_Main) != null && GetEquip(eEquipWearPos.Weapon_Deputy) == null)
                    return eEquipWearPos.Weapon_Deputy;
                else
                    return eEquipWearPos.Weapon_Main;
            }
            else
            {
                // Other main roles get the first listed slot that is empty.
                for (int i = 0; i != equip.m_EquipWearPos.Count; i++)
                {
                    if (GetEquip(equip.m_EquipWearPos[i]) == null)
                        return equip.m_EquipWearPos[i];
                }
            }
        }
        else
        {
            PetData petData = PetCache.instance.GetPetData(mRoleID, mLevel);
            // For non-main roles the item's equip type is matched against the requested weapon
            // slot first, then against an empty weapon slot of the matching type, main before
            // deputy.
            if (petData.mainWeaponType == (int)equip.m_EquipType && wearPos == eEquipWearPos.Weapon_Main)
                return eEquipWearPos.Weapon_Main;

            if (petData.fuWeaponType == (int)equip.m_EquipType && wearPos == eEquipWearPos.Weapon_Deputy)
                return eEquipWearPos.Weapon_Deputy;

            if (petData.mainWeaponType == (int)equip.m_EquipType && GetEquip(eEquipWearPos.Weapon_Main) == null)
                return eEquipWearPos.Weapon_Main;

            if (petData.fuWeaponType == (int)equip.m_EquipType && GetEquip(eEquipWearPos.Weapon_Deputy) == null)
                return eEquipWearPos.Weapon_Deputy;

            // Only ERT_Pet roles reject battle medicine, ornaments and the three clothing types.
            // Other non-main role types skip this check and go on to the free-slot search.
            if (mRoleTye == ERoleType.ERT_Pet)
            {
                if (equip.m_ItemType == eItemType.Medicine_Battle
                    || equip.m_EquipType == eEquipType.Ornaments
                    || equip.m_EquipType == eEquipType.Clothing_Weapons
                    || equip.m_EquipType == eEquipType.Clothing_HeadWear
                    || equip.m_EquipType == eEquipType.Clothing_Cloak)
                {
                    if (bNotice) MsgManager.Instance.ShowPopMsg(1570687);
                    return eEquipWearPos.None;
                }
            }

            for (int i = 0; i != equip.m_EquipWearPos.Count; i++)
            {
                if (GetEquip(equip.m_EquipWearPos[i]) == null)
                    return equip.m_EquipWearPos[i];
            }
        }

        // Falls back to the first listed slot, replacing whatever is worn there.
        return equip.m_EquipWearPos[0];
    }


    public bool AddEquip(Equip equip, eEquipWearPos wearPos = eEquipWearPos.None)
    {
        // Does not call CheckCanEquip; the slot is taken as given. Any item already at that array
        // index is overwritten, and the appearance for the slot is refreshed.
        if (equip == null)
            return false;

        equip.m_CurWearPos = wearPos;
        m_EquipArr[(int)wearPos] = equip;
        FlashCloth(wearPos);
        // While a guide is active, equipping ends the current step when the previous step's end
        // method, looked up with the current step number, is a FingerMove.
        if (GuidManager.Instance.IsGuid)
        {
            GuideStepData preStepObj = GuidManager.Instance.GetGuideStepData(GuidManager.Instance.GuideID, GuidManager.Instance.Step - 1);
            if (preStepObj != null)
            {
                GuideMethod preGuideMethodObj = GuidManager.Instance.GetGuideMethod(GuidManager.Instance.GuideID, GuidManager.Instance.Step, preStepObj.stepEndMethodId);
                if (preGuideMethodObj != null && preGuideMethodObj.methodType == GuideMethod.eMethodType.FingerMove)
                {
                    GuidManager.Instance.EndStep();
                }
            }
        }

        return true;
    }

    public bool RemoveEquip(Equip equip)
    {
        // Matches by reference, not by global ID. On a match it clears the item's wear position,
        // sets its owner ID to -1 and refreshes the appearance for the freed slot. Returns false
        // when the item is not worn in slots 1 to 18.
        for (int i = 1; i != 19; i++)
        {
            if (object.ReferenceEquals(m_EquipArr[i], equip))
            {
                equip.m_CurWearPos = eEquipWearPos.None;
                equip.m_RoleGlobalId = -1;
                m_EquipArr[i] = null;
                FlashCloth((eEquipWearPos)i);
                return true;
            }
        }
        return false;
    }

    public bool RemoveEquip(int globalId)
    {
        // Same as the reference overload, but it finds the first slot whose item has this global
        // ID.
        for (int i = 1; i != 19; i++)
        {
            if (m_EquipArr[i] != null && m_EquipArr[i].m_GlobalId == globalId)
            {
                m_EquipArr[i].m_CurWearPos = eEquipWearPos.None;
                m_EquipArr[i].m_RoleGlobalId = -1;
                m_EquipArr[i] = null;
                FlashCloth((eEquipWearPos)i);
                return true;
            }
        }

        return false;
    }

    public void RemoveAllEquip()
    {
        // Clears slots 1 to 18 without resetting the removed items' wear position or owner fields.
        // It then refreshes the three slots that drive appearance; with the array empty,
        // FlashCloth falls back to the job's default bone names.
        for (int i = 1; i != 19; i++)
        {
            m_EquipArr[i] = null;
        }

        FlashCloth(eEquipWearPos.Weapon_Main);
        FlashCloth(eEquipWearPos.Weapon_Deputy);
        FlashCloth(eEquipWearPos.Clothing_Cloth);
    }

    public bool OneKeyTakeOffEquip(ref int itemCount)
    {
        // The six regular gear slots, in the order their move requests are sent.
        eEquipWearPos[] wearPos = { eEquipWearPos.Helmet, eEquipWearPos.Clothes, eEquipWearPos.Weapon_Main, eEquipWearPos.Gloves, eEquipWearPos.Shoes, eEquipWearPos.Weapon_Deputy };
        List<Equip> equips = new List<Equip>();
        for (int i = 0; i < wearPos.Length; i++)
        {
            Equip equip = GetEquip(wearPos[i]);
            if (equip != null)
                equips.Add(equip);
        }
        // Reports how many items would be moved, even when the bag check below then fails.
        itemCount = equips.Count;
        if (equips.Count <= 0)
            return true;
        // Free bag cells are taken as CellCount minus SortItemList.Count. The whole batch is
        // refused when it does not fit, so no partial take-off is sent.
        if (equips.Count > BagManager.Instance.CellCount - BagManager.Instance.SortItemList.Count)  //背包大小 - 特殊物品数量
        {

            MsgManager.Instance.ShowPopMsg(1570686);
            return false;
        }
        // Sends one move request per item from the equip room to the bag at target position 0;
        // non-main roles use the pet equip room. The local array is not changed here, so GetEquip
        // still returns these items afterwards.
        for (int i = 0; i < equips.Count; i++)
        {
            C2S_MoveItem c2s = new C2S_MoveItem();
            c2s.room_src = mRoleTye != ERoleType.ERT_MainRole ? RoomType.RoomType_PetEquip : RoomType.RoomType_Equip;
            c2s.room_tar = RoomType.RoomType_Bag;
            c2s.owner_id_src = mIndex;
            c2s.pos_src = (int)equips[i].m_CurWearPos;
            c2s.pos_tar = 0;
            c2s.global_id = equips[i].m_GlobalId;
            CydaVik.UnityNetWork.instance.SendRPC<C2S_MoveItem>(c2s);
        }
        return true;
    }

    public bool OneKeyTakeOffStarStone()
    {
        // Same flow as OneKeyTakeOffEquip, applied to the three star stone slots and without
        // reporting a count.
        eEquipWearPos[] wearPos = { eEquipWearPos.StarStone1, eEquipWearPos.StarStone2, eEquipWearPos.StarStone3 };
        List<Equip> equips = new List<Equip>();
        for (int i = 0; i < wearPos.Length; i++)
        {
            Equip equip = GetEquip(wearPos[i]);
            if (equip != null)
                equips.Add(equip);
        }

        if (equips.Count <= 0)
            return true;
        if (equips.Count > BagManager.Instance.CellCount - BagManager.Instance.SortItemList.Count)  //背包大小 - 特殊物品数量
        {

            MsgManager.Instance.ShowPopMsg(1570686);
            return false;
        }
        for (int i = 0; i < equips.Count; i++)
        {
            C2S_MoveItem c2s = new C2S_MoveItem();
            c2s.room_src = mRoleTye != ERoleType.ERT_MainRole ? RoomType.RoomType_PetEquip : RoomType.RoomType_Equip;
            c2s.room_tar = RoomType.RoomType_Bag;
            c2s.owner_id_src = mIndex;
            c2s.pos_src = (int)equips[i].m_CurWearPos;
            c2s.pos_tar = 0;
            c2s.global_id = equips[i].m_GlobalId;
            CydaVik.UnityNetWork.instance.SendRPC<C2S_MoveItem>(c2s);
        }
        return true;
    }

    public static string[] GetClothName(eEquipWearPos wearPos, Equip equip, RoleData roleData)
    {
        // Returns a two-element array of texture names for the slot. A worn item's texture is used
        // only when the item is non-null, its name is not "-1" and it is not time-limited.
        // Otherwise the job's bones name is used, with "_Main" or "_Sub" added for weapons, so
        // bones name B gives B_Main. Only Clothing_Weapons fills index 1, and other slots leave
        // null entries.
        string[] clothName = new string [2];
        switch (wearPos)
        {
            case eEquipWearPos.Weapon_Main:
                {
                    clothName[0] = (equip != null && equip.m_BoneTextureName != "-1" && !equip.IsTimeLimit) ? equip.m_BoneTextureName : roleData.bonesName + "_Main";
                }
                break;
            case eEquipWearPos.Weapon_Deputy:
                {
                    clothName[0] = (equip != null && equip.m_BoneTextureName != "-1" && !equip.IsTimeLimit) ? equip.m_BoneTextureName : roleData.bonesName + "_Sub";
                }
                break;
            case eEquipWearPos.Clothing_Weapons:
                {
                    clothName[0] = equip != null && equip.m_BoneTextureName != "-1" && !equip.IsTimeLimit ? equip.m_BoneTextureName : roleData.bonesName + "_Main";
                    clothName[1] = equip != null && equip.m_BoneTextureName2 != "-1" && !equip.IsTimeLimit? equip.m_BoneTextureName2 : roleData.bonesName + "_Sub";
                }
                break;
            case eEquipWearPos.Clothing_Cloth:
                {
                    clothName[0] = equip != null && equip.m_BoneTextureName != "-1" && !equip.IsTimeLimit ? equip.m_BoneTextureName : roleData.bonesName;
                }
                break;
            default:
                break;
        }
        return clothName;
    }

    public void FlashCloth(eEquipWearPos wearPos)
    {
        // Only main roles send appearance updates; every other role type returns at once.
        if (mRoleTye != ERoleType.ERT_MainRole)
            return;

        Equip equip = GetEquip(wearPos);
        RoleData roleData = RoleCache.instance.GetRoleData((int)mJob);
        switch (wearPos)
        {
            case eEquipWearPos.Weapon_Main:
                {
                    // Each branch edits and sends the object returned by Util.Clone(actorVo), not
                    // actorVo itself.
                    ActorVo tActorVo = (ActorVo)Util.Clone(actorVo);
                    // A worn weapon skin takes priority: the refresh is redirected to
                    // Clothing_Weapons, and no separate weapon update is sent.
                    if (GetEquip(eEquipWearPos.Clothing_Weapons) != null)
                    {
                        FlashCloth(eEquipWearPos.Clothing_Weapons);
                        return;
                    }
                    else
                    {
                        tActorVo.mainWeaponTextureName = GetClothName(wearPos, equip, roleData)[0];
                        OZEventManager.Instance.notify((int)OZEvent.CLOTH, tActorVo);
                    }
                }
                break;

            case eEquipWearPos.Weapon_Deputy:
                {
                    ActorVo tActorVo = (ActorVo)Util.Clone(actorVo);
                    if (GetEquip(eEquipWearPos.Clothing_Weapons) != null)
                    {
                        FlashCloth(eEquipWearPos.Clothing_Weapons);
                        return;
                    }
                    else
                    {
                        tActorVo.deputyWeaponTextureName = GetClothName(wearPos, equip, roleData)[0];
                        OZEventManager.Instance.notify((int)OZEvent.CLOTH, tActorVo);
                    }
                }
                break;
            case eEquipWearPos.Clothing_Weapons:
                {
                    ActorVo tActorVo = (ActorVo)Util.Clone(actorVo);
                    // With no weapon skin worn, both real weapon slots are refreshed, and each
                    // sends its own event.
                    if (equip == null)
                    {
                        FlashCloth(eEquipWearPos.Weapon_Main);
                        FlashCloth(eEquipWearPos.Weapon_Deputy);
                    }
                    else
                    {
                        tActorVo.mainWeaponTextureName = GetClothName(wearPos, equip, roleData)[0];
                        tActorVo.deputyWeaponTextureName = GetClothName(wearPos, equip, roleData)[1];
                        OZEventManager.Instance.notify((int)OZEvent.CLOTH, tActorVo);
                    }
                }
                break;
            case eEquipWearPos.Clothing_Cloth:
                {
                    ActorVo tActorVo = (ActorVo)Util.Clone(actorVo);
                    tActorVo.clothBoneName = GetClothName(wearPos, equip, roleData)[0];
                    // If the clone has no weapon textures, the weapon slots are refreshed first,
                    // and each sends its own event. This clone is still sent afterwards with the
                    // cloth bone set.
                    if (tActorVo.mainWeaponTextureName == string.Empty)
                    {
                        FlashCloth(eEquipWearPos.Weapon_Main);
                    }
                    if (tActorVo.deputyWeaponTextureName == string.Empty)
                    {
                        FlashCloth(eEquipWearPos.Weapon_Deputy);
                    }
                    OZEventManager.Instance.notify((int)OZEvent.CLOTH, tActorVo);
                }
                break;
            // Cloak changes, and any slot not listed here, send nothing.
            case eEquipWearPos.Clothing_Cloak:
                break;
        }
    }

    public void AddSkill(Skill skill)
    {
        // Replaces a skill with the same ID in place, keeping its list position; in that case the
        // incoming skill's posIndex is left as it is. Otherwise the skill is appended with
        // posIndex set to its new index. A skill whose type matches none of the three lists is
        // ignored.
        List<Skill> skillArr = null;
        switch (skill.type)
        {
            case SkillType.Active:
                skillArr = m_SkillActiveArr;
                break;
            case SkillType.Final:
                skillArr = m_SkillFinalArr;
                break;
            case SkillType.Passive:
                skillArr = m_SkillPassiveArr;
                break;
        }
        if (skillArr == null)
            return;
        for (int i = 0; i != skillArr.Count; i++)
        {
            if (skillArr[i].id == skill.id)
            {
                skillArr[i] = skill;
                return;
            }
        }

        skill.posIndex = skillArr.Count;
        skillArr.Add(skill);
    }

    public void RemoveSkill(Skill skill)
    {
        // Removes the first skill with the same ID from the list for its type. The posIndex of the
        // skills after it is not updated.
        List<Skill> skillArr = null;
        switch (skill.type)
        {
            case SkillType.Active:
                skillArr = m_SkillActiveArr;
                break;
            case SkillType.Final:
                skillArr = m_SkillFinalArr;
                break;
            case SkillType.Passive:
                skillArr = m_SkillPassiveArr;
                break;
        }
        if (skillArr == null)
            return;
        for (int i = 0; i != skillArr.Count; i++)
        {
            if (skillArr[i].id == skill.id)
            {
                skillArr.RemoveAt(i);
                return;
            }
        }
    }

    public void RemoveAllSkill()
    {
        m_SkillActiveArr.Clear();
        m_SkillFinalArr.Clear();
        m_SkillPassiveArr.Clear();
    }

    public void UpgradeSkill(int srcSkillId, int tarSkillId)
    {
        // The source skill must exist in one of the lists. The upgraded skill is a copy of the
        // SkillManager template, inserted at the old skill's posIndex before the old one is
        // removed by ID, so it takes the old place. Example: upgrading B at posIndex 1 in [A, B,
        // C] gives [A, B2, B, C], then [A, B2, C]. posIndex must lie between 0 and the list count,
        // or Insert throws ArgumentOutOfRangeException.
        Skill skill = GetSkill(srcSkillId);
        List<Skill> skillArr = null;
        switch (skill.type)
        {
            case SkillType.Active:
                skillArr = m_SkillActiveArr;
                break;
            case SkillType.Final:
                skillArr = m_SkillFinalArr;
                break;
            case SkillType.Passive:
                skillArr = m_SkillPassiveArr;
                break;
        }
        if (skillArr == null)
            return;
        skillArr.Insert(skill.posIndex, new Skill().Copy(SkillManager.Instance.GetSkill(tarSkillId)));
        RemoveSkill(skill);
    }
    /// <summary>
    /// 设置技能学习状态
    /// </summary>
    /// <param name="id"></param>
    public void LearnSkill(int id)
    {
        // Marks a skill that is already listed as learned at level 1; the ID must be present in
        // one of the lists.
        Skill skill = GetSkill(id);
        skill.isLearned = true;
        skill.level = 1;
    }

    public Skill GetSkill(SkillType type, int index)
    {
        List<Skill> skillArr = null;
        switch (type)
        {
            case SkillType.Active:
                skillArr = m_SkillActiveArr;
                break;
            case SkillType.Final:
                skillArr = m_SkillFinalArr;
                break;
            case SkillType.Passive:
                skillArr = m_SkillPassiveArr;
                break;
        }
        // Returns null for an index at or past the end of the list, or for an unlisted type.
        if (skillArr == null || skillArr.Count <= index)
            return null;
        return skillArr[index];
    }

    public Skill GetSkillById(SkillType type, int id)
    {
        List<Skill> skillArr = null;
        switch (type)
        {
            case SkillType.Active:
                skillArr = m_SkillActiveArr;
                break;
            case SkillType.Final:
                skillArr = m_SkillFinalArr;
                break;
            case SkillType.Passive:
                skillArr = m_SkillPassiveArr;
                break;
        }
        if (skillArr == null)
            return null;
        // Linear search by ID within one type's list; returns null when the ID is absent.
        for (int i = 0; i != skillArr.Count; i++)
        {
            if (skillArr[i].id == id)
            {
                return skillArr[i];
            }
        }
        return null;
    }

    public Skill GetSkill(int id)
    {
        // Tries the SkillType values 1, 2 and 3 in turn and returns the first match. A value that
        // maps to no list makes GetSkillById return null, and that pass is skipped.
        for (int i = 1; i != 4; i++)
        {
            Skill tempSkill = GetSkillById((SkillType)i, id);
            if (tempSkill != null)
                return tempSkill;
        }
        return null;
    }

    public int GetSkillCount(SkillType type)
    {
        switch (type)
        {
            case SkillType.Active:
                return m_SkillActiveArr.Count;

            case SkillType.Final:
                return m_SkillFinalArr.Count;

            case SkillType.Passive:
                return m_SkillPassiveArr.Count;
        }
        return 0;
    }

    /// <summary>
    /// 填充角色属性值
    /// </summary>
    /// <param name="basedatas"></param>
    /// <param name="extradatas"></param>
    /// <param name="percentdatas"></param>
    public void setRoleAttr(List<rpc.Attribute> basedatas, List<rpc.Attribute> extradatas, List<rpc.Attribute> percentdatas)
    {
        // Merges into the existing layers: listed attributes are set or overwritten, a repeated
        // type keeps its last value, and unlisted attributes keep their earlier values.
        foreach (rpc.Attribute data in basedatas)
        {
            this.attr_base[(AttrType)data.type] = (float)data.value;
        }
        foreach (rpc.Attribute data in extradatas)
        {
            this.attr_extra[(AttrType)data.type] = (float)data.value;
        }
        foreach (rpc.Attribute data in percentdatas)
        {
            this.attr_percent[(AttrType)data.type] = (float)data.value;
        }
    }


    /// <summary>
    /// Creates an empty role; its fields keep their defaults until initRole or setRoleAttr fill
    /// them.
    /// </summary>
    public Role()
    {
    }

    public Role(rpc.RoleInfo msg)
    {
        // Fills fields and attributes first, then builds the skill lists from the same message.
        initRole(msg);
        initSkills(msg);
    }

    public void initRole(rpc.RoleInfo msg)
    {
        mIndex = msg.Index;
        mRoleID = msg.RoleId;
        mGUID = msg.GUID;
        mOwnerGuid = msg.OwnAccountGuid;
        mSocietyGuid = msg.SocietyGuid;
        mName = msg.Name;
        mJob = msg.RoleJob;
        mDuty = msg.RoleDuty;
        mRoleTye = msg.RoleType;
        mLevel = msg.Level;
        mCurLife = msg.CurLife;
        mInFormation = msg.Information;
        mFormationIdx = msg.InformationIdx;
        mCurExperience = msg.CurExp;
        mMaxExperience = msg.MaxExp;
        mCurStrengthPoint = msg.PetStrengthenPoint;
        mMaxStrengthPoint = msg.PetStrengthenUpPoint;

        // Merges the attribute layers the same way as setRoleAttr, and leaves them unchanged when
        // the message has no attrs.
        if (msg.attrs != null)
        {
            for (int i = 0; i < msg.attrs.attr_base.Count; i++)
            {
                rpc.Attribute attr = msg.attrs.attr_base[i];
                attr_base[attr.type] = (float)attr.value;
            }
            for (int i = 0; i < msg.attrs.attr_extra.Count; i++)
            {
                rpc.Attribute attr = msg.attrs.attr_extra[i];
                attr_extra[attr.type] = (float)attr.value;
            }
            for (int i = 0; i < msg.attrs.attr_percent.Count; i++)
            {
                rpc.Attribute attr = msg.attrs.attr_percent[i];
                attr_percent[attr.type] = (float)attr.value;
            }
        }
        // For non-main roles the appearance ID is the template role ID, cast through ERoleJob and
        // back without changing its value. Main roles use the job.
        actorVo.id = (int)(mRoleTye != ERoleType.ERT_MainRole ? (ERoleJob)mRoleID : mJob);
        actorVo.name = mName;
        actorVo.level = mLevel;
        actorVo.job = mJob;
        actorVo.roleType = mRoleTye;
        actorVo.index = mIndex;
        actorVo.SetClothingInfo(msg.c_info);

    }

    private void initSkills(rpc.RoleInfo msg)
    {

        // Only active and passive skill IDs are read, and IDs of 0 or less are skipped; final
        // skills are not built here. Each skill is a copy of the SkillManager template, and this
        // method does not assign posIndex.
        for (int i = 0; i < msg.ActiveSkills.Count; i++)
        {
            int skillId = msg.ActiveSkills[i];
            if (skillId > 0)
            {
                Skill stemp = new Skill();
                Skill skill = stemp.Copy(SkillManager.Instance.GetSkill(skillId));
                skill.isLearned = true;
                // Active skills are marked learned, and a repeated ID replaces the earlier entry
                // instead of adding a second one.
                bool isExist = false;
                for (int j = 0; j < m_SkillActiveArr.Count; j++)
                {
                    if (m_SkillActiveArr[j].id == skill.id)
                    {
                        m_SkillActiveArr[j] = skill;
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    m_SkillActiveArr.Add(skill);
                }
            }

        }

        // Passive skills are appended with no duplicate check and without setting isLearned.
        for (int i = 0; i < msg.PassiveSkills.Count; i++)
        {
            int skillId = msg.PassiveSkills[i];
            if (skillId > 0)
            {
                Skill stemp = new Skill();
                Skill skill = stemp.Copy(SkillManager.Instance.GetSkill(skillId));
                m_SkillPassiveArr.Add(skill);
            }
        }
    }

    public static string GetRoleJob(ERoleJob job)
    {
        // Each of the five known jobs reads its name from the language table at 1100000 plus the
        // job value; any other job throws.
        switch (job)
        {
            case rpc.ERoleJob.ERJ_Frigate:
                return Language.Lang((int)job + 1100000);
            case rpc.ERoleJob.ERJ_Assault:
                return Language.Lang((int)job + 1100000);
            case rpc.ERoleJob.ERJ_Sniper:
                return Language.Lang((int)job + 1100000);
            case rpc.ERoleJob.ERJ_Ghost:
                return Language.Lang((int)job + 1100000);
            case rpc.ERoleJob.ERJ_Oracle:
                return Language.Lang((int)job + 1100000);
            default:
                throw new System.Exception("职业数据获取错误！");
        }
    }

    //品质
    public static Color32 GetRoleQuality(eQuality quality)
    {
        // All SSS tiers share one color, and unlisted qualities get the same color as B.
        switch (quality)
        {
            case eQuality.C: return new Color32(255, 255, 255, 255);
            case eQuality.B: return new Color32(24, 96, 0, 255);
            case eQuality.A: return new Color32(53, 62, 148, 255);
            case eQuality.S: return new Color32(119, 53, 148, 255);
            case eQuality.SS: return new Color32(184, 78, 39, 255);
            case eQuality.SSS:
            case eQuality.SSS1:
            case eQuality.SSS2:
            case eQuality.SSS3:
            case eQuality.SSS4:
            case eQuality.SSS5:
            case eQuality.SSS6:
            case eQuality.SSS7:
                return new Color32(184, 39, 39, 255);
            default: return new Color32(24, 96, 0, 255);
        }
    }
    //根据品质获取排行榜好友格子的框框背景
    public static string GetFriendRoleQuality(Role role)
    {
        string roleQualityStr = string.Empty;
        eQuality quility = eQuality.B;
        // Null roles, and role types other than main role and ERT_Pet, use quality B. Main roles
        // take the quality of their worn Clothing_Cloth item and pets take their colleague's
        // quality, each falling back to B when nothing is found.
        if (role == null)
            quility = eQuality.B;
        else
        {
            if (role.mRoleTye == ERoleType.ERT_MainRole)
            {
                Equip clothEquip = role.GetEquip(eEquipWearPos.Clothing_Cloth);
                quility = (eQuality)(clothEquip != null ? (int)clothEquip.m_Quality : (int)eQuality.B);
            }
            else if (role.mRoleTye == ERoleType.ERT_Pet)
            {
                Colleague petCole = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
                quility = (eQuality)(petCole != null ? (int)petCole.Quality : (int)eQuality.B);
            }
        }
        switch (quility)
        {
            case eQuality.C: return "UI_Common_Clothes_C";
            case eQuality.B: return "UI_Common_Clothes_B";
            case eQuality.A: return "UI_Common_Clothes_A";
            case eQuality.S: return "UI_Common_Clothes_S";
            case eQuality.SS: return "UI_Common_Clothes_SS";
            case eQuality.SSS:
            case eQuality.SSS1:
            case eQuality.SSS2:
            case eQuality.SSS3:
            case eQuality.SSS4:
            case eQuality.SSS5:
            case eQuality.SSS6:
            case eQuality.SSS7:
                return "UI_Common_Clothes_SSS";
            default: return "UI_Common_Clothes_B";
        }
    }

    //根据角色品质给名字加上对应颜色
    //颜色跟纹理 UISpriteFont.cs 中Colors 一致
    public static string GetColourfulNameByQuality(string name, eQuality quality)
    {
        // Wraps the name in a bracketed hex color tag closed by "[-]"; unlisted qualities get the
        // same white as C.
        switch (quality)
        {
            case eQuality.C: return "[FFFFFF]" + name + "[-]";
            case eQuality.B: return "[23D287]" + name + "[-]";
            case eQuality.A: return "[2386E0]" + name + "[-]";
            case eQuality.S: return "[E167D7]" + name + "[-]";
            case eQuality.SS: return "[E1872D]" + name + "[-]";
            case eQuality.SSS:
            case eQuality.SSS1:
            case eQuality.SSS2:
            case eQuality.SSS3:
            case eQuality.SSS4:
            case eQuality.SSS5:
            case eQuality.SSS6:
            case eQuality.SSS7:
                return "[C81E23]" + name + "[-]";
            default: return "[FFFFFF]" + name + "[-]";
        }
    }

    //职业主属性
    public static rpc.AttrType GetRoleProperty(rpc.ERoleJob job)
    {
        // Same job-to-stat mapping as getRoleMainProperty; any other job returns AT_Null.
        rpc.AttrType type = rpc.AttrType.AT_Null;

        switch (job)
        {
            case rpc.ERoleJob.ERJ_Frigate:
                type = rpc.AttrType.AT_Strength;
                break;
            case rpc.ERoleJob.ERJ_Sniper:
            case rpc.ERoleJob.ERJ_Oracle:
                type = rpc.AttrType.AT_Intelligence;
                break;
            case rpc.ERoleJob.ERJ_Assault:
            case rpc.ERoleJob.ERJ_Ghost:
                type = rpc.AttrType.AT_Agility;
                break;
        }
        return type;
    }
}
