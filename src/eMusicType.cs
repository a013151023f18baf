public enum eMusicType
{
	UnknownMusic = 0,
	PartnerStrengthen = 1,					//伙伴强化
	PartnerStrengthenSuccess = 2,				//伙伴强化成功
	PartnerStrengthenFail = 3,					//伙伴强化失败
	PartnerStrengthenCompose = 4,				//伙伴合成成功
	EquipStrengthen = 5,						//装备强化
	EquipStrengthenSuccess = 6,					//装备强化成功
	EquipStrengthenFail = 7,					//装备强化失败

	CoinGet = 8,								//获得金币
	WarnBox = 9,								//警告框
	ButtonClick = 10,							//按钮点击
	RoleLevelUp = 11,							//角色升级
	WindowSlide = 12,							//面板滑动
	WindowLargen = 13,							//面板放大点击
	ItemSell = 14,								//道具出售
	SelChapter = 15,							//章节选择
	SelCheckpoint = 16,							//关卡选择
	ChestGet = 17,								//宝箱像天空一样升起
	AchievementGet = 18,						//达成成就
	TurnPage = 19,								//域名转换
	ButtonBack = 20,							//返回按钮
	CheckpointSuccess = 21,						//关卡成
	CheckpointFail = 22,						//关卡败
	UseDrug = 23,								//使用药
	UseScroll = 24,								//使用卷轴
	SelPartner = 25,							//选择伙伴
	SelItem = 26,								//选择道具
	BackToMainUI = 27,							//返回主界面
	PartnerStrengthenPerTime = 28,				//伙伴强化加多少次按钮
	EquipStrengthenPerTime = 29,				//装备强化加多少次按钮
	GetAchievementReward = 30,					//获取成就奖励
	WuJinResult = 31,							//无尽结束的声音
	GongHuiMaoXianResult = 32,					//公会冒险结束的声音
	FightingCapacityincrease = 33,				//战力增加
	FightingCapacitydecrease = 34,				//战力减少
	WuJinResultPlayProp = 35,					//无尽战斗结束面板播放的道具金钱
	BattleDropMusic = 36,						//战斗中掉落物品播放的音效
	ExpAnimationStart = 37,						//经验动画开始时播放音效
	BattleResultPanelLevelUp = 38,				//战斗结果显示等级提升时播放的音效
	PartnerPanelCellPet = 39,					//伙伴界面点击宠物卡牌的声音
	PopMailReward = 40,							//弹出邮件中的附件时的音效

	TenEvenPumpingLottery   = 41,				//十连抽动画
	TenEvenPumpingItem      = 42,				//十连抽动画物品
	SwitchingFormation      = 43,			    //阵形转换
}
