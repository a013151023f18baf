// Stand-in for the game's server: the task chain (Config/task), the task values, and the achievements counted from
// what the role does (Config/Achievement). Other areas' handlers report what they see through Count and TaskDone.
using System;
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// The current task of the chain (0 before the first is given), whether it is done, and how often its operation was seen.
		/// </summary>
		public int taskId;
		public bool taskDone;
		public int taskCount;
		/// <summary>
		/// PlayerProtoDB's task values, by the client's packed key (group &lt;&lt; 16 | id).
		/// </summary>
		public Dictionary<int, int> taskValues = new Dictionary<int, int>();
		/// <summary>
		/// What the role has done, by achievement kind; the achievements' progress is read from it.
		/// </summary>
		public Dictionary<AchievementType, int> counts = new Dictionary<AchievementType, int>();
		/// <summary>
		/// The achievements whose reward was taken, and the points they gave.
		/// </summary>
		public HashSet<int> achievementsTaken = new HashSet<int>();
		public int achievementPoints;
	}

	public partial class ServerAccount
	{
		/// <summary>
		/// AccountProtoDB's task values (the activities' seen marks and the like), by packed key.
		/// </summary>
		public Dictionary<int, int> taskValues = new Dictionary<int, int>();

		public static List<rpc.TaskValue> TaskValues(Dictionary<int, int> values)
		{
			List<rpc.TaskValue> list = new List<rpc.TaskValue>();
			lock (values)
			{
				foreach (KeyValuePair<int, int> pair in values)
				{
					rpc.TaskValue value = new rpc.TaskValue();
					value.task_id = pair.Key;
					value.task_value = pair.Value;
					list.Add(value);
				}
			}
			return list;
		}
	}

	public partial class GameSession
	{
		void Tasks()
		{
			On<C2S_AcceptTask>(AcceptTask);
			On<C2S_FinishedTask>(request => { if (Player != null && Player.taskId == request.mTaskID && TaskOperation(Player.taskId) == TaskOperationID.TASK_OPEN_PANEL) TaskDone(TaskOperationID.TASK_OPEN_PANEL); });
			On<C2S_AccountTaskValue>(request =>
			{
				lock (account.taskValues) account.taskValues[request.task.task_id] = request.task.task_value;
				S2C_AccountTaskValue reply = new S2C_AccountTaskValue();
				reply.task = request.task;
				Send(reply);
			});
			On<C2S_PlayerTaskValue>(request =>
			{
				lock (Player) Player.taskValues[request.task.task_id] = request.task.task_value;
				S2C_PlayerTaskValue reply = new S2C_PlayerTaskValue();
				reply.task = request.task;
				Send(reply);
			});
			On<C2S_GetAchievement>(request =>
			{
				S2C_GetAchievement reply = new S2C_GetAchievement();
				reply.achieve = new AchievementList();
				reply.achieve.achievement.AddRange(Achievements(false));
				Send(reply);
				SendAchievementCount();
			});
			On<C2S_GetRewards>(request =>
			{
				S2C_GetRewards reply = new S2C_GetRewards();
				reply.AchieveID = request.AchieveID;
				reply.result = TakeAchievement(request.AchieveID, false);
				Send(reply);
				SendAchievementCount();
			});
			Welfare();
			Activities();
		}

		/// <summary>
		/// On entering the game: the current task (the chain's first for a new role), a login counted, the achievements' count.
		/// </summary>
		void EnterTasks(bool reLogin)
		{
			if (Player == null)
			{
				return;
			}
			if (Player.taskId == 0 && Table.Rows("task").Count > 0)
			{
				Player.taskId = Table.Int(Table.Rows("task")[0], "taskId");
			}
			SendTask(Player.taskId, Player.taskDone);
			if (!reLogin)
			{
				Count(AchievementType.AMT_LoginNum);
			}
			SendAchievementCount();
		}

		void SendTask(int taskId, bool done)
		{
			S2C_TaskNotify notify = new S2C_TaskNotify();
			notify.mTaskID = taskId;
			notify.taskCompleted = done;
			notify.message = string.Empty;
			Send(notify);
		}

		static TaskOperationID TaskOperation(int taskId)
		{
			return (TaskOperationID)Table.Int(Table.Find("task", "taskId", taskId), "operationId");
		}

		/// <summary>
		/// What another area's handler saw (a dungeon won, a panel opened, ...): it counts toward the current task when that
		/// task asks for the operation (and for this target, where the task names one); reaching its number completes it.
		/// </summary>
		void TaskDone(TaskOperationID operation, int target = 0)
		{
			int taskId;
			lock (Player)
			{
				Dictionary<string, string> task = Table.Find("task", "taskId", Player.taskId);
				if (task == null || Player.taskDone || TaskOperation(Player.taskId) != operation || (Table.Int(task, "target") != 0 && Table.Int(task, "target") != target))
				{
					return;
				}
				if (++Player.taskCount < Math.Max(1, Table.Int(task, "num")))
				{
					return;
				}
				Player.taskDone = true;
				taskId = Player.taskId;
			}
			S2C_NotifyTaskCompleted completed = new S2C_NotifyTaskCompleted();
			completed.mTaskID = taskId;
			Send(completed);
			SendTask(taskId, true);
			Count(AchievementType.AMT_ConfirmTask);
		}

		/// <summary>
		/// The client accepts the next task once the current one is done: the chain's next row, or past its end none.
		/// </summary>
		void AcceptTask(C2S_AcceptTask request)
		{
			int next;
			lock (Player)
			{
				if (request.mTaskID != Player.taskId || !Player.taskDone)
				{
					return;
				}
				List<Dictionary<string, string>> rows = Table.Rows("task");
				int index = rows.FindIndex(row => Table.Int(row, "taskId") == Player.taskId);
				next = index + 1 < rows.Count ? Table.Int(rows[index + 1], "taskId") : Player.taskId + 1;
				Player.taskId = next;
				Player.taskDone = false;
				Player.taskCount = 0;
			}
			if (Table.Find("task", "taskId", next) == null)
			{
				S2C_SendNotAcceptTask none = new S2C_SendNotAcceptTask();
				none.taskID = next;
				Send(none);
				return;
			}
			S2C_AcceptTask reply = new S2C_AcceptTask();
			reply.mTaskID = next;
			Send(reply);
			SendTask(next, false);
			// the main screen counts the achievements only once the task that opens them is over (MainPanel.NewAchievementIcon)
			SendAchievementCount();
		}

		/// <summary>
		/// What another area's handler saw, by achievement kind (a battle won, an item bought, ...): the achievements of
		/// that kind move on, and the main screen hears how many can be taken.
		/// </summary>
		void Count(AchievementType kind, int amount = 1)
		{
			lock (Player)
			{
				int value;
				Player.counts.TryGetValue(kind, out value);
				Player.counts[kind] = value + amount;
			}
			SendAchievementCount();
		}

		/// <summary>
		/// An achievement's progress: the role's level for the level kind, else what was counted of its kind.
		/// </summary>
		int Progress(AchievementType kind)
		{
			int value;
			lock (Player)
			{
				if (kind == AchievementType.AMT_ConfirmLevel)
				{
					return Player.level;
				}
				Player.counts.TryGetValue(kind, out value);
			}
			return value;
		}

		/// <summary>
		/// The achievements of Config/Achievement as the client reads them: the open-service prizes (species 4) or the others.
		/// </summary>
		List<Achievement> Achievements(bool prizes)
		{
			List<Achievement> list = new List<Achievement>();
			foreach (Dictionary<string, string> row in Table.Rows("Achievement"))
			{
				AchievementSpecies species = (AchievementSpecies)Table.Int(row, "species");
				if ((species == AchievementSpecies.AMS_Activitie) != prizes || Table.Int(row, "category") == (int)AchievementType.AMT_UnUse)
				{
					continue;
				}
				Achievement achievement = new Achievement();
				achievement.AchieveID = Table.Int(row, "id");
				achievement.Achievespecies = species;
				AchieveCondition condition = new AchieveCondition();
				condition.AchieveValue = Progress((AchievementType)Table.Int(row, "category"));
				achievement.achieveContion.Add(condition);
				achievement.AchieveState = condition.AchieveValue >= Target(row);
				lock (Player)
				{
					achievement.rewardstate = Player.achievementsTaken.Contains(achievement.AchieveID) ? RewardState.Rs_Got : achievement.AchieveState ? RewardState.RS_CanGot : RewardState.RS_CanotGot;
				}
				list.Add(achievement);
			}
			return list;
		}

		/// <summary>
		/// The target column; a list "a;b" counts as its sum, as AchieveData reads it.
		/// </summary>
		static int Target(Dictionary<string, string> row)
		{
			int sum = 0;
			foreach (string part in row["target"].Split(';'))
			{
				sum += int.Parse(part);
			}
			return sum;
		}

		/// <summary>
		/// Takes a reached achievement's reward ("type,id,count;..." of items 1, money 2, partners 3), once.
		/// </summary>
		EGetRewardResult TakeAchievement(int id, bool prizes)
		{
			Dictionary<string, string> row = Table.Find("Achievement", "id", id);
			Achievement achievement = Achievements(prizes).Find(a => a.AchieveID == id);
			if (row == null || achievement == null)
			{
				return EGetRewardResult.EGR_RewardErr;
			}
			if (achievement.rewardstate == RewardState.Rs_Got)
			{
				return EGetRewardResult.EGR_GetLimit;
			}
			if (achievement.rewardstate != RewardState.RS_CanGot)
			{
				return EGetRewardResult.EGR_NoReward;
			}
			EGetRewardResult result = GiveRewards(row["itemReward"]);
			if (result != EGetRewardResult.EGR_Ok)
			{
				return result;
			}
			lock (Player)
			{
				Player.achievementsTaken.Add(id);
				Player.achievementPoints += Table.Int(row, "points");
			}
			Count(AchievementType.AMT_FinishAchievement);
			return result;
		}

		/// <summary>
		/// Gives a reward list "type,id,count;..." (1 item, 2 money of CurrencyType id, 3 partner); "-1" is none.
		/// Nothing is given when the bag lacks a free cell for each item.
		/// </summary>
		EGetRewardResult GiveRewards(string rewards)
		{
			List<int[]> list = new List<int[]>();
			foreach (string entry in rewards.Split(';'))
			{
				string[] parts = entry.Split(',');
				if (parts.Length == 3)
				{
					list.Add(new[] { int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]) });
				}
			}
			lock (Player)
			{
				int free = Player.bagNum - Player.items.FindAll(item => item.room == (int)RoomType.RoomType_Bag).Count;
				if (list.FindAll(r => r[0] == 1).Count > free)
				{
					return EGetRewardResult.EGR_BagFreeNotEnough;
				}
			}
			foreach (int[] reward in list)
			{
				if (reward[0] == 1)
				{
					GiveItem(reward[1], reward[2]);
				}
				else if (reward[0] == 2)
				{
					AddMoney((CurrencyType)reward[1], reward[2]);
				}
				else if (reward[0] == 3)
				{
					GivePet(reward[1]);
				}
			}
			return EGetRewardResult.EGR_Ok;
		}

		/// <summary>
		/// The main screen's achievement count and new marks, and the role's achievement points.
		/// </summary>
		void SendAchievementCount()
		{
			S2C_GetAchievementCanGotNum reply = new S2C_GetAchievementCanGotNum();
			reply.achievementCanGotNum = Achievements(false).FindAll(a => a.rewardstate == RewardState.RS_CanGot).Count;
			reply.activitiesCanGotNum = Achievements(true).FindAll(a => a.rewardstate == RewardState.RS_CanGot).Count;
			reply.activitiesNewIcon = reply.activitiesCanGotNum > 0 ? 1 : 0;
			reply.achievementValue = Player.achievementPoints;
			Send(reply);
		}
	}
}
