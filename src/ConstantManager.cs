/*
 * Holds UI lookup tables that the singleton fills once, in its constructor, the first time
 * Instance is read. The tables cover quality colors as text tags and as Color values, quality
 * icons and names, job and duty sprites, localized job, skill-point, sell-type and currency names,
 * currency icons and achievement icons. All tables are public fields that callers index directly,
 * and a key a table lacks throws KeyNotFoundException. The class also offers helpers for
 * destroying a GameObject's children, measuring strings with wide characters counted as two, and
 * formatting second counts as hh:mm:ss with an optional color tag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConstantManager
{
	/// <summary>
	/// Shared instance, built on the first Instance read; that read pays for filling every table.
	/// </summary>
	private static ConstantManager m_self;

	/// <summary>
	/// Maps a quality index to a bracketed hex color tag that is put in front of label text. Keys
	/// run 0 to 13, and 6 to 13 share one color.
	/// </summary>
	public Dictionary<int, string> mColorDict;

	/// <summary>
	/// Same colors as Color values: each channel is the hex byte divided by 255, so EB is 235, and
	/// 235/255 ≈ 0.9216.
	/// </summary>
	public Dictionary<int, Color> mColorsDict;

	public Vector3 camarapostion = Vector3.zero;

	/// <summary>
	/// Quality index to badge sprite, keys 0 to 13; 0 and 1 both use the C badge.
	/// </summary>
	public Dictionary<int, string> mQulityIcon;

	/// <summary>
	/// Has no key 0, unlike mQulityIcon, so reading quality 0 here throws.
	/// </summary>
	public Dictionary<int, string> mQulityName;

	public Dictionary<rpc.ERoleDuty, string> mFunctionIcon;

	/// <summary>
	/// Each job maps to two sprite names, read by index 0 or 1; ERJ_Unknown has an entry and uses
	/// the slot sprites.
	/// </summary>
	public Dictionary<rpc.ERoleJob, string[]> mRoleIcon;

	public Dictionary<rpc.ERoleJob, string> mJobName;

	/// <summary>
	/// Covers the five jobs but not ERJ_Unknown, and so do mSkillPointName and mFunctionPicAsset.
	/// </summary>
	public Dictionary<rpc.ERoleJob, string> mCharacterCard;

	public Dictionary<rpc.ERoleJob, string> mSkillPointName;

	public Dictionary<rpc.ERoleJob, string> mFunctionPicAsset;

	public Dictionary<SellType, string> mSellType;

	public Dictionary<rpc.CurrencyType, string> mCurrencyIcon;

	public Dictionary<rpc.CurrencyType, string> mCurrencyName;

	public Dictionary<rpc.AchievementSpecies, string> mAchSpeIcon;

    /// <summary>
    /// AMS_UnKnow and AMS_Daily map to the same sprite here.
    /// </summary>
    public Dictionary<rpc.AchievementSpecies, string> mSpeciesIcon;
	
	public ConstantManager()
	{
		this.InitColorDict();
	}

	public static ConstantManager Instance
	{
		get
		{
			if (ConstantManager.m_self == null)
			{
				ConstantManager.m_self = new ConstantManager();
			}
			return ConstantManager.m_self;
		}
	}

	~ConstantManager()
	{
	}

	/// <summary>
	/// Creates every dictionary field and fills it by indexer, so a repeated key just overwrites.
	/// The name tables call Language.Lang here, so their text is fixed in the language that is
	/// active when Instance is first read.
	/// </summary>
	private void InitColorDict()
	{
		this.mColorDict = new Dictionary<int, string>();
		this.mColorDict[0] = "[FFFFFF]";
		this.mColorDict[1] = "[EBEBEB]";
		this.mColorDict[2] = "[23D287]";
		this.mColorDict[3] = "[2386E0]";
		this.mColorDict[4] = "[E167D7]";
		this.mColorDict[5] = "[E1872D]";
		this.mColorDict[6] = "[C81E23]";
		this.mColorDict[7] = "[C81E23]";
		this.mColorDict[8] = "[C81E23]";
		this.mColorDict[9] = "[C81E23]";
		this.mColorDict[10] = "[C81E23]";
		this.mColorDict[11] = "[C81E23]";
		this.mColorDict[12] = "[C81E23]";
		this.mColorDict[13] = "[C81E23]";
		this.mColorsDict = new Dictionary<int, Color>();
		this.mColorsDict[0] = Color.white;
		this.mColorsDict[1] = new Color(0.92156863f, 0.92156863f, 0.92156863f);
		this.mColorsDict[2] = new Color(0.13725491f, 0.8235294f, 0.5294118f);
		this.mColorsDict[3] = new Color(0.13725491f, 0.5254902f, 0.8784314f);
		this.mColorsDict[4] = new Color(0.88235295f, 0.40392157f, 0.84313726f);
		this.mColorsDict[5] = new Color(0.88235295f, 0.5294118f, 0.1764706f);
		this.mColorsDict[6] = new Color(0.78431374f, 0.11764706f, 0.13725491f);
		this.mColorsDict[7] = new Color(0.78431374f, 0.11764706f, 0.13725491f);
		this.mColorsDict[8] = new Color(0.78431374f, 0.11764706f, 0.13725491f);
		this.mColorsDict[9] = new Color(0.78431374f, 0.11764706f, 0.13725491f);
		this.mColorsDict[10] = new Color(0.78431374f, 0.11764706f, 0.13725491f);
		this.mColorsDict[11] = new Color(0.78431374f, 0.11764706f, 0.13725491f);
		this.mColorsDict[12] = new Color(0.78431374f, 0.11764706f, 0.13725491f);
		this.mColorsDict[13] = new Color(0.78431374f, 0.11764706f, 0.13725491f);
		this.mQulityIcon = new Dictionary<int, string>();
		this.mQulityIcon[0] = "UI_Common_class_C";
		this.mQulityIcon[1] = "UI_Common_class_C";
		this.mQulityIcon[2] = "UI_Common_class_B";
		this.mQulityIcon[3] = "UI_Common_class_A";
		this.mQulityIcon[4] = "UI_Common_class_S";
		this.mQulityIcon[5] = "UI_Common_class_SS";
		this.mQulityIcon[6] = "UI_Common_class_SSS_0";
		this.mQulityIcon[7] = "UI_Common_class_SSS_1";
		this.mQulityIcon[8] = "UI_Common_class_SSS_2";
		this.mQulityIcon[9] = "UI_Common_class_SSS_3";
		this.mQulityIcon[10] = "UI_Common_class_SSS_4";
		this.mQulityIcon[11] = "UI_Common_class_SSS_5";
		this.mQulityIcon[12] = "UI_Common_class_SSS_6";
		this.mQulityIcon[13] = "UI_Common_class_SSS_7";
		this.mQulityName = new Dictionary<int, string>();
		this.mQulityName[1] = "C";
		this.mQulityName[2] = "B";
		this.mQulityName[3] = "A";
		this.mQulityName[4] = "S";
		this.mQulityName[5] = "SS";
		this.mQulityName[6] = "SSS";
		this.mQulityName[7] = "SSS1";
		this.mQulityName[8] = "SSS2";
		this.mQulityName[9] = "SSS3";
		this.mQulityName[10] = "SSS4";
		this.mQulityName[11] = "SSS5";
		this.mQulityName[12] = "SSS6";
		this.mQulityName[13] = "SSS7";
		this.mFunctionIcon = new Dictionary<rpc.ERoleDuty, string>();
		this.mFunctionIcon[rpc.ERoleDuty.ERD_Tank] = "UI_portrait_mark_tanker";
		this.mFunctionIcon[rpc.ERoleDuty.ERD_Heals] = "UI_portrait_mark_healer";
		this.mFunctionIcon[rpc.ERoleDuty.ERD_Dps] = "UI_portrait_mark_attacker";
		this.mRoleIcon = new Dictionary<rpc.ERoleJob, string[]>();
		this.mRoleIcon[rpc.ERoleJob.ERJ_Assault] = new string[]
		{
			"UI_character_button_rogue_0",
			"UI_character_button_rogue_1"
		};
		this.mRoleIcon[rpc.ERoleJob.ERJ_Frigate] = new string[]
		{
			"UI_character_button_warrior_0",
			"UI_character_button_warrior_1"
		};
		this.mRoleIcon[rpc.ERoleJob.ERJ_Ghost] = new string[]
		{
			"UI_character_button_archer_0",
			"UI_character_button_archer_1"
		};
		this.mRoleIcon[rpc.ERoleJob.ERJ_Oracle] = new string[]
		{
			"UI_character_button_priest_0",
			"UI_character_button_priest_1"
		};
		this.mRoleIcon[rpc.ERoleJob.ERJ_Sniper] = new string[]
		{
			"UI_character_button_sorceress_0",
			"UI_character_button_sorceress_1"
		};
		this.mRoleIcon[rpc.ERoleJob.ERJ_Unknown] = new string[]
		{
			"UI_character_button_slot_0",
			"UI_character_button_slot_1"
		};
		this.mJobName = new Dictionary<rpc.ERoleJob, string>();
		this.mJobName[rpc.ERoleJob.ERJ_Assault] = Language.Lang(1570145, new object[0]);
		this.mJobName[rpc.ERoleJob.ERJ_Frigate] = Language.Lang(1570146, new object[0]);
		this.mJobName[rpc.ERoleJob.ERJ_Ghost] = Language.Lang(1570147, new object[0]);
		this.mJobName[rpc.ERoleJob.ERJ_Oracle] = Language.Lang(1570148, new object[0]);
		this.mJobName[rpc.ERoleJob.ERJ_Sniper] = Language.Lang(1570149, new object[0]);
		this.mJobName[rpc.ERoleJob.ERJ_Unknown] = Language.Lang(1570150, new object[0]);
		this.mCharacterCard = new Dictionary<rpc.ERoleJob, string>();
		this.mCharacterCard[rpc.ERoleJob.ERJ_Assault] = "UI_character_card_archer";
		this.mCharacterCard[rpc.ERoleJob.ERJ_Frigate] = "UI_character_card_priest";
		this.mCharacterCard[rpc.ERoleJob.ERJ_Ghost] = "UI_character_card_rogue";
		this.mCharacterCard[rpc.ERoleJob.ERJ_Oracle] = "UI_character_card_sorceress";
		this.mCharacterCard[rpc.ERoleJob.ERJ_Sniper] = "UI_character_card_warrior";
		this.mSkillPointName = new Dictionary<rpc.ERoleJob, string>();
		this.mSkillPointName[rpc.ERoleJob.ERJ_Assault] = Language.Lang(1570151, new object[0]);
		this.mSkillPointName[rpc.ERoleJob.ERJ_Frigate] = Language.Lang(1570152, new object[0]);
		this.mSkillPointName[rpc.ERoleJob.ERJ_Ghost] = Language.Lang(1570153, new object[0]);
		this.mSkillPointName[rpc.ERoleJob.ERJ_Oracle] = Language.Lang(1570154, new object[0]);
		this.mSkillPointName[rpc.ERoleJob.ERJ_Sniper] = Language.Lang(1570155, new object[0]);
		this.mFunctionPicAsset = new Dictionary<rpc.ERoleJob, string>();
		this.mFunctionPicAsset[rpc.ERoleJob.ERJ_Assault] = "UI_portrait_class_rogue";
		this.mFunctionPicAsset[rpc.ERoleJob.ERJ_Frigate] = "UI_portrait_class_warrior";
		this.mFunctionPicAsset[rpc.ERoleJob.ERJ_Ghost] = "UI_portrait_class_archer";
		this.mFunctionPicAsset[rpc.ERoleJob.ERJ_Oracle] = "UI_portrait_class_priest";
		this.mFunctionPicAsset[rpc.ERoleJob.ERJ_Sniper] = "UI_portrait_class_sorceress";
		this.mSellType = new Dictionary<SellType, string>();
		this.mSellType[SellType.ST_Gold] = Language.Lang(1610001, new object[0]);
		this.mSellType[SellType.ST_Gem] = Language.Lang(1610002, new object[0]);
		this.mCurrencyIcon = new Dictionary<rpc.CurrencyType, string>();
		this.mCurrencyIcon[rpc.CurrencyType.CT_Gold] = "UI_common_free_Money_icon";
		this.mCurrencyIcon[rpc.CurrencyType.CT_Gem] = "UI_common_free_ruby_icon";
		this.mCurrencyIcon[rpc.CurrencyType.CT_Vitality] = "UI_common_free_Physical_icon";
		this.mCurrencyIcon[rpc.CurrencyType.CT_Challenge] = "UI_common_free_ ticket_icon";
		this.mCurrencyIcon[rpc.CurrencyType.CT_Friendship] = "UI_common_free_friend_icon";
		this.mCurrencyIcon[rpc.CurrencyType.CT_HonorPoint] = "UI_common_free_Honor_icon";
		this.mCurrencyIcon[rpc.CurrencyType.CT_RMB] = "UI_free_RMB_icon";
		this.mCurrencyIcon[rpc.CurrencyType.CT_NTDollar] = "UI_free_NTDollar_icon";
		this.mCurrencyIcon[rpc.CurrencyType.CT_Dollar] = "UI_free_Dollar_icon";
		this.mCurrencyIcon[rpc.CurrencyType.CT_SweepTicket] = "UI_botten_sweep";
		this.mCurrencyIcon[rpc.CurrencyType.CT_SocietyMedal] = "UI_Gild_war_icon_coin";
        this.mCurrencyIcon[rpc.CurrencyType.CT_StarChen] = "UI_star_icon_xingchen";
        this.mCurrencyIcon[rpc.CurrencyType.CT_StarDebris] = "UI_star_icon_suipian";
		// Fewer currencies have names than icons; a lookup for any other currency throws.
		this.mCurrencyName = new Dictionary<rpc.CurrencyType, string>();
		this.mCurrencyName[rpc.CurrencyType.CT_Gold] = Language.Lang(1570156, new object[0]);
		this.mCurrencyName[rpc.CurrencyType.CT_Gem] = Language.Lang(1570157, new object[0]);
		this.mCurrencyName[rpc.CurrencyType.CT_Vitality] = Language.Lang(1570158, new object[0]);
		this.mCurrencyName[rpc.CurrencyType.CT_Challenge] = Language.Lang(1570159, new object[0]);
		this.mCurrencyName[rpc.CurrencyType.CT_Friendship] = Language.Lang(1570160, new object[0]);
		this.mCurrencyName[rpc.CurrencyType.CT_HonorPoint] = Language.Lang(1570161, new object[0]);
		this.mCurrencyName[rpc.CurrencyType.CT_SocietyMedal] = Language.Lang(1570915, new object[0]);
		this.mAchSpeIcon = new Dictionary<rpc.AchievementSpecies, string>();
		this.mAchSpeIcon[rpc.AchievementSpecies.AMS_UnKnow] = "UI_achievement_list_01";
		this.mAchSpeIcon[rpc.AchievementSpecies.AMS_Hero] = "UI_achievement_list_G";
		this.mAchSpeIcon[rpc.AchievementSpecies.AMS_Daily] = "UI_achievement_list_Y";
		this.mAchSpeIcon[rpc.AchievementSpecies.AMS_Weekly] = "UI_achievement_list_V";
        this.mSpeciesIcon = new Dictionary<rpc.AchievementSpecies, string>();
        this.mSpeciesIcon[rpc.AchievementSpecies.AMS_UnKnow] = "UI_achievement_complete_dungeon_L";
        this.mSpeciesIcon[rpc.AchievementSpecies.AMS_Hero] = "UI_achievement_complete_dungeon_N";
        this.mSpeciesIcon[rpc.AchievementSpecies.AMS_Daily] = "UI_achievement_complete_dungeon_L";
        this.mSpeciesIcon[rpc.AchievementSpecies.AMS_Weekly] = "UI_achievement_complete_dungeon_H";
	}

	/// <summary>
	/// Destroys only children that are active. Object.Destroy waits until the end of the frame, so
	/// childCount and the child indices stay steady while the loop runs. SetActive(false) hides
	/// each child right away.
	/// </summary>
	public void ClearActivedChild(GameObject target)
	{
		for (int i = 0; i < target.transform.childCount; i++)
		{
			GameObject child = target.transform.GetChild(i).gameObject;
			if (child.activeSelf)
			{
				child.SetActive(false);
				UnityEngine.Object.Destroy(child);
			}
		}
	}

	/// <summary>
	/// Same as ClearActivedChild, but for every child, active or not.
	/// </summary>
	public void ClearTargetChild(GameObject target)
	{
		for (int i = 0; i < target.transform.childCount; i++)
		{
			GameObject child = target.transform.GetChild(i).gameObject;
			child.SetActive(false);
			UnityEngine.Object.Destroy(child);
		}
	}

	/// <summary>
	/// Removes only leading and trailing '\0' characters; spaces and other whitespace stay.
	/// </summary>
	public string MyTrim(string str)
	{
		char[] trimChars = new char[]
		{
			'\0'
		};
		return str.Trim(trimChars);
	}

	/// <summary>
	/// Looks only at the first character: a code above 255 counts 2, codes 1 to 254 count 1, and
	/// code 0, code 255 or an empty string count 0. For example "A" (65) gives 1.
	/// </summary>
	public int CharByte(string vstrWord)
	{
		if (vstrWord.Length == 0)
		{
			return 0;
		}
		if (Convert.ToInt32(vstrWord[0]) > 255)
		{
			return 2;
		}
		if (Convert.ToInt32(vstrWord[0]) < 255 && Convert.ToInt32(vstrWord[0]) > 0)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Adds up CharByte for each character, taken as a one-character substring: "a" plus a
	/// character above 255 gives 1 + 2 = 3.
	/// </summary>
	public int StrLenB(string vstrValue)
	{
		int i = 0;
		int total = 0;
		while (i < vstrValue.Length)
		{
			total += this.CharByte(vstrValue.Substring(i, 1));
			i++;
		}
		return total;
	}

	/// <summary>
	/// Starts from the character count and adds one for each character above U+0080, so "ab" plus
	/// one such character gives 3 + 1 = 4. Unlike StrLenB, U+0081 to U+00FF count 2 here, and null
	/// gives 0.
	/// </summary>
	public int GetLength(string str)
	{
		if (str == null || str.Length == 0)
		{
			return 0;
		}
		int length = str.Length;
		int total = length;
		for (int i = 0; i < length; i++)
		{
			if (str[i] > '\u0080')
			{
				total++;
			}
		}
		return total;
	}

	/// <summary>
	/// Gives an empty string for zero or negative seconds, and otherwise the countdown with the
	/// yellow tag.
	/// </summary>
	public string GetBuildCDTimeString(int nTime)
	{
		if (nTime <= 0)
		{
			return string.Empty;
		}
		return this.GetCountDownTime(nTime, false);
	}

	/// <summary>
	/// Chooses the yellow or red color tag and passes the work to the string overload.
	/// </summary>
	public string GetCountDownTime(int nTime, bool bRed = false)
	{
		string szColor = (!bRed) ? "[ffff00]" : "[ff0000]";
		return this.GetCountDownTime(nTime, szColor);
	}

	/// <summary>
	/// Formats seconds as hh:mm:ss with each part padded to two digits. For 3725: 3725 % 60 = 5,
	/// 3725 / 60 % 60 = 2 and 3725 / 3600 = 1, giving "01:02:05". Hours are not wrapped, so 360000
	/// gives "100:00:00".
	/// </summary>
	public string GetCountDownTimeString(int nTime)
	{
		string ss = "00";
		string mm = "00";
		string hh = "00";
		int seconds = nTime % 60;
		if (seconds >= 10)
		{
			ss = seconds.ToString();
		}
		else
		{
			ss = "0" + seconds.ToString();
		}
		// Below 60 the minutes stay "00", and below 3600 the hours do, which matches what the
		// division would give.
		if (nTime >= 60)
		{
			int minutes = nTime / 60 % 60;
			if (minutes >= 10)
			{
				mm = minutes.ToString();
			}
			else
			{
				mm = "0" + minutes.ToString();
			}
		}
		if (nTime >= 3600)
		{
			int hours = nTime / 3600;
			if (hours >= 10)
			{
				hh = hours.ToString();
			}
			else
			{
				hh = "0" + hours.ToString();
			}
		}
		return hh + ":" + mm + ":" + ss;
	}

	/// <summary>
	/// Formats exactly like GetCountDownTimeString, with szColor put in front.
	/// </summary>
	public string GetCountDownTime(int nTime, string szColor)
	{
		string ss = "00";
		string mm = "00";
		string hh = "00";
		int seconds = nTime % 60;
		if (seconds >= 10)
		{
			ss = seconds.ToString();
		}
		else
		{
			ss = "0" + seconds.ToString();
		}
		if (nTime >= 60)
		{
			int minutes = nTime / 60 % 60;
			if (minutes >= 10)
			{
				mm = minutes.ToString();
			}
			else
			{
				mm = "0" + minutes.ToString();
			}
		}
		if (nTime >= 3600)
		{
			int hours = nTime / 3600;
			if (hours >= 10)
			{
				hh = hours.ToString();
			}
			else
			{
				hh = "0" + hours.ToString();
			}
		}
		return szColor + hh + ":" + mm + ":" + ss;
	}

	/// <summary>
	/// C through SS each have their own asset, every SSS tier shares one, and any other value falls
	/// back to the C asset.
	/// </summary>
	public string GetQualityAsset(eQuality quality)
	{
		switch (quality)
		{
		case eQuality.C:
			return "UI_Common_Clothes_C";
		case eQuality.B:
			return "UI_Common_Clothes_B";
		case eQuality.A:
			return "UI_Common_Clothes_A";
		case eQuality.S:
			return "UI_Common_Clothes_S";
		case eQuality.SS:
			return "UI_Common_Clothes_SS";
		case eQuality.SSS:
		case eQuality.SSS1:
		case eQuality.SSS2:
		case eQuality.SSS3:
		case eQuality.SSS4:
		case eQuality.SSS5:
		case eQuality.SSS6:
		case eQuality.SSS7:
			return "UI_Common_Clothes_SSS";
		}
		return "UI_Common_Clothes_C";
	}
}
