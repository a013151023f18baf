// Stand-in for the game's server: the activity list (Config/activity) and each activity's own requests.
using System;
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class GameSession
	{
		void Activities()
		{
		}
	}
}
