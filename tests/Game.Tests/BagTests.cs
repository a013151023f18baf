using System.Collections.Generic;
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
			Gm("item 50101 1");
			Gm("money gem 15");
			Click("MainPanel(Clone)/RoleBtn");
			Until(() => Open(ePanelType.RolesInfoPanel));
			BagPanel bag = Panel<RolesInfoPanel>(ePanelType.RolesInfoPanel).bag;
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
	}
}
