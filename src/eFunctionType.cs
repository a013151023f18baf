public enum eFunctionType
{
    RecoverHp           = 1,//恢复生命值
    RecoverHpPer        = 2,//按比例恢复生命值
    RecoverMp           = 3,//恢复魔法值
    RecoverMpPer        = 4,//按比例恢复魔法值
    ReliveHp            = 5,//复活
    ReliveHpPer         = 6,//按比例复活
    /// <summary>
    /// Currency functions use the 700 range while items and experience sit in the 90s, so the
    /// values are not contiguous.
    /// </summary>
    Gold                = 701,//钱
    Gem					= 702,//钻石
    ChallengeTicket		= 703,//挑战券
    Mobility			= 704,//行动力
    FriendShip			= 705,//友情值
    HonorPoint			= 706,//荣誉值
    Item				= 95,//物品
    Exp				 	= 98,//人物经验
    Pet                 = 99,//宠物经验
}
