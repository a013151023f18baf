/*
 * Sends GM commands as a new role and checks both the answer text each Gm call returns and the
 * role's money, bag count, partners and level afterwards.
 */
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	[Collection("Engine")]
	public class GmTests
	{
		[Fact]
		public void GmCommandsReachTheRoleThroughTheMessagesItsHandlersRead()
		{
			NewRole("gm");
			Assert.Equal("CT_Gold 700", Gm("money gold 700"));
			Assert.Equal(700, Account.instance.mMoney);
			Assert.Equal("item 10101 x3", Gm("item 10101 3"));
			Assert.Equal(3, BagManager.Instance.GetItemCountByTemplateId(10101));
			Assert.Equal("partner 1001 added", Gm("addpet 1001"));
			// The count is two: the main role plus the partner just added.
			Assert.Equal(2, Account.instance.mPlayer.mRolesByIdx.Count);
			Gm("level 12");
			// The level change arrives later, so Until waits for it.
			Until(() => Account.instance.mLevel == 12);
			Assert.StartsWith("unknown command: fly", Gm("fly"));
			// PanelGM.OnSubmit sends nothing for an empty line: the next answer is the next command's
			UIManager.Instance.ShowPanel(ePanelType.Panel_GM);
			Until(() => Open(ePanelType.Panel_GM));
			Type("Panel_GM(Clone)/LabelInput", "");
			Click("Panel_GM(Clone)/Submit");
			Assert.Equal("CT_Gem 1", Gm("money gem 1"));
			Assert.Equal(1, Account.instance.mGoldMoney);
		}
	}
}
