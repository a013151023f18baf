using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
	/// <summary>
	/// Mail, friends and chat between two players: NewRole gives a new account each call, so the second player logs in
	/// after the first logs out, and the server stand-in keeps what one sends the other.
	/// </summary>
	[Collection("Engine")]
	public class SocialTests
	{
		static int Item(int row) { return int.Parse(GameServer.Table.Rows("item/Itembase")[row]["id"]); }

		[Fact]
		public void TheTestMailIsReadItsAttachmentsTakenOneAndAllIntoBagAndMoneyThenItIsDeleted()
		{
			NewRole("mail");
			MaillCall.Instance.SendMail();
			MaillCall.Instance.SendMail();
			Until(() => MaillCall.Instance.UnReadNun == 2);
			Assert.Equal("2", Text("MainPanel(Clone)/mailNum"));

			Click("MainPanel(Clone)/MailBtn");
			MailPanel mail = null;
			Until(() => (mail = Panel<MailPanel>(ePanelType.MailPanel)) != null && mail.mMyMailList.Count == 2);
			Assert.Equal("2/50", Text("MailPanel(Clone)/mailnum"));
			Click("MailPanel(Clone)/mailCell(Clone)/BG");
			Until(() => MaillCall.Instance.UnReadNun == 1);
			Assert.Equal("附件：金币和道具", Text("MailPanel(Clone)/mailcontentobj/mMailContent"));

			Click("MailPanel(Clone)/mailcontentobj/2");
			Until(() => BagManager.Instance.GetItemCountByTemplateId(Item(0)) == 2);
			Assert.Equal(0, Account.instance.mMoney);
			Click("MailPanel(Clone)/GetAllBtn");
			Until(() => Account.instance.mMoney == 200 && BagManager.Instance.GetItemCountByTemplateId(Item(1)) == 2);
			Assert.Equal(4, BagManager.Instance.GetItemCountByTemplateId(Item(0)));

			Click("MailPanel(Clone)/mailcontentobj/DeleteBtn");
			Until(() => mail.mMyMailList.Count == 1);
			Assert.Equal("1/50", Text("MailPanel(Clone)/mailnum"));
		}
	}
}
