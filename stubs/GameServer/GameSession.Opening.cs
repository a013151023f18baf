// Stand-in for the game's server: the jobs at the start of play, the activity times of the notices.
using System;
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class GameSession
	{
		/// <summary>
		/// When this server started (seconds since 1970, UTC): each activity that a notice announces runs from a day before
		/// it for a week.
		/// </summary>
		static readonly int opened = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

		void Opening()
		{
			On<C2S_GetActivityTime>(request => Send(ActivityTimes()));
		}

		/// <summary>
		/// AnnouncementActManager.On_S2C_GetActivityTime reads each activity's id and its start and end time; the activities
		/// are those of the client's AnnouncementActData table (its actId column).
		/// </summary>
		static S2C_GetActivityTime ActivityTimes()
		{
			S2C_GetActivityTime reply = new S2C_GetActivityTime();
			HashSet<int> ids = new HashSet<int>();
			foreach (Dictionary<string, string> row in Table.Rows("activity/activityInfo/AnnouncementActData"))
			{
				if (ids.Add(Table.Int(row, "actId")))
				{
					reply.items.Add(new ActivityTimeItem { id = Table.Int(row, "actId"), StartTime = opened - 86400, EndTime = opened + 6 * 86400 });
				}
			}
			return reply;
		}
	}
}
