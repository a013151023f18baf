// Stand-in for the game's server: society partners. A member publishes partners into its publish rooms for the other
// members to hire into their receive rooms (the leveling rooms), takes them back (the room then cools down, a cooling room
// reset for gems), and the society's list shows every member's published partners.
using System.Collections.Generic;
using System.Linq;
using rpc;

namespace GameServer
{
	public partial class ServerAccount
	{
		/// <summary>
		/// The rooms a partner is published into (PartnerGuid 0: free, or cooling until CoolTime) and those it hires into.
		/// </summary>
		public List<Society_PartnerPublish> publishRooms = new List<Society_PartnerPublish>();
		public List<Society_PartnerReceive> receiveRooms = new List<Society_PartnerReceive>();
		/// <summary>
		/// When this account called each society partner in (by its guid) to assist in a dungeon.
		/// </summary>
		public Dictionary<long, int> partnerAssistedAt = new Dictionary<long, int>();
		/// <summary>
		/// The roles the hired partners are among this account's roles, by their receive room's guid.
		/// </summary>
		public Dictionary<long, rpc.RoleInfo> hiredRoles = new Dictionary<long, rpc.RoleInfo>();
	}

	public partial class GameSession
	{
		/// <summary>
		/// The stand-in's rules (no table holds them): rooms of each kind, a room's cooling after a take-back, a hire's
		/// length and battles.
		/// </summary>
		const int PartnerRooms = 2, RoomCooling = 3600, HireTime = 86400, HireBattles = 5;
		static long lastRoom;

		void SocietyPartners()
		{
			On<C2S_SocietyGetSocietyPartner>(request => Send(SocietyPartnerList()));
			On<C2S_SocietyGetPartnerSysInfo>(PartnerSysInfo);
			On<C2S_SocietyPublishPartner>(request =>
			{
				long old;
				int result = PublishPartner(request.mPartnerGuid, false, out old);
				Send(new S2C_SocietyPublishPartner { mRst = result, mPartnerGuid = request.mPartnerGuid, mOldPartnerGuid = old });
			});
			On<C2S_SocietyPublishPartnerBackOld>(request =>
			{
				long old;
				int result = PublishPartner(request.mPartnerGuid, true, out old);
				Send(new S2C_SocietyPublishPartnerBackOld { mRst = result, mPartnerGuid = request.mPartnerGuid, mOldPartnerGuid = old });
			});
			On<C2S_SocietyPowerBackPartner>(request => Send(new S2C_SocietyPowerBackPartner { mRst = BackPartner(request.mPartnerGuid) }));
			On<C2S_SocietyReceivePartner>(request => Send(new S2C_SocietyReceivePartner { mRst = ReceivePartner(request.mPartnerGuid) }));
			On<C2S_SocietyResetRoomNeedGem>(request =>
			{
				bool cooling = CoolingRoom(request.mGuid);
				Send(new S2C_SocietyResetRoomNeedGem { mRst = (int)(cooling ? EmSocietyResult.Em_Society_Success : EmSocietyResult.Em_Society_RoomError), mGuid = request.mGuid, mMoney = (int)GlobalConf("SocietyResetRoomNeedMoney") });
			});
			On<C2S_SocietyResetRoom>(ResetRoom);
		}

		/// <summary>
		/// The account's rooms, made free at first use.
		/// </summary>
		static List<Society_PartnerPublish> PublishRooms(ServerAccount of)
		{
			while (of.publishRooms.Count < PartnerRooms)
				of.publishRooms.Add(new Society_PartnerPublish { mGuid = ++lastRoom });
			return of.publishRooms;
		}

		static List<Society_PartnerReceive> ReceiveRooms(ServerAccount of)
		{
			while (of.receiveRooms.Count < PartnerRooms)
				of.receiveRooms.Add(new Society_PartnerReceive { mGuid = ++lastRoom });
			return of.receiveRooms;
		}

		/// <summary>
		/// A published partner as the society's list shows it to the reader.
		/// </summary>
		static Society_Partner SocietyPartner(ServerAccount owner, Society_PartnerPublish room, ServerAccount reader)
		{
			rpc.RoleInfo partner = owner.Role.partners.Find(each => each.GUID == room.PartnerGuid);
			Society_Partner info = new Society_Partner();
			info.PartnerGuid = room.PartnerGuid;
			info.PartnerName = room.PartnerName;
			info.PartnerJob = room.PartnerJob;
			info.PublishTime = room.PublishTime;
			info.PublishName = owner.Role.name;
			info.RoleID = room.RoleID;
			info.Quality = room.Quality;
			info.Level = room.Level;
			info.StrengthenTime = room.StrengthenTime;
			info.bSelf = owner == reader;
			info.index = partner != null ? partner.Index : 0;
			info.FightPower = partner != null && partner.attrs != null ? (int)(partner.attrs.attr_base.Find(a => a.type == AttrType.AT_FightCapacity).value + partner.attrs.attr_extra.Find(a => a.type == AttrType.AT_FightCapacity).value) : 0;
			// its one use (called in by the reader) counts until SocietyWarlordCollDown minutes from its time
			int at;
			info.nTime = reader != null && reader.partnerAssistedAt.TryGetValue(room.PartnerGuid, out at) ? at : 0;
			info.ReceiveTimes = info.nTime + GlobalConf("SocietyWarlordCollDown") * 60 > Now() ? 1 : 0;
			info.ReceiveTimesMax = 1;
			return info;
		}

		/// <summary>
		/// Every member's published partners, the reader's own marked bSelf.
		/// </summary>
		S2C_SocietyGetSocietyPartner SocietyPartnerList()
		{
			S2C_SocietyGetSocietyPartner reply = new S2C_SocietyGetSocietyPartner();
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				foreach (ServerAccount member in society != null ? society.members : new List<ServerAccount>())
				{
					foreach (Society_PartnerPublish room in PublishRooms(member).FindAll(each => each.PartnerGuid != 0))
					{
						reply.data.Add(SocietyPartner(member, room, account));
					}
				}
			}
			reply.number = reply.data.Count;
			return reply;
		}

		/// <summary>
		/// A partner that another member of the society publishes, chosen on goBattlePanel, stands by for the dungeon to
		/// enter (ServerRole.aid, called in as a friend's role is); refused without a society or for a partner no other
		/// member publishes, as SocietyPartnerCall.OnAssistFight shows.
		/// </summary>
		void SocietyPartnerAssist(long partnerGuid, S2C_AssistFight reply)
		{
			rpc.RoleInfo info = null;
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				ServerAccount owner = society == null ? null : society.members.Find(member => member != account && PublishRooms(member).Exists(room => room.PartnerGuid == partnerGuid));
				if (owner != null)
					lock (owner.Role) info = ProtoBuf.Serializer.DeepClone(owner.Role.partners.Find(each => each.GUID == partnerGuid));
				reply.rst = (int)(society == null ? EAssistFightRst.EAFR_sUnSociety : info == null ? EAssistFightRst.EAFR_sUnPartner : EAssistFightRst.EAFR_Success);
			}
			if (info == null)
				return;
			info.Index = AidIndex;
			account.partnerAssistedAt[partnerGuid] = Now();
			reply.societyPartnerRst = new SocietyPartnerAssistFightRst { PartnerGuid = partnerGuid, roleinfo = info };
			lock (Player) Player.aid = Fighter(ProtoBuf.Serializer.DeepClone(info), StatRow(info), "m");
		}

		/// <summary>
		/// mType's bits: 1 the publish rooms, 2 the receive rooms, 4 the society's partners. A room in use or cooling is
		/// listed; the others count as empty.
		/// </summary>
		void PartnerSysInfo(C2S_SocietyGetPartnerSysInfo request)
		{
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				(society != null ? society.members : new List<ServerAccount> { account }).ForEach(ReturnHires);
			}
			int now = Now();
			if ((request.mType & 1) != 0)
			{
				S2C_SocietyGetPublishPartner reply = new S2C_SocietyGetPublishPartner { posMax = PartnerRooms };
				lock (societies)
					reply.data.AddRange(PublishRooms(account).FindAll(each => each.PartnerGuid != 0 || each.CoolTime > now));
				reply.emptyPos = PartnerRooms - reply.data.Count;
				Send(reply);
			}
			if ((request.mType & 2) != 0)
			{
				S2C_SocietyGetReceivePartner reply = new S2C_SocietyGetReceivePartner { posMax = PartnerRooms };
				lock (societies)
					reply.data.AddRange(ReceiveRooms(account).FindAll(each => each.PartnerGuid != 0 || each.CoolTime > now));
				reply.emptyPos = PartnerRooms - reply.data.Count;
				Send(reply);
			}
			if ((request.mType & 4) != 0)
			{
				Send(SocietyPartnerList());
			}
		}

		/// <summary>
		/// Tells the partner's owner (PartnerSocietyChange, the role's mark) that the partner is published or back.
		/// </summary>
		void PartnerSociety(rpc.RoleInfo partner, long society)
		{
			partner.SocietyGuid = society;
			Send(new S2C_SocietyNoticePartnerSocietyChange { PartnerGuid = partner.GUID, SocietyGuid = society });
		}

		/// <summary>
		/// Publishes one of the role's partners into a free room; with all rooms taken, refused (PartnerPublishIsMax), or
		/// with backOld the longest published one is taken back for it.
		/// </summary>
		int PublishPartner(long guid, bool backOld, out long old)
		{
			old = 0;
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				rpc.RoleInfo partner = Player.partners.Find(each => each.GUID == guid);
				List<Society_PartnerPublish> rooms = PublishRooms(account);
				if (society == null)
					return (int)EmSocietyResult.Em_Society_NoSociety;
				if (partner == null)
					return (int)EmSocietyResult.Em_Society_PartnerError;
				if (rooms.Exists(each => each.PartnerGuid == guid))
					return (int)EmSocietyResult.Em_Society_PartnerIsPublish;
				Society_PartnerPublish room = rooms.Find(each => each.PartnerGuid == 0 && each.CoolTime <= Now());
				if (room == null && backOld && rooms.Exists(each => each.PartnerGuid != 0))
				{
					room = rooms.Where(each => each.PartnerGuid != 0).OrderBy(each => each.PublishTime).First();
					old = room.PartnerGuid;
					BackPartner(old);
					room.CoolTime = 0;
				}
				if (room == null)
					return (int)EmSocietyResult.Em_Society_PartnerPublishIsMax;
				room.PartnerGuid = guid;
				room.PartnerName = partner.Name;
				room.PartnerJob = (int)partner.RoleJob;
				room.RoleID = partner.RoleId;
				room.Quality = partner.PetQuality;
				room.Level = partner.Level;
				room.StrengthenTime = partner.PetStrengthenTime;
				room.PublishTime = Now();
				room.BattleMax = HireBattles;
				PartnerSociety(partner, society.info.Guid);
				S2C_SocietyNoticeAddPartner notice = new S2C_SocietyNoticeAddPartner { PublishGuid = account.guid };
				notice.data.Add(SocietyPartner(account, room, null));
				ToMembers(society, notice);
				return (int)EmSocietyResult.Em_Society_Success;
			}
		}

		/// <summary>
		/// Takes a published partner back: its room cools down, a member that hired it loses it, every member's list drops it.
		/// </summary>
		int BackPartner(long guid)
		{
			lock (societies)
			{
				Society_PartnerPublish room = PublishRooms(account).Find(each => each.PartnerGuid == guid);
				rpc.RoleInfo partner = Player.partners.Find(each => each.GUID == guid);
				if (room == null || partner == null)
					return (int)EmSocietyResult.Em_Society_PartnerError;
				ServerAccount hirer = room.ReceiveGuid != 0 ? ServerAccount.Find(each => each.guid == room.ReceiveGuid) : null;
				if (hirer != null)
				{
					ReceiveRooms(hirer).FindAll(each => each.PartnerGuid == guid).ForEach(each => GiveBack(hirer, each));
					GameSession session = SessionOf(hirer);
					if (session != null)
						session.Send(new S2C_SocietyNoticeCallBackPartner { PartnerGuid = guid });
				}
				room.PartnerGuid = 0;
				room.ReceiveGuid = 0;
				room.ReceiveName = string.Empty;
				room.CoolTime = Now() + RoomCooling;
				PartnerSociety(partner, 0);
				ServerSociety society = SocietyOf(account);
				if (society != null)
				{
					S2C_SocietyNoticeDelPartner notice = new S2C_SocietyNoticeDelPartner();
					notice.llGuid.Add(guid);
					ToMembers(society, notice);
				}
				return (int)EmSocietyResult.Em_Society_Success;
			}
		}

		/// <summary>
		/// Hires another member's published partner, not hired yet, into a free receive room, for HireBattles battles or HireTime:
		/// the partner joins the role's roles (S2C_PlayerGetPet), owned by its member, numbered as the role's own.
		/// </summary>
		int ReceivePartner(long guid)
		{
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				if (society == null)
					return (int)EmSocietyResult.Em_Society_NoSociety;
				ServerAccount owner = society.members.Find(each => PublishRooms(each).Exists(room => room.PartnerGuid == guid));
				if (owner == null)
					return (int)EmSocietyResult.Em_Society_PartnerError;
				if (owner == account)
					return (int)EmSocietyResult.Em_Society_PartnerIsSelf;
				Society_PartnerPublish published = PublishRooms(owner).Find(room => room.PartnerGuid == guid);
				if (published.ReceiveGuid != 0)
					return (int)EmSocietyResult.Em_Society_PartnerIsReceive;
				Society_PartnerReceive hired = ReceiveRooms(account).Find(room => room.PartnerGuid == 0 && room.CoolTime <= Now());
				if (hired == null)
					return (int)EmSocietyResult.Em_Society_UnRoom;
				hired.PartnerGuid = guid;
				hired.PartnerName = published.PartnerName;
				hired.PartnerJob = published.PartnerJob;
				hired.RoleID = published.RoleID;
				hired.Quality = published.Quality;
				hired.Level = published.Level;
				hired.StrengthenTime = published.StrengthenTime;
				hired.PublishGuid = owner.guid;
				hired.PublishName = owner.Role.name;
				hired.PublishTime = Now();
				hired.BackTime = published.BackTime = Now() + HireTime;
				hired.BattleCur = published.BattleCur = 0;
				hired.BattleMax = HireBattles;
				published.ReceiveGuid = account.guid;
				published.ReceiveName = Player.name;
				rpc.RoleInfo role;
				lock (owner.Role) role = ProtoBuf.Serializer.DeepClone(owner.Role.partners.Find(each => each.GUID == guid));
				lock (Player)
				{
					role.Index = ++Player.lastId;
					role.GUID = System.Threading.Interlocked.Increment(ref lastPet);
					role.Information = false;
					role.InformationIdx = -1;
					Player.partners.Add(role);
				}
				account.hiredRoles[hired.mGuid] = role;
				S2C_PlayerGetPet gained = new S2C_PlayerGetPet();
				gained.roleinfo.Add(role);
				Send(gained);
				return (int)EmSocietyResult.Em_Society_Success;
			}
		}

		/// <summary>
		/// The owner's publish room of a hired partner, or null.
		/// </summary>
		static Society_PartnerPublish Published(ServerAccount hirer, Society_PartnerReceive room)
		{
			ServerAccount owner = ServerAccount.Find(each => each.guid == room.PublishGuid);
			return owner == null ? null : PublishRooms(owner).Find(each => each.PartnerGuid == room.PartnerGuid && each.ReceiveGuid == hirer.guid);
		}

		/// <summary>
		/// A fight of the role's team: each hired partner in it counts it in both rooms (BattleCur); then those whose battles
		/// or time are used up go back.
		/// </summary>
		void HiredFought(List<Fighter> team)
		{
			lock (societies)
			{
				foreach (Society_PartnerReceive room in ReceiveRooms(account).FindAll(each => each.PartnerGuid != 0 && account.hiredRoles.ContainsKey(each.mGuid)))
				{
					rpc.RoleInfo role = account.hiredRoles[room.mGuid];
					if (!team.Exists(f => f.info.Index == role.Index && f.info.GUID == role.GUID))
						continue;
					Society_PartnerPublish published = Published(account, room);
					room.BattleCur++;
					if (published != null)
						published.BattleCur = room.BattleCur;
				}
			}
			ReturnHires(account);
		}

		/// <summary>
		/// The hirer's hired partners whose battles or time are used up go back to their owners.
		/// </summary>
		static void ReturnHires(ServerAccount hirer)
		{
			lock (societies)
				ReceiveRooms(hirer).FindAll(room => room.PartnerGuid != 0 && (room.BattleCur >= room.BattleMax || room.BackTime <= Now())).ForEach(room => GiveBack(hirer, room));
		}

		/// <summary>
		/// A hired partner goes back: the owner's room may be hired again, the hirer's room is free, and the role leaves the
		/// hirer's formation and roles (S2C_DelAccountPet).
		/// </summary>
		static void GiveBack(ServerAccount hirer, Society_PartnerReceive room)
		{
			Society_PartnerPublish published = Published(hirer, room);
			if (published != null)
			{
				published.ReceiveGuid = 0;
				published.ReceiveName = string.Empty;
				published.BattleCur = 0;
			}
			room.PartnerGuid = 0;
			room.CoolTime = 0;
			rpc.RoleInfo role;
			if (!hirer.hiredRoles.TryGetValue(room.mGuid, out role))
				return;
			hirer.hiredRoles.Remove(room.mGuid);
			GameSession session = SessionOf(hirer);
			if (session != null && role.Information)
				session.Send(session.LeaveFormation(role.Index));
			if (session != null && hirer.Role.reinforcement == role.Index)
				session.ReinforcementOut(new C2S_PetReinforcementOutFormation { roleIdx = role.Index });
			lock (hirer.Role)
			{
				hirer.Role.partners.Remove(role);
				if (hirer.Role.reinforcement == role.Index)
					hirer.Role.reinforcement = -1;
			}
			if (session != null)
			{
				S2C_DelAccountPet gone = new S2C_DelAccountPet();
				gone.petGuid.Add(role.Index);
				session.Send(gone);
			}
		}

		bool CoolingRoom(long guid)
		{
			lock (societies)
			{
				return PublishRooms(account).Exists(room => room.mGuid == guid && room.PartnerGuid == 0 && room.CoolTime > Now());
			}
		}

		/// <summary>
		/// A cooling publish room made free for global_conf's SocietyResetRoomNeedMoney gems.
		/// </summary>
		void ResetRoom(C2S_SocietyResetRoom request)
		{
			EmSocietyResult result = EmSocietyResult.Em_Society_Success;
			if (!CoolingRoom(request.mGuid))
				result = EmSocietyResult.Em_Society_RoomError;
			else if (!AddMoney(CurrencyType.CT_Gem, -(int)GlobalConf("SocietyResetRoomNeedMoney")))
				result = EmSocietyResult.Em_Society_UnEnoughGem;
			else
				lock (societies)
					PublishRooms(account).Find(room => room.mGuid == request.mGuid).CoolTime = 0;
			Send(new S2C_SocietyResetRoom { mRst = (int)result, mGuid = request.mGuid });
		}
	}
}
