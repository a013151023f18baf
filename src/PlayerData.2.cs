/*
 * Holds one row of a player stat table and parses it from tab-separated columns in field order.
 * The column order differs from PetData: there is no name column, strengthenLimit comes before
 * level, and levelExperience is read here.
 */
using System;
using System.Globalization;


/// <summary>
/// 	Player schema consts.
/// </summary>
public class PlayerData
{
    public int typeID;
    public string jobName;
    public int jobID;
    public int duty;
    public int quality;
    public int strengthenLimit;
    public int level;
    public int levelExperience;
    public int mStrength;  //角色强度类 
    public int mAgility;
    public int mWit;
    public int mVit;
    public int mMinAttack;  //攻击类
    public int mMaxAttack;
    public int mDefense;
    public float mAttackSpeed;
    public int mMaxLife; //生命类  
    public int mSkillPoint;
    public int mCritical;
    public float mCriticalRate;
    /// <summary>
    /// Defence and dodge rates are whole numbers here, while PetData keeps them as floats.
    /// </summary>
    public int mDefenseRate;
    public int mDodgeRate;
    public float mHitrate;
    public int mAntiFire; //抗性类
    public int mAntiIce;
    public int mAntiLightning;
    public int mAntiDarkness;
    public int mAntiBright;
	

	/// <summary>
	/// Follows the same parsing rules as PetData: columns are read strictly in order, a short row
	/// throws IndexOutOfRangeException and a bad number throws FormatException. Because
	/// mDefenseRate and mDodgeRate use Int32.Parse, a cell like 0.5 throws there.
	/// </summary>
	public static PlayerData NewData(string data)
    {
        PlayerData tmpItem = new PlayerData();
        string[] objStr = data.Split('\t');
        int index = 0;
        tmpItem.typeID = Int32.Parse(objStr[index++]);
        tmpItem.jobName = objStr[index++];
        tmpItem.jobID = Int32.Parse(objStr[index++]);
        tmpItem.duty = Int32.Parse(objStr[index++]);
        tmpItem.quality = Int32.Parse(objStr[index++]);
        tmpItem.strengthenLimit = Int32.Parse(objStr[index++]);
        tmpItem.level = Int32.Parse(objStr[index++]);
        tmpItem.levelExperience = Int32.Parse(objStr[index++]);
        tmpItem.mStrength = Int32.Parse(objStr[index++]);
        tmpItem.mAgility = Int32.Parse(objStr[index++]);
        tmpItem.mWit = Int32.Parse(objStr[index++]);
        tmpItem.mVit = Int32.Parse(objStr[index++]);
        tmpItem.mMinAttack = Int32.Parse(objStr[index++]);
        tmpItem.mMaxAttack = Int32.Parse(objStr[index++]);
        tmpItem.mDefense = Int32.Parse(objStr[index++]);
        tmpItem.mAttackSpeed = float.Parse(objStr[index++], CultureInfo.InvariantCulture);
        tmpItem.mMaxLife = Int32.Parse(objStr[index++]);
        tmpItem.mSkillPoint = Int32.Parse(objStr[index++]);
        tmpItem.mCritical = Int32.Parse(objStr[index++]);
        tmpItem.mCriticalRate = float.Parse(objStr[index++], CultureInfo.InvariantCulture);
        tmpItem.mDefenseRate = Int32.Parse(objStr[index++]);
        tmpItem.mDodgeRate = Int32.Parse(objStr[index++]);
        tmpItem.mHitrate = float.Parse(objStr[index++], CultureInfo.InvariantCulture);
        tmpItem.mAntiFire = Int32.Parse(objStr[index++]);
        tmpItem.mAntiIce = Int32.Parse(objStr[index++]);
        tmpItem.mAntiLightning = Int32.Parse(objStr[index++]);
        tmpItem.mAntiDarkness = Int32.Parse(objStr[index++]);
        // Int32.Parse accepts trailing white space, so a leftover carriage return on this last
        // column is tolerated.
        tmpItem.mAntiBright = Int32.Parse(objStr[index++]);

        return tmpItem;
	}
}
