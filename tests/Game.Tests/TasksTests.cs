/*
 * Drives the game client from a new role's main screen with clicks, GM commands and direct calls
 * into its managers. It then checks panel text, account values and bag counts against what the
 * server side answers for tasks, achievements, sign-in, prizes, VIP, recharge and the activity
 * list, mostly through Until conditions. Order buys recharge goods and returns the order serial
 * that GameServer.GameSession.Paid then settles. Select, Content, ContentPath, Page and Box are
 * the shared steps of the activity-list tests. The static refused field is written by a network
 * handler, and Dispose puts the login screen's username back.
 */
using System;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	/// <summary>
	/// Tasks, achievements, sign-in, prizes and welfare, VIP, recharge and the activity list, from the main screen
	/// through the server stand-in.
	/// </summary>
	[Collection("Engine")]
	public class TasksTests : IDisposable
	{
		/// <summary>The login screen's account before the test, given back after it: tests that create their role there expect a new account.</summary>
		readonly string username = ConfigManager.Instance.Username;

		/// <summary>
		/// xUnit builds a new instance for each test and disposes it afterwards, so the username
		/// captured when the instance was built is written back even when the test fails.
		/// </summary>
		public void Dispose()
		{
			ConfigManager.Instance.Username = username;
		}

		/// <summary>A new role on the main screen, its sign-in (shown at entry) done and closed.</summary>
		static void Role(string name)
		{
			// Most tests start here; the sign-in test calls Enter instead because it checks the
			// sign-in panel itself.
			NewRole(name);
		}

		/// <summary>Whether the pop-up messages show this text.</summary>
		static bool Popped(string text)
		{
			// Find returns null while no pop-up panel is active, so Popped is then false rather
			// than throwing.
			GameObject pop = GameObject.Find("MsgPopPanel(Clone)");
			// Every active label under the panel is checked, so the text matches even when other
			// pop-up messages are stacked beside it.
			return pop != null && Array.Exists(pop.GetComponentsInChildren<UILabel>(), label => label.text == text);
		}

		static int Count(int itemId) { return BagManager.Instance.GetItemCountByTemplateId(itemId); }

		[Fact]
		public void OpeningTheVipPanelFinishesTheFirstTaskWhoseEndUnlocksAchievementsAndCountsAsATaskDone()
		{
			Role("task");
			// The role starts on task 1, and the lock checks below rely on that.
			Until(() => TaskCall.Instance.task.mTaskID == 1);
			// the guide locks buttons: achievements wait for task 1, and say so
			Assert.False(InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_Achievement));
			Click("MainPanel(Clone)/AchievementBtn");
			Until(() => Open(ePanelType.MsgBox));
			// The expected message is formatted with the text of the step that lifts the lock,
			// which is the VIP click made next.
			Assert.Equal(Language.Lang(1570103, "查看VIP特权"), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			// Confirming the box only closes it; the locked panel stays shut.
			Assert.False(Open(ePanelType.AchievementPanel));

			Click("MainPanel(Clone)/VipBtn");
			// The three conditions together make sure the task moved on to 2 and was not yet
			// reported done. Matching only the id could also pass on a stale completed task.
			Until(() => TaskCall.Instance.nowTaskID == 2 && TaskCall.Instance.task.mTaskID == 2 && !TaskCall.Instance.task.taskCompleted);
			Assert.True(InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_Achievement));
			// the next task asks for a dungeon: the main screen marks the battle button
			Assert.True(MainPanel.NewBattleTask);
			// "finish a task" (10519) is reached, beside the daily login (10119)
			Until(() => AchievementCall.Instance.CanGotNum == 2);
			// The main screen's label shows the CanGotNum count as text.
			Assert.Equal("2", Text("MainPanel(Clone)/achievementLabel"));
		}

		[Fact]
		public void AnAchievementReachedByLevelIsTakenOnceFromThePanelAndCountedOnTheMainScreen()
		{
			Role("ach");
			// At entry one achievement can already be claimed, so each later step raises the count
			// by one from there.
			Until(() => AchievementCall.Instance.CanGotNum == 1);
			// task 1 (the VIP panel) opens achievements; "finish a task" is reached, then "reach level 5"
			Click("MainPanel(Clone)/VipBtn");
			Until(() => AchievementCall.Instance.CanGotNum == 2);
			// Closed through UIManager directly, not through the panel's own button.
			UIManager.Instance.ClosePanel(ePanelType.VipPanel);
			Gm("level 5");
			Until(() => AchievementCall.Instance.CanGotNum == 3);

			Click("MainPanel(Clone)/AchievementBtn");
			Until(() => Open(ePanelType.AchievementPanel) && AchievementCache.instance.Achievementdata.Count > 0);
			Click("AchievementPanel(Clone)/hero");
			// A short engine run after the tab click lets the view fill its first cell before its
			// labels are read.
			Engine.Run(0.1f);
			Assert.Equal("成长之路", Text("AchievementPanel(Clone)/AchievementView/ViewCell(Clone)/Original(Clone)/UI_AchieveName"));
			Assert.Equal("5/5", Text("AchievementPanel(Clone)/AchievementView/ViewCell(Clone)/Original(Clone)/UI_AchieveRate"));
			Click("AchievementPanel(Clone)/AchievementView/ViewCell(Clone)/Original(Clone)/getRewardBtn");
			// The level achievement's reward is 500 money, starting from a new role's zero.
			Until(() => Account.instance.mMoney == 500 && Open(ePanelType.AchievementRewardPop));
			Assert.Equal("成长之路", Text("AchievementRewardpopPanel(Clone)/title"));
			// Claiming it moves the count from 3 to 2 and adds 10 achievement points.
			Until(() => AchievementCall.Instance.CanGotNum == 2 && Account.instance.mAchievementValue == 10);

			// a second take is refused by the server with the code's message, and gives nothing
			AchievementCall.Instance.GetAchievementReward(10419);
			Until(() => Popped(Language.Lang(1570976)));
			Assert.Equal(500, Account.instance.mMoney);
		}

		[Fact]
		public void TodaysSignInGivesTheFirstDaysItemAndASecondSignInTheSameDayIsRefused()
		{
			Enter("sign");
			// the first day's item is honour, a currency item: it arrives as money
			Until(() => Open(ePanelType.SignupPanel) && Account.instance.mHonorPoint == 1);
			Assert.Contains("1", Text("SignupPanel(Clone)/signupCountLabel"));
			Assert.Equal(3, SignupPanel.Instance.tsfGrid.childCount);

			// Signs in again, naming the second item, and then asks for the item. The wait below
			// expects still one item taken and the day count still 1.
			SignupProtocolManager.Instance.SignIn(SignupProtocolManager.Instance.SignInMsg.mItemList[1].mId);
			SignupProtocolManager.Instance.GetSignInItem();
			Until(() => SignupProtocolManager.Instance.SignInMsg.mItemList.FindAll(item => item.mIsGet).Count == 1 && SignupProtocolManager.Instance.SignInMsg.mDay == 1);
			// No item 50101 reached the bag from the second attempt.
			Assert.Equal(0, Count(50101));
		}

		[Fact]
		public void APrizeReachedByLevelIsRefusedWithTheCodesMessageWhileTheBagIsFull()
		{
			Role("prize");
			// Level 3 meets the level prize's target of 3, shown as 3/3 below.
			Gm("level 3");
			Click("MainPanel(Clone)/PrizeBtn");
			Until(() => Open(ePanelType.PrizePanel));
			Assert.Equal(2, Find("PrizePanel(Clone)/PrizeGrid").transform.childCount);
			Assert.Equal("冲级奖励", Text("PrizePanel(Clone)/PrizeGrid/prizeCell/UI_AchieveName"));
			Assert.Equal("3/3", Text("PrizePanel(Clone)/PrizeGrid/prizeCell/UI_AchieveRate"));

			// The test counts on forty of item 50101 to leave no bag room for the prize.
			Gm("item 50101 40");
			Click("PrizePanel(Clone)/PrizeGrid/prizeCell/getRewardBtn");
			Until(() => Popped(Language.Lang(1570791)));
			// The refused prize gives no money.
			Assert.Equal(0, Account.instance.mMoney);
		}

		/// <summary>The two level prizes made one group of the achievement cache, a chain as the table's group column gives it.</summary>
		[Fact]
		public void AGroupedPrizeReachedStaysOnItsRowAndIsClaimedThereThenTheRowMovesOn()
		{
			Role("chain");
			Gm("level 3");
			// Ids 10619 and 10719 are joined into a made-up group 99 as sub ids 1 and 2, so that
			// the panel treats them as one chain on one row.
			AchieveData first = AchievementCache.instance.Datas[10619], second = AchievementCache.instance.Datas[10719];
			AchievementCache.instance.GroupDatas[99] = new System.Collections.Generic.Dictionary<int, AchieveData> { { 1, first }, { 2, second } };
			first.m_AchieveGroup = second.m_AchieveGroup = 99;
			first.m_AchieveGroupSubId = 1;
			second.m_AchieveGroupSubId = 2;
			const string row = "PrizePanel(Clone)/PrizeGrid/prizeCell/";
			// Tests in the "Engine" collection share the same singletons, so the finally block
			// must undo the grouping and group 99 for later tests.
			try
			{
				Click("MainPanel(Clone)/PrizeBtn");
				Until(() => Open(ePanelType.PrizePanel));
				// the server's word that the first is reached, not yet claimed
				rpc.Achievement reached = new rpc.Achievement { AchieveID = 10619, rewardstate = rpc.RewardState.RS_CanGot };
				reached.achieveContion.Add(new rpc.AchieveCondition { AchieveValue = 3 });
				GameClient.instance.OnProtocol_S2C_ModifyOpenServiceActivities(new rpc.S2C_ModifyOpenServiceActivities { achievement = reached });
				Assert.Equal("3/3", Text(row + "UI_AchieveRate"));
				Click(row + "getRewardBtn");
				// Claiming the first prize gives 300 money.
				Until(() => Account.instance.mMoney == 300);
				// The same row then moves on to sub id 2, whose target is 10 while the level stays
				// at 3.
				Until(() => Text(row + "UI_AchieveRate") == "3/10");
			}
			finally
			{
				first.m_AchieveGroup = second.m_AchieveGroup = first.m_AchieveGroupSubId = second.m_AchieveGroupSubId = 0;
				AchievementCache.instance.GroupDatas.Remove(99);
				// The null-conditional call covers a test that failed before the panel opened.
				Panel<PrizePanel>(ePanelType.PrizePanel)?.OnClickClose();
			}
		}

		[Fact]
		public void TheVipPanelRefusesAGiftAboveTheRolesLevelAndGivesItOnceAPaidRechargeReachesIt()
		{
			Role("vip");
			Click("MainPanel(Clone)/VipBtn");
			Until(() => Open(ePanelType.VipPanel));
			// With no recharge yet, the panel opens on the VIP 1 page with 0 of the 60 experience
			// it needs.
			Assert.Equal("VIP.1", Text("VipPanel(Clone)/Label_Vip"));
			Assert.Equal("0 / 60", Text("VipPanel(Clone)/Label_VipExp"));
			Assert.Equal("VIP1可领取", Text("VipPanel(Clone)/Label_GetGift"));
			Assert.False(Find("VipPanel(Clone)").transform.Find("Btn_GetGift").gameObject.activeSelf);
			// The hidden button's handler is called directly; the money check further down shows
			// it gave nothing.
			Panel<VipPanel>(ePanelType.VipPanel).OnClick_GetGift();
			// the next level's page shows its own gifts in place of the first's
			Click("VipPanel(Clone)/NextBtn");
			// The page swap is given a short engine run before its labels are read.
			Engine.Run(0.1f);
			Assert.Equal("VIP.2", Text("VipPanel(Clone)/Label_Vip"));
			Transform gift = Panel<VipPanel>(ePanelType.VipPanel).Sprite_GiftItems[0].transform;
			Assert.Equal(1, gift.childCount);
			Assert.Equal("50", gift.GetComponentInChildren<UILabel>().text);
			Click("VipPanel(Clone)/PreBtn");

			// Paying goods 1019 gives the 60 experience of VIP 1, which shows the gift button.
			Assert.True(GameServer.GameSession.Paid(Order(1019)));
			Until(() => Account.instance.VipInfo.VipLevel == 1 && Find("VipPanel(Clone)").transform.Find("Btn_GetGift").gameObject.activeSelf);
			Assert.Equal(0, Account.instance.mMoney);
			Click("VipPanel(Clone)/Btn_GetGift");
			// The VIP 1 gift is 1000 money and two of item 10101.
			Until(() => Account.instance.mMoney == 1000 && Count(10101) == 2);
			Until(() => Account.instance.VipInfo.VipGiftGetLevel.Contains(1));
		}

		/// <summary>Buys the recharge goods through the shop's billing path: the order serial the server gave.</summary>
		internal static string Order(int goodsId)
		{
			// The serial before the purchase is kept so that the wait can tell when the server has
			// issued a new one.
			string before = ConfigManager.Instance.OrderSerial;
			ShopManager.Instance.BuyGoods(ShopManager.Instance.GetGoods(goodsId));
			// This relies on every purchase getting a serial different from the last; a repeated
			// serial would keep the condition false.
			Until(() => ConfigManager.Instance.OrderSerial != before);
			return ConfigManager.Instance.OrderSerial;
		}

		[Fact]
		public void ARechargeStaysUnpaidUntilTheBillingSaysSoThenTheFirstRechargeGiftIsTakenOnce()
		{
			Role("pay");
			Click("MainPanel(Clone)/Btn_FirstRecharge");
			Until(() => Open(ePanelType.FirstRechargePanel));
			// Before any recharge, the gift button asks the player to recharge.
			Assert.Equal("前往充值", Text("FirstRechargePanel(Clone)/GetGiftBtn/Label_GetGift"));

			string order = Order(1119);
			// Half a second of engine time gives any early credit the chance to show before the
			// checks below.
			Engine.Run(0.5f);
			Assert.Equal(0, Account.instance.mGoldMoney);
			Assert.Equal(0, Account.instance.VipInfo.VipLevel);

			// the billing backend stand-in says it was paid, once
			Assert.True(GameServer.GameSession.Paid(order));
			// A second Paid call for the same order returns false, so an order is settled only
			// once.
			Assert.False(GameServer.GameSession.Paid(order));
			// Goods 1119 credit 300 gems, VIP level 2 and the first-recharge flag.
			Until(() => Account.instance.mGoldMoney == 300 && Account.instance.VipInfo.VipLevel == 2 && Account.instance.isFirstRecharge == 1);
			Assert.Equal("领取奖励", Text("FirstRechargePanel(Clone)/GetGiftBtn/Label_GetGift"));
			Click("FirstRechargePanel(Clone)/GetGiftBtn");
			// The first-recharge gift adds 100 gems (300 to 400), 1000 money and five of item
			// 10101.
			Until(() => Account.instance.mGoldMoney == 400 && Account.instance.mMoney == 1000 && Count(10101) == 5);
			// Once taken, the gift button and the main screen's entry to the panel are both
			// removed.
			Until(() => GameObject.Find("FirstRechargePanel(Clone)/GetGiftBtn") == null && GameObject.Find("MainPanel(Clone)/Btn_FirstRecharge") == null);
		}

		[Fact]
		public void AGoodsWhoseProductTheServerDoesNotSellGetsNoOrderAndTheCodesMessage()
		{
			Role("order");
			// Payment is called with a product id the server does not sell, through the goods 1019
			// entry.
			IapManager.Instance.Payment(InitGame.instance.iapType, "nosuchproduct", ShopManager.Instance.GetGoods(1019));
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570848), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
		}

		/// <summary>Drags the list's scroll view so that its index-th activity (from 0) comes to the centre, as a swipe does.</summary>
		static void Select(int index)
		{
			ActivityListPanel list = Panel<ActivityListPanel>(ePanelType.ActivityListPanel);
			UIScrollView view = list.GetComponent<UIScrollView>();
			view.Press(true);
			// Dragging by minus the child's local x, less the panel's own offset, brings that
			// child to the centre. For example, a child at x 600 in a panel at x 0 gives a drag of
			// -600.
			view.Drag(new Vector2(-list.activityItemGrid.transform.GetChild(index).localPosition.x - list.transform.localPosition.x, 0f));
			view.Press(false);
			// The engine runs briefly after release so that the view settles on the chosen page.
			Engine.Run(0.1f);
		}

		static GameObject Content(string name)
		{
			// GameObject.Find returns null for inactive or absent objects, so the content of a
			// page that is not shown reads as null.
			return GameObject.Find("ActivityListPanel(Clone)/Content/ContentList/" + name);
		}

		[Fact]
		public void TheActivityListShowsEachSelectedActivitysContentAndItsAwardsAreTakenOnce()
		{
			Role("act");
			Click("MainPanel(Clone)/ActivityBtn");
			Until(() => Open(ePanelType.ActivityListPanel) && Content("ActivityDaily") != null);
			// the double reward's modes (rows 5 to 7) are no pages of their own
			Assert.Equal(13, ActivityManager.activityItemList.Count);
			Until(() => Text("ActivityListPanel(Clone)/Content/ContentList/ActivityDaily/PrizeButton1/Text") == "领取");
			Click("ActivityListPanel(Clone)/Content/ContentList/ActivityDaily/PrizeButton1");
			// The daily award gives 500 money, and its button then reads 已领取.
			Until(() => Account.instance.mMoney == 500 && Text("ActivityListPanel(Clone)/Content/ContentList/ActivityDaily/PrizeButton1/Text") == "已领取");

			Select(1);
			// Only the selected page's content is active, so the daily page must disappear as the
			// card page appears.
			Until(() => Content("ActivityActivateCard") != null && Content("ActivityDaily") == null);
			Type("ActivityListPanel(Clone)/Content/ContentList/ActivityActivateCard/m_input", "nosuchcode19");
			Click("ActivityListPanel(Clone)/Content/ContentList/ActivityActivateCard/BG/Sprite");
			// An unknown code gets message 1571139 and no reward.
			Until(() => Popped(Language.Lang(1571139)));
			Type("ActivityListPanel(Clone)/Content/ContentList/ActivityActivateCard/m_input", "GIFT19CODE01");
			Click("ActivityListPanel(Clone)/Content/ContentList/ActivityActivateCard/BG/Sprite");
			// A valid code gets message 1571140 and 50 gems.
			Until(() => Popped(Language.Lang(1571140)) && Account.instance.mGoldMoney == 50);

			Assert.True(GameServer.GameSession.Paid(Order(1019)));
			Select(2);
			// Paying goods 1019 records 60 as the recharge total shown on the total-recharge page.
			Until(() => Content("ActivityTotalRecharge") != null && Text("ActivityListPanel(Clone)/Content/ContentList/ActivityTotalRecharge/BG/Top/CurrConsumeValue") == "60");
			ActivityAwardItem[] awards = Content("ActivityTotalRecharge").GetComponentsInChildren<ActivityAwardItem>();
			// Award 1 is the one whose need, 60, the payment above reaches.
			ActivityAwardItem first = Array.Find(awards, award => award.awardId == 1);
			Assert.Equal("60", first.lables[1].text);
			UICamera.Click(first.transform.Find("Get").gameObject);
			// 1500 money is the daily award's 500 plus this award's 1000; the button's label then
			// changes to 1571140's neighbour text 1570876.
			Until(() => Account.instance.mMoney == 1500 && first.transform.Find("Get/Label").GetComponent<UILabel>().text == Language.Lang(1570876));
		}

		[Fact]
		public void TheLuaActivityAsksTheServerForItsGiftThroughARemoteCallOnce()
		{
			Role("lua");
			Click("MainPanel(Clone)/ActivityBtn");
			Until(() => Open(ePanelType.ActivityListPanel) && Content("ActivityDaily") != null);
			Select(4);
			// Only selecting the Lua page sends the gift request; 100 money and one 10101 arrive
			// with no click.
			Until(() => Content("ActivityLuaGift") != null && Account.instance.mMoney == 100 && Count(10101) == 1);
			Assert.Equal("每日打开本页即可领取礼物", Text("ActivityListPanel(Clone)/Content/ContentList/ActivityLuaGift/Info"));
			Select(5);
			Until(() => Content("ActivityFirstCharge") != null);
			// Leaving for page 5 and returning to page 4 must not give the gift a second time;
			// money stays at 100.
			Select(4);
			Engine.Run(0.5f);
			Assert.Equal(100, Account.instance.mMoney);
		}

		[Fact]
		public void APartnerRewardOfAMonsterWithNoPartnerRowShowsTheMonstersQuality()
		{
			Scene();
			var reward = new GameObject("reward").AddComponent<RewardData>();
			// A label is attached as Num on the same object before SetData is called.
			reward.Num = reward.gameObject.AddComponent<UILabel>();
			// monster 1112 (quality B) has no row in pet/pet
			reward.SetData((int)rpc.MailItemType.MIT_Pet, 1112, 1);
			// The child item's name label is compared with the asset name for quality B.
			Assert.Equal(UIItem.GetBgAsset(eQuality.B), reward.GetComponentInChildren<UIItem>().textName.text);
			UnityEngine.Object.Destroy(reward.gameObject);
		}

		[Fact]
		public void TheRotorsFirstSpinIsFreeThenCostsGemsItsRewardArrivesAndItsSpinsRankTheRole()
		{
			Role("rotor");
			Click("MainPanel(Clone)/ActivityBtn");
			Until(() => Open(ePanelType.ActivityListPanel) && Content("ActivityDaily") != null);
			Select(8);
			// The wait on a non-empty pool label makes sure the page has its server data before
			// any check.
			Until(() => Content("ActivityRotor") != null && Text("ActivityListPanel(Clone)/Content/ContentList/ActivityRotor/awardPool") != "");
			ActivityRotor rotor = Content("ActivityRotor").GetComponent<ActivityRotor>();
			Assert.Equal(Language.Lang(1570581), rotor.oneLabel.text);
			// The wheel has 16 slots.
			Assert.Equal(16, rotor.turntableAim.trans.Length);

			UICamera.Click(rotor.one.gameObject);
			// One free spin gives a score of 1, rank 1, and a reward pop-up.
			Until(() => rotor.myScore.text == "1" && Open(ePanelType.RewardPopPanel));
			Assert.Equal("1", rotor.myRank.text);
			// After the free spin, the single spin button shows its price of 20.
			Assert.Equal(Language.Lang(1571203, 20), rotor.oneLabel.text);
			Assert.Single(Find("RewardpopPanel(Clone)/itemGrid").GetComponentsInChildren<RewardData>());
			// The reward may be money, gems or an item, so any of the three counts.
			Assert.True(Account.instance.mMoney > 0 || Account.instance.mGoldMoney > 0 || BagManager.Instance.SortItemList.Count > 0);

			// a paid spin with too few gems: the code's own message, and nothing sent
			int gems = Account.instance.mGoldMoney;
			UIManager.Instance.ClosePanel(ePanelType.RewardPopPanel);
			UICamera.Click(rotor.ten.gameObject);
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570925), Text("MsgBoxPanel(Clone)/txtSingle"));
			Assert.Equal("1", rotor.myScore.text);
			Assert.Equal(gems, Account.instance.mGoldMoney);
			Click("MsgBoxPanel(Clone)/tsfBtnCancel");
			Until(() => !Open(ePanelType.MsgBox));

			// a spin the server refuses for too few gems (the client's count above the server's, as when they were spent
			// elsewhere): the code's message, the wheel stopped and the screen free again, no reward shown; the server's gems
			// emptied first, as the free spin may have won some
			Gm("money gem -1000");
			// The server's gems are emptied while the client's count is set to 1000. The client's
			// own check then passes, and the refusal must come from the server.
			Account.instance.mGoldMoney = 1000;
			foreach (UIButton spin in new[] { rotor.one, rotor.ten })
			{
				UICamera.Click(spin.gameObject);
				Assert.Equal(Language.Lang(1570925), MsgBoxText("tsfBtnCancel"));
				// Two seconds of engine time let the wheel stop before the checks.
				Engine.Run(2f);
				Assert.False(rotor.forbid.activeSelf);
				Assert.False(Open(ePanelType.RewardPopPanel));
				Assert.Equal("1", rotor.myScore.text);
			}
		}

		[Fact]
		public void ARotorPoolSlotWonWithoutABarrageShowsItsShareOfThePool()
		{
			ActivityRotor rotor = Page("pool", 8, "ActivityRotor").GetComponent<ActivityRotor>();
			Until(() => rotor.awardPool.text != "");
			// every slot a pool slot ("A", its king1Ratio 0.05 of the pool), none flagged for a barrage
			string table = GlobalConfigTable.Instance.loadConfig("Config/activity/activityRotorAward1");
			// In Multiline mode, ^ matches each line's start. Every row beginning with three
			// numeric columns has its next two columns replaced. For example, "1\t2\t3\tX\tY\t…"
			// becomes "1\t2\t3\tA\t0\t…". Rows that do not start with digits are left as they are.
			ActivityRotor.ParseAwardConfig(System.Text.RegularExpressions.Regex.Replace(table, @"^(\d+\t\d+\t\d+\t)[^\t]+\t[^\t]+", "${1}A\t0", System.Text.RegularExpressions.RegexOptions.Multiline));
			try
			{
				UICamera.Click(rotor.one.gameObject);
				Until(() => Open(ePanelType.RewardPopPanel));
				// The expected count is the pool times 0.05, truncated to an int. For example, a
				// pool of 1000 gives 50 and 1010 gives 50.
				Assert.Equal((int)(int.Parse(rotor.awardPool.text) * 0.05f), Find("RewardpopPanel(Clone)/itemGrid").GetComponentInChildren<RewardData>().mNum);
			}
			finally
			{
				// The parsed award config is static, so the original table is parsed again for
				// later tests.
				ActivityRotor.ParseAwardConfig(table);
			}
		}

		static string ContentPath(string name) { return "ActivityListPanel(Clone)/Content/ContentList/" + name; }

		/// <summary>The activity list's index-th page (from 0), open on a new role's main screen.</summary>
		static GameObject Page(string role, int index, string name)
		{
			Role(role);
			Click("MainPanel(Clone)/ActivityBtn");
			// The daily page's content is the sign that the list has loaded before Select drags
			// it.
			Until(() => Open(ePanelType.ActivityListPanel) && Content("ActivityDaily") != null);
			Select(index);
			Until(() => Content(name) != null);
			return Content(name);
		}

		/// <summary>The message box's text, then its button clicked.</summary>
		static string Box(string button = "tsfBtnOk")
		{
			Until(() => Open(ePanelType.MsgBox));
			string text = Text("MsgBoxPanel(Clone)/txtSingle");
			Click("MsgBoxPanel(Clone)/" + button);
			// closed, or followed by the next box
			Until(() => !Open(ePanelType.MsgBox) || Text("MsgBoxPanel(Clone)/txtSingle") != text);
			return text;
		}

		[Fact]
		public void TheLotteryPageShowsItsConfigVersionsPartnerAndBuysItsGoodsThroughTheShop()
		{
			Page("lot", 9, "ActivityLottery");
			string page = ContentPath("ActivityLottery/");
			Assert.Equal("90", Text(page + "Label_Price"));
			Assert.Equal(Language.Lang(3200075), Text(page + "Content/Label_Content"));
			// The expected text keeps NGUI's colour markup around the level.
			Assert.Equal("[FFFF00]120[-]", Text(page + "MaxLevel/txtMaxLevel"));
			// too few gems: the shop's own message, nothing bought
			Click(page + "BuyBtn");
			// The first box asks to confirm spending 90 gems on the goods.
			Assert.Equal(Language.Lang(1570106, 90, ShopManager.Instance.GetCurrencyTypeName(rpc.CurrencyType.CT_Gem), Language.Lang(1400315)), Box());
			// With no gems, confirming leads to the shortage box, which is cancelled.
			Assert.Equal(Language.Lang(1570104), Box("tsfBtnCancel"));
			Gm("money gem 90");
			Click(page + "BuyBtn");
			Box();
			// With exactly 90 gems, the purchase opens the lottery panel and leaves 0 gems.
			Until(() => Open(ePanelType.LotteryPanel) && Account.instance.mGoldMoney == 0);
		}

		[Fact]
		public void TheGrowPlanIsBoughtOnceThroughTheShopThenItsAwardsForThePlansBoughtAreTakenOnce()
		{
			GameObject grow = Page("grow", 10, "ActivityGrowReward");
			string page = ContentPath("ActivityGrowReward/");
			Until(() => grow.GetComponentsInChildren<GrowRewardItem>().Length == 4);
			GrowRewardItem[] items = grow.GetComponentsInChildren<GrowRewardItem>();
			// Award 1 is the level award and award 3 is the one counted by plans bought.
			GrowRewardItem level = Array.Find(items, item => item.awardId == 1), buys = Array.Find(items, item => item.awardId == 3);
			Assert.Equal(Language.Lang(1000000957, 5), level.lables[0].text);
			Assert.Equal(Language.Lang(1571183, 1), buys.lables[0].text);
			Assert.False(level.transform.Find("Get").GetComponent<UIButton>().isEnabled);
			Assert.Equal("购买", Text(page + "m_BuyButton/Label"));

			Click(page + "m_BuyButton");
			// The grow plan costs 100 gems.
			Assert.Equal(Language.Lang(1570106, 100, ShopManager.Instance.GetCurrencyTypeName(rpc.CurrencyType.CT_Gem), "成长计划"), Box());
			Assert.Equal(Language.Lang(1570104), Box("tsfBtnCancel"));
			Gm("money gem 100");
			Click(page + "m_BuyButton");
			Box();
			Until(() => Text(page + "m_BuyButton/Label") == "已购买" && Account.instance.mGoldMoney == 0);
			Assert.StartsWith("已有", Text(page + "m_BuyCountLebel"));
			// the level award waits for level 5; the plans bought reach the other's need
			Assert.False(level.transform.Find("Get").GetComponent<UIButton>().isEnabled);
			UICamera.Click(buys.transform.Find("Get").gameObject);
			// The plans-bought award gives two of item 10101 and then reads 已领取.
			Until(() => Count(10101) == 2 && buys.transform.Find("Get/Label").GetComponent<UILabel>().text == "已领取");
			Assert.False(buys.transform.Find("Get").GetComponent<UIButton>().isEnabled);
		}

		[Fact]
		public void TheDungeonChallengeListsEachChaptersAwardWithItsPlacesAndNoneBeforeTheChapterIsCleared()
		{
			GameObject challenge = Page("dun", 11, "ActivityDunChallenge");
			Until(() => challenge.GetComponentsInChildren<DunChallengeItem>().Length == 3);
			DunChallengeItem first = Array.Find(challenge.GetComponentsInChildren<DunChallengeItem>(), item => item.awardId == 1);
			Assert.Equal(Language.Lang(1000000955, 1, 1), first.lables[1].text);
			Assert.Contains("-", first.lables[0].text);
			// The first chapter's award cannot be taken before the chapter is cleared.
			Assert.False(first.getButton.isEnabled);
			// asked all the same, the server refuses it
			ActivityManager.onRecvActivityHarvestAward += Refused;
			rpc.C2S_ActivityHarvestAward take = new rpc.C2S_ActivityHarvestAward { m_Id = 12, m_awardId = 1 };
			// The harvest request for award 1 is sent straight over the network, bypassing the
			// disabled button.
			CydaVik.UnityNetWork.instance.SendRPC(take);
			Until(() => refused == rpc.ActivityRst.EAct_UnAct);
			ActivityManager.onRecvActivityHarvestAward -= Refused;
		}

		/// <summary>
		/// Refused sets this field on each harvest reply while it is subscribed.
		/// </summary>
		static rpc.ActivityRst refused;
		static void Refused(rpc.S2C_ActivityHarvestAward reply) { refused = reply.m_Rst; }

		[Fact]
		public void TheDoubleRewardsModesAreClosedOnTheirDaysAndTheCommonOneLeadsToTheWorldMap()
		{
			GameObject page = Page("doub", 12, "ActivityDoubReward");
			ActivityDoubReward doub = page.GetComponent<ActivityDoubReward>();
			Until(() => doub.grid.activeSelf);
			// Which endless mode is open depends on whether the game's clock is on a weekend.
			bool weekend = GlobalManager.Instance.GetTime().DayOfWeek == DayOfWeek.Saturday || GlobalManager.Instance.GetTime().DayOfWeek == DayOfWeek.Sunday;
			Assert.True(doub.commonButton.isEnabled);
			Assert.Equal(!weekend, doub.endless1Button.isEnabled);
			Assert.Equal(weekend, doub.endless2Button.isEnabled);
			Click(ContentPath("ActivityDoubReward/grid/commonButton"));
			// The common mode closes the activity list and opens the world map.
			Until(() => Open(ePanelType.WorldMapPanel) && !Open(ePanelType.ActivityListPanel));
		}

		[Fact]
		public void WinningTheSecondTasksDungeonFinishesItAndReachesTheWonBattleAchievement()
		{
			Role("won");
			Click("MainPanel(Clone)/VipBtn");
			Until(() => TaskCall.Instance.task.mTaskID == 2 && AchievementCall.Instance.CanGotNum == 2);
			UIManager.Instance.ClosePanel(ePanelType.VipPanel);
			// 30 vitality is given for the dungeon entry.
			Gm("money vitality 30");
			Click("MainPanel(Clone)/StartBtn");
			Until(() => GameObject.Find("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Chapter1") != null);
			Click("WorldMapPanel(Clone)/tsfMainland/1(Clone)/Chapter1");
			Until(() => Open(ePanelType.ChapterPanel));
			Click("ChapterPanel(Clone)/DungeonArea/Guide_Chapter_Dungeon_10101");
			// the fight's scene at three times the pace of the server's records, as BattleTests plays it
			for (int i = 0; i < 900 && !Open(ePanelType.BattleEndPanel); i++)
			{
				Engine.Frame(0.1f);
				System.Threading.Thread.Sleep(33);
			}
			Click("BattleEndPanel(Clone)");
			// The won battle completes task 2 and raises the claimable achievements from 2 to 3.
			Until(() => TaskCall.Instance.task.mTaskID == 2 && TaskCall.Instance.task.taskCompleted && AchievementCall.Instance.CanGotNum == 3);
		}
	}
}
