using System;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	/// <summary>
	/// The world boss, the cash cow and the snowman: fights against one target, counted in task values, played through the battle.
	/// </summary>
	[Collection("Engine")]
	public class BossTests
	{
		/// <summary>Frames of a tenth of a second, faster than real time, until done: a fight's countdown, replay and result
		/// (at most 60 s of game time).</summary>
		internal static void Long(Func<bool> done)
		{
			for (int i = 0; i < 600 && !done(); i++)
			{
				Engine.Frame(0.1f);
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(done());
		}

		/// <summary>The attack (confirmed with fewer than four roles), the fight, its result (checked by result), and back to the panel.</summary>
		static void Attack(string panel, Action result = null)
		{
			Click(panel + "(Clone)/BtnAttack");
			Until(() => Open(ePanelType.MsgBox));
			Engine.Run(0.2f);
			Assert.Equal(Language.Lang(1000000449), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Long(() => GameObject.Find("BattleResultPanel(Clone)/BtnConfirm") != null);
			result?.Invoke();
			Click("BattleResultPanel(Clone)/BtnConfirm");
			Until(() => GameObject.Find(panel + "(Clone)/BtnAttack") != null);
		}

		[Fact]
		public void WorldBossOpensAtLevel40AndAFightRanksTheRoleByItsDamage()
		{
			NewRole("bossmate");
			string mateUser = ConfigManager.Instance.Username, mate = Account.instance.mPlayer.getMainRole().mName;
			NewRole("boss");
			// another role of level 40 hits the boss first, on its own connection
			var other = TeamBossTests.Friend(mateUser);
			other.Send(new rpc.GmCommond { cmd = "level 40" });
			other.Send(new rpc.C2S_WorldBossOpenInfo());
			other.Send(new rpc.C2S_WorldBossFight());
			other.Wait<rpc.S2C_WorldBossPlayFight>();
			Click("MainPanel(Clone)/WorldBossBtn");
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1000000439), Text("MsgBoxPanel(Clone)/txtSingle"));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");

			Gm("level 40");
			Until(() => Account.instance.mPlayer.getMainRole().mLevel == 40);
			Click("MainPanel(Clone)/WorldBossBtn");
			Until(() => Open(ePanelType.WorldBossPanel) && Text("WorldBossPanel(Clone)/rank") == "-");
			Assert.Equal("5/5", Text("WorldBossPanel(Clone)/worldBossAttackTimes/attackTimes"));

			Attack("WorldBossPanel");
			Assert.Equal("4/5", Text("WorldBossPanel(Clone)/worldBossAttackTimes/attackTimes"));
			// the times reward of one attack is in reach: the main screen's mark
			Assert.Equal(1, AccountTaskValue.GetInstance().GetTaskValue(15, 102));

			Click("WorldBossPanel(Clone)/BtnGameRank");
			Until(() => Open(ePanelType.RankPanel));
			RankPanel rank = Panel<RankPanel>(ePanelType.RankPanel);
			Until(() => rank.RightText.text != Language.Lang(1000000419) + "-");
			// both roles are listed (the table view shows more than its first row)
			var lines = System.Array.ConvertAll(System.Array.FindAll(rank.TableView.GetComponentsInChildren<UILabel>(), label => label.name == "SecondLine"), label => label.text);
			Assert.Contains("LV.40 " + Account.instance.mName, lines);
			Assert.Contains("LV.40 " + mate, lines);
			Click("RankPanel(Clone)/BG/Btn_Close");
		}

		[Fact]
		public void APartnerGainedWhileTheWorldBossFormationIsClosedIsListedWhenItOpensAgain()
		{
			NewRole("bossteam");
			Gm("level 40");
			Until(() => Account.instance.mPlayer.getMainRole().mLevel == 40);
			Click("MainPanel(Clone)/WorldBossBtn");
			Until(() => Open(ePanelType.WorldBossPanel) && Text("WorldBossPanel(Clone)/rank") == "-");
			Click("WorldBossPanel(Clone)/BtnFormation");
			Until(() => GameObject.Find("WorldBossPanel(Clone)/formation/BtnBack") != null);
			Click("WorldBossPanel(Clone)/formation/BtnBack");
			Until(() => GameObject.Find("WorldBossPanel(Clone)/formation/BtnBack") == null);

			Gm("addpet 1001");
			Until(() => Account.instance.mPlayer.getAllRoles().Count == 2);
			long pet = Account.instance.mPlayer.getAllRoles().Find(role => role.mRoleTye != rpc.ERoleType.ERT_MainRole).mGUID;
			// the reopened formation lists the new partner, not yet picked
			Click("WorldBossPanel(Clone)/BtnFormation");
			Until(() => GameObject.Find("WorldBossPanel(Clone)/formation/BtnBack") != null);
			FormationCell cell = System.Array.Find(Find("WorldBossPanel(Clone)/formation").GetComponentsInChildren<FormationCell>(), c => c.guid == pet);
			Assert.NotNull(cell);
			Assert.True(cell.gameObject.activeInHierarchy);
			Assert.False(cell.selectFlag.activeSelf);
		}

		[Fact]
		public void SnowmanRestsAfterAFightAndRefusesTheNextAttack()
		{
			NewRole("snowman");
			Click("MainPanel(Clone)/SnowmanBtn");
			Until(() => Open(ePanelType.SnowmanPanel) && Text("SnowmanPanel(Clone)/attackTimesPanel/attackTimes") == "3");
			// the stand-in's capacity of the formation is the one the main screen shows
			Assert.Equal(Account.instance.mPlayer.mFightCapacity.ToString(), Text("SnowmanPanel(Clone)/fightValue"));

			// the fight's counter rolls up the hits played on its one label
			Attack("SnowmanPanel", () => Assert.InRange(long.Parse(Text("BattlePanel(Clone)/SnowmanBattleUI/AttackerDamage/FightingCapacity")), 1, AttackPointBattleUI.battleDamage));
			Until(() => Text("SnowmanPanel(Clone)/attackTimesPanel/attackTimes") == "2");
			Click("SnowmanPanel(Clone)/BtnAttack");
			Until(() => Open(ePanelType.MsgPopPanel));
			Assert.Equal(Language.Lang(1000001050), Text("MsgPopPanel(Clone)/MsgPopLabel(Clone)"));
		}

		[Fact]
		public void TheSnowmansCapacityAndFormationFollowARoleChangedWhileTheyAreHidden()
		{
			NewRole("snowmanrole");
			Gm("item 50101");
			Click("MainPanel(Clone)/SnowmanBtn");
			Until(() => Open(ePanelType.SnowmanPanel) && Text("SnowmanPanel(Clone)/fightValue") == "111");
			const string roles = "SnowmanPanel(Clone)/rpNode/RolesPanel(Clone)/";
			// the formation opened and closed unchanged
			Click(roles + "holderListners1");
			Until(() => GameObject.Find("SnowmanPanel(Clone)/formation/BtnBack") != null);
			Click("SnowmanPanel(Clone)/formation/BtnBack");
			Until(() => GameObject.Find("SnowmanPanel(Clone)/formation/BtnBack") == null);

			// the main role's info: the sword worn there raises the capacity shown on the way back
			Click(roles + "tsfRoleMain/Role(Clone)/box");
			Until(() => Open(ePanelType.RolesInfoPanel) && GameObject.Find("RolesInfoPanel(Clone)/backpackerBar/Guide_Hero_Item_Sprite_00") != null);
			Click("RolesInfoPanel(Clone)/backpackerBar/Guide_Hero_Item_Sprite_00");
			Until(() => GameObject.Find("DetailsPanel(Clone)/ItemDetails(Clone)/tsfRight") != null);
			Click("DetailsPanel(Clone)/ItemDetails(Clone)/tsfRight");
			Until(() => Account.instance.mPlayer.mFightCapacity > 111);
			Click("RolesInfoPanel(Clone)/btnBack");
			Until(() => Open(ePanelType.SnowmanPanel) && Text("SnowmanPanel(Clone)/fightValue") == Account.instance.mPlayer.mFightCapacity.ToString());

			// a partner gained since is listed when the formation opens again
			Gm("addpet 1001");
			Role pet = null;
			Until(() => (pet = Account.instance.mPlayer.getAllRoles().Find(role => role.mRoleID == 1001)) != null);
			Click(roles + "holderListners1");
			Until(() => GameObject.Find("SnowmanPanel(Clone)/formation/BtnBack") != null);
			Assert.Contains(Find("SnowmanPanel(Clone)/formation").GetComponentsInChildren<FormationCell>(), cell => cell.guid == pet.mGUID);
		}

		[Fact]
		public void CashCowPaysItsDamageInGoldAndKeepsTheBest()
		{
			NewRole("cow");
			Click("MainPanel(Clone)/CashCowBtn");
			Until(() => Open(ePanelType.CashCowPanel) && Text("CashCowPanel(Clone)/cashCowAttackTimes/attackTimes") == "3/3");
			Assert.Equal("0", Text("CashCowPanel(Clone)/damageValue"));

			// the fight's counter rolls up the hits played (one during a roll is counted by the next roll), the result's summary
			// shows the fight's damage, the first one the best too
			Attack("CashCowPanel", () =>
			{
				string hurt = CashCowManager.instance.GetHighestHurt().ToString();
				Assert.InRange(long.Parse(Text("BattlePanel(Clone)/AttackPointBattleUI/AttackerDamage/FightingCapacity")), 1, AttackPointBattleUI.battleDamage);
				Assert.Equal(hurt, Text("BattleResultPanel(Clone)/CashCowBattleResultPanel/CurrDamage/Value"));
				Assert.Equal(hurt, Text("BattleResultPanel(Clone)/CashCowBattleResultPanel/HighestDamage/Value"));
			});
			long best = CashCowManager.instance.GetHighestHurt();
			Assert.True(best > 0);
			Until(() => Text("CashCowPanel(Clone)/cashCowAttackTimes/attackTimes") == "2/3");
			Assert.Equal(best.ToString(), Text("CashCowPanel(Clone)/damageValue"));
			Assert.Equal(best, Account.instance.mMoney);
		}

		[Fact]
		public void ACashCowFightLeftByTheHomeButtonShowsItsResultOnce()
		{
			NewRole("cowhome");
			Click("MainPanel(Clone)/CashCowBtn");
			Until(() => Open(ePanelType.CashCowPanel) && Text("CashCowPanel(Clone)/cashCowAttackTimes/attackTimes") == "3/3");
			Click("CashCowPanel(Clone)/BtnAttack");
			Until(() => Open(ePanelType.MsgBox));
			Engine.Run(0.2f);
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			// the replay (5 s) watched to its result record, then left by the home button (shown after 3 s) before the record
			// ends the fight itself; the result is confirmed at once
			Long(() => Panel<BattlePanel>(ePanelType.BattlePanel)?.HomeButton.activeSelf == true);
			for (int i = 0; i < 30; i++)
				Engine.Frame(0.1f);
			Panel<BattlePanel>(ePanelType.BattlePanel).Home_Click();
			Until(() => GameObject.Find("BattleResultPanel(Clone)/BtnConfirm") != null);
			Click("BattleResultPanel(Clone)/BtnConfirm");
			Until(() => GameObject.Find("CashCowPanel(Clone)/BtnAttack") != null);
			// the result record's own finish, 3 s after it, opens nothing again
			for (int i = 0; i < 40; i++)
				Engine.Frame(0.1f);
			Assert.False(Open(ePanelType.BattleResultPanel));
		}

		[Fact]
		public void ACashCowAttackBoughtWhenTheDaysAreUsedIsFought()
		{
			NewRole("cowbuy");
			Gm("money gem 20");
			Click("MainPanel(Clone)/CashCowBtn");
			Until(() => Open(ePanelType.CashCowPanel) && Text("CashCowPanel(Clone)/cashCowAttackTimes/attackTimes") == "3/3");
			for (int left = 2; left >= 0; left--)
			{
				Attack("CashCowPanel");
				Until(() => Text("CashCowPanel(Clone)/cashCowAttackTimes/attackTimes") == left + "/3");
			}
			int gold = Account.instance.mMoney;
			Click("CashCowPanel(Clone)/BtnAttack");
			Until(() => Open(ePanelType.MsgBox));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => Text("MsgBoxPanel(Clone)/txtSingle") == Language.Lang(1571047, 20, 1));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Long(() => GameObject.Find("BattleResultPanel(Clone)/BtnConfirm") != null);
			Assert.Equal(0, Account.instance.mGoldMoney);
			Assert.True(Account.instance.mMoney > gold);
		}
	}
}
