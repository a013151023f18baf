/*
 * Models a piece of equipment on top of the shared item data and turns its stored stats into the
 * values shown for a given role. Fixed stats come from m_RegularProperty, and floating ones come
 * from the min of each m_MagicProperty entry; both are scaled by the strengthen table entry for
 * m_CurLevel. GetProperty is the hub. Plain stats fall through to _GetProperty. Rating stats
 * compare the role's totals with the piece worn in m_CurWearPos swapped for this one, through a
 * diminishing curve 100*x/(x+k*level). Static helpers map equipment and attribute types to
 * localized labels, a percent suffix and simple type checks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Adds equipment-only data to ItemBase; Copy chains to ItemBase.Copy, so one call copies both
/// layers.
/// </summary>
public class Equip : ItemBase
{
    /// <summary>
    /// Drives the static checks below: IsClothing, IsStartStone and the label helpers all branch on
    /// it.
    /// </summary>
    public eEquipType m_EquipType;
    /// <summary>
    /// Slots this piece may be worn in. Copy rebuilds this list element by element, so it never
    /// becomes the source's list object.
    /// </summary>
    public List<eEquipWearPos> m_EquipWearPos = new List<eEquipWearPos>();
    /// <summary>
    /// Strengthen level. Every property calculation uses it as the key into StrengthenManager's
    /// level table, so it has to name a level that exists there. It starts at 1.
    /// </summary>
    public int m_CurLevel = 1;
    public int m_UpgradeMax;
    public int m_BreakMax;
    public int m_SuitId;

    public sRange m_AttackMinRange = new sRange();
    public sRange m_AttackMaxRange = new sRange();
    public sRange m_DefenseRange = new sRange();

    public Dictionary<rpc.AttrType, float> m_RegularProperty = new Dictionary<rpc.AttrType, float>();
    public MagicProperty m_MagicProperty = new MagicProperty();
    /// <summary>
    /// Slot whose current occupant is subtracted from the role's totals in the rating cases of
    /// GetProperty, so the comparison is against whatever the role wears there now.
    /// </summary>
    public eEquipWearPos m_CurWearPos;

    public int curStrengthExp=0;

    public Equip()
    {
        m_CurLevel = 1;
    }

    /// <summary>
    /// Copies every field from equip into this object and returns this so calls can chain.
    /// ItemBase.Copy runs first and handles the base part, including the time-limit timer. The list
    /// and dictionary are cleared and refilled, so entries left from an earlier state do not
    /// survive.
    /// </summary>
    public virtual Equip Copy(Equip equip)
    {
        base.Copy(equip);
        m_EquipType = equip.m_EquipType;

        m_EquipWearPos.Clear();
        for (int i = 0; i != equip.m_EquipWearPos.Count; ++i)
        {
            m_EquipWearPos.Add(equip.m_EquipWearPos[i]);
        }

        m_CurLevel = equip.m_CurLevel;
        m_UpgradeMax = equip.m_UpgradeMax;
        m_BreakMax = equip.m_BreakMax;
        m_SuitId = equip.m_SuitId;
        m_AttackMinRange = equip.m_AttackMinRange;
        m_AttackMaxRange = equip.m_AttackMaxRange;
        m_DefenseRange = equip.m_DefenseRange;
        m_RegularProperty.Clear();

        // Keys are unique after the Clear above, so Add cannot meet a duplicate, and TryGetValue
        // finds each key because it comes from the same dictionary.
        foreach (var key in equip.m_RegularProperty.Keys)
        {
            float tempProperty = 0.0f;
            if (equip.m_RegularProperty.TryGetValue(key, out tempProperty))
            {
                m_RegularProperty.Add(key, tempProperty);
            }
        }

        m_MagicProperty.Copy(equip.m_MagicProperty);
        m_CurWearPos = equip.m_CurWearPos;
        curStrengthExp = equip.curStrengthExp;
        return this;
    }

    /// <summary>
    /// Picks the job's main stat and returns this piece's value for it via GetProperty, which for
    /// these three stats falls through to _GetProperty. A null role, or a job outside the five
    /// listed, gives 0, so the damage cases then add no main-stat bonus.
    /// </summary>
    float _GetMainProperty(Role role)
    {
        if (role == null)
            return 0;
        switch(role.mJob)
        {
            case rpc.ERoleJob.ERJ_Frigate:
                return GetProperty(rpc.AttrType.AT_Strength, role);
            case rpc.ERoleJob.ERJ_Assault:
            case rpc.ERoleJob.ERJ_Ghost:
                return GetProperty(rpc.AttrType.AT_Agility, role);
            case rpc.ERoleJob.ERJ_Sniper:
            case rpc.ERoleJob.ERJ_Oracle:
                return GetProperty(rpc.AttrType.AT_Intelligence, role);
        }
        return 0;
    }

    /// <summary>
    /// Midpoint of this piece's min and max damage for role; for example, 40 and 60 give 50.
    /// </summary>
    public float GetAllAttack(Role role)
    {
        float dmgMin = GetProperty(rpc.AttrType.AT_DamageMin, role);
        float dmgMax = GetProperty(rpc.AttrType.AT_DamageMax, role);
        return (dmgMin + dmgMax) / 2;
    }

    //获得当前属性值(固定+浮动)*强化比率
    float _GetProperty(rpc.AttrType eType, Role role)
    {
        float fixedValue = m_RegularProperty.ContainsKey(eType) ? m_RegularProperty[eType] : 0;
        float floatValue = m_MagicProperty.m_PropertyDic.ContainsKey(eType) ? m_MagicProperty.m_PropertyDic[eType].min : 0;
        // With no role the bonus factor is 1, so the result is the piece's own strengthened stat.
        // For example, fixed 10 plus floating 5 at an ability rate of 1.5 gives 22.5.
        float RolePrecentValue = role != null ? ((100+ role.getRolePercentValue(eType))/100):1;
        return (fixedValue + floatValue) * StrengthenManager.Instance.dictStrengthenLevel[m_CurLevel].abilityRate * RolePrecentValue;
    }

    /// <summary>
    /// Sums one stat over every slot from Weapon_Main through Ornaments3, skipping filterPos. This relies on
    /// those slots having consecutive enum values. role must not be null.
    /// </summary>
    float GetRoleOtherItemProperty(Role role, rpc.AttrType type, eEquipWearPos filterPos = eEquipWearPos.None)
    {
        float equipStr = 0;

        for(int pos = (int)eEquipWearPos.Weapon_Main; pos <= (int)eEquipWearPos.Ornaments3; ++pos)
        {
            if(pos == (int)filterPos)
                continue;
            
            var tempEquip = role.GetEquip((eEquipWearPos)pos);
            if(tempEquip != null)
            {
                equipStr += tempEquip.GetProperty(type, role);
            }
        }

        return equipStr;
    }

    /// <summary>
    /// Returns the given stat of whatever piece the role currently wears at pos, or 0 for an empty
    /// slot; role must not be null. The rating cases in GetProperty use it to take the worn piece's
    /// share out of the role's totals.
    /// </summary>
    float GetWearPosProperty(Role role, rpc.AttrType type, eEquipWearPos pos = eEquipWearPos.None)
    {
        float curEquipStr = 0;
        var curEquip = role.GetEquip(pos);
        if (null != curEquip)
        {
            curEquipStr = curEquip.GetProperty(type, role);
        }
        return curEquipStr;
    }

    /// <summary>
    /// Main entry for a stat's value. Damage, defense and health add main or secondary stats to the
    /// piece's own value. The rating cases return the change in the role's rating if this piece
    /// replaced the one in m_CurWearPos. Anything else is _GetProperty.
    /// </summary>
    public float GetProperty(rpc.AttrType type, Role role)
    {
        int level = role != null ? role.mLevel : 1;
        switch (type)
        {
            case rpc.AttrType.AT_DamageMin:
            case rpc.AttrType.AT_DamageMax:
                {
                    float fixedValue = m_RegularProperty.ContainsKey(type) ? m_RegularProperty[type] : 0;
                    float floatValue = m_MagicProperty.m_PropertyDic.ContainsKey(type) ? m_MagicProperty.m_PropertyDic[type].min : 0;
                    float damageValue = m_MagicProperty.m_PropertyDic.ContainsKey(rpc.AttrType.AT_Damage) ? m_MagicProperty.m_PropertyDic[rpc.AttrType.AT_Damage].min : 0;
                    // The main stat is doubled and added after the strengthen rate is applied, so
                    // strengthening does not scale it.
                    float mainValue = _GetMainProperty(role) * 2;
                    // Returning 0 here keeps an empty piece at 0 without consulting the role's
                    // percentages.
                    if (fixedValue == 0 && floatValue == 0 && damageValue == 0 && mainValue == 0)
                        return 0;
                    float rolePrecent = (100f + role.getRoleValue(type, PropertyType.PT_Percent) + role.getRoleValue(rpc.AttrType.AT_Damage, PropertyType.PT_Percent)) / 100f;
                    // For example, fixed 20 plus a damage bonus of 10 at rate 1, with a main stat
                    // of 15 (30 after doubling) and no percent bonuses, gives (30 + 30) * 1 = 60.
                    return ((fixedValue + floatValue + damageValue) * StrengthenManager.Instance.dictStrengthenLevel[m_CurLevel].abilityRate + mainValue) * rolePrecent;
                }
            case rpc.AttrType.AT_Defense://防御
                {
                    // Each point of this piece's strength adds one point of defense; both values
                    // are already strengthened by _GetProperty.
                    float value = _GetProperty(type, role) + _GetProperty(rpc.AttrType.AT_Strength, role) * 1f;
                    return value;
                }
            case rpc.AttrType.AT_Health:
                {
                    // Each point of stamina adds 32 health; for example, 100 health and 5 stamina
                    // give 100 + 160 = 260.
                    float value = _GetProperty(type, role) + _GetProperty(rpc.AttrType.AT_Stamina, role) * 32f;
                    return value;
                }
            case rpc.AttrType.AT_RateDefense:
                {

                    float equipStr = GetWearPosProperty(role, rpc.AttrType.AT_Defense, m_CurWearPos);

                    // Here the percent bonus is used as (100 + value)/100, the same scale that
                    // _GetProperty uses.
                    float rolePrecent = (100f + role.getRolePercentValue(rpc.AttrType.AT_Defense)) / 100f;
                    float roleAllDef = role.getRoleAllValue(rpc.AttrType.AT_Defense);
                    // Role defense without the worn piece. That piece's share is removed after
                    // scaling it by the same percent factor it was counted with.
                    float rolePropertyValue = roleAllDef - equipStr * rolePrecent;

                    float defenseAddition = rolePropertyValue + this.GetProperty(rpc.AttrType.AT_Defense, role) * rolePrecent;
                    // Difference of the curve 100*x/(x+50*level) after and before the swap. For
                    // example, at level 10 with 500 remaining defense and 500 from this piece:
                    // 100*1000/1500 - 100*500/1000 = 66.7 - 50, about 16.7.
                    return 100.0f * defenseAddition / (defenseAddition + 50 * role.mLevel) - 100.0f * rolePropertyValue / (rolePropertyValue + 50 * role.mLevel);
                }
            case rpc.AttrType.AT_RateDodge:
                {
                    // Dodge value and agility are pooled into one input, each with the worn
                    // piece's share removed; unlike defense, no percent factor is applied.
                    float rolePropertyValue = role.getRoleAllValue(rpc.AttrType.AT_DodgeValue) - GetWearPosProperty(role, rpc.AttrType.AT_DodgeValue, m_CurWearPos) +
                                              role.getRoleAllValue(rpc.AttrType.AT_Agility) - GetWearPosProperty(role, rpc.AttrType.AT_Agility, m_CurWearPos);
                    float itemPropertyValue = rolePropertyValue + this.GetProperty(rpc.AttrType.AT_DodgeValue, role) + this.GetProperty(rpc.AttrType.AT_Agility, role);
                    // Same curve with k = 400 per level, plus this piece's own flat dodge rating.
                    // For example, at level 1 with nothing else worn and 400 pooled from this
                    // piece: 100*400/800 = 50, minus 0.
                    return 100.0f * itemPropertyValue / (itemPropertyValue + role.mLevel * 400) + this._GetProperty(type, role) - 100.0f * rolePropertyValue / (rolePropertyValue + role.mLevel * 400);
                }
            case rpc.AttrType.AT_ResistanceFire:
            case rpc.AttrType.AT_ResistanceIce:
            case rpc.AttrType.AT_ResistanceFlash:
            case rpc.AttrType.AT_ResistanceLight:
            case rpc.AttrType.AT_ResistanceDark:
                {
                    // Flat part: this piece's own element resistance plus its all-element
                    // resistance. It is added to the curve difference at the end.
                    float value = _GetProperty(type, role) + _GetProperty(rpc.AttrType.AT_ResistanceAll, role);


                    // Intelligence feeds resistance the same way defense is handled above: the
                    // worn piece's share is removed with the role's percent factor and this
                    // piece's share is added.
                    float equipStr = GetWearPosProperty(role, rpc.AttrType.AT_Intelligence, m_CurWearPos);

                    float rolePrecent = (100f + role.getRolePercentValue(rpc.AttrType.AT_Intelligence)) / 100f;
                    float roleAllDef = role.getRoleAllValue(rpc.AttrType.AT_Intelligence);
                    float rolePropertyValue1 = roleAllDef - equipStr * rolePrecent;

                    float defenseAddition = rolePropertyValue1 + this.GetProperty(rpc.AttrType.AT_Intelligence, role) * rolePrecent;

                    // Maps a resistance type to its matching anti value by offset from the fire
                    // entries. The five resistance types and the five anti values must therefore
                    // stay contiguous and keep the same relative order in AttrType.
                    rpc.AttrType temp = (rpc.AttrType)((int)type - (int)rpc.AttrType.AT_ResistanceFire + (int)rpc.AttrType.AT_AntiFireValue);

                    float rolePropertyValue = role.getRoleAllValue(temp) - GetWearPosProperty(role, temp, m_CurWearPos);
                    // The role's all-element value, minus the worn piece's share, is added
                    // here. Meanwhile this piece's all-element value is added on the next line.
                    rolePropertyValue += (role.getRoleAllValue(rpc.AttrType.AT_AntiAllValue) - GetWearPosProperty(role, rpc.AttrType.AT_AntiAllValue, m_CurWearPos));

                    // Pooled anti value after the swap; on the next line it is combined with the
                    // intelligence part on one curve with k = 300 per level.
                    float itemPropertyValue = rolePropertyValue + this._GetProperty(temp, role) + this._GetProperty(rpc.AttrType.AT_AntiAllValue, role);
                    return value + 100.0f * (defenseAddition + itemPropertyValue) / (defenseAddition + itemPropertyValue + +role.mLevel * 300) - 100.0f * (rolePropertyValue1+ rolePropertyValue) / (rolePropertyValue1 + rolePropertyValue + +role.mLevel * 300);
                }
            case rpc.AttrType.AT_DefenseTenacity:
                {
                    // Same swap-and-curve pattern as dodge, using the anti tenacity value alone
                    // with k = 300 per level, plus this piece's flat tenacity.
                    float rolePropertyValue = role.getRoleAllValue(rpc.AttrType.AT_AntiTenacityValue) - GetWearPosProperty(role, rpc.AttrType.AT_AntiTenacityValue, m_CurWearPos);

                    float itemPropertyValue = rolePropertyValue + this.GetProperty(rpc.AttrType.AT_AntiTenacityValue, role);
                    return 100.0f * itemPropertyValue / (itemPropertyValue + role.mLevel * 300) + this._GetProperty(type, role) - 100.0f * rolePropertyValue / (rolePropertyValue + role.mLevel * 300);
                }
            case rpc.AttrType.AT_RateHit:
                {
                    // Hit rating uses the pattern with k = 200 per level. A smaller k gives more
                    // percent for the same value: 400 points at level 1 give 100*400/600, about
                    // 66.7, here but 50 for dodge.
                    float rolePropertyValue = role.getRoleAllValue(rpc.AttrType.AT_HitValue) - GetWearPosProperty(role, rpc.AttrType.AT_HitValue, m_CurWearPos);

                    float itemPropertyValue = rolePropertyValue + this.GetProperty(rpc.AttrType.AT_HitValue, role);
                    return 100.0f * itemPropertyValue / (itemPropertyValue + role.mLevel * 200) + this._GetProperty(type, role) - 100.0f * rolePropertyValue / (rolePropertyValue + role.mLevel * 200);
                }
            case rpc.AttrType.AT_RateCritical:
                {
                    // Critical rating uses the hit formula unchanged, with the critical value as
                    // input.
                    float rolePropertyValue = role.getRoleAllValue(rpc.AttrType.AT_CriticalValue) - GetWearPosProperty(role, rpc.AttrType.AT_CriticalValue, m_CurWearPos);

                    float itemPropertyValue = rolePropertyValue + this.GetProperty(rpc.AttrType.AT_CriticalValue, role);
                    return 100.0f * itemPropertyValue / (itemPropertyValue + role.mLevel * 200) + this._GetProperty(type, role) - 100.0f * rolePropertyValue / (rolePropertyValue + role.mLevel * 200);
                }
        }

        // Every other stat is the plain strengthened value from _GetProperty.
        return _GetProperty(type, role);
    }

    public static string GetEquipTypeName(eEquipType equipType)
    {
        // Label keys sit at 1300000 plus the enum value, so the enum value picks the entry at that
        // offset.
        return Language.Instance.Get(1300000 + (int)equipType);
    }

    /// <summary>
    /// Label for a piece's main stat line. Weapon-like types, including Quiver and Orb, share one
    /// text and armour types share another; any other type gets an empty string.
    /// </summary>
    public static string GetMainText1(eEquipType type)
    {
        switch(type)
        {
            case eEquipType.Dagger:
                return Language.Lang(1350005);
            case eEquipType.Warhammer:
                return Language.Lang(1350005);
            case eEquipType.Archer:
                return Language.Lang(1350005);
            case eEquipType.Staff:
                return Language.Lang(1350005);
            case eEquipType.Quiver:
                return Language.Lang(1350005);
            case eEquipType.Shield:
                return Language.Lang(1350006);
            case eEquipType.Orb:
                return Language.Lang(1350005);
            case eEquipType.Helmet:
                return Language.Lang(1350006);
            case eEquipType.Clothes:
                return Language.Lang(1350006);
            case eEquipType.Gloves:
                return Language.Lang(1350006);
            case eEquipType.Leg:
                return Language.Lang(1350006);
        }
        return string.Empty;
    }

    /// <summary>
    /// Second stat label, given only to the same weapon-like set as GetMainText1; every other type
    /// gets an empty string.
    /// </summary>
    public static string GetMainText2(eEquipType type)
    {
        if (type == eEquipType.Dagger ||
            type == eEquipType.Warhammer ||
            type == eEquipType.Archer ||
            type == eEquipType.Staff ||
            type == eEquipType.Quiver ||
            type == eEquipType.Orb)
            return Language.Lang(1350007);
        return string.Empty;
    }

    /// <summary>
    /// Suffix for values shown as percentages. The listed rate, resistance and bonus types get "%";
    /// everything else gets an empty string.
    /// </summary>
    public static string GetPercent(rpc.AttrType type)
    {
        if (type == rpc.AttrType.AT_RateCritical ||
            type == rpc.AttrType.AT_DamageCritical ||
            type == rpc.AttrType.AT_RateDefense ||
            type == rpc.AttrType.AT_RateDodge ||
            type == rpc.AttrType.AT_RateHit ||
            type == rpc.AttrType.AT_ResistanceFire ||
            type == rpc.AttrType.AT_ResistanceIce ||
            type == rpc.AttrType.AT_ResistanceFlash ||
            type == rpc.AttrType.AT_ResistanceLight ||
            type == rpc.AttrType.AT_ResistanceDark ||
            type == rpc.AttrType.AT_ResistanceAll ||
            type == rpc.AttrType.AT_EnergyInit ||
            type == rpc.AttrType.AT_FocusInit ||
            type == rpc.AttrType.AT_RageInit ||
            type == rpc.AttrType.AT_AdditionExp ||
            type == rpc.AttrType.AT_AdditionGold ||
            type == rpc.AttrType.AT_DamageBoss ||
            type == rpc.AttrType.AT_DamagePenetrate ||
            type == rpc.AttrType.AT_DefenseTenacity ||
            type == rpc.AttrType.AT_PriestFire ||
            type == rpc.AttrType.AT_PriestIce ||
            type == rpc.AttrType.AT_PriestFlash ||
            type == rpc.AttrType.AT_PriestLight ||
            type == rpc.AttrType.AT_PriestDark ||
            type == rpc.AttrType.AT_PriestAll ||
            type == rpc.AttrType.AT_Cure ||
            type == rpc.AttrType.AT_CureBy ||
            type == rpc.AttrType.AT_DamageAddition ||
            type == rpc.AttrType.AT_DefenseAddition)
            return "%";
        return string.Empty;
    }

    /// <summary>
    /// Display label for each attribute type in stat lists; types without a case get an empty
    /// string.
    /// </summary>
    public static string GetSuiText(rpc.AttrType type)
    {
        switch(type)
        {
            case rpc.AttrType.AT_Strength:
                return Language.Lang(1350001);
            case rpc.AttrType.AT_Agility:
                return Language.Lang(1350002);
            case rpc.AttrType.AT_Intelligence:
                return Language.Lang(1350003);
            case rpc.AttrType.AT_Stamina:
                return Language.Lang(1350004);
            case rpc.AttrType.AT_DamageMin:
                return Language.Lang(1355007);
            case rpc.AttrType.AT_DamageMax:
                return Language.Lang(1355008);
            case rpc.AttrType.AT_Damage:
                return Language.Lang(1350005);
            case rpc.AttrType.AT_Defense:
                return Language.Lang(1350006);
            case rpc.AttrType.AT_DamageSpeed:
                return Language.Lang(1350007);
            case rpc.AttrType.AT_Health:
                return Language.Lang(1350008);
            case rpc.AttrType.AT_Mana:
                return Language.Lang(1350012);
            case rpc.AttrType.AT_ManaRecover:
                return Language.Lang(1355002);
            case rpc.AttrType.AT_DamageCritical:
                return Language.Lang(1350013);

            case rpc.AttrType.AT_RateCritical:
                return Language.Lang(1350014);
            case rpc.AttrType.AT_RateDefense:
                return Language.Lang(1350015);
            case rpc.AttrType.AT_RateDodge:
                return Language.Lang(1350016);
            case rpc.AttrType.AT_RateHit:
                return Language.Lang(1355018);
            case rpc.AttrType.AT_ResistanceFire:
                return Language.Lang(1350017);
            case rpc.AttrType.AT_ResistanceIce:
                return Language.Lang(1350018);
            case rpc.AttrType.AT_ResistanceFlash:
                return Language.Lang(1350019);
            case rpc.AttrType.AT_ResistanceDark:
                return Language.Lang(1350021);
            case rpc.AttrType.AT_ResistanceLight:
                return Language.Lang(1350020);
            case rpc.AttrType.AT_ResistanceAll:
                return Language.Lang(1355019);
            case rpc.AttrType.AT_EnergyInit:
                return Language.Lang(1355003);
            case rpc.AttrType.AT_FocusInit:
                return Language.Lang(1355004);
            case rpc.AttrType.AT_RageInit:
                return Language.Lang(1355005);
            case rpc.AttrType.AT_AdditionExp:
                return Language.Lang(1355026);
            case rpc.AttrType.AT_AdditionGold:
                return Language.Lang(1355027);
            case rpc.AttrType.AT_DefenseReduce:
                return Language.Lang(1355013);
            case rpc.AttrType.AT_DamageRandom:
                return Language.Lang(1355009);
            case rpc.AttrType.AT_DamageBoss:
                return Language.Lang(1355010);
            case rpc.AttrType.AT_DamagePenetrate:
                return Language.Lang(1355011);
            case rpc.AttrType.AT_DefenseTenacity:
                return Language.Lang(1355014);
            case rpc.AttrType.AT_PriestFire:
                return Language.Lang(1355020);
            case rpc.AttrType.AT_PriestIce:
                return Language.Lang(1355021);
            case rpc.AttrType.AT_PriestFlash:
                return Language.Lang(1355022);
            case rpc.AttrType.AT_PriestLight:
                return Language.Lang(1355023);
            case rpc.AttrType.AT_PriestDark:
                return Language.Lang(1355024);
            case rpc.AttrType.AT_PriestAll:
                return Language.Lang(1355025);
            case rpc.AttrType.AT_God:
                return Language.Lang(1355028);
            case rpc.AttrType.AT_PriestFireAdd:
                return Language.Lang(1355029);
            case rpc.AttrType.AT_PriestIceAdd:
                return Language.Lang(1355030);     
            case rpc.AttrType.AT_PriestFlashAdd:
                return Language.Lang(1355031);
            case rpc.AttrType.AT_PriestLightAdd:
                return Language.Lang(1355032); 
            case rpc.AttrType.AT_PriestDarkAdd:
                return Language.Lang(1355033);  
            case rpc.AttrType.AT_PriestAllAdd:
                return Language.Lang(1355034);
            case rpc.AttrType.AT_CriticalValue:
                return Language.Lang(1570958); 
            case rpc.AttrType.AT_HitValue:
                return Language.Lang(1570959); 
            case rpc.AttrType.AT_DodgeValue:
                return Language.Lang(1570960); 
            case rpc.AttrType.AT_AntiFireValue:
                return Language.Lang(1570961);
            case rpc.AttrType.AT_AntiIceValue:
                return Language.Lang(1570962);
            case rpc.AttrType.AT_AntiFlashValue:
                return Language.Lang(1570963);
            case rpc.AttrType.AT_AntiLightValue:
                return Language.Lang(1570964);
            case rpc.AttrType.AT_AntiDarkValue:
                return Language.Lang(1570965);
            case rpc.AttrType.AT_AntiAllValue:
                return Language.Lang(1570966);  
            case rpc.AttrType.AT_AntiTenacityValue:
                return Language.Lang(1570967);           
            case rpc.AttrType.AT_Cure:
                return Language.Lang(1570970);   
            case rpc.AttrType.AT_CureBy:
                return Language.Lang(1570971);    
            case rpc.AttrType.AT_DamageAddition:
                return Language.Lang(1355012);    
            case rpc.AttrType.AT_DefenseAddition:
                return Language.Lang(1355013);                              
        }
        return string.Empty;
    }

    /// <summary>
    /// True only for the three Clothing_ types; CanUpgrade returns the negation.
    /// </summary>
    public static bool IsClothing(Equip equip)
    {
        if (equip.m_EquipType == eEquipType.Clothing_Cloak || equip.m_EquipType == eEquipType.Clothing_HeadWear || equip.m_EquipType == eEquipType.Clothing_Weapons)
            return true;
        return false;
    }

    public static bool IsStartStone(Equip equip)
    {
        // Relies on the star stone types being contiguous in the enum.
        if (equip.m_EquipType >= eEquipType.StartStone_Ice && equip.m_EquipType <= eEquipType.StartStone_Dark)
            return true;
        return false;
    }

    /// <summary>
    /// Keeps the last five decimal digits of the item id; for example, id 3200012 gives 12.
    /// </summary>
    public static int GetStarStoneLevel(Equip equip)
    {
        return equip.m_Id % 100000;
    }
    
    public static bool CanUpgrade(Equip equip)
    {
        return !IsClothing(equip);
    }

}
