// Stand-in for the game's server: the society adventure's hall and rooms. A member opens a room on a society dungeon
// (Config/level/level_society), members of the same society enter it, each picks up to two of its roles into the room's
// four places; the room's leader may expel a member. Members in the hall see the rooms change.
using System.Collections.Generic;
using rpc;

namespace GameServer
{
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
		const int AdventurePlaces = 4, AdventureRoles = 2;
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
		/// The free adventures of global_conf (the times are counted by the adventure's battle, left out).
		/// </summary>
		static SocAdTypeTimes AdventureTimes()
		{
			return new SocAdTypeTimes { adType = ESocAdType.SAT_Free, maxTimes = (int)GlobalConf("FreeSocietyAdventureTimes") };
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
		/// The room's leader and places to each of its members.
		/// </summary>
		static void SendAdRoom(AdventureRoom room)
		{
			S2C_SocAdRoomMembers members = new S2C_SocAdRoomMembers { roomIdx = room.idx, headerPlayerName = room.header.Role.name };
			members.members.AddRange(room.places);
			foreach (ServerAccount member in new HashSet<ServerAccount>(room.owners.Values))
			{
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
			S2C_EnterSocietyAdHall reply = new S2C_EnterSocietyAdHall { typeTimes = AdventureTimes() };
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
	}
}
