// Stand-in for the game's server: the jobs at the start of play, the activity times of the notices and the guide.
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
			On<C2S_Guide>(request =>
			{
				if (account != null)
				{
					lock (account.guides)
					{
						int step;
						account.guides.TryGetValue(request.guideStep.id, out step);
						account.guides[request.guideStep.id] = Math.Max(step, request.guideStep.step);
					}
				}
			});
		}

		/// <summary>
		/// On entering: GameClient.OnGuide turns the guide on and reads the guides the account finished, each with its last
		/// step done; a guide that reached its finishedStepId does not run again.
		/// </summary>
		void EnterGuide()
		{
			if (account == null || account.current == null)
			{
				return;
			}
			S2C_Guide reply = new S2C_Guide();
			lock (account.guides)
			{
				foreach (KeyValuePair<int, int> guide in account.guides)
				{
					reply.guides.Add(new rpc.GuideData { id = guide.Key, step = guide.Value });
				}
			}
			Send(reply);
		}

		/// <summary>
		/// AnnouncementActManager.On_S2C_GetActivityTime reads each activity's id and its start and end time; the activities
		/// are those of the client's activity list (activityConfig's id) and of its notices (AnnouncementActData's actId).
		/// </summary>
		static S2C_GetActivityTime ActivityTimes()
		{
			S2C_GetActivityTime reply = new S2C_GetActivityTime();
			HashSet<int> ids = new HashSet<int>();
			foreach (Dictionary<string, string> row in Table.Rows("activity/activityConfig"))
			{
				ids.Add(Table.Int(row, "id"));
			}
			foreach (Dictionary<string, string> row in Table.Rows("activity/activityInfo/AnnouncementActData"))
			{
				ids.Add(Table.Int(row, "actId"));
			}
			foreach (int id in ids)
			{
				reply.items.Add(new ActivityTimeItem { id = id, StartTime = opened - 86400, EndTime = opened + 6 * 86400 });
			}
			return reply;
		}
	}

	public partial class ServerAccount
	{
		/// <summary>
		/// The guides the account went through (C2S_Guide), each with its last step done; a new account has none.
		/// </summary>
		public Dictionary<int, int> guides = new Dictionary<int, int>();

		/// <summary>
		/// S2C_Login.guideover: every guide of the client's Guide table reached its finishedStepId.
		/// </summary>
		public bool GuideOver()
		{
			lock (guides)
			{
				return Table.Rows("Guide").TrueForAll(row =>
				{
					int step;
					return Table.Int(row, "guideId") == 0 || guides.TryGetValue(Table.Int(row, "guideId"), out step) && step >= Table.Int(row, "finishedStepId");
				});
			}
		}
	}
}
