// Stand-in for the game's server: the world map's progress, the formation, and the dungeon flow (enter, fight, result, leave, sweep).
using System;
using System.Collections.Generic;
using CydaVik;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// The main line: the chapter and the dungeon to clear next (level_chapter / level tables); true when the last is cleared.
		/// </summary>
		public int chapterId = 111001, dungeonId = 10101;
		public bool mainEnd;
		/// <summary>
		/// The stars of each cleared dungeon, and the chapters whose pass award is taken.
		/// </summary>
		public Dictionary<int, int> stars = new Dictionary<int, int>();
		public List<int> chapterAwards = new List<int>();
		/// <summary>
		/// The main role's formation position (partners keep theirs in their RoleInfo); the reinforcement partner, -1 for none.
		/// </summary>
		public int mainPosition;
		public int reinforcement = -1;

		public WorldMapInfo World()
		{
			WorldMapInfo info = new WorldMapInfo();
			info.chapter_main = new ChapterInfo();
			info.chapter_main.chapter_id = chapterId;
			info.chapter_main.level_id = dungeonId;
			info.mainChapterEnd = mainEnd;
			return info;
		}
	}

	public partial class GameSession
	{
		/// <summary>
		/// Formation positions 0..8; Account.mCurMaxFormationRoleNum roles at most.
		/// </summary>
		const int Positions = 9, FormationRoles = 4;

		void Battle()
		{
			On<C2S_GetChapterPassAward>(ChapterPassAward);
			On<C2S_GetAssistFightList>(request => Send(new S2C_GetAssistFightList()));
			On<C2S_AddRoleFormation>(AddRoleFormation);
			On<C2S_RoleFormationPos>(RoleFormationPos);
			On<C2S_RoleLeaveFormation>(request => Send(LeaveFormation(request.roleIdx)));
			On<C2S_PetReinforcementInFormation>(ReinforcementIn);
			On<C2S_PetReinforcementOutFormation>(ReinforcementOut);
			OnRaw(C2SProtocol.C2S_AddPetToFormation, AddPetToFormation);
			OnRaw(C2SProtocol.C2S_RemovePetFromFormation, RemovePetFromFormation);
		}

		/// <summary>
		/// A chapter's pass award (its resultItems) once every dungeon of it is cleared, and only once.
		/// </summary>
		void ChapterPassAward(C2S_GetChapterPassAward request)
		{
			S2C_GetChapterPassAward reply = new S2C_GetChapterPassAward();
			reply.chapterID = request.chapterID;
			Dictionary<string, string> row = Table.Find("level/level_chapter", "id", request.chapterID);
			lock (Player)
			{
				if (Player.chapterAwards.Contains(request.chapterID))
					reply.result = GetAwardResult.GAR_Geted;
				else if (row == null || Array.Exists(row["dungeons"].Split(','), d => !Player.stars.ContainsKey(int.Parse(d.Split(':')[0]))))
					reply.result = GetAwardResult.GAR_CantGet;
				else
				{
					reply.result = GetAwardResult.GAR_Ok;
					Player.chapterAwards.Add(request.chapterID);
				}
			}
			if (reply.result == GetAwardResult.GAR_Ok)
			{
				foreach (string award in row["resultItems"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					GiveItem(int.Parse(award.Split(',')[0]), int.Parse(award.Split(',')[1]));
				}
			}
			Send(reply);
		}

		// ---- the formation: the main role (index 0) and the partners in it, each on a position

		/// <summary>
		/// The role of an index (0 the main role), in formation or not, with its position; false for an index the role lacks.
		/// </summary>
		bool InFormation(int roleIdx, out bool isIn, out int position)
		{
			rpc.RoleInfo pet = Player.partners.Find(p => p.Index == roleIdx);
			isIn = roleIdx == 0 || (pet != null && pet.Information);
			position = roleIdx == 0 ? Player.mainPosition : pet != null && pet.Information ? pet.InformationIdx : -1;
			return roleIdx == 0 || pet != null;
		}

		/// <summary>
		/// The indexes of the roles in the formation, the main role first.
		/// </summary>
		List<int> Formation()
		{
			List<int> list = new List<int> { 0 };
			list.AddRange(Player.partners.FindAll(p => p.Information).ConvertAll(p => p.Index));
			return list;
		}

		int OnPosition(int position)
		{
			return Formation().Find(idx => { bool isIn; int at; InFormation(idx, out isIn, out at); return at == position; });
		}

		void AddRoleFormation(C2S_AddRoleFormation request)
		{
			S2C_AddRoleFormation reply = new S2C_AddRoleFormation();
			reply.roleIdx = request.roleIdx;
			reply.formationIdx = request.formationIdx;
			lock (Player)
			{
				bool isIn;
				int at;
				rpc.RoleInfo pet = Player.partners.Find(p => p.Index == request.roleIdx);
				if (!InFormation(request.roleIdx, out isIn, out at) || pet == null)
					reply.result = EAddRoleToFormationResult.EATF_RoleIsInvalid;
				else if (isIn || Formation().Count >= FormationRoles)
					reply.result = EAddRoleToFormationResult.EATF_RoleLimit;
				else if (Player.partners.Exists(p => p.Information && p.RoleId == pet.RoleId))
					reply.result = EAddRoleToFormationResult.EATF_SameRoleID;
				else if (request.formationIdx < 0 || request.formationIdx >= Positions || Formation().Exists(idx => idx == OnPosition(request.formationIdx) && (idx != 0 || Player.mainPosition == request.formationIdx)))
					reply.result = EAddRoleToFormationResult.EATF_PositionError;
				else
				{
					reply.result = EAddRoleToFormationResult.EATF_Ok;
					pet.Information = true;
					pet.InformationIdx = request.formationIdx;
					if (Player.reinforcement == pet.Index)
						Player.reinforcement = -1;
				}
			}
			Send(reply);
		}

		/// <summary>
		/// Moves a role in the formation; a role already on the new position takes the old one. The reply lists both.
		/// </summary>
		void RoleFormationPos(C2S_RoleFormationPos request)
		{
			S2C_RoleFormationPos reply = new S2C_RoleFormationPos();
			lock (Player)
			{
				bool isIn;
				int from;
				if (!InFormation(request.roleIdx, out isIn, out from) || !isIn || request.formationIdx < 0 || request.formationIdx >= Positions)
				{
					reply.result = EAddRoleToFormationResult.EATF_PositionError;
				}
				else
				{
					reply.result = EAddRoleToFormationResult.EATF_Ok;
					bool taken = Formation().Exists(idx => { bool i; int at; InFormation(idx, out i, out at); return at == request.formationIdx; });
					int other = OnPosition(request.formationIdx);
					if (taken && other != request.roleIdx)
					{
						SetPosition(other, from);
						reply.roles.Add(new RoleAndPosition { roleIdx = other, position = from });
					}
					SetPosition(request.roleIdx, request.formationIdx);
					reply.roles.Add(new RoleAndPosition { roleIdx = request.roleIdx, position = request.formationIdx });
				}
			}
			Send(reply);
		}

		void SetPosition(int roleIdx, int position)
		{
			if (roleIdx == 0)
				Player.mainPosition = position;
			else
				Player.partners.Find(p => p.Index == roleIdx).InformationIdx = position;
		}

		S2C_RoleLeaveFormation LeaveFormation(int roleIdx)
		{
			S2C_RoleLeaveFormation reply = new S2C_RoleLeaveFormation();
			reply.roleIdx = roleIdx;
			lock (Player)
			{
				bool isIn;
				int at;
				if (roleIdx == 0)
					reply.result = ERemoveRoleFromFormationResult.ERFF_NotOutMainRole;
				else if (!InFormation(roleIdx, out isIn, out at) || !isIn)
					reply.result = ERemoveRoleFromFormationResult.ERFF_RoleIsInvalid;
				else
				{
					reply.result = ERemoveRoleFromFormationResult.ERFF_Ok;
					rpc.RoleInfo pet = Player.partners.Find(p => p.Index == roleIdx);
					pet.Information = false;
					pet.InformationIdx = -1;
				}
			}
			return reply;
		}

		/// <summary>
		/// The reinforcement: one partner out of the formation that stands by.
		/// </summary>
		void ReinforcementIn(C2S_PetReinforcementInFormation request)
		{
			S2C_PetReinforcementInFormation reply = new S2C_PetReinforcementInFormation();
			reply.roleIdx = request.roleIdx;
			lock (Player)
			{
				rpc.RoleInfo pet = Player.partners.Find(p => p.Index == request.roleIdx);
				reply.result = pet == null ? EAddRoleToFormationResult.EATF_RoleIsInvalid : pet.Information ? EAddRoleToFormationResult.EATF_RoleLimit : EAddRoleToFormationResult.EATF_Ok;
				if (pet != null && !pet.Information)
					Player.reinforcement = pet.Index;
			}
			Send(reply);
		}

		void ReinforcementOut(C2S_PetReinforcementOutFormation request)
		{
			S2C_PetReinforcementOutFormation reply = new S2C_PetReinforcementOutFormation();
			reply.roleIdx = request.roleIdx;
			lock (Player)
			{
				reply.result = Player.reinforcement == request.roleIdx ? ERemoveRoleFromFormationResult.ERFF_Ok : ERemoveRoleFromFormationResult.ERFF_RoleIsInvalid;
				if (reply.result == ERemoveRoleFromFormationResult.ERFF_Ok)
					Player.reinforcement = -1;
			}
			Send(reply);
		}

		/// <summary>
		/// PetCall.AddPetToFormation writes the partner coming in and the one going out (-1 for none); OnAddPetToFormation reads
		/// the add result, the removal result, then both indexes. The partner coming in takes the first free position.
		/// </summary>
		void AddPetToFormation(ByteArray body)
		{
			int inIdx = body.ReadInt(), outIdx = body.ReadInt();
			ERemovePetFromFormationResult removed = ERemovePetFromFormationResult.ERFF_Unknown;
			if (outIdx != -1)
				removed = LeaveFormation(outIdx).result == ERemoveRoleFromFormationResult.ERFF_Ok ? ERemovePetFromFormationResult.ERFF_Ok : ERemovePetFromFormationResult.ERFF_RoleIsInvalid;
			int free = 0;
			lock (Player)
			{
				while (free < Positions && Formation().Exists(idx => { bool i; int at; InFormation(idx, out i, out at); return at == free; }))
					free++;
			}
			EAddPetToFormationResult added = EAddPetToFormationResult.EATF_Ok;
			lock (Player)
			{
				rpc.RoleInfo pet = Player.partners.Find(p => p.Index == inIdx);
				if (pet == null)
					added = EAddPetToFormationResult.EATF_RoleIsInvalid;
				else if (pet.Information || Formation().Count >= FormationRoles || free >= Positions)
					added = EAddPetToFormationResult.EATF_RoleLimit;
				else
				{
					pet.Information = true;
					pet.InformationIdx = free;
				}
			}
			ByteArray reply = new ByteArray();
			reply.WriteByte((byte)added);
			reply.WriteByte((byte)removed);
			reply.WriteInt(inIdx);
			reply.WriteInt(outIdx);
			SendRaw(S2CProtocol.S2C_AddPetToFormation, reply);
		}

		/// <summary>
		/// OnRemovePetFromFormation reads the result, then the partner's index.
		/// </summary>
		void RemovePetFromFormation(ByteArray body)
		{
			int roleIdx = body.ReadInt();
			ByteArray reply = new ByteArray();
			reply.WriteByte((byte)(LeaveFormation(roleIdx).result == ERemoveRoleFromFormationResult.ERFF_Ok ? ERemovePetFromFormationResult.ERFF_Ok : ERemovePetFromFormationResult.ERFF_RoleIsInvalid));
			reply.WriteInt(roleIdx);
			SendRaw(S2CProtocol.S2C_RemovePetFromFormation, reply);
		}
	}
}
