/*
 * Holds one pet table row: identity, sale data, strengthen limits, base stats, resistances, skill
 * ids, fragment data and race fields. NewData parses a tab-separated line by reading columns
 * strictly in the field order below, and Clone gives a copy whose fields can change without
 * affecting the row it came from.
 */
using System;
using System.Globalization;

public class PetData
{
    public int typeID;
    public string name;
    public string jobName;
    public int jobID;
    public int duty;
    public int quality;
    public int level;
    /// <summary>
    /// Not filled by NewData, so it stays 0 for parsed rows.
    /// </summary>
    public int levelExperience;
    public SellType sellType;
    public int sellMoney;
    /// <summary>
    /// The partner cell shows a pet's strengthen count as +N while it is below this value, and as
    /// +MAX at or above it.
    /// </summary>
    public int strengthenLimit;
    public int breakstrengthenLimit;
    public int mStrength;
    public int mAgility;
    public int mWit;
    public int mVit;
    public int mMinAttack;
    public int mMaxAttack;
    public int mDefense;
    public float mAttackSpeed;
    public int mMaxLife;
    public int mSkillPoint;
    public int mCritical;
    public float mCriticalRate;
    public float mDefenseRate;
    public float mDodgeRate;
    public float mHitrate;
    public int mAntiFire;
    public int mAntiIce;
    public int mAntiLightning;
    public int mAntiDarkness;
    public int mAntiBright;
    public int mPtSkill;
    public int mainSkill1;
    public int mainSkill2;
    public int mainSkill3;
    public int fuSkill1;
    public int fuSkill2;
    public int fuSkill3;
    public int fuSkill4;

    public int debrisID;      // 碎片ID
    public int debrisNum;
    public int debrisMoney;

    public int mainWeaponType;
    public int fuWeaponType;
    public int country;      // 种族
    public int handbook;      // 怪物手册的ID
    public int RaceWordID;
    public int RaceID;
    public int PetBg;

    /// <summary>
    /// Columns are consumed in order through index, so inserting or removing a column shifts every
    /// later field. A short row throws IndexOutOfRangeException, extra trailing columns are
    /// ignored, and a non-numeric cell throws FormatException. There is no empty-row guard as in
    /// EffectData, so an empty line fails on the first int.Parse.
    /// </summary>
    public static PetData NewData(string data)
    {
        PetData tmpItem = new PetData();
        string[] objStr = data.Split('\t');
        int index = 0;
        tmpItem.typeID = int.Parse(objStr[index++]);
        tmpItem.name = objStr[index++];
        tmpItem.jobName = objStr[index++];
        tmpItem.jobID = int.Parse(objStr[index++]);
        tmpItem.duty = int.Parse(objStr[index++]);
        tmpItem.quality = int.Parse(objStr[index++]);
        tmpItem.level = int.Parse(objStr[index++]);
        // The number is cast to SellType without a range check, so an undefined number still
        // becomes a SellType value.
        tmpItem.sellType = (SellType)int.Parse(objStr[index++]);
        tmpItem.sellMoney = int.Parse(objStr[index++]);
        tmpItem.strengthenLimit = int.Parse(objStr[index++]);
        tmpItem.breakstrengthenLimit = int.Parse(objStr[index++]);
        tmpItem.mStrength = int.Parse(objStr[index++]);
        tmpItem.mAgility = int.Parse(objStr[index++]);
        tmpItem.mWit = int.Parse(objStr[index++]);
        tmpItem.mVit = int.Parse(objStr[index++]);
        tmpItem.mMinAttack = int.Parse(objStr[index++]);
        tmpItem.mMaxAttack = int.Parse(objStr[index++]);
        tmpItem.mDefense = int.Parse(objStr[index++]);
        // float.Parse uses the invariant culture, so the table's decimal mark does not depend on the
        // device culture.
        tmpItem.mAttackSpeed = float.Parse(objStr[index++], CultureInfo.InvariantCulture);
        tmpItem.mMaxLife = int.Parse(objStr[index++]);
        tmpItem.mSkillPoint = int.Parse(objStr[index++]);
        tmpItem.mCritical = int.Parse(objStr[index++]);
        tmpItem.mCriticalRate = float.Parse(objStr[index++], CultureInfo.InvariantCulture);
        tmpItem.mDefenseRate = float.Parse(objStr[index++], CultureInfo.InvariantCulture);
        tmpItem.mDodgeRate = float.Parse(objStr[index++], CultureInfo.InvariantCulture);
        tmpItem.mHitrate = float.Parse(objStr[index++], CultureInfo.InvariantCulture);
        tmpItem.mAntiFire = int.Parse(objStr[index++]);
        tmpItem.mAntiIce = int.Parse(objStr[index++]);
        tmpItem.mAntiLightning = int.Parse(objStr[index++]);
        tmpItem.mAntiDarkness = int.Parse(objStr[index++]);
        tmpItem.mAntiBright = int.Parse(objStr[index++]);
        tmpItem.mPtSkill = int.Parse(objStr[index++]);
        tmpItem.mainSkill1 = int.Parse(objStr[index++]);
        tmpItem.mainSkill2 = int.Parse(objStr[index++]);
        tmpItem.mainSkill3 = int.Parse(objStr[index++]);
        tmpItem.fuSkill1 = int.Parse(objStr[index++]);
        tmpItem.fuSkill2 = int.Parse(objStr[index++]);
        tmpItem.fuSkill3 = int.Parse(objStr[index++]);
        tmpItem.fuSkill4 = int.Parse(objStr[index++]);
        tmpItem.debrisID = int.Parse(objStr[index++]);
        tmpItem.debrisNum = int.Parse(objStr[index++]);
        tmpItem.debrisMoney = int.Parse(objStr[index++]);
        tmpItem.mainWeaponType = int.Parse(objStr[index++]);
        tmpItem.fuWeaponType = int.Parse(objStr[index++]);
        tmpItem.country = int.Parse(objStr[index++]);
        tmpItem.handbook = int.Parse(objStr[index++]);
        tmpItem.RaceWordID = int.Parse(objStr[index++]);
        tmpItem.RaceID = int.Parse(objStr[index++]);
        // int.Parse accepts trailing white space, so a carriage return left at the end of the line
        // does not break this last column.
        tmpItem.PetBg = int.Parse(objStr[index++]);

        return tmpItem;
    }

    /// <summary>
    /// MemberwiseClone copies each field; all of them are numbers, enums or immutable strings, so
    /// the copy shares no mutable state with the original.
    /// </summary>
    public PetData Clone()
    {
        return (PetData)this.MemberwiseClone();
    }
}
