using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class RolesTests
	{
		const string Info = "RolesInfoPanel(Clone)/";
		const string Partners = "PartnerPanel(Clone)/";
		const string Comb = "PetCombinePanel(Clone)/";

		static string MsgBoxText()
		{
			Until(() => Open(ePanelType.MsgBox));
			return Text("MsgBoxPanel(Clone)/txtSingle");
		}

		static void PopMsg(string text)
		{
			Until(() => GameObject.Find("MsgPopPanel(Clone)/MsgPopLabel(Clone)") != null && Text("MsgPopPanel(Clone)/MsgPopLabel(Clone)") == text);
		}

		static void CloseMsgBox(string button = "tsfBtnOk")
		{
			Click("MsgBoxPanel(Clone)/" + button);
			Until(() => !Open(ePanelType.MsgBox));
		}

		/// <summary>The partner screen from the main screen, on the card of the given partner (its index).</summary>
		static PartnerPanel OpenPartners(int select)
		{
			Click("MainPanel(Clone)/PartnerBtn");
			// started: the card list's centring reports to the panel
			Until(() => Open(ePanelType.PartnerPanel) && Panel<PartnerPanel>(ePanelType.PartnerPanel).m_CenterControl.onModified != null);
			PartnerPanel panel = Panel<PartnerPanel>(ePanelType.PartnerPanel);
			SelectPartner(select);
			return panel;
		}

		/// <summary>A click on the card of the partner (its index).</summary>
		static void SelectPartner(int select)
		{
			UICamera.Click(Panel<PartnerPanel>(ePanelType.PartnerPanel).mGridObj.Find(card => card != null && card.GetComponent<Partnerinfo>().m_PtData.m_ID == select));
			Assert.Equal(select, GameClient.instance.m_selectRoleIdx);
		}

		/// <summary>The skill screen from the main screen.</summary>
		static void OpenSkills()
		{
			Click("MainPanel(Clone)/RoleBtn");
			Until(() => Open(ePanelType.RolesInfoPanel));
			Click(Info + "goBtnSkill");
			Until(() => Open(ePanelType.SkillPanel) && GameObject.Find("SkillPanel(Clone)/activeSkillBar0/Skill(Clone)") != null);
		}

		[Fact]
		public void RoleInfoShowsTheTableStatsTheBagAndTheItemDetailsAndTheMainScreenTakesTheNewFightingCapacity()
		{
			NewRole("info");
			Gm("item 50101");
			Gm("item 50901");
			Click("MainPanel(Clone)/RoleBtn");
			Until(() => Open(ePanelType.RolesInfoPanel) && GameObject.Find(Info + "backpackerBar/Guide_Hero_Item_Sprite_01") != null);
			// the warrior's level-1 row: attack (25+35)/2 + defense 12 + a tenth of 250 life + four main stats of 11
			Assert.Equal("111", Text(Info + "tsfRoleInfo/Roleinfo(Clone)/m_fightValue"));
			Assert.Equal("[070707]23[-]", Text(Info + "tsfRoleInfo/Roleinfo(Clone)/" + Account.instance.mPlayer.mName + "/mDefense1"));
			// while the account's guide is on (S2C_Guide) the bag opens sorted by id
			Assert.Equal("布衣", Text(Info + "backpackerBar/Guide_Hero_Item_Sprite_00/textName"));
			Assert.Equal("短剑", Text(Info + "backpackerBar/Guide_Hero_Item_Sprite_01/textName"));

			Click(Info + "btnTabs1");
			Assert.Equal("UI_slot_qiangi_icon", Panel<RolesInfoPanel>(ePanelType.RolesInfoPanel).iconCells[6].spriteName);
			Click(Info + "btnTabs0");
			// a locked ornament cell wants gems the role lacks, then opens for them
			Click(Info + "iconCells7/ItemLock(Clone)");
			Assert.Equal(Language.Lang(1500006, GlobalSetting.Instance.OrnamentsCellPrice), MsgBoxText());
			CloseMsgBox("tsfBtnCancel");
			Gm("money gem 20");
			Click(Info + "iconCells7/ItemLock(Clone)");
			CloseMsgBox();
			Until(() => Account.instance.mPlayer.mUnlockOrnamentsCell == 2 && Account.instance.mGoldMoney == 0);
			Click(Info + "backpackerBar/Guide_Hero_Item_Sprite_00");
			Until(() => Open(ePanelType.DetailsPanel));
			Assert.StartsWith("[24D25D]布衣", Text("DetailsPanel(Clone)/ItemDetails(Clone)/name"));

			Click(Info + "btnBack");
			Until(() => Open(ePanelType.MainPanel));
			Assert.Equal("111", Text("MainPanel(Clone)/FightingValue"));
			Gm("level 2");
			Until(() => Text("MainPanel(Clone)/FightingValue") == "127");
		}

		[Fact]
		public void WearingFromTheBagAndTakingOffChangeTheRolesAttributesAndFightingCapacity()
		{
			NewRole("wear");
			Gm("item 50101");
			Gm("item 50114");
			Gm("item 50914");
			Role main = Account.instance.mPlayer.getMainRole();
			Click("MainPanel(Clone)/RoleBtn");
			Until(() => Open(ePanelType.RolesInfoPanel) && GameObject.Find(Info + "backpackerBar/Guide_Hero_Item_Sprite_02") != null);
			// the short sword (the last cell: the bag sorts by id while the account's guide is on) is for every job
			Click(Info + "backpackerBar/Guide_Hero_Item_Sprite_02");
			Until(() => GameObject.Find("DetailsPanel(Clone)/ItemDetails(Clone)/tsfRight") != null);
			Click("DetailsPanel(Clone)/ItemDetails(Clone)/tsfRight");
			Until(() => main.GetEquipCount() == 1 && !Open(ePanelType.DetailsPanel));
			// worn, it adds its own attack (made within its 5-10 and 10-20), as its details give it
			Equip sword = main.GetEquip(eEquipWearPos.Weapon_Main);
			Until(() => Account.instance.mPlayer.mFightCapacity == 111 + (int)((sword.m_RegularProperty[rpc.AttrType.AT_DamageMin] + sword.m_RegularProperty[rpc.AttrType.AT_DamageMax]) / 2));
			Click(Info + "goBtnTakeOff");
			Until(() => main.GetEquipCount() == 0 && BagManager.Instance.SortItemList.Count == 3);
			for (int worn = 1; worn <= 2; worn++)
			{
				Click(Info + "backpackerBar/Guide_Hero_Item_Sprite_00");
				Until(() => GameObject.Find("DetailsPanel(Clone)/ItemDetails(Clone)/tsfRight") != null);
				Click("DetailsPanel(Clone)/ItemDetails(Clone)/tsfRight");
				Until(() => main.GetEquipCount() == worn);
			}
			// the sword's 12-22 attack and the armour's 10 defense: 17 + 10 more than the 111 of the table row
			Until(() => Text(Info + "tsfRoleInfo/Roleinfo(Clone)/m_fightValue") == "138");
			Assert.Equal("[00ff00]+10[-]", Text(Info + "tsfRoleInfo/Roleinfo(Clone)/" + main.mName + "/mDefense2"));
			Assert.Equal(138, Account.instance.mPlayer.mFightCapacity);

			Click(Info + "goBtnTakeOff");
			Until(() => main.GetEquipCount() == 0 && BagManager.Instance.SortItemList.Count == 3);
			Click(Info + "btnBack");
			Until(() => Open(ePanelType.MainPanel) && Text("MainPanel(Clone)/FightingValue") == "111");
		}

		[Fact]
		public void PartnerScreenSendsAPartnerToReinforce()
		{
			NewRole("aid");
			Gm("addpet 1001");
			OpenPartners(0);
			Click(Partners + "btnAid");
			PopMsg(Language.Lang(1570886));
			SelectPartner(1);
			Click(Partners + "btnAid");
			Until(() => Account.instance.mPlayer.mReinforcementPetDisplayPos == 1);
			PopMsg("增援已更换");
			Assert.Equal("增援", Text(Partners + "m_Grid/" + GameClient.instance.m_RoleIdx[1] + "/m_State"));
			SelectPartner(1);
			Click(Partners + "btnAid");
			Until(() => Account.instance.mPlayer.mReinforcementPetDisplayPos == -1);
			Click(Partners + "btnBattle");
			Until(() => Open(ePanelType.BattleFormationPanel) && !Open(ePanelType.PartnerPanel));
		}

		[Fact]
		public void APartnersDetailsShowTheOffHandOfItsJobAndGoBack()
		{
			NewRole("details");
			Gm("addpet 1001");
			Gm("addpet 1002");
			OpenPartners(1);
			// the warrior's shield and the mage's orb, as the main role of each job holds
			foreach (var (pet, button, icon, weapon) in new[] { (1, "btnEquipment", "UI_slot_shield_icon", "盾牌"), (2, "btnSkill", "UI_slot_orb_icon", "宝珠") })
			{
				SelectPartner(pet);
				Click(Partners + button);
				Until(() => Open(ePanelType.RolesInfoPanel) && !Open(ePanelType.PartnerPanel));
				RolesInfoPanel info = Panel<RolesInfoPanel>(ePanelType.RolesInfoPanel);
				Assert.Equal(icon, info.iconCells[5].spriteName);
				Assert.Equal("[FFFF00]匕首+" + weapon + "[-]", info.txtWeapon.text);
				Click(Info + "btnBack");
				Until(() => Open(ePanelType.PartnerPanel) && !Open(ePanelType.RolesInfoPanel));
			}
		}

		[Fact]
		public void PartnerListSortsTheOwnedPartnersAndTheHandbookMakesOneFromItsDebris()
		{
			NewRole("partners");
			Gm("addpet 1001");
			Gm("addpet 1002");
			Gm("item 90101 5");
			Gm("money gold 150");
			PartnerPanel panel = OpenPartners(1);
			Assert.Equal("伙伴：[00FF00]2/100[-]", Text(Partners + "partnerlabel"));
			Assert.EndsWith("小狼[-]", Text(Partners + "m_Grid/" + GameClient.instance.m_RoleIdx[1] + "/m_name"));

			Click(Partners + "BtnHandbook");
			Until(() => Open(ePanelType.ColleaguePanel) && Text("ColleaguePanel(Clone)/txtDebris") == "5/10");
			Assert.Equal("小狼", Text("ColleaguePanel(Clone)/skillName"));
			Click("ColleaguePanel(Clone)/btnCombine");
			Assert.Equal(Language.Lang(1570035), MsgBoxText());
			CloseMsgBox();
			Click("ColleaguePanel(Clone)/btnBack");
			Gm("item 90101 5");
			Click(Partners + "BtnHandbook");
			Until(() => Open(ePanelType.ColleaguePanel) && Text("ColleaguePanel(Clone)/txtDebris") == "10/10");
			Click("ColleaguePanel(Clone)/btnCombine");
			Assert.Equal(Language.Lang(1570042, "小狼", 100), MsgBoxText());
			CloseMsgBox();
			Until(() => Account.instance.mPlayer.mPetNum == 3 && Text("ColleaguePanel(Clone)/txtDebris") == "0/10");
			Assert.Equal(50, Account.instance.mMoney);
			// back, the cards are made again: one a role
			Click("ColleaguePanel(Clone)/btnBack");
			Until(() => Open(ePanelType.PartnerPanel) && Find(Partners + "m_Grid").transform.childCount == 4);
		}

		[Fact]
		public void StrengthenConsumesAPartnerForGoldAndUpgradeFeedsPotionsWithinTheMainRolesLevel()
		{
			NewRole("strength");
			Gm("addpet 1001");
			Gm("addpet 1002");
			Gm("addpet 1002");
			Gm("item 10200002 3");
			Gm("money gold 600");
			// while the account's guide is on, strengthen and upgrade open once guides 7 (step 3) and 8 (step 4) are done, which the
			// guide table does not hold: the client tells the server guide 8's step 4 as the guide would, the next entry hands it back
			GuideStep(8, 4);
			Until(() => Account.instance.mPlayer?.getRoleByIdx(1) != null);
			Role target = Account.instance.mPlayer.getRoleByIdx(1);
			OpenPartners(1);
			Click(Partners + "btnStrengthen");
			Until(() => Open(ePanelType.PartnerStrengthPanel) && GameObject.Find("PartnerStrengthPanel(Clone)/tableView/ViewCell(Clone)/Guide_PartnerStrength_Role_1") != null);
			Click("PartnerStrengthPanel(Clone)/tableView/ViewCell(Clone)/Guide_PartnerStrength_Role_0/box");
			Click("PartnerStrengthPanel(Clone)/tableView/ViewCell(Clone)/Guide_PartnerStrength_Role_1/box");
			// two partners of quality 1 give 100 points: one strengthen level, for their sell price
			Until(() => Text("PartnerStrengthPanel(Clone)/Label_AddLevel") == Language.Lang(1570538, "[1aea32]1[-]"));
			Click("PartnerStrengthPanel(Clone)/Btn_Strength");
			Until(() => Account.instance.mPlayer.mPetNum == 1 && target.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) == 1);
			Assert.Equal(400, Account.instance.mMoney);
			Click("PartnerStrengthPanel(Clone)/BtnBack");

			// a partner rises no higher than the main role
			Click(Partners + "btnUpgrade");
			PopMsg(Language.Lang(1571033));
			Assert.False(Open(ePanelType.PartnerUpgradePanel));
			Gm("level 3");
			Until(() => Account.instance.mPlayer.getMainRole().mLevel == 3);
			Click(Partners + "btnUpgrade");
			Until(() => Open(ePanelType.PartnerUpgradePanel) && GameObject.Find("PartnerUpgradePanel(Clone)/backpackerBar/Guide_RoleUpgrade_Item_2") != null);
			for (int i = 0; i < 3; i++)
				Click("PartnerUpgradePanel(Clone)/backpackerBar/Guide_RoleUpgrade_Item_" + i);
			Click("PartnerUpgradePanel(Clone)/BtnUpgrade");
			// 150 experience: level 2 for 100 of it, the potions gone, 150 gold
			Until(() => target.mLevel == 2 && target.mCurExperience == 50);
			Assert.Equal(0, BagManager.Instance.GetItemCountByTemplateId(10200002));
			Assert.Equal(250, Account.instance.mMoney);
		}

		[Fact]
		public void UpgradePotionsPickedOnPage1AndPage11AreBothKept()
		{
			NewRole("pages");
			Gm("addpet 1001");
			Gm("level 20");
			GuideStep(8, 4);
			Gm("item 10200002 170");
			Until(() => Account.instance.mPlayer.getMainRole().mLevel == 20);
			OpenPartners(1);
			Click(Partners + "btnUpgrade");
			string bar = "PartnerUpgradePanel(Clone)/backpackerBar/Guide_RoleUpgrade_Item_";
			Until(() => Open(ePanelType.PartnerUpgradePanel) && GameObject.Find(bar + "11") != null);
			Click(bar + "11");
			PartnerUpgradeBag bag = Find("PartnerUpgradePanel(Clone)").GetComponent<PartnerUpgradeBag>();
			for (int i = 0; i < 10; i++)
				bag.OnClick_PageNext();
			// page 11 holds potions 161 to 170; its slot 1 is picked beside page 1's slot 11
			Until(() => GameObject.Find(bar + "9") != null && GameObject.Find(bar + "10") == null);
			Click(bar + "1");
			Assert.NotNull(Find(bar + "1").transform.FindChild("choosePic"));
			Assert.Equal(2, bag.BeChooseItemDict.Count);
		}

		[Fact]
		public void SellRaisesTheMoneyByThePetTableAndSmeltTurnsTheExperienceIntoPotions()
		{
			NewRole("sell");
			Gm("addpet 1001");
			Gm("addpet 1002");
			Gm("level 3");
			Gm("item 10200004 1");
			Gm("money gold 1000");
			Until(() => Account.instance.mPlayer.getMainRole().mLevel == 3);
			OpenPartners(2);
			Click(Partners + "btnOverSell");
			Assert.Equal(Language.Lang(1500017, "火灵", "金币", 100), MsgBoxText());
			CloseMsgBox();
			Until(() => Account.instance.mPlayer.mPetNum == 1);
			Assert.Equal(1100, Account.instance.mMoney);

			SelectPartner(1);
			Click(Partners + "btnSmelt");
			Assert.Equal(Language.Lang(1571069), MsgBoxText());
			CloseMsgBox();
			Role wolf = Account.instance.mPlayer.getRoleByIdx(1);
			Click(Partners + "btnUpgrade");
			Until(() => Open(ePanelType.PartnerUpgradePanel) && GameObject.Find("PartnerUpgradePanel(Clone)/backpackerBar/Guide_RoleUpgrade_Item_0") != null);
			Click("PartnerUpgradePanel(Clone)/backpackerBar/Guide_RoleUpgrade_Item_0");
			Click("PartnerUpgradePanel(Clone)/BtnUpgrade");
			Until(() => wolf.mLevel == 3);
			Click("PartnerUpgradePanel(Clone)/BtnBack");
			Click(Partners + "btnSmelt");
			Until(() => Open(ePanelType.SmeltPanel));
			// (100 + 200 + 200 left) experience, 80% of it: two potions of 200
			Assert.Equal("X 2", Text("SmeltPanel(Clone)/parent/item/itemNum"));
			Click("SmeltPanel(Clone)/BtnOk");
			Until(() => wolf.mLevel == 1 && !Open(ePanelType.SmeltPanel));
			Until(() => BagManager.Instance.GetItemCountByTemplateId(10200003) == 2);
		}

		[Fact]
		public void SkillsAreLearnedAndRaisedByTheTablesSkillPointsAndKeptByTheServer()
		{
			NewRole("skill");
			OpenSkills();
			// a new role has no skill points
			Click("SkillPanel(Clone)/BtnLearn");
			PopMsg(Language.Lang(1570055));
			Assert.Equal("0/5", Text("SkillPanel(Clone)/displayskill/level"));
			Click("SkillPanel(Clone)/BtnReturn");
			Click(Info + "btnBack");
			Until(() => Open(ePanelType.MainPanel));

			Gm("level 3");
			Until(() => Account.instance.mPlayer.mSkillPoint == 2);
			OpenSkills();
			// learn, then raise to level 2: one point each; each level tells its own details
			Click("SkillPanel(Clone)/BtnLearn");
			Until(() => Text("SkillPanel(Clone)/curLevelDetails").StartsWith("第1级"));
			Assert.StartsWith("第2级", Text("SkillPanel(Clone)/nextLevelDetaisl"));
			Click("SkillPanel(Clone)/BtnLearn");
			Click("SkillPanel(Clone)/BtnReturn");
			Assert.Equal(Language.Lang(1570059, 2), MsgBoxText());
			CloseMsgBox();
			Until(() => !Open(ePanelType.SkillPanel) && Account.instance.mPlayer.mSkillPoint == 0);
			Until(() => Account.instance.mPlayer.getMainRole().GetSkill(SkillType.Active, 0).id == 102);

			// the reset wants the gems of global_conf, then gives the points back
			Click(Info + "goBtnSkill");
			Until(() => Open(ePanelType.SkillPanel) && GameObject.Find("SkillPanel(Clone)/activeSkillBar0/Skill(Clone)") != null);
			Click("SkillPanel(Clone)/goBtnReset");
			Assert.Equal(Language.Lang(1570052, 1000), MsgBoxText());
			CloseMsgBox("tsfBtnCancel");
			Gm("money gem 1000");
			Click("SkillPanel(Clone)/goBtnReset");
			CloseMsgBox();
			Until(() => Account.instance.mPlayer.mSkillPoint == 2 && Account.instance.mGoldMoney == 0);
		}

		[Fact]
		public void ThePassiveTellsItsRoleLevelThenIsLearnedAndKept()
		{
			NewRole("passive");
			OpenSkills();
			Click("SkillPanel(Clone)/passiveSkillBar0/Skill(Clone)/icon");
			Assert.Equal("[FB0400]未解锁[-]", Text("SkillPanel(Clone)/curLevel"));
			Assert.Equal("角色等级达到2后解锁", Text("SkillPanel(Clone)/curLevelDetails"));
			Click("SkillPanel(Clone)/BtnReturn");
			Click(Info + "btnBack");
			Gm("level 3");
			Until(() => Account.instance.mPlayer.mSkillPoint == 2);
			OpenSkills();
			Click("SkillPanel(Clone)/passiveSkillBar0/Skill(Clone)/icon");
			Click("SkillPanel(Clone)/BtnLearn");
			Assert.StartsWith("第2级", Text("SkillPanel(Clone)/nextLevelDetaisl"));
			Click("SkillPanel(Clone)/BtnReturn");
			Assert.Equal(Language.Lang(1570059, 2), MsgBoxText());
			CloseMsgBox();
			Until(() => Account.instance.mPlayer.getMainRole().GetSkill(SkillType.Passive, 0).level == 1);
		}

		[Fact]
		public void TheRoleListsRenameButtonPopsTheCodesMessage()
		{
			Enter("rename");
			ToLogin();
			Click("LoginInternalPanel(Clone)/m_login_game");
			Until(RolesReady);
			Click("CreateRolePanel(Clone)/m_RenameBtn");
			PopMsg(Language.Lang(1000001034));
		}

		[Fact]
		public void CombineWaitsForItsMaterialsThenMakesTheDirectionalPartnerAndRaisesTheMainRolesQuality()
		{
			NewRole("combine");
			Gm("addpet 1001");
			Gm("addpet 1002");
			// the combine opens once guide 8 reached step 4, which the guide table does not hold: the client tells the server as the guide
			// would, the next entry hands it back
			GuideStep(8, 4);
			Until(() => Account.instance.mPlayer?.getRoleByIdx(2) != null);

			// the wolf takes two combine stones, a second wolf (the fire spirit is none) and 1000 gold: short of all, the button is off
			OpenPartners(1);
			Click(Partners + "btnComposite");
			Until(() => Open(ePanelType.PetCombinePanel) && GameObject.Find(Comb + "TsfMeteral/tsfPet/Guide_Comb_PetMaterial0") != null);
			Assert.Equal("[FF0000]0/2[-]", Text(Comb + "TsfMeteral/tsfPet/Guide_Comb_ItemMaterial/txtItemCount"));
			Assert.Equal("1000", Text(Comb + "TsfGold/txtNeedGold"));
			Assert.False(Panel<PetCombinePanel>(ePanelType.PetCombinePanel).btnCombine.isEnabled);
			Click(Comb + "TsfMeteral/tsfPet/Guide_Comb_PetMaterial0");
			Assert.Equal(Language.Lang(1000000944), Text(Comb + "goPetMeteral/txtNoMeteral"));
			Click(Comb + "goPetMeteral/BtnClose");
			Click(Comb + "TsfMeteral/tsfPet/Guide_Comb_ItemMaterial");
			Until(() => Open(ePanelType.MsgBox));
			CloseMsgBox("tsfBtnCancel");
			Click(Comb + "BtnBack");
			Until(() => Open(ePanelType.PartnerPanel));

			Gm("addpet 1001");
			Gm("item 10100001 5");
			Gm("money gold 1000");
			Click(Partners + "btnComposite");
			Until(() => Open(ePanelType.PetCombinePanel) && GameObject.Find(Comb + "TsfMeteral/tsfPet/Guide_Comb_PetMaterial0") != null);
			Click(Comb + "TsfMeteral/tsfPet/Guide_Comb_PetMaterial0");
			Click(Comb + "goPetMeteral/tsfGrid/Guide_Comb_ChoosePetMaterial_1001");
			Click(Comb + "goPetMeteral/BtnClose");
			Click(Comb + "btnCombine");
			// the two wolves gone, the wolf king come, the stones and gold paid
			Until(() => Account.instance.mPlayer.mPetNum == 2 && System.Linq.Enumerable.Any(Account.instance.mPlayer.mRolesByIdx.Values, role => role.mRoleID == 1014));
			Assert.Null(Account.instance.mPlayer.getRoleByIdx(1));
			Assert.Equal(3, BagManager.Instance.GetItemCountByTemplateId(10100001));
			Until(() => Account.instance.mMoney == 0);
			Assert.EndsWith("1.狼王[-]", Text(Comb + "uipciResult/txtName"));
			Click(Comb + "BtnBack");
			Until(() => Open(ePanelType.PartnerPanel));

			// the main role (at a level the role tables hold for both qualities): three stones and 1000 gold a quality up; its rule
			Gm("level 12");
			Gm("money gold 1000");
			SelectPartner(0);
			Click(Partners + "btnComposite");
			Until(() => Open(ePanelType.PetCombinePanel) && GameObject.Find(Comb + "TsfMeteral/tsfPet/Guide_Comb_ItemMaterial") != null);
			Click(Comb + "BtnRule");
			Until(() => Open(ePanelType.RulePanel) && Text("RulePanel(Clone)/Title") == Language.Lang(1250501));
			Click("RulePanel(Clone)/OkBtn");
			Click(Comb + "btnCombine");
			Until(() => Account.instance.mPlayer.getMainRole().getRoleBaseValue(rpc.AttrType.AT_Quality) == 2);
			Assert.Equal(0, BagManager.Instance.GetItemCountByTemplateId(10100001));
		}
	}
}
