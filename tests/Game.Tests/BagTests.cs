using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	/// <summary>
	/// The bag, the storage, the item details, strengthening, the shops and the lottery, each from the main screen.
	/// </summary>
	[Collection("Engine")]
	public class BagTests
	{
		/// <summary>The names the active item cells of a grid show, in cell order.</summary>
		static List<string> Cells(GameObject grid)
		{
			List<string> names = new List<string>();
			foreach (Transform cell in grid.transform)
				if (cell.gameObject.activeSelf && cell.GetComponent<UIItem>() != null)
					names.Add(cell.GetComponent<UIItem>().textName.text);
			return names;
		}

		/// <summary>Clicks the first cell of the grid that shows the item.</summary>
		static void ClickCell(GameObject grid, int itemId)
		{
			foreach (Transform cell in grid.transform)
				if (cell.gameObject.activeSelf && cell.GetComponent<UIItem>() != null && cell.GetComponent<UIItem>().ib.m_Id == itemId)
				{
					UICamera.Click(cell.gameObject);
					return;
				}
			Assert.Fail("no cell shows " + itemId);
		}

		/// <summary>Clicks the item's cell and waits for its details (a replaced card goes at the frame's end).</summary>
		static void ShowDetails(GameObject grid, int itemId)
		{
			ClickCell(grid, itemId);
			Until(() => GameObject.Find("DetailsPanel(Clone)/ItemDetails(Clone)")?.GetComponent<UIItemDetails>().ib.m_Id == itemId);
		}

		/// <summary>The main screen's role button: the role screen, once its bag shows that many cells.</summary>
		static BagPanel RoleBag(int cells)
		{
			Click("MainPanel(Clone)/RoleBtn");
			Until(() => Open(ePanelType.RolesInfoPanel));
			BagPanel bag = Panel<RolesInfoPanel>(ePanelType.RolesInfoPanel).bag;
			Until(() => Cells(bag.backpackerBar).Count == cells);
			return bag;
		}

		/// <summary>The lottery's items in the bag (its potions come two a draw).</summary>
		static int Drawn()
		{
			return BagManager.Instance.GetItemCountByTemplateId(50101) + BagManager.Instance.GetItemCountByTemplateId(50901) + BagManager.Instance.GetItemCountByTemplateId(10101) / 2;
		}

		static void ClickBox(string button = "tsfBtnOk")
		{
			Until(() => Open(ePanelType.MsgBox));
			Click("MsgBoxPanel(Clone)/" + button);
			Until(() => !Open(ePanelType.MsgBox));
		}

		[Fact]
		public void TheBagListsSortsAndPagesTheRolesItemsAndUnlocksCellsForGems()
		{
			NewRole("bag");
			Gm("item 10101 5");
			Gm("money gem 15");
			BagPanel bag = RoleBag(1);
			// an item got while the bag is open takes the next cell, until the sort button puts it in its place: by id, as the
			// bag sorts while the account's guide is on (S2C_Guide)
			Gm("item 50101 1");
			Until(() => Cells(bag.backpackerBar).Count == 2);
			Assert.Equal(new[] { Language.Lang(1400001), Language.Lang(1400005) }, Cells(bag.backpackerBar));
			Click("RolesInfoPanel(Clone)/SortBtn");
			Assert.Equal(new[] { Language.Lang(1400005), Language.Lang(1400001) }, Cells(bag.backpackerBar));

			Click("RolesInfoPanel(Clone)/PageNext");
			Click("RolesInfoPanel(Clone)/PageNext");
			Assert.Equal("3/6", bag.page.text);
			Click("RolesInfoPanel(Clone)/backpackerBar/item_lock");
			Assert.Equal(Language.Lang(1500007, 4, 10), Text("MsgBoxPanel(Clone)/txtSingle"));
			ClickBox();
			Until(() => BagManager.Instance.CellCount == 44);
			Assert.Equal(5, Account.instance.mGoldMoney);
			Click("RolesInfoPanel(Clone)/backpackerBar/item_lock");
			Assert.Equal(Language.Lang(1500006, 5), Text("MsgBoxPanel(Clone)/txtSingle"));
			ClickBox("tsfBtnCancel");
		}
	
		[Fact]
		public void StorageTakesItemsFromTheBagAndAFullBagRefusesThemBack()
		{
			NewRole("storage");
			Gm("item 10101 2");
			Gm("item 50101 41");
			RoleBag(16);
			Click("RolesInfoPanel(Clone)/StorageBtn");
			Until(() => Open(ePanelType.StoragePanel));
			StoragePanel storage = Panel<StoragePanel>(ePanelType.StoragePanel);
			// the guide's order (by id) puts the stones last, on the third page
			Click("StoragePanel(Clone)/PageNext");
			Click("StoragePanel(Clone)/PageNext");
			foreach (int item in new[] { 10101, 50101 })
			{
				ClickCell(storage.bag.backpackerBar, item);
				Assert.Equal(Language.Lang(1560010), Text("DetailsPanel(Clone)/ItemDetails(Clone)/btnRight"));
				Click("DetailsPanel(Clone)/ItemDetails(Clone)/tsfRight");
				Until(() => StoreHouseManager.Instance.GetItemByTemplateId(item) != null);
			}
			Assert.Equal(new[] { Language.Lang(1400001), Language.Lang(1400005) }, Cells(storage.backpackerBar2));
			Assert.Equal(40, BagManager.Instance.SortItemList.Count);
			Assert.Equal(0, BagManager.Instance.GetItemCountByTemplateId(10101));

			ClickCell(storage.backpackerBar2, 10101);
			Assert.Equal(Language.Lang(1560011), Text("DetailsPanel(Clone)/ItemDetails(Clone)/btnRight"));
			Click("DetailsPanel(Clone)/ItemDetails(Clone)/tsfRight");
			Until(() => Open(ePanelType.MsgPopPanel));
			Assert.Equal(Language.Lang(1500003), Text("MsgPopPanel(Clone)/MsgPopLabel(Clone)"));
			Assert.Equal(2, StoreHouseManager.Instance.GetItemCountByTemplateId(10101));
		}
	
		[Fact]
		public void ItemDetailsUseAGiftAndAPartnerCardAndSellOneStackOrAllEquipsOfAQuality()
		{
			NewRole("details");
			Gm("item 20115 1");
			Gm("item 60115 1");
			Gm("item 10101 5");
			Gm("item 50101 2");
			GameObject bag = RoleBag(5).backpackerBar;
			const string details = "DetailsPanel(Clone)/ItemDetails(Clone)/";

			// the gift's row in item_funlist: two strengthen stones and 100 gold
			ShowDetails(bag, 20115);
			Assert.Equal(Language.Lang(1400115), Text(details + "name"));
			Assert.Equal(Language.Lang(1560019), Text(details + "btnRight"));
			Click(details + "tsfRight");
			Until(() => BagManager.Instance.GetItemCountByTemplateId(10101) == 7 && Account.instance.mMoney == 100);
			Assert.Null(BagManager.Instance.GetItemByTemplateId(20115));
			// the details moved on to the next cell's item, in the guide's order (by id) the stones, as they were before the use:
			// a click on their cell closes them
			Assert.Equal(10101, Find("DetailsPanel(Clone)/ItemDetails(Clone)").GetComponent<UIItemDetails>().ib.m_Id);
			ClickCell(bag, 10101);
			Until(() => GameObject.Find("DetailsPanel(Clone)") == null);

			// a stack sells whole: 7 stones at 10
			ShowDetails(bag, 10101);
			Click(details + "tsfCenter");
			Assert.Equal(Language.Lang(1560007, "[FFFFFF]" + Language.Lang(1400001) + "[-]", "70" + Language.Lang(1610001)), Text("MsgBoxPanel(Clone)/txtSingle"));
			ClickBox();
			Until(() => Account.instance.mMoney == 170);
			Assert.Null(BagManager.Instance.GetItemByTemplateId(10101));

			// the batch sale sells every equip of the quality
			ShowDetails(bag, 50101);
			Click(details + "tsfCenter");
			ClickBox("tsfBtnCancel");
			Until(() => Account.instance.mMoney == 190);
			Assert.Null(BagManager.Instance.GetItemByTemplateId(50101));

			// near the money's limit the sale warns first
			Gm("money gold 2099999800");
			ShowDetails(bag, 60115);
			Click(details + "tsfCenter");
			Assert.Equal(Language.Lang(1560006, Language.Lang(1610001), "[125EB4]" + Language.Lang(1400117) + "[-]", Language.Lang(1610001)), Text("MsgBoxPanel(Clone)/txtSingle"));
			ClickBox("tsfBtnCancel");
			ShowDetails(bag, 60115);
			Click(details + "tsfRight");
			Until(() => Account.instance.mPlayer.mRolesByIdx.Count == 2);
			Assert.Null(BagManager.Instance.GetItemByTemplateId(60115));
		}
	
		[Fact]
		public void TheDetailsPrevAndNextButtonsTurnToThePreviousAndTheNextItem()
		{
			NewRole("turn");
			Gm("item 10101 1");
			Gm("item 30101 1");
			Gm("item 50101 1");
			ShowDetails(RoleBag(3).backpackerBar, 30101);
			DetailsPanel details = Panel<DetailsPanel>(ePanelType.DetailsPanel);
			int shown = details.itemDetails[1].ib.m_GlobalId, prev = BagManager.Instance.GetSideItem(shown, true).m_GlobalId;
			Click("DetailsPanel(Clone)/Prev");
			Until(() => details.itemDetails[1]?.ib.m_GlobalId == prev && details.itemDetails[0] == null);
			Click("DetailsPanel(Clone)/Next");
			Until(() => details.itemDetails[1]?.ib.m_GlobalId == shown && details.itemDetails[0] == null);
		}

		[Fact]
		public void ATimeLimitedFashionShowsItsTimeLeftAndOncePastItsDueShowsExpiredAndLeavesTheRolesLook()
		{
			NewRole("fashion");
			Gm("item 51415");
			GameObject bag = RoleBag(1).backpackerBar;
			const string details = "DetailsPanel(Clone)/ItemDetails(Clone)/";
			// 72 hours from the server's grant (its DueTime), as whole days and hours
			ShowDetails(bag, 51415);
			Assert.Contains(Text(details + "mainTxt1"), new[] { "2" + Language.Lang(1570785) + "23", "3" + Language.Lang(1570785) + "0" }.Select(left => "[FFFF00]" + Language.Lang(1570784) + "  " + left + Language.Lang(1570786) + "[-]"));
			Click(details + "tsfRight");
			Role role = Account.instance.mPlayer.getMainRole();
			Until(() => role.GetEquip(eEquipWearPos.Clothing_Cloth)?.m_Id == 51415);
			Click("RolesInfoPanel(Clone)/btnTabs1");
			Until(() => GameObject.Find("RolesInfoPanel(Clone)/iconCells7/Guide_Hero_Cell_11") != null);
			RoleData job = RoleCache.instance.GetRoleData((int)role.mJob);
			Assert.Equal("Mesh_Player_Warrior_2", Role.GetClothName(eEquipWearPos.Clothing_Cloth, role.GetEquip(eEquipWearPos.Clothing_Cloth), job)[0]);

			// the clock past its due (as S2C_SetCurTime sets it): worn still, shown expired, the role's own look back
			const int shift = 73 * 3600;
			GlobalManager.Instance.SetTime(GlobalManager.Instance.GetTimeSecond() + shift);
			try
			{
				Assert.Equal(job.bonesName, Role.GetClothName(eEquipWearPos.Clothing_Cloth, role.GetEquip(eEquipWearPos.Clothing_Cloth), job)[0]);
				Click("RolesInfoPanel(Clone)/iconCells7/Guide_Hero_Cell_11");
				Until(() => GameObject.Find(details + "mainTxt1")?.GetComponent<UILabel>().text == "[FF0000]" + Language.Lang(1570783) + "[-]");
			}
			finally
			{
				GlobalManager.Instance.SetTime(GlobalManager.Instance.GetTimeSecond() - shift);
			}
		}

		[Fact]
		public void ACopyOfATimeLimitedItemIsQueuedOnceItIsDueAndOneDroppedBeforeIsCollected()
		{
			Scene();
			// a table item: its due is set before its hours, so it runs no timer of its own
			var limited = new ItemBase { OnTimeLimit = GlobalManager.Instance.GetTimeSecond(), m_TimeLimitHours = 1 };
			ItemBase copy = new ItemBase().Copy(limited);
			for (int i = 0; i < 80 && !InitGame.instance.timeLimitItemList.Contains(copy); i++)
				System.Threading.Thread.Sleep(100);
			Assert.True(InitGame.instance.timeLimitItemList.Remove(copy));

			// one dropped before its due is collected, its timer with it
			System.WeakReference dropped = Dropped();
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			Assert.False(dropped.IsAlive);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static System.WeakReference Dropped()
		{
			var item = new ItemBase { m_TimeLimitHours = 1 };
			item.OnTimeLimit = GlobalManager.Instance.GetTimeSecond() + 3600;
			return new System.WeakReference(item);
		}

		[Fact]
		public void StrengtheningFeedsChosenEquipsByTheStrengthenTablesAndTooLittleGoldIsRefused()
		{
			NewRole("strengthen");
			Gm("item 50101 3");
			Gm("money gold 120");
			GameObject roleBag = RoleBag(3).backpackerBar;
			ShowDetails(roleBag, 50101);
			Equip equip = (Equip)GameObject.Find("DetailsPanel(Clone)/ItemDetails(Clone)").GetComponent<UIItemDetails>().ib;
			Click("DetailsPanel(Clone)/ItemDetails(Clone)/tsfLeft");
			Until(() => Open(ePanelType.StrengthenPanel));
			StrengthenPanel panel = Panel<StrengthenPanel>(ePanelType.StrengthenPanel);
			Until(() => Cells(panel.bag.backpackerBar).Count == 2);

			// one quality-2 sword gives 10 points, the first level's 10 cost 100 gold
			ClickCell(panel.bag.backpackerBar, 50101);
			Assert.Equal(Language.Lang(1570538, "[1aea32]1[-]"), panel.Label_AddLevel.text);
			Assert.Equal(Language.Lang(1570535, "[f2d796]100[-]"), panel.needMoney.text);
			Until(() => panel.Btn_Strength.isEnabled);
			Click("StrengthenPanel(Clone)/Btn_Strength");
			Until(() => equip.m_CurLevel == 1 && Account.instance.mMoney == 20);
			Until(() => Cells(panel.bag.backpackerBar).Count == 1 && panel.Label_AddLevel.text == Language.Lang(1570538, "[1aea32]0[-]"));
			Assert.Equal(2, BagManager.Instance.SortItemList.Count);

			// the next 10 points are half of level 2's 20: 50 gold, 30 more than the role holds
			ClickCell(panel.bag.backpackerBar, 50101);
			Until(() => panel.Btn_Strength.isEnabled);
			Click("StrengthenPanel(Clone)/Btn_Strength");
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570295, 30), Text("MsgBoxPanel(Clone)/txtSingle"));
			ClickBox("tsfBtnCancel");
			Assert.Equal(1, equip.m_CurLevel);
		}
	
		[Fact]
		public void TheShopSellsGoodsOfItsSubShopsIntoTheBagAndTooFewGemsAreRefused()
		{
			NewRole("shop");
			Gm("money gold 150");
			Click("MainPanel(Clone)/MallBtn");
			Until(() => Open(ePanelType.ShopPanel));
			Assert.Equal(Goods.SubShopType.PartnerAndEquip, Panel<ShopPanel>(ePanelType.ShopPanel).curShopType);

			Click("ShopPanel(Clone)/Grid_TagBtn/Btn_Medicine");
			Until(() => GameObject.Find("Btn_Goods_1") != null);
			Assert.Equal(Language.Lang(1400003), GameObject.Find("Btn_Goods_1").GetComponent<BtnGoods>().name.text);
			UICamera.Click(GameObject.Find("Btn_Goods_1"));
			Assert.Equal(Language.Lang(1570106, 100f, Language.Lang(1610001), Language.Lang(1400003)), Text("MsgBoxPanel(Clone)/txtSingle"));
			ClickBox();
			Until(() => Open(ePanelType.ShopBuyResultPanel));
			Assert.Equal(5, BagManager.Instance.GetItemCountByTemplateId(30101));
			Assert.Equal(50, Account.instance.mMoney);
			Assert.Equal(Language.Lang(1400003), Text("ShopBuyResultPanel(Clone)/titleLB"));
			Click("ShopBuyResultPanel(Clone)/btn_OK");

			Click("ShopPanel(Clone)/Grid_TagBtn/Btn_Currency");
			Until(() => GameObject.Find("Btn_Goods_4") != null);
			UICamera.Click(GameObject.Find("Btn_Goods_4"));
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => Text("MsgBoxPanel(Clone)/txtSingle") == Language.Lang(1570104));
			ClickBox("tsfBtnCancel");
			Assert.Equal(50, Account.instance.mMoney);
			// the sword and the cloth are listed among the honor shop's goods
			Click("ShopPanel(Clone)/Grid_TagBtn/Guide_Shop_Btn_Honor");
			Until(() => GameObject.Find("Btn_Goods_2") != null && GameObject.Find("Btn_Goods_3") != null);
		}

		[Fact]
		public void TheLotteryDrawsOnceFreeThenTenForGemsAndKeepsWhatItDrew()
		{
			NewRole("lottery");
			Gm("money gem 100");
			Gm("money gold 5000");
			Click("MainPanel(Clone)/CallBtn");
			Until(() => Open(ePanelType.ShopPanel));

			// the single draw is free once: its result shows what was drawn (a partner in PartnerShow), the main screen's free mark goes
			Click("ShopPanel(Clone)/partnerAndEquip_3rdPage/Guide_BtnGoods_Big_610015");
			Assert.Equal(Language.Lang(1570805, Language.Lang(1400215)), Text("MsgBoxPanel(Clone)/txtSingle"));
			ClickBox();
			Until(() => Open(ePanelType.ShopBuyResultPanel) || Open(ePanelType.PartnerShow));
			Assert.Equal(100, Account.instance.mGoldMoney);
			Until(() => Text("ShopPanel(Clone)/partnerAndEquip_3rdPage/Guide_BtnGoods_Big_610015/Label_FreeText") == Language.Lang(1570583));
			// then for 100 gold, until one gives a partner: PartnerShow names it and offers to buy again, no buy result shows
			for (int i = 0; i < 50 && !Open(ePanelType.PartnerShow); i++)
			{
				Click("ShopBuyResultPanel(Clone)/btn_OK");
				Click("ShopPanel(Clone)/partnerAndEquip_3rdPage/Guide_BtnGoods_Big_610015");
				ClickBox();
				Until(() => Open(ePanelType.ShopBuyResultPanel) || Open(ePanelType.PartnerShow));
			}
			Assert.Equal(Language.Lang(1510086, "C", Language.Lang(1600001)), Text("PartnerShow(Clone)/m_description"));
			Assert.True(Find("PartnerShow(Clone)/buyAgainBtn").activeSelf);
			Assert.False(Open(ePanelType.ShopBuyResultPanel));
			Click("PartnerShow(Clone)/okBtn");
			Until(() => !Open(ePanelType.PartnerShow));
			int partners = Account.instance.mPlayer.mRolesByIdx.Count, items = Drawn();

			// ten draws for 90 gems, each an item into the bag or a partner
			Click("ShopPanel(Clone)/partnerAndEquip_3rdPage/Guide_BtnGoods_Big_610115");
			ClickBox();
			Until(() => Open(ePanelType.LotteryPanel));
			LotteryPanel lottery = Panel<LotteryPanel>(ePanelType.LotteryPanel);
			Until(() => lottery.GetComponentsInChildren<LotteryItem>().Length == 11);
			Assert.Equal(10, Account.instance.mGoldMoney);
			Assert.Equal(10, Drawn() - items + Account.instance.mPlayer.mRolesByIdx.Count - partners);
			Click("LotteryPanel(Clone)/Btn_OK");

			Click("ShopPanel(Clone)/partnerAndEquip_3rdPage/Guide_BtnGoods_Big_610115");
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => Text("MsgBoxPanel(Clone)/txtSingle") == Language.Lang(1570104));
			ClickBox("tsfBtnCancel");
			// short of gold, the single draw offers the shop's currency page
			Gm("money gold -5000");
			Click("ShopPanel(Clone)/partnerAndEquip_3rdPage/Guide_BtnGoods_Big_610015");
			ClickBox();
			Until(() => Open(ePanelType.MsgBox));
			Assert.Equal(Language.Lang(1570497), Text("MsgBoxPanel(Clone)/txtSingle"));
			ClickBox();
			Assert.Equal(Goods.SubShopType.Currency, Panel<ShopPanel>(ePanelType.ShopPanel).curShopType);
			Click("ShopPanel(Clone)/Close");
			Until(() => Open(ePanelType.MainPanel) && !Panel<MainPanel>(ePanelType.MainPanel).shopFreePic.activeSelf);
		}
	
		/// <summary>
		/// The war's steps (C2S_SocietyWarDoAction) are the society tests' part: here the client hears the server stand-in's
		/// shop and the shop step as the war would send them.
		/// </summary>
		[Fact]
		public void TheBattleShopSellsForTheWarsMedalsWhatTheMedalsCover()
		{
			NewRole("battleshop");
			Gm("money societymedal 25");
			SocietyBattleManager.Instance.ShopSecond = 1;
			SocietyBattleManager.Instance.OnProtocol_S2C_SocietyWarBuyInfo(GameServer.GameSession.SocietyWarShop());
			SocietyBattleManager.Instance.OnProtocol_S2C_SocietyWarDoAction(new rpc.S2C_SocietyWarDoAction { type = rpc.SocietyWarActionType.SWAT_BuyInfo });
			Until(() => Open(ePanelType.BattleShopPanel));
			List<GameObject> cells = new List<GameObject>();
			foreach (Transform cell in Find("BattleShopPanel(Clone)").transform)
				if (cell.name == "GoodCell(Clone)")
					cells.Add(cell.gameObject);
			Assert.Equal(new[] { Language.Lang(1400001), Language.Lang(1400003) }, cells.ConvertAll(cell => cell.transform.Find("Label").GetComponent<UILabel>().text));

			UICamera.Click(cells[0]);
			Assert.Equal(Language.Lang(1000000373, Language.Lang(1400001)), Text("MsgPopPanel(Clone)/MsgPopLabel(Clone)"));
			UICamera.Click(cells[1]);
			Until(() => Text("MsgPopPanel(Clone)/MsgPopLabel(Clone)") == Language.Lang(1000000372, ConstantManager.Instance.mCurrencyName[rpc.CurrencyType.CT_SocietyMedal]));
			// the shop's time up, what was chosen is bought
			Until(() => BagManager.Instance.GetItemCountByTemplateId(10101) == 1);
			Until(() => Account.instance.mSocietyMedal == 5);
			Assert.False(Open(ePanelType.BattleShopPanel));
			Assert.Equal(0, BagManager.Instance.GetItemCountByTemplateId(30101));
		}
	}
}
