// Stand-in for the game's server: the society adventure's hall and rooms. A member opens a room on a society dungeon
// (Config/level/level_society), members of the same society enter it, each picks up to two of its roles into the room's
// four places; the room's leader may expel a member. Members in the hall see the rooms change. The leader begins: every
// member in the game fights the dungeon's waves (the level_society row's wave columns) with the room's roles, through
// the battle's dungeon flow, each member's adventure times counted; the waves won are paid.
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class ServerAccount
	{
		/// <summary>
		/// The adventures begun on adventureDay (Today()).
		/// </summary>
		public int adventureTimes, adventureDay;
	}

	/// <summary>
	/// An adventure room: its society, dungeon and leader, and its places in order (a member's role, or none picked yet).
	/// </summary>
	public class AdventureRoom
	{
		public int idx, dungeonId;
		public ServerSociety society;
		public ServerAccount header;
		public List<AdRoomMember> places = new List<AdRoomMember>();
		public Dictionary<AdRoomMember, ServerAccount> owners = new Dictionary<AdRoomMember, ServerAccount>();
	}

	public partial class GameSession
	{
		/// <summary>
		/// Another member's role in a room and in its fight goes by ForeignRole + its place's number, as the client takes a
		/// role of its own index for its own (each account counts its roles' indexes from 0); the gold a won wave pays.
		/// </summary>
		const int AdventurePlaces = 4, AdventureRoles = 2, ForeignRole = 500, AdventureGold = 100;
		static readonly List<AdventureRoom> adventureRooms = new List<AdventureRoom>();
		static int lastAdventureRoom;
		bool inAdventureHall;

		void SocietyAdventure()
		{
			On<C2S_EnterSocietyAdHall>(EnterSocietyAdHall);
			On<C2S_LeaveSocietyAdHall>(request => inAdventureHall = false);
			On<C2S_SocietyCreateAdRoom>(CreateAdRoom);
			On<C2S_SocietyEnterAdRoom>(EnterAdRoom);
			On<C2S_SocAdSelectRole>(request => Send(new S2C_SocAdSelectRole { result = SelectAdRole(request.roleIdx), roleIdx = request.roleIdx }));
			On<C2S_KickSocAdRoomMember>(KickAdRoomMember);
			On<C2S_SocietyLeaveAdRoom>(request => LeaveAdRoom(account));
			On<C2S_SocAdRecruit>(request => { });
		}

		/// <summary>
		/// The free adventures of global_conf, and those the account began today.
		/// </summary>
		static SocAdTypeTimes AdventureTimes(ServerAccount of)
		{
			if (of.adventureDay != Today())
			{
				of.adventureDay = Today();
				of.adventureTimes = 0;
			}
			return new SocAdTypeTimes { adType = ESocAdType.SAT_Free, maxTimes = (int)GlobalConf("FreeSocietyAdventureTimes"), usedTimes = of.adventureTimes };
		}

		static bool AdventureTimesLeft(ServerAccount of)
		{
			SocAdTypeTimes times = AdventureTimes(of);
			return times.usedTimes < times.maxTimes;
		}

		static SocietyAdRoomInfo AdRoomInfo(AdventureRoom room)
		{
			Dictionary<string, string> dungeon = Table.Find("level/level_society", "id", room.dungeonId);
			return new SocietyAdRoomInfo
			{
				roomIdx = room.idx, createrName = room.header.Role.name, dungeonID = room.dungeonId, dungeonName = Language(Table.Int(dungeon, "nameId")),
				memberNum = room.places.Count, maxMemberNum = AdventurePlaces
			};
		}

		/// <summary>
		/// The society's rooms to every member in the hall.
		/// </summary>
		static void UpdateAdHall(ServerSociety society)
		{
			S2C_SocietyAdUpdate update = new S2C_SocietyAdUpdate();
			adventureRooms.FindAll(room => room.society == society).ForEach(room => update.adRooms.Add(AdRoomInfo(room)));
			lock (live)
			{
				live.FindAll(each => each.inAdventureHall && SocietyOf(each.account) == society).ForEach(each => each.Send(update));
			}
		}

		/// <summary>
		/// A place as the viewer sees it: another member's role by its ForeignRole index.
		/// </summary>
		static AdRoomMember Seen(AdventureRoom room, AdRoomMember place, ServerAccount viewer)
		{
			if (place.roleInfo == null || room.owners[place] == viewer)
				return place;
			AdRoomMember seen = ProtoBuf.Serializer.DeepClone(place);
			seen.roleInfo.roleIdx = ForeignRole + place.memberNo;
			return seen;
		}

		/// <summary>
		/// The room's leader and places to each of its members.
		/// </summary>
		static void SendAdRoom(AdventureRoom room)
		{
			foreach (ServerAccount member in new HashSet<ServerAccount>(room.owners.Values))
			{
				S2C_SocAdRoomMembers members = new S2C_SocAdRoomMembers { roomIdx = room.idx, headerPlayerName = room.header.Role.name };
				members.members.AddRange(room.places.ConvertAll(place => Seen(room, place, member)));
				GameSession session = SessionOf(member);
				if (session != null)
					session.Send(members);
			}
		}

		static AdventureRoom AdRoomOf(ServerAccount member)
		{
			return adventureRooms.Find(room => room.owners.ContainsValue(member));
		}

		void EnterSocietyAdHall(C2S_EnterSocietyAdHall request)
		{
			S2C_EnterSocietyAdHall reply = new S2C_EnterSocietyAdHall { typeTimes = AdventureTimes(account) };
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				reply.result = society != null ? EEnterSocietyAdHall.EESH_Ok : EEnterSocietyAdHall.EESH_Fail;
				adventureRooms.FindAll(room => society != null && room.society == society).ForEach(room => reply.adRooms.Add(AdRoomInfo(room)));
				inAdventureHall = society != null;
			}
			Send(reply);
		}

		/// <summary>
		/// Takes the next free place of the room for the member (no role picked yet).
		/// </summary>
		static void TakePlace(AdventureRoom room, ServerAccount member, AdMemberInfo role = null)
		{
			int number = 1;
			while (room.places.Exists(place => place.memberNo == number))
				number++;
			AdRoomMember taken = new AdRoomMember { playerName = member.Role.name, playerIdx = member.index, memberNo = number, roleInfo = role };
			room.places.Add(taken);
			room.owners[taken] = member;
		}

		/// <summary>
		/// A room on a society dungeon that the role's level reaches; its maker leads it.
		/// </summary>
		void CreateAdRoom(C2S_SocietyCreateAdRoom request)
		{
			S2C_SocietyCreateAdRoom reply = new S2C_SocietyCreateAdRoom { dungeonID = request.dungeonID };
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				Dictionary<string, string> dungeon = Table.Find("level/level_society", "id", request.dungeonID);
				if (society == null)
					reply.result = ESocietyCreateAdRoom.ESCR_NotSocietyMember;
				else if (dungeon == null)
					reply.result = ESocietyCreateAdRoom.ESCR_DungeonInvalid;
				else if (AdRoomOf(account) != null)
					reply.result = ESocietyCreateAdRoom.ESCR_AlreadyInRoom;
				else if (!AdventureTimesLeft(account))
					reply.result = ESocietyCreateAdRoom.ESCR_AdTimesLimit;
				else if (Player.level < Table.Int(dungeon, "levelLimit"))
					reply.result = ESocietyCreateAdRoom.ESCR_RoleLevelLimit;
				else
				{
					AdventureRoom room = new AdventureRoom { idx = ++lastAdventureRoom, dungeonId = request.dungeonID, society = society, header = account };
					TakePlace(room, account);
					adventureRooms.Add(room);
					reply.result = ESocietyCreateAdRoom.ESCR_Ok;
					reply.roomID = room.idx;
					SendAdRoom(room);
					UpdateAdHall(society);
					Notice(4, room.idx, room.dungeonId, 0, MsgFromType.MSG_Null, society.info.Guid);
				}
			}
			Send(reply);
		}

		/// <summary>
		/// A member of the room's society enters it while a place is free, or comes back to its own.
		/// </summary>
		void EnterAdRoom(C2S_SocietyEnterAdRoom request)
		{
			S2C_SocietyEnterAdRoom reply = new S2C_SocietyEnterAdRoom { roomID = request.roomID };
			lock (societies)
			{
				AdventureRoom room = adventureRooms.Find(each => each.idx == request.roomID);
				if (room == null)
					reply.result = ESocietyEnterAdRoom.ESER_IdInvalid;
				else if (room.society != SocietyOf(account))
					reply.result = ESocietyEnterAdRoom.ESER_NotSocietyMember;
				else if (AdRoomOf(account) != null && AdRoomOf(account) != room)
					reply.result = ESocietyEnterAdRoom.ESER_AlreadyInAdRoom;
				else if (AdRoomOf(account) != room && room.places.Count >= AdventurePlaces)
					reply.result = ESocietyEnterAdRoom.ESER_MemberLimit;
				else if (!AdventureTimesLeft(account))
					reply.result = ESocietyEnterAdRoom.ESER_AdTimesLimit;
				else
				{
					// a member back in its own room (after logging out) keeps its places
					if (AdRoomOf(account) != room)
						TakePlace(room, account);
					reply.result = ESocietyEnterAdRoom.ESER_Ok;
					SendAdRoom(room);
					UpdateAdHall(room.society);
				}
			}
			Send(reply);
		}

		/// <summary>
		/// Picks one of the role's roles (0 the main role, else a partner's index) into the member's empty place or a free
		/// one, two at most; a picked role picked again leaves the room's places (the member keeps one, empty).
		/// </summary>
		ESocAdSelectRoleResult SelectAdRole(int roleIdx)
		{
			lock (societies)
			{
				AdventureRoom room = AdRoomOf(account);
				rpc.RoleInfo role = roleIdx == 0 ? Player.Info() : Player.partners.Find(each => each.Index == roleIdx);
				if (room == null || role == null)
					return ESocAdSelectRoleResult.SASelectRole_Fail;
				List<AdRoomMember> mine = room.places.FindAll(place => room.owners[place] == account);
				AdRoomMember picked = mine.Find(place => place.roleInfo != null && place.roleInfo.roleIdx == roleIdx);
				AdRoomMember empty = mine.Find(place => place.roleInfo == null);
				AdMemberInfo info = new AdMemberInfo { roleIdx = roleIdx, roleID = role.RoleId, roleName = role.Name, roleJob = role.RoleJob, level = role.Level, quality = role.PetQuality, strengthenTime = role.PetStrengthenTime, c_info = new ClothingInfo() };
				if (picked != null && mine.Count > 1)
				{
					room.places.Remove(picked);
					room.owners.Remove(picked);
				}
				else if (picked != null)
					picked.roleInfo = null;
				else if (empty != null)
					empty.roleInfo = info;
				else if (mine.Count < AdventureRoles && room.places.Count < AdventurePlaces)
					TakePlace(room, account, info);
				else
					return ESocAdSelectRoleResult.SASelectRole_Fail;
				SendAdRoom(room);
				UpdateAdHall(room.society);
				return ESocAdSelectRoleResult.SASelectRole_Ok;
			}
		}

		/// <summary>
		/// The leader expels a member (by its account's index) from the room.
		/// </summary>
		void KickAdRoomMember(C2S_KickSocAdRoomMember request)
		{
			S2C_KickSocAdRoomMember reply = new S2C_KickSocAdRoomMember { playerIdx = request.playerIdx };
			lock (societies)
			{
				AdventureRoom room = AdRoomOf(account);
				ServerAccount member = room != null ? new List<ServerAccount>(room.owners.Values).Find(each => each.index == request.playerIdx) : null;
				if (room == null)
					reply.result = EKickSocAdRoomMember.KAM_NotInAdRoom;
				else if (room.header != account)
					reply.result = EKickSocAdRoomMember.KAM_NotHeader;
				else if (member == null || member == account)
					reply.result = EKickSocAdRoomMember.KAM_MemberInvalid;
				else
				{
					reply.result = EKickSocAdRoomMember.KAM_Ok;
					LeaveAdRoom(member);
					GameSession session = SessionOf(member);
					if (session != null)
						session.Send(new S2C_ByKickSocAdRoom());
				}
			}
			Send(reply);
		}

		/// <summary>
		/// The member's places leave the room; a leader that leaves hands the room to the next member, an empty room goes.
		/// </summary>
		static void LeaveAdRoom(ServerAccount member)
		{
			lock (societies)
			{
				AdventureRoom room = AdRoomOf(member);
				if (room == null)
					return;
				foreach (AdRoomMember place in room.places.FindAll(each => room.owners[each] == member))
				{
					room.places.Remove(place);
					room.owners.Remove(place);
				}
				if (room.places.Count == 0)
					adventureRooms.Remove(room);
				else
				{
					room.header = room.header == member ? room.owners[room.places[0]] : room.header;
					SendAdRoom(room);
				}
				UpdateAdHall(room.society);
			}
		}

		/// <summary>
		/// The room's roles as fighters for the viewer's fight, on the positions in the places' order.
		/// </summary>
		static List<Fighter> AdventureTeam(AdventureRoom room, ServerAccount viewer)
		{
			List<Fighter> team = new List<Fighter>();
			foreach (AdRoomMember place in room.places)
			{
				ServerRole role = room.owners[place].Role;
				rpc.RoleInfo info;
				lock (role)
					info = place.roleInfo.roleIdx == 0 ? role.Info() : ProtoBuf.Serializer.DeepClone(role.partners.Find(each => each.Index == place.roleInfo.roleIdx));
				if (room.owners[place] != viewer)
				{
					info.Index = ForeignRole + place.memberNo;
					// createRoles makes the own side's role of RoleId 0 the player's actor: another member's main role goes by its job
					info.RoleId = info.RoleId == 0 ? (int)info.RoleJob : info.RoleId;
				}
				info.InformationIdx = team.Count;
				team.Add(Fighter(info, StatRow(info), info.RoleType == ERoleType.ERT_MainRole ? "" : "m"));
			}
			return team;
		}

		/// <summary>
		/// The leader begins the room's dungeon once each place holds a role: the room leaves the hall, each member's
		/// adventure times go up by one, and each member in the game enters the dungeon with the room's roles.
		/// </summary>
		void BeginAdventure(int dungeonId)
		{
			Dictionary<string, string> row = Table.Find("level/level_society", "id", dungeonId);
			List<ServerAccount> members;
			AdventureRoom room;
			lock (societies)
			{
				room = AdRoomOf(account);
				if (room == null || room.header != account || room.dungeonId != dungeonId || room.places.Exists(place => place.roleInfo == null))
				{
					StartDungeon(dungeonId, EEnterDungeonResult.EEDR_Team_Not_Ready, null, 0);
					return;
				}
				adventureRooms.Remove(room);
				UpdateAdHall(room.society);
				members = new List<ServerAccount>(new HashSet<ServerAccount>(room.owners.Values));
			}
			foreach (ServerAccount member in members)
			{
				GameSession session = SessionOf(member);
				lock (societies)
				{
					AdventureTimes(member);
					member.adventureTimes++;
				}
				if (session == null)
					continue;
				session.Send(new S2C_SocAdTimes { typeTimes = AdventureTimes(member) });
				session.StartDungeon(dungeonId, EEnterDungeonResult.EEDR_Ok, Waves(row), 0, AdventureTeam(room, member));
			}
		}

		/// <summary>
		/// The adventure's result: the waves won, each paying AdventureGold and one of the dungeon's showProps in turn.
		/// </summary>
		s2c_player_dungeon_rewards_info AdventureRewards(int dungeonId, bool won)
		{
			string[] drops = Table.Find("level/level_society", "id", dungeonId)["showProps"].Split(',');
			s2c_player_dungeon_rewards_info info = new s2c_player_dungeon_rewards_info { isWin = won, playerWinTimes = won ? Player.waves.Count : Player.wave };
			for (int i = 0; i < info.playerWinTimes; i++)
			{
				int item = int.Parse(drops[i % drops.Length]);
				AddMoney(CurrencyType.CT_Gold, AdventureGold);
				GiveItem(item, 1);
				info.progressRewards.Add(new RewardObject { RewardType = ERewardType.ERewardType_Money, Id = (int)CurrencyType.CT_Gold, Num = AdventureGold });
				info.player_rewards.Add(new RewardObject { RewardType = ERewardType.ERewardType_Item, Id = item, Num = 1 });
			}
			return info;
		}
	}
}
