using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class StarsTests
	{
		const string Graph = "StarZhenPanel(Clone)/StarArea/StarGraphs/StarGraph_";

		/// <summary>The cost asked for, confirmed: the box closes, or shows what the confirmed step answered.</summary>
		static void Confirm()
		{
			Until(() => Open(ePanelType.MsgBox));
			string asked = Text("MsgBoxPanel(Clone)/txtSingle");
			Click("MsgBoxPanel(Clone)/tsfBtnOk");
			Until(() => !Open(ePanelType.MsgBox) || Text("MsgBoxPanel(Clone)/txtSingle") != asked);
		}

		static void Light(int graph, int point)
		{
			Click(Graph + graph + "/Stars/" + point + "/StarFrefab");
			Confirm();
		}

		static bool Lit(int graph, int point)
		{
			return StarZhen.Instance.IsStarPointActivate(StarZhen.Id2StarIndex(graph << 8 | 1 << 4 | point));
		}

		[Fact]
		public void StarZhenLightsThePointsInOrderForTheirCostAndTheLevelAddsItsPercentToTheirAttributes()
		{
			NewRole("starzhen");
			Click("MainPanel(Clone)/StarZhenBtn");
			Assert.Equal(Language.Lang(1000000915), MsgBoxText());
			Gm("level 40");
			Gm("money starchen 110");
			Gm("money stardebris 10");
			Gm("money gold 1300");
			int capacity = Account.instance.mPlayer.mFightCapacity;
			Click("MainPanel(Clone)/StarZhenBtn");
			Until(() => Open(ePanelType.StarZhenPanel));
			Click("StarZhenPanel(Clone)/ClickEnter");
			Until(() => GameObject.Find(Graph + "1/Stars/3/StarFrefab") != null);
			Assert.Equal("防御 +8\n", Text(Graph + "1/Stars/2/StarFrefab/attributeDscLabel"));

			Click(Graph + "1/Stars/2/StarFrefab");
			Assert.Equal(Language.Lang(1000000667), Text("MsgPopPanel(Clone)/MsgPopLabel(Clone)"));
			Light(1, 1);
			Until(() => Lit(1, 1));
			Light(1, 2);
			Until(() => Lit(1, 2));
			Light(1, 3);
			Until(() => Lit(1, 3));
			Assert.Equal(50, Account.instance.mStarChen);

			Click("StarZhenPanel(Clone)/BackSubBtn");
			Click("StarZhenPanel(Clone)/NextBtn");
			Click("StarZhenPanel(Clone)/ClickEnter");
			Until(() => GameObject.Find(Graph + "2/Stars/2/StarFrefab") != null);
			Light(2, 1);
			Until(() => Lit(2, 1));
			// 40 star chen left for the second point's 20, the level's 50 is short
			Light(2, 2);
			Until(() => Lit(2, 2));
			Click("StarZhenPanel(Clone)/BackSubBtn");
			Until(() => Panel<StarZhenPanel>(ePanelType.StarZhenPanel).ClickUpgradeLevel.activeSelf);
			Click("StarZhenPanel(Clone)/ClickUpgradeLevel");
			Confirm();
			Assert.Equal(Language.Lang(1000000670), MsgBoxText());

			Gm("money starchen 30");
			Click("StarZhenPanel(Clone)/ClickUpgradeLevel");
			Confirm();
			Until(() => Text("StarZhenPanel(Clone)/StarLevelLabel") == Language.Lang(1000001219, 2));
			Click("StarZhenPanel(Clone)/AttribBtn");
			// strength 10 + 15 and defense 8 + 6 from the points, each 10% more from level 1; stamina 10
			Assert.Equal("力量：27.5\n耐力：10\n防御：15.4\n", Text("StarZhenPanel(Clone)/TotalAttribLabel"));
			// the main role takes them, its fighting capacity by the roles' measure
			Until(() => Account.instance.mPlayer.getMainRole().getRoleValue(rpc.AttrType.AT_Strength, PropertyType.PT_Extra) == 27.5f);
			Until(() => Account.instance.mPlayer.mFightCapacity == capacity + 52);
			Click("StarZhenPanel(Clone)/BackBtn");
		}

		/// <summary>The star stones in the bag, by item id, in cell order.</summary>
		static System.Collections.Generic.List<int> Stones()
		{
			return BagManager.Instance.SortItemList.ConvertAll(id => BagManager.Instance.GetItem(id)).FindAll(item => item is Equip && Equip.IsStartStone((Equip)item)).ConvertAll(item => item.m_Id);
		}

		[Fact]
		public void StarStoneAdventureOpensTheBoxesForTheirGoldAndKeepsTheStonesInTheBag()
		{
			NewRole("adventure");
			Click("MainPanel(Clone)/StarStoneBtn");
			Assert.Equal(Language.Lang(1000000284), MsgBoxText());
			Gm("level 60");
			Gm("money gold 400");
			Click("MainPanel(Clone)/StarStoneBtn");
			Until(() => Open(ePanelType.StarStoneAdventurePanel));
			Assert.Equal("100", Text("StarStoneAdventurePanel(Clone)/m_value"));

			// ten tries: the first box (100) and the second (200); the third's 300 is more than the 100 left
			Click("StarStoneAdventurePanel(Clone)/m_BtnAdventure10");
			Until(() => Stones().Count == 2 && Text("StarStoneAdventurePanel(Clone)/m_value") == "300");
			Assert.Equal(new[] { 51600001, 51700001 }, Stones());
			Assert.Equal(15, Account.instance.mStarChen);
			Click("StarStoneAdventurePanel(Clone)/m_BtnAdventure1");
			Assert.Equal(Language.Lang(1000000313), MsgBoxText());
			Click("StarStoneAdventurePanel(Clone)/BackBtn");
			Until(() => Open(ePanelType.MainPanel));
		}

		/// <summary>Clicks the first cell of the grid that shows the item.</summary>
		static void ClickCell(GameObject grid, int itemId)
		{
			Until(() => System.Array.Exists(grid.GetComponentsInChildren<UIItem>(), cell => cell.ib != null && cell.ib.m_Id == itemId));
			UICamera.Click(System.Array.Find(grid.GetComponentsInChildren<UIItem>(), cell => cell.ib != null && cell.ib.m_Id == itemId).gameObject);
		}

		/// <summary>The role bag's stone clicked, and the button of its details (a replaced card goes at the frame's end).</summary>
		static void StoneDetails(GameObject roleBag, int itemId, string button)
		{
			ClickCell(roleBag, itemId);
			Until(() => GameObject.Find("DetailsPanel(Clone)/ItemDetails(Clone)")?.GetComponent<UIItemDetails>().ib.m_Id == itemId);
			Click("DetailsPanel(Clone)/ItemDetails(Clone)/" + button);
		}

		[Fact]
		public void StarStonesOfALevelCombineIntoTheNextAndTheRoleWearsOne()
		{
			NewRole("combine");
			Gm("level 60");
			Gm("item 51600001 3");
			Gm("item 51700001 1");
			Click("MainPanel(Clone)/RoleBtn");
			Until(() => Open(ePanelType.RolesInfoPanel));
			GameObject roleBag = Panel<RolesInfoPanel>(ePanelType.RolesInfoPanel).bag.backpackerBar;
			StoneDetails(roleBag, 51700001, "tsfLeft");
			Until(() => Open(ePanelType.CombineStarStonePanel));
			// no other fire stone to feed it
			Click("CombineStarStonePanel(Clone)/SelectAllBtn");
			Assert.Equal(Language.Lang(1000001039), Text("MsgPopPanel(Clone)/MsgPopLabel(Clone)"));
			Click("CombineStarStonePanel(Clone)/btnBack");

			StoneDetails(roleBag, 51600001, "tsfLeft");
			Until(() => Open(ePanelType.CombineStarStonePanel));
			CombineStarStonePanel panel = Panel<CombineStarStonePanel>(ePanelType.CombineStarStonePanel);
			// a level-1 stone's 10 of the 20 the next level costs
			ClickCell(panel.bag.backpackerBar, 51600001);
			Until(() => panel.Btn_Strength.isEnabled);
			Click("CombineStarStonePanel(Clone)/Btn_Strength");
			// the fed stone's cell goes once its effect has played
			Until(() => panel.Label_Process.text == "50.0%" && panel.bag.backpackerBar.GetComponentsInChildren<UIItem>().Length == 1);
			Click("CombineStarStonePanel(Clone)/SelectAllBtn");
			Until(() => panel.Btn_Strength.isEnabled);
			Click("CombineStarStonePanel(Clone)/Btn_Strength");
			Until(() => Open(ePanelType.ItemShow));
			Assert.Equal(Language.Lang(1000000310, 2, Language.Lang(1401118)), Text("ItemShow(Clone)/textLB"));
			Assert.Equal(new[] { 51700001, 51600002 }, Stones());
			Click("ItemShow(Clone)/btn_OK");
			Click("CombineStarStonePanel(Clone)/btnBack");

			StoneDetails(roleBag, 51600002, "tsfRight");
			Until(() => GameObject.Find("RolesInfoPanel(Clone)/iconCells6/Guide_Hero_Cell_16/textName") != null);
			Assert.Equal(Language.Lang(1401118), Text("RolesInfoPanel(Clone)/iconCells6/Guide_Hero_Cell_16/textName"));
			Assert.Equal(new[] { 51700001 }, Stones());
		}

		[Fact]
		public void SelectAllOverTwoPagesChoosesNoMoreThanTheSixteenStonesACombineTakes()
		{
			NewRole("combineall");
			Gm("level 60");
			Gm("item 51600001 20");
			Gm("item 51600003 1");
			Click("MainPanel(Clone)/RoleBtn");
			Until(() => Open(ePanelType.RolesInfoPanel));
			StoneDetails(Panel<RolesInfoPanel>(ePanelType.RolesInfoPanel).bag.backpackerBar, 51600003, "tsfLeft");
			Until(() => Open(ePanelType.CombineStarStonePanel));
			CombineStarStonePanel panel = Panel<CombineStarStonePanel>(ePanelType.CombineStarStonePanel);
			// twenty level-1 stones of 10 toward the 180 of level 3, sixteen a page: all of the first page chosen, one of them
			// put back, then all of the second chosen up to the sixteen a combine takes, 160 of it
			Click("CombineStarStonePanel(Clone)/SelectAllBtn");
			Until(() => panel.Btn_Strength.isEnabled);
			ClickCell(panel.bag.backpackerBar, 51600001);
			Click("CombineStarStonePanel(Clone)/PageNext");
			Click("CombineStarStonePanel(Clone)/SelectAllBtn");
			Assert.Equal(16, panel.bag.BeChooseItemIds.Count);
			Click("CombineStarStonePanel(Clone)/Btn_Strength");
			Until(() => Stones().Count == 5);
			Assert.Equal(new[] { 51600003, 51600001, 51600001, 51600001, 51600001 }, Stones());
			Click("CombineStarStonePanel(Clone)/btnBack");
		}
	}
}
