using UnityEngine;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class StartTests
	{
		[Fact]
		public void StartUpReadsTheShippedClientConfigIntoTheNetworkSettings()
		{
			// The host's scene, then frames until InitGame's ClientConfigInit has read Assets/StreamingAssets/ClientConfig.txt.
			Program.BuildScene();
			for (int i = 0; i < 100 && !InitGame.instance.ClientInitStated; i++)
				Engine.Frame(1f / 30);

			Assert.Equal("http://127.0.0.1:8080/serverlist.txt", CydaVik.UnityNetWork.instance.ServerListUrl);
			Assert.Equal("http://127.0.0.1:8080/announcement/", CydaVik.UnityNetWork.instance.AnnouncementUrl);
			Assert.Equal(payrpc.EAccountType.EAT_Internal, InitGame.instance.accountType);
			Assert.False(InitGame.instance.UseSDK);
			Assert.True(GameClient.instance.ntModule.isLogined);
		}
	}
}
