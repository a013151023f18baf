// Stand-in for the game's server: the team boss. Teams of up to four players for a boss chapter's dungeon, made by inviting a
// friend who is in the game, by recruiting or by auto match; the free fights a day; the boss's fight through the battle's
// dungeon flow, for each member; the reward boxes picked after it.
using System.Collections.Generic;
using System.Linq;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		public int teamBossUsed;
	}

	/// <summary>
	/// A team: its header first among the members, the dungeon it fights, whether it waits in the auto match, the reward boxes
	/// taken after its fight (box index, the session that took it).
	/// </summary>
	public class Team
	{
		public int id, chapterId, dungeonId;
		public List<GameSession> members = new List<GameSession>();
		public bool matching, fighting;
		public Dictionary<int, GameSession> boxes = new Dictionary<int, GameSession>();
	}

	public partial class GameSession
	{
		/// <summary>
		/// The server's own settings: players a team, free fights a day, the item in each reward box, the auto match's wait (ms)
		/// for another team, well within the 10 seconds that BossPanel's loading layer waits for the answer; an invitation's
		/// wait (ms) for its answer, the 30 seconds that the invited player's BossButton keeps it.
		/// </summary>
		const int TeamSize = 4, TeamBossTimes = 3, TeamBossBoxItem = 10101, MatchWait = 3000, InviteWait = 30000;
		static readonly List<Team> teams = new List<Team>();
		/// <summary>
		/// Invitations waiting for their answer, by message id: the inviting session and the invited one.
		/// </summary>
		static readonly Dictionary<int, GameSession[]> invitations = new Dictionary<int, GameSession[]>();
		static int lastTeam, lastInvitation;
		Team team;

		void TeamBoss()
		{
			On<c2s_invite_player_team>(InvitePlayer);
			On<c2s_player_invite_team>(ReplyInvitation);
			On<c2s_cancel_invite_player>(CancelInvitation);
			On<c2s_kick_team_member>(KickMember);
			On<c2s_leave_team>(request => { LeaveTeam(); Send(new s2c_leave_team { isOk = true }); });
			On<c2s_team_automatch>(AutoMatch);
			On<C2S_TeamCancelAutomatch>(request => { if (team != null) team.matching = false; Send(new S2C_TeamCancelAutomatch { result = team != null && team.members[0] == this ? ECancelAutoMatchTeamResult.ECAMTR_Ok : ECancelAutoMatchTeamResult.ECAMTR_Not_Header }); });
			On<C2S_TeamBossRecruit>(Recruit);
			On<C2S_EnterTeam>(EnterTeam);
			On<c2s_select_reward_idx>(SelectRewardBox);
		}

		/// <summary>
		/// The free team boss fights of the day (GameClient.OnTeamBossTimes), told when the role enters the game and after a fight.
		/// </summary>
		void SendTeamBossTimes()
		{
			Send(new S2C_TeamBossTimes { usedTimes = Player.teamBossUsed, timesLimit = TeamBossTimes });
		}

		static GameSession Online(long accountGuid)
		{
			lock (live)
			{
				return live.Find(session => session.account != null && session.account.guid == accountGuid && session.Player != null);
			}
		}

		/// <summary>
		/// This player's team, a new one with it as header when it has none.
		/// </summary>
		Team MyTeam(int chapterId, int dungeonId)
		{
			lock (teams)
			{
				if (team == null)
				{
					team = new Team { id = ++lastTeam, chapterId = chapterId, dungeonId = dungeonId };
					team.members.Add(this);
					teams.Add(team);
				}
				return team;
			}
		}

		/// <summary>
		/// The team as each member's BossPanel.updateRoles reads it: its own role numbered as its main role (index 0), the
		/// others by their place in the team, so that the header and the kicked are told apart.
		/// </summary>
		static void SendMembers(Team team)
		{
			List<GameSession> members;
			lock (teams)
			{
				members = new List<GameSession>(team.members);
			}
			foreach (GameSession to in members)
			{
				s2c_team_member message = new s2c_team_member { teamIdx = team.id, headerRoleIdx = to.Place(members[0]) };
				foreach (GameSession member in members)
				{
					message.members.Add(new team_member { roleNo = members.IndexOf(member), roleIdx = to.Place(member), roleName = member.Player.name, roleJob = member.Player.job, level = member.Player.level, quality = 1, c_info = new ClothingInfo() });
				}
				to.Send(message);
			}
		}

		int Place(GameSession member)
		{
			return member == this ? 0 : team.members.IndexOf(member) + 1;
		}

		/// <summary>
		/// The header's call for members to its team for the dungeon (a new team when it has none), refused to a member or a
		/// full team; made, every player in the game gets its notice (the team, the dungeon, the chapter's difficulty).
		/// </summary>
		void Recruit(C2S_TeamBossRecruit request)
		{
			Team mine = MyTeam(Table.Int(ChapterOf(request.dungeonID), "id"), request.dungeonID);
			ERecruitResult result = mine.members[0] != this ? ERecruitResult.RecruitNotHeader : mine.members.Count >= TeamSize ? ERecruitResult.RecruitTeamFull : ERecruitResult.RecruitOk;
			Send(new S2C_RecruitResult { result = result });
			if (result == ERecruitResult.RecruitOk)
				Notice(3, mine.id, mine.dungeonId, mine.chapterId % 100000 / 10000, MsgFromType.MSG_Null);
		}

		/// <summary>
		/// Invites a friend in the game to this player's team, refused as BossPanel.doInviteFriend reads: not in the game, in a
		/// team already, below the dungeon's level, the team full; still unanswered after InviteWait it lapses, told as timed out.
		/// </summary>
		void InvitePlayer(c2s_invite_player_team request)
		{
			GameSession friend = Online(request.accountguid);
			Dictionary<string, string> dungeon = Table.Find("level/level", "id", request.dungeonID);
			s2c_invite_player_team reply = new s2c_invite_player_team { accountguid = request.accountguid, result = EInviteTeamResult.EITR_Pending };
			if (friend == null || friend == this)
				reply.result = EInviteTeamResult.EITR_InviteePlayerIsOffline;
			else if (friend.team != null)
				reply.result = EInviteTeamResult.EITR_InviteePlayerIsInTeam;
			else if (friend.Player.level < Table.Int(dungeon, "limitLevel"))
				reply.result = EInviteTeamResult.EITR_InviteePlayerLevelLimit;
			else if (MyTeam(request.chapterID, request.dungeonID).members.Count >= TeamSize)
				reply.result = EInviteTeamResult.EITR_DungeonCantTeam;
			Send(reply);
			if (reply.result != EInviteTeamResult.EITR_Pending)
				return;
			int id;
			lock (invitations)
			{
				invitations[id = ++lastInvitation] = new[] { this, friend };
			}
			friend.Send(new s2c_player_invite_team { messageID = id, playerName = Player.name, chapterID = request.chapterID, dungeonID = request.dungeonID, currencyType = (CurrencyType)Table.Int(dungeon, "currencyType"), currencyNum = Table.Int(dungeon, "needCurrency") });
			System.Threading.Tasks.Task.Delay(InviteWait).ContinueWith(task =>
			{
				bool waiting;
				lock (invitations)
				{
					waiting = invitations.Remove(id);
				}
				if (waiting)
					Send(new s2c_invite_player_team { accountguid = request.accountguid, result = EInviteTeamResult.EITR_Timeout });
			});
		}

		/// <summary>
		/// The invited player's answer: the inviter is told; accepted, the invited joins the team and every member gets the
		/// team. An invitation no longer waiting (cancelled, lapsed, the team gone or full) is answered as failed.
		/// </summary>
		void ReplyInvitation(c2s_player_invite_team request)
		{
			GameSession[] pair;
			lock (invitations)
			{
				if (invitations.TryGetValue(request.messageID, out pair))
					invitations.Remove(request.messageID);
			}
			Team joined = pair == null ? null : pair[0].team;
			bool ok = joined != null && team == null && joined.members.Count < TeamSize;
			if (pair != null)
				pair[0].Send(new s2c_invite_player_team { accountguid = account.guid, result = request.accept && ok ? EInviteTeamResult.EITR_Accept : EInviteTeamResult.EITR_Refuse });
			if (!request.accept)
				return;
			if (ok)
			{
				lock (teams)
				{
					joined.members.Add(this);
					team = joined;
				}
			}
			Send(new s2c_player_reply_invite_team { MessageID = request.messageID, isOk = ok });
			if (ok)
				SendMembers(joined);
		}

		void CancelInvitation(c2s_cancel_invite_player request)
		{
			lock (invitations)
			{
				foreach (KeyValuePair<int, GameSession[]> each in new List<KeyValuePair<int, GameSession[]>>(invitations))
				{
					if (each.Value[0] == this && each.Value[1].account.guid == request.accountGUID)
						invitations.Remove(each.Key);
				}
			}
			Send(new s2c_cancel_invite_player { isOk = true, accountGUID = request.accountGUID });
		}

		/// <summary>
		/// The header sends a member away (its place in the header's numbering): the member is told by whom.
		/// </summary>
		void KickMember(c2s_kick_team_member request)
		{
			s2c_kick_team_member reply = new s2c_kick_team_member { roleIdx = request.roleIdx, result = EKickTeamMemberResult.EKMR_Ok };
			GameSession kicked = team != null && request.roleIdx > 0 && request.roleIdx <= team.members.Count ? team.members[request.roleIdx - 1] : null;
			if (team == null || team.members[0] != this)
				reply.result = EKickTeamMemberResult.EKMR_Must_Header;
			else if (kicked == null || kicked == this)
				reply.result = EKickTeamMemberResult.EKMR_RoleInvalid;
			Send(reply);
			if (reply.result != EKickTeamMemberResult.EKMR_Ok)
				return;
			kicked.LeaveTeam();
			kicked.Send(new s2c_role_by_kick { headerName = Player.name });
		}

		/// <summary>
		/// Leaves the team (the next member leads); the others get the team left.
		/// </summary>
		void LeaveTeam()
		{
			Team left = team;
			if (left == null)
				return;
			lock (teams)
			{
				left.members.Remove(this);
				team = null;
				if (left.members.Count == 0)
					teams.Remove(left);
			}
			if (left.members.Count > 0)
				SendMembers(left);
		}

		/// <summary>
		/// The header's auto match: joined with another team waiting for the same dungeon while both fit in one, and the fight
		/// begins for every member; else the team waits (pending), and still waiting after MatchWait (not cancelled, not joined
		/// by another team's match) it fights as it is.
		/// </summary>
		void AutoMatch(c2s_team_automatch request)
		{
			Team mine = MyTeam(request.chapterID, request.dungeonID);
			if (mine.members[0] != this)
			{
				Send(new s2c_team_automatch { result = EAutoMatchTeamResult.EAMTR_Not_Header });
				return;
			}
			Team other;
			lock (teams)
			{
				other = teams.Find(t => t != mine && t.matching && !t.fighting && t.dungeonId == mine.dungeonId && t.members.Count + mine.members.Count <= TeamSize);
				mine.matching = other == null;
				if (other != null)
				{
					other.members.ForEach(member => member.team = mine);
					mine.members.AddRange(other.members);
					teams.Remove(other);
				}
			}
			if (other == null)
			{
				Send(new s2c_team_automatch { result = EAutoMatchTeamResult.EAMTR_Pending });
				System.Threading.Tasks.Task.Delay(MatchWait).ContinueWith(task =>
				{
					bool alone;
					lock (teams)
					{
						alone = mine.matching && !mine.fighting && teams.Contains(mine);
						if (alone)
							mine.matching = false;
					}
					if (alone)
						MatchFight(mine);
				});
				return;
			}
			MatchFight(mine);
		}

		/// <summary>
		/// The matched team's fight: every member gets the team and the match's answer, and the fight begins.
		/// </summary>
		static void MatchFight(Team team)
		{
			SendMembers(team);
			team.members.ForEach(member => member.Send(new s2c_team_automatch { result = EAutoMatchTeamResult.EAMTR_Ok }));
			TeamFight(team);
		}

		/// <summary>
		/// A boss chapter's dungeon (type digit 2 of the chapter id, LevelManager's scheme), entered by BossPanel's fight
		/// button, is the fight of the header's team (a team of one when it has none); any other goes to the battle's flow.
		/// </summary>
		void EnterDungeonOrTeamBoss(C2S_EnterDungeon request)
		{
			if (request.chapterID % 10000 / 1000 == (int)EChapterType.ECT_Boss)
				TeamFight(MyTeam(request.chapterID, request.dungeonID));
			else
				EnterDungeon(request);
		}

		/// <summary>
		/// The team's fight: each member enters the boss's dungeon through the battle's flow (its own formation, and in a team of
		/// more the other members' main roles, against the dungeon's waves) and spends a free fight.
		/// </summary>
		static void TeamFight(Team team)
		{
			team.fighting = true;
			team.boxes.Clear();
			foreach (GameSession member in new List<GameSession>(team.members))
			{
				member.Player.teamBossUsed++;
				member.SendTeamBossTimes();
				member.EnterDungeon(new C2S_EnterDungeon { chapterID = team.chapterId, dungeonID = team.dungeonId }, team.members.Count > 1 ? member.TeamRoles() : null);
			}
		}

		/// <summary>
		/// The member's formation and the other members' main roles, numbered as its team list numbers them (Place), on the
		/// places its formation leaves free: the roles its BossResultPanel finds the boxes' takers among (TeamManager.leftRoles).
		/// </summary>
		List<Fighter> TeamRoles()
		{
			List<Fighter> roles = Team();
			foreach (GameSession other in new List<GameSession>(team.members).FindAll(member => member != this))
			{
				rpc.RoleInfo info;
				lock (other.Player)
					info = other.Player.Info();
				info.Index = Place(other);
				// createRoles makes the own side's role of RoleId 0 the player's actor: another member's main role goes by its job
				info.RoleId = (int)info.RoleJob;
				info.InformationIdx = Enumerable.Range(0, Positions).First(p => !roles.Exists(f => f.info.InformationIdx == p));
				roles.Add(Fighter(info, StatRow(info)));
			}
			return roles;
		}

		/// <summary>
		/// Joins a team by its id (a recruit's), refused as TeamManager.OnEnterTeam reads; the joiner below the dungeon's level,
		/// without a free fight or without its tickets is refused too, as BossPanel.OpenPanel checks them.
		/// </summary>
		void EnterTeam(C2S_EnterTeam request)
		{
			Team joined;
			lock (teams)
			{
				joined = teams.Find(t => t.id == request.teamIdx);
			}
			Dictionary<string, string> dungeon = joined != null ? Table.Find("level/level", "id", joined.dungeonId) : null;
			S2C_EnterTeam reply = new S2C_EnterTeam { result = EEnterTeamResult.ETR_Ok, chapterID = joined != null ? joined.chapterId : 0 };
			if (joined == null)
				reply.result = EEnterTeamResult.ETR_TeamIdInvalid;
			else if (joined.fighting)
				reply.result = EEnterTeamResult.ETR_TeamIsFight;
			else if (joined.members.Count >= TeamSize)
				reply.result = EEnterTeamResult.ETR_TeamFull;
			else if (Player.level < Table.Int(dungeon, "limitLevel"))
				reply.result = EEnterTeamResult.ETR_LevelLimit;
			else if (Player.teamBossUsed >= TeamBossTimes)
				reply.result = EEnterTeamResult.ETR_TimesLimit;
			else if (Player.Money(CurrencyType.CT_Challenge) < Table.Int(dungeon, "needCurrency"))
				reply.result = EEnterTeamResult.ETR_CurrencyNotEnough;
			else
			{
				LeaveTeam();
				lock (teams)
				{
					joined.members.Add(this);
					team = joined;
				}
			}
			Send(reply);
			if (reply.result == EEnterTeamResult.ETR_Ok)
				SendMembers(joined);
		}

		/// <summary>
		/// The member's fight's result shown: its BossResultPanel counts down global_conf's BossRewardCountdown seconds for a box
		/// and has no end of its own; a member of the team still without a box then is given a free one, as if it picked it.
		/// </summary>
		void RewardCountdown()
		{
			Team fought = team;
			if (fought == null || !fought.fighting)
				return;
			System.Threading.Tasks.Task.Delay((int)(GlobalConf("BossRewardCountdown") * 1000)).ContinueWith(task =>
			{
				lock (teams)
				{
					if (team == fought && !fought.boxes.ContainsValue(this))
						SelectRewardBox(new c2s_select_reward_idx { rewardIdx = Enumerable.Range(0, TeamSize).First(box => !fought.boxes.ContainsKey(box)) });
				}
			});
		}

		/// <summary>
		/// A reward box picked after the fight: one a member, refused when another took it or the member took one; its item is
		/// given and shown, and every member sees the box taken. The team parts once every member took its box: each is told it left.
		/// </summary>
		void SelectRewardBox(c2s_select_reward_idx request)
		{
			s2c_select_reward_idx reply = new s2c_select_reward_idx { rewardIdx = request.rewardIdx, result = ESelectRewardIdxResult.ESRI_Ok };
			List<GameSession> members;
			bool parted;
			lock (teams)
			{
				members = team == null ? null : new List<GameSession>(team.members);
				if (team == null || request.rewardIdx < 0 || request.rewardIdx >= TeamSize || team.boxes.ContainsValue(this))
					reply.result = ESelectRewardIdxResult.ESRI_Is_Invalid_Idx;
				else if (team.boxes.ContainsKey(request.rewardIdx))
					reply.result = ESelectRewardIdxResult.ESRI_Is_By_Other_Selected;
				else
					team.boxes[request.rewardIdx] = this;
				// the team parts once every member took its box
				parted = team != null && team.boxes.Count == team.members.Count;
				if (parted)
				{
					teams.Remove(team);
					team.members.ForEach(member => member.team = null);
				}
			}
			Send(reply);
			if (reply.result != ESelectRewardIdxResult.ESRI_Ok)
				return;
			// every member still in the game sees the box taken, by the picker's number in its own team list (Place)
			List<GameSession> online;
			lock (live)
				online = members.FindAll(live.Contains);
			foreach (GameSession member in online)
			{
				s2c_team_reward_idx picked = new s2c_team_reward_idx();
				picked.members.Add(new role_reward_idx { roleIdx = member == this ? 0 : members.IndexOf(this) + 1, rewardIdx = request.rewardIdx });
				member.Send(picked);
				if (parted)
					member.Send(new s2c_leave_team { isOk = true });
			}
			GiveItem(TeamBossBoxItem, 1);
			s2c_team_boss_reward reward = new s2c_team_boss_reward();
			reward.items.Add(new reward_idx_item { rewardIdx = request.rewardIdx, itemID = TeamBossBoxItem });
			Send(reward);
		}
	}
}
