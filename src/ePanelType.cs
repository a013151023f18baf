/*
 * Panel identifiers, each member given an explicit int value, running without gaps or duplicates
 * from 0 (UnknownPanel) to 106 (SnowmanPanel), so every value in that range names exactly one
 * panel.
 */
using UnityEngine;

public enum ePanelType
{
	/// <summary>
	/// Zero, so a default-initialized ePanelType is UnknownPanel.
	/// </summary>
	UnknownPanel = 0,
	MainPanel = 1,
	SelectDungeonPanel = 2,
	BattlePanel = 3,
	WorldMapPanel = 4,
	ChapterPanel = 5,
	/// <summary>
	/// NewresultPanel (6) and ResultPanel (50) are separate ids with separate values.
	/// </summary>
	NewresultPanel = 6,
	BattleEndPanel = 7,
	BattleResultPanel = 8,
	BattleFailHelpPanel = 9,
	/// <summary>
	/// MsgPopPanel (10) and MsgBox (23) are distinct ids, mirroring the MsgPop and MsgBox names in
	/// eMsgType, whose values differ.
	/// </summary>
	MsgPopPanel = 10,
	LoginInternalPanel = 11,
	CreateRolePanel  = 12,
	Panel_GM = 13,
	RolesInfoPanel = 14,
	StoragePanel = 15,
	DetailsPanel = 16,
	RoleInfoPanel = 17,
	PartnerPanel = 18,
	/// <summary>
	/// Panel_End is 19, yet members continue up to 106, so it is not the largest value and cannot
	/// serve as a count or upper bound.
	/// </summary>
	Panel_End = 19,
	Panel_PartnerComb = 20,
	ColleaguePanel  = 21,
	StrengthenPanel = 22,
	MsgBox = 23,
	SkillPanel = 24,
	AchievementPanel = 25,
	AchievementReward = 26,
	PartnerShow = 27,
	ShieldingPanel = 28,
	PreloadingPanel = 29,
    UpdatePanel = 30,

	MailPanel = 31,

    ArenaPanel						= 32,
    ArenaRulePanel					= 33,
    ArenaGameRankPanel				= 34,
	FriendshipPanel					= 35,

    AidBattlePanel                  = 36,

	ArenaGameRecordPanel			= 37,
	ArenaResultPanel				= 38,
	FormationPanel					= 39,
	ChatPanel						= 40,
	DetailsStrengthenPet			= 41,
	CGTestPanel						= 42,
	BossPanel						= 43,
	BossResultPanel					= 44,
	RewardNotice					= 45,
	InfinitePanel					= 46,
	InfiniteSelectPanel				= 47,
	InfiniteResultPanel				= 48,
	IntegrationRankPanel			= 49,
	ResultPanel						= 50,
	ShopPanel						= 51,
	ShopBuyResultPanel				= 52,
	MsgInput						= 53,
	LacePanel						= 54,
	AnnouncementPanel				= 55,
	MarqueePanel					= 56,
    SignupPanel                     = 57,//签到面板
    SelectServerPanel				= 58,
	RewardPopPanel					= 59,
	BattleFormationPanel			= 60,
	SocietyPanel					= 61,	//公会面板
	SocietySelectPanel				= 62,	//公会搜索面板
	SocietyMemberPanel				= 63,	//公会成员面板
	SocietyAdventurePanel			= 64,	//公会探险面板
	SocietyRoomPanel				= 65,	//公会房间面板
	SocietyBattleResultPanel		= 66,	//公会冒险战斗结束面板
	SocietyRewardPanel				= 67,	//公会冒险奖励面板
	SocietyRankPanel				= 68,	//公会排名面板
	SocietyAdventureResultPanel		= 69,	//公会冒险结果面板
	PartnerStrengthPanel 			= 70,
	BarragePanel                    = 71,
	LotteryPanel                    = 72,
	FriendDetailsPanel				= 73,	//好友详情面板

    //new ui must be defined
    PartnerLevelingPanel            = 74,
    /// <summary>
    /// Continues the run at 75, directly after PartnerLevelingPanel at 74.
    /// </summary>
    ChangeFormationAnimPanel        = 75,
    PartnerUpgradePanel             = 76,
	PetCombinePanel					= 77,
	FightingCapacityPanel			= 78,
	RulePanel						= 79,
	AchievementRewardPop			= 80,
	PrizePanel						= 81,
	SettingPanel					= 82,	//系统设置面板
	FeedbackPanel					= 83,	//意见反馈面板
	GameSettingPanel				= 84,	//系统游戏设置面板
	AccountInfoPanel				= 85,	//系统账号信息设置面板
	VipPanel						= 86,	//vip面板
	VipResultPanel					= 87,	//vip结果面板
	FirstRechargePanel				= 88,	//首冲面板
	SocietyPartnerPanel				= 89,	//公会成员详细信息面板
	/// <summary>
	/// Lower-case goBattlePanel is the member's exact name and must be referenced that way.
	/// </summary>
	goBattlePanel 					= 90,
	SmeltPanel						= 91,	//熔炼面板
	ActivityListPanel				= 92,   //活动列表
	SendMailPanel					= 93,	//发送邮件面板	
	IconTipsPanel					= 94,
	DebugPanel						= 95,	//调试面板
	StarStoneAdventurePanel			= 96,	//星石冒险跳转面板
	CombineStarStonePanel			= 97,	//星石提升面板
	ItemShow						= 98,
	FAQPanel						= 99,	//FAQ面板
	SocietyBattlePanel				= 100,	//公会战面板
	BattleShopPanel					= 101,	//战斗商店面板	
	RankPanel						= 102,	//全局排行榜
	StarZhenPanel					= 103,   //试炼之塔
	WorldBossPanel					= 104,	//世界BOSS
	CashCowPanel					= 105,	//摇钱树
	/// <summary>
	/// Highest value, 106; a new member would need 107 or above to stay unique.
	/// </summary>
	SnowmanPanel					= 106,	//雪人
}
