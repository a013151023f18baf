using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
	public class OwnTests
	{
		[Fact]
		public void ClothesChangeReachesListenersOfEveryName()
		{
			// Role notifies OZEvent.CLOTH; actors, portraits and heads listen under their own names.
			var heard = new List<int>();
			OZEventManager.EventHandler handler = (id, args) => heard.Add(id);
			OZEventManager.EventHandler actor = (id, args) => heard.Add(-id);
			OZEventManager.Instance.register(eOZEventNotifyId.CHANGE_CLOTHES, handler);
			OZEventManager.Instance.register(OZGameEventId.OZGameEvent_ChangeClothes, actor);
			OZEventManager.Instance.notify((int)OZEvent.CLOTH, "vo");
			OZEventManager.Instance.unregister((int)OZEvent.CLOTH);
			Assert.Equal(new[] { 104, -104 }, heard);
		}
	}
}
