using System.Collections.Generic;
using System.Linq;
using Game2D;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class OwnTests
	{
		[Fact]
		public void ClothesChangeReachesListenersOfEveryName()
		{
			// Role notifies OZEvent.CLOTH with the changed actor's vo (no actor has this index); actors, portraits and heads listen under their own names.
			var heard = new List<int>();
			OZEventManager.EventHandler handler = (id, args) => heard.Add(id);
			OZEventManager.EventHandler actor = (id, args) => heard.Add(-id);
			OZEventManager.Instance.unregister((int)OZEvent.CLOTH);	// listeners an earlier test's actors left
			OZEventManager.Instance.register(eOZEventNotifyId.CHANGE_CLOTHES, handler);
			OZEventManager.Instance.register(OZGameEventId.OZGameEvent_ChangeClothes, actor);
			OZEventManager.Instance.notify((int)OZEvent.CLOTH, new Game2D.ActorVo { index = -1 });
			OZEventManager.Instance.unregister((int)OZEvent.CLOTH);
			Assert.Equal(new[] { 104, -104 }, heard);
		}

		[Fact]
		public void FightFontGivenBeforeStartIsDrawnWhenItStarts()
		{
			// BattlePanel.ShowBloodFont adds the item and sets its data in one go, before Start runs.
			UIManager.Instance.uiCamera = new GameObject("UICamera").AddComponent<Camera>();
			var go = new GameObject("FightFont");
			var label = go.AddComponent<UILabel>();
			var item = go.AddComponent<FightFontItem>();
			item.data = new FightFontVo { damage = 120.7f, damagetype = FightDamageType.FDT_Cure };
			Assert.NotEqual("120", label.text);
			Engine.Frame(0.02f);
			Assert.Equal("120", label.text);
			Assert.Equal(Color.green, label.color);
		}

		[Fact]
		public void PartnerRosterLeadsWithMainRoleThenFormationThenNewPartners()
		{
			var roster = new PartnerList();
			var groups = new[] { PartnerGroup.PTG_No, PartnerGroup.PTG_New, PartnerGroup.PTG_InFormation, PartnerGroup.PTG_MainRole };
			for (int i = 0; i < groups.Length; i++)
			{
				roster.AddPartner(new PartnerData { m_ID = i + 1, m_PGroup = groups[i] });
			}
			roster.LevelAscSort();
			Assert.Equal(new[] { 4, 3, 2, 1 }, roster.getPartnerData().Select(p => p.m_ID));
			// The id-to-row map the partner screen centres by follows the new order.
			Assert.Equal(1, GameClient.instance.m_RoleIdx[3]);
		}
	}
}
