public enum EModifiedAttributeType
{
    MAT_Unknown,
    /// <summary>
    /// Value 1 is shared by every currency; the currency kind is given by a separate id.
    /// </summary>
    MAT_Currency,           //游戏里的各种货币，1000:游戏币 1002:钻石
    /// <summary>
    /// Explicit values from 10 on leave a gap after MAT_Currency, so new entries must keep these
    /// numbers stable.
    /// </summary>
    MAT_RoleExperience = 10,      //玩家经验
    MAT_RoleLevel = 11,           //玩家等级
    MAT_BagNum = 12,              //背包容量
    MAT_DepotNum = 13,            //仓库容量
    MAT_EquipClothingNum = 14,    //装备时装栏容量
    MAT_EquipMedicineNum = 15,    //装备药品栏容量
    MAT_BagIsMax = 16,			  //包裹是否已满
	MAT_SkillPoint = 17,		  //技能点
	MAT_InBoxMailNum = 18,		//邮箱邮件数量
    MAT_InBoxMailUnReadNum = 19,	// 邮箱未读邮件数量
    MAT_AutoDeletedMail = 20,		//自动删除邮件
	MAT_NewMail = 21,				//是否有新邮件

    MAT_UnReadFriendCount       = 22,		//未读聊天条数
    MAT_UnReadFriendApplyCount  = 23,		//未读申请数

	MAT_MysteriousEnterTimes = 24,		//神秘副本进入次数
    MAT_SocietyAdventureTimes = 25,     //公会探险剩余次数
    MAT_SocietyCreateNum = 26,         //是否能创建公会

	MAT_FightCapacity = 27,
	MAT_Quality = 28,

    /// <summary>
    /// MAT_Count follows 28, so it equals 29 and is not a count of the named entries.
    /// </summary>
    MAT_Count,
}
