using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class BattleTests
	{
		const string Map = "WorldMapPanel(Clone)/tsfMainland/1(Clone)/";
		const string Dungeons = "ChapterPanel(Clone)/DungeonArea/Guide_Chapter_Dungeon_";

		/// <summary>
		/// Frames of a tenth of a second each thirtieth of a real one, until done or the given real seconds: the fight's
		/// scene plays three times faster than the server's records come, so the code's own pauses pass sooner.
		/// </summary>
		internal static void Wait(System.Func<bool> done, float seconds)
		{
			for (float t = 0f; t < seconds && !done(); t += 1f / 30)
			{
				Engine.Frame(0.1f);
				System.Threading.Thread.Sleep(33);
			}
			Assert.True(done());
		}

		/// <summary>Chapter 1's dungeon, entered from the main screen through the world map.</summary>
		internal static void Enter(string dungeon)
		{
			Click("MainPanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.WorldMapPanel) && GameObject.Find(Map + "Chapter1") != null);
			Click(Map + "Chapter1");
			Until(() => Open(ePanelType.ChapterPanel));
			Click(Dungeons + dungeon);
		}

		/// <summary>A fight played to its end panel, tapped away.</summary>
		internal static string FightEnd()
		{
			Wait(() => Open(ePanelType.BattleEndPanel), 30);
			string title = Panel<BattleEndPanel>(ePanelType.BattleEndPanel).Title.text;
			Click("BattleEndPanel(Clone)");
			return title;
		}

		[Fact]
		public void AWonDungeonKeepsItsRewardsIsSweptAndTheNextIsLostThoughTheReinforcementWalksIn()
		{
			NewRole("win");
			Gm("money vitality 30");
			Enter("10101");
			Wait(() => Open(ePanelType.BattlePanel) && GameObject.Find("BattlePanel(Clone)/FightFont(Clone)") != null, 15);
			Assert.Equal("战斗胜利", FightEnd());
			Until(() => Open(ePanelType.BattleResultPanel) && GameObject.Find("BattleResultPanel(Clone)/currencyArea/currencyCell(Clone)/Value") != null);
			Assert.Equal("经验+30", Text("BattleResultPanel(Clone)/characterExpGrowths0"));
			Assert.Equal("获得道具1个", Text("BattleResultPanel(Clone)/propValue"));
			Until(() => Text("BattleResultPanel(Clone)/currencyArea/currencyCell(Clone)/Value") == "X 60");
			Click("BattleResultPanel(Clone)/BtnConfirm");
			// back on the chapter, with the gold, the experience and the chapter's drop kept
			Until(() => Open(ePanelType.ChapterPanel));
			Assert.Equal(60, Account.instance.getCurrency(rpc.CurrencyType.CT_Gold));
			Assert.Equal(30, Account.instance.mPlayer.getMainRole().mCurExperience);
			Assert.Equal(1, BagManager.Instance.GetItemCountByTemplateId(10101));
			Assert.Equal(24, Account.instance.getCurrency(rpc.CurrencyType.CT_Vitality));

			// the cleared dungeon's sweep: refused without a ticket, then its rewards for one
			Click(Dungeons + "10101");
			Until(() => GameObject.Find("goBattlePanel(Clone)/BtnSweep") != null);
			Click("goBattlePanel(Clone)/BtnSweep");
			Assert.Equal("扫荡券不足", MsgBoxText("tsfBtnCancel"));
			Gm("money sweepticket 1");
			Click(Dungeons + "10101");
			Until(() => GameObject.Find("goBattlePanel(Clone)/BtnSweep") != null);
			Click("goBattlePanel(Clone)/BtnSweep");
			Until(() => Open(ePanelType.BattleResultPanel) && Text("BattleResultPanel(Clone)/Title") == "扫荡结算");
			Until(() => Account.instance.getCurrency(rpc.CurrencyType.CT_Gold) == 120);
			Assert.Equal(0, Account.instance.mSweepTicket);
			Assert.Equal(18, Account.instance.getCurrency(rpc.CurrencyType.CT_Vitality));
			Assert.Equal(60, Account.instance.mPlayer.getMainRole().mCurExperience);

			// the next dungeon's second wave is too strong: the main role falls, the partner standing by as the reinforcement
			// walks in where it stood and falls too; the fail help's tip
			Gm("addpet 1001");
			Player player = Account.instance.mPlayer;
			Until(() => player.mRolesByIdx.Count == 2);
			int pet = System.Linq.Enumerable.First(player.mRolesByIdx.Keys, idx => idx != 0);
			PetCall.Instance.PetReinforcementInFormation(pet);
			Until(() => player.mReinforcementPetDisplayPos == pet);
			Click("BattleResultPanel(Clone)/BtnClose");
			Click(Dungeons + "10112");
			Wait(() => Actor(pet) != null, 30);
			Assert.Equal(Actor(0).actor.position, Actor(pet).actor.position);
			Assert.True(Actor(0).actor.dead);
			Assert.Equal("战斗失败", FightEnd());
			Until(() => Open(ePanelType.BattleFailHelpPanel));
			Assert.Equal("上阵更多的伙伴，可以提升战斗力", Text("BattleFailHelpPanel(Clone)/Content").Trim());
			// its way to the partners' formation: the main role in it, the reinforcement on its place
			Click("BattleFailHelpPanel(Clone)/GotoText");
			Until(() => Open(ePanelType.BattleFormationPanel) && GameObject.Find("BattleFormationPanel(Clone)/posSpriteList9/Role(Clone)/name") != null);
			Assert.Equal("上阵 1 / 4", Text("BattleFormationPanel(Clone)/formationRoleNumText"));
			Assert.StartsWith("[EBEBEB]1.win", Text("BattleFormationPanel(Clone)/posSpriteList0/Role(Clone)/name"));
			Assert.Equal("[EBEBEB]1.小狼[-]", Text("BattleFormationPanel(Clone)/posSpriteList9/Role(Clone)/name"));
			Assert.Equal(120, Account.instance.getCurrency(rpc.CurrencyType.CT_Gold));
			Assert.Equal(12, Account.instance.getCurrency(rpc.CurrencyType.CT_Vitality));
			Assert.Equal(60, Account.instance.mPlayer.getMainRole().mCurExperience);
		}

		/// <summary>The texts MsgPopPanel shows now.</summary>
		static string Popped()
		{
			MsgPopPanel panel = Panel<MsgPopPanel>(ePanelType.MsgPopPanel);
			return panel == null ? "" : string.Join("|", System.Linq.Enumerable.Select(panel.GetComponentsInChildren<UILabel>(), l => l.text));
		}

		static Game2D.Actor Actor(int index)
		{
			return Game2D.SceneController.instance.GetActor(index);
		}

		[Fact]
		public void InAFightTheWornMedicineHealsTheFormationTurnsAndAutoFightWaitsForItsGuideStep()
		{
			NewRole("controls");
			Gm("money vitality 30");
			Gm("item 30101 3");
			// the potion worn from the role screen's bag into the first medicine slot
			Click("MainPanel(Clone)/RoleBtn");
			Until(() => Open(ePanelType.RolesInfoPanel));
			GameObject potion = null;
			Until(() => (potion = System.Linq.Enumerable.FirstOrDefault(Panel<RolesInfoPanel>(ePanelType.RolesInfoPanel).bag.backpackerBar.GetComponentsInChildren<UIItem>(), cell => cell.ib != null && cell.ib.m_Id == 30101)?.gameObject) != null);
			UICamera.Click(potion);
			Until(() => GameObject.Find("DetailsPanel(Clone)/ItemDetails(Clone)")?.GetComponent<UIItemDetails>().ib.m_Id == 30101);
			Click("DetailsPanel(Clone)/ItemDetails(Clone)/tsfRight");
			Until(() => Account.instance.mPlayer.getMainRole().GetEquip(eEquipWearPos.Medicine1) != null);
			Click("RolesInfoPanel(Clone)/btnBack");
			Until(() => Open(ePanelType.MainPanel));

			Enter("10101");
			Wait(() => Open(ePanelType.BattlePanel) && GameObject.Find("BattlePanel(Clone)/battleDrugs0/count")?.GetComponent<UILabel>().text == "3/99", 10);
			Click("BattlePanel(Clone)/battleDrugs0");
			Until(() => Popped().Contains("战斗中才能使用"));
			Click("BattlePanel(Clone)/Auto");
			// (the new account's guide has not yet reached the auto button's step)
			Until(() => Popped().Contains("暂未开放，敬请期待"));

			// in the second wave's fight: a potion heals the main role, the team's front and back columns swap once
			Wait(() => BattlePanel.CurWave == 2 && Actor(1010) != null && Actor(1010).actor.hp < Actor(1010).actor.maxHp, 15);
			Click("BattlePanel(Clone)/battleDrugs0");
			Click("BattlePanel(Clone)/changeFormationBtn");
			Until(() => Text("BattlePanel(Clone)/battleDrugs0/count") == "2/99");
			Until(() => Open(ePanelType.ChangeFormationAnimPanel));
			Wait(() => Actor(0).actor.position == 6, 5);
			Click("BattlePanel(Clone)/changeFormationBtn");
			Until(() => Popped().Contains("阵型变换冷却中"));
			Assert.Equal("战斗胜利", FightEnd());
			Until(() => Open(ePanelType.BattleResultPanel));
			Click("BattleResultPanel(Clone)/BtnConfirm");
			Until(() => Open(ePanelType.ChapterPanel));
			Assert.Equal(2, Account.instance.mPlayer.getMainRole().GetEquip(eEquipWearPos.Medicine1).m_OverlayNumber);
		}

		[Fact]
		public void WorldMapShowsTheReachedChaptersAndTheChapterItsDungeonsWithTheirLocks()
		{
			NewRole("map");
			Click("MainPanel(Clone)/StartBtn");
			Until(() => Open(ePanelType.WorldMapPanel) && GameObject.Find(Map + "Chapter1") != null);
			Assert.Equal("第一章 森林", Text(Map + "Chapter1/name"));
			Assert.False(Panel<WorldMapPanel>(ePanelType.WorldMapPanel).wm.itemChapters[1].gameObject.activeSelf);
			// the elite chapters open once the last normal chapter of the map is cleared
			Click("WorldMapPanel(Clone)/Elite");
			Assert.Equal(Language.Lang(1803001, "普通", "第二章 山谷"), MsgBoxText());

			Click(Map + "Chapter1");
			Until(() => Open(ePanelType.ChapterPanel));
			Assert.Equal("x6", Text("ChapterPanel(Clone)/ActionValue"));
			Click(Dungeons + "10112");
			Assert.Equal(Language.Lang(1570300), MsgBoxText());
			Click(Dungeons + "10101");
			Assert.Equal(Language.Lang(1570263), MsgBoxText());
		}

		[Fact]
		public void TheAwardPanelOpenedForAChapterOrADungeonCallsItsCallerBackWhenClosed()
		{
			NewRole("award");
			int closed = 0;
			NewresultPanel.OpenPanel(rpc.GetAwardResult.GAR_CantGet, LevelManager.Instance.GetChapterById(111001), () => closed++);
			Click("NewresultPanel(Clone)/btnClose");
			Until(() => !Open(ePanelType.NewresultPanel));
			NewresultPanel.OpenPanel(rpc.GetAwardResult.GAR_Geted, LevelManager.Instance.GetDungeonById(10101), () => closed++);
			Click("NewresultPanel(Clone)/btnClose");
			Assert.Equal(2, closed);
		}

		/// <summary>A map sprite drifting on both axes, moved by the map's drag, drifts on from where the drag left it.</summary>
		[Fact]
		public void ASpriteDriftingOnBothAxesKeepsDriftingAfterTheMapsDrag()
		{
			UISpriteMove sprite = new GameObject("cloud").AddComponent<UISpriteMove>();
			sprite.canAutoMove = true;
			sprite.to = new Vector2(100f, 50f);
			sprite.step = sprite.speed = Vector2.one;
			sprite.UpdateMovingSprite(new Vector2(10f, 5f));
			Engine.Frame(0.1f);
			Engine.Frame(0.1f);
			Assert.Equal(new Vector3(12f, 7f, 0f), sprite.transform.localPosition);
			Object.DestroyImmediate(sprite.gameObject);
		}

		/// <summary>A press on a card, held a moment, its move by (dx, dy) and the release, as the host's drag.</summary>
		internal static void Drag(string card, float dx, float dy)
		{
			GameObject go = Find(card);
			UICamera.Press(go, true);
			Engine.Run(0.1f);
			UICamera.Drag(go, new Vector2(dx, dy));
			UICamera.Press(go, false);
		}

		[Fact]
		public void TheFormationScreensDragsPutAPartnerInMoveItAndTakeItOutAndTheFormationIsKept()
		{
			NewRole("formation");
			Gm("addpet 1001");
			Player player = Account.instance.mPlayer;
			Until(() => player.mRolesByIdx.Count == 2);
			Role main = player.getMainRole(), wolf = player.getRoleByIdx(System.Linq.Enumerable.First(player.mRolesByIdx.Keys, idx => idx != 0));
			Click("MainPanel(Clone)/PartnerBtn");
			Until(() => Open(ePanelType.PartnerPanel));
			// what the partner screen's btnBattle calls
			Panel<PartnerPanel>(ePanelType.PartnerPanel).AddPetToFormation();
			const string Form = "BattleFormationPanel(Clone)/", Waiting = Form + "tableView/ViewCell(Clone)/Guide_BattleFormation_Wait_Role_1001";
			Until(() => Open(ePanelType.BattleFormationPanel) && GameObject.Find(Waiting) != null);

			// the waiting partner onto the main role's place (0): the code's message; onto place 4: in the formation, its level-1
			// row adding 25 + 10 + 30 + 40 to the fighting capacity
			Drag(Waiting, -750, 0);
			Until(() => Popped().Contains(Language.Lang(1570556)));
			Drag(Waiting, -600, -170);
			Until(() => Text(Form + "formationRoleNumText") == "上阵 2 / 4" && wolf.mFormationIdx == 4 && player.mFightCapacity == 216);
			// onto the main role's place from its own: the two swap; then off to the list: out
			Drag(Form + "posSpriteList4/Role(Clone)", -150, 170);
			Until(() => wolf.mFormationIdx == 0 && main.mFormationIdx == 4);
			Drag(Form + "posSpriteList0/Role(Clone)", 700, 0);
			Until(() => Text(Form + "formationRoleNumText") == "上阵 1 / 4" && !wolf.mInFormation && player.mFightCapacity == 111);

			LoginAs(ConfigManager.Instance.Username);
			Assert.Equal(4, Account.instance.mPlayer.getMainRole().mFormationIdx);
			Assert.False(Account.instance.mPlayer.getRoleByIdx(wolf.mIndex).mInFormation);
		}

		[Fact]
		public void APartnerPlacedBeforeLoggingOutIsPlacedAgainAndMoves()
		{
			NewRole("placed");
			Gm("addpet 1001");
			Until(() => Account.instance.mPlayer.mRolesByIdx.Count == 2);
			GameClient.instance.AddRoleFormation(System.Linq.Enumerable.First(Account.instance.mPlayer.mRolesByIdx.Keys, idx => idx != 0), 4);
			Until(() => Account.instance.mPlayer.getFightPetList().Count == 1);
			LoginAs(ConfigManager.Instance.Username);
			Click("MainPanel(Clone)/PartnerBtn");
			Until(() => Open(ePanelType.PartnerPanel));
			Panel<PartnerPanel>(ePanelType.PartnerPanel).AddPetToFormation();
			const string Form = "BattleFormationPanel(Clone)/";
			Until(() => Open(ePanelType.BattleFormationPanel) && GameObject.Find(Form + "posSpriteList4/Role(Clone)") != null);
			Assert.Equal("上阵 2 / 4", Text(Form + "formationRoleNumText"));
			// from place 4 onto place 2
			Drag(Form + "posSpriteList4/Role(Clone)", 150, 150);
			Until(() => GameObject.Find(Form + "posSpriteList2/Role(Clone)") != null && GameObject.Find(Form + "posSpriteList4/Role(Clone)") == null);
		}

		static GameServer.Fighter Fighter(int index, int attack, int life)
		{
			return new GameServer.Fighter { attack = attack, info = new rpc.RoleInfo { Index = index, CurLife = life, MaxLife = life } };
		}

		[Fact]
		public void TheFightHitsTheFirstLivingFoeTurnByTurnUntilOneSideIsDown()
		{
			var left = new System.Collections.Generic.List<GameServer.Fighter> { Fighter(0, 10, 30) };
			var right = new System.Collections.Generic.List<GameServer.Fighter> { Fighter(1000, 4, 15), Fighter(1001, 4, 5) };
			bool won;
			var records = GameServer.GameSession.Fight(left, right, out won);
			Assert.True(won);
			// turn 1: 0 hits 1000 (15 -> 5), both foes hit 0 (30 -> 22); turn 2: 1000 falls, 1001 hits; turn 3: 1001 falls
			Assert.Equal(new[] { 0, 1000, 1001, 0, 1001, 0 }, records.ConvertAll(r => r.RoleIdx));
			Assert.Equal(0, records[5].Targets[0].BuffEffect[0].Damage.TargetValue);
			Assert.Equal(18, left[0].info.CurLife);

			right = new System.Collections.Generic.List<GameServer.Fighter> { Fighter(1000, 100, 1000) };
			GameServer.GameSession.Fight(left, right, out won);
			Assert.False(won);
		}

		[Fact]
		public void TheReinforcementTakesTheFallenPlaceEvenOfTheLastFighterAndFightsFromTheNextTurn()
		{
			var left = new System.Collections.Generic.List<GameServer.Fighter> { Fighter(0, 1, 5) };
			left[0].info.InformationIdx = 4;
			var combat = new GameServer.Combat(left, new System.Collections.Generic.List<GameServer.Fighter> { Fighter(1000, 10, 25) });
			combat.reserve = Fighter(7, 20, 50);
			Assert.Equal(2, combat.Turn().Count);
			Assert.False(combat.Over);
			Assert.Null(combat.reserve);
			Assert.Equal(7, combat.joined.info.Index);
			Assert.Equal(4, combat.joined.info.InformationIdx);
			// the next turn the reinforcement hits (25 - 1 - 20 = 4 left), then it fells the foe
			Assert.Equal(new[] { 7, 1000 }, combat.Turn().ConvertAll(r => r.RoleIdx));
			Assert.Null(combat.joined);
			combat.Turn();
			Assert.True(combat.Over && combat.won);
		}

		[Fact]
		public void ABuffOnTwoActorsClosesOnlyTheEffectsOfTheActorThatLosesIt()
		{
			var row = new string[26];
			for (int i = 0; i < row.Length; i++) row[i] = "-1";
			row[0] = "77"; row[15] = ""; row[24] = "e1";
			BuffManager.Instance.ParseBuffEffect("id\teffectId\tuseType\tuseInterval\tseId\tseValue\tfadeoutTime\ne1\tfx\t1\t0\t0\t0\t0\n");
			BuffManager.Instance.ParseBuff("id\n" + string.Join("\t", row) + "\n");
			BuffManager.Instance.AddBuff(9001, 77, false);
			BuffManager.Instance.AddBuff(9002, 77, false);
			var loop = new GameObject("loop");
			BuffManager.Instance.GetBuff(9001, 77).m_BuffEffectArr[0].effectGoArr.Add(loop);

			BuffManager.Instance.ClearBuff(9002);
			Engine.Frame(0.1f);
			Assert.True(loop != null);
			BuffManager.Instance.ClearBuff(9001);
			Engine.Frame(0.1f);
			Assert.True(loop == null);
		}

		[Fact]
		public void AutoFightTurnsOverOncePastGuideOnesThirdStepAndAtVipOne()
		{
			NewRole("auto");
			Gm("money vitality 30");
			// the auto button's step is guide 1's third, past the shipped guide's end: the client tells it, the next entry hands it back
			GuideStep(1, 3);

			Enter("10101");
			Wait(() => GameObject.Find("BattlePanel(Clone)/Auto") != null, 20);
			Click("BattlePanel(Clone)/Auto");
			Until(() => Popped().Contains("VIP1开启自动战斗"));
			Assert.True(GameServer.GameSession.Paid(TasksTests.Order(1019)));
			Until(() => Account.instance.VipInfo.VipLevel == 1);
			// on as the panel opened; off masks the button (GameObject.Find finds the mask only while it shows), on again
			Click("BattlePanel(Clone)/Auto");
			Until(() => GameObject.Find("BattlePanel(Clone)/Auto/Mask") != null);
			Click("BattlePanel(Clone)/Auto");
			Until(() => GameObject.Find("BattlePanel(Clone)/Auto/Mask") == null);
			Assert.Equal("战斗胜利", FightEnd());
		}
	}
}
