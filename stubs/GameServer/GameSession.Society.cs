// Stand-in for the game's server: societies (find, create, join, members and their rights, board, messages), kept in
// memory while it runs. A change tells each member's open session what the client's notice handlers read.
using System;
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class ServerAccount
	{
		public long societyGuid;
		public int societyCreateNum;
	}

	/// <summary>
	/// One society: its base info, its members (an account each, by the account's guid) and the accounts that applied.
	/// </summary>
	public partial class ServerSociety
	{
		public Society_BaseInfo info = new Society_BaseInfo();
		public List<ServerAccount> members = new List<ServerAccount>();
		public Dictionary<long, Society_Member> memberInfo = new Dictionary<long, Society_Member>();
		public List<ServerAccount> requests = new List<ServerAccount>();
		public Dictionary<long, int> requestTime = new Dictionary<long, int>();
	}

	public partial class GameSession
	{
		/// <summary>
		/// The stand-in's limits (no table holds them): members of a society, elders beside the chairman, societies listed.
		/// </summary>
		const int SocietyMemberMax = 20, SocietyElderMax = 2, SocietyListed = 10;
		static readonly List<ServerSociety> societies = new List<ServerSociety>();
		static long lastSociety;

		void Society()
		{
			On<C2S_SocietyGetList>(request => SendSocietyList(new S2C_SocietyGetList(), each => true));
			On<C2S_SocietySearch>(request => SendSocietyList(new S2C_SocietySearch(), each => !string.IsNullOrEmpty(request.mName) && each.info.Name.Contains(request.mName)));
			On<C2S_SocietyCreate>(SocietyCreate);
			On<C2S_SocietyRequestByGuid>(request => SocietyRequest(request.mGuid));
			On<C2S_SocietyGetInfo>(SocietyGetInfo);
			On<C2S_SocietyBoardUpdate>(SocietyBoardUpdate);
			On<C2S_SocietyAddMemberMsg>(SocietyAddMemberMsg);
			On<C2S_SocietyAddMember>(SocietyAddMember);
			On<C2S_SocietyDeleRequest>(SocietyDeleRequest);
			On<C2S_SocietyExist>(request => Send(new S2C_SocietyExist { mRst = SocietyLeave(account, false) }));
			On<C2S_SocietyRelease>(SocietyRelease);
			On<C2S_SocietyDelMem>(SocietyDelMem);
			On<C2S_SocietyAddElder>(request => Send(new S2C_SocietyAddElder { mRst = SocietyProfession(request.Guid, 2), mparam1 = SocietyElderMax }));
			On<C2S_SocietyDelElder>(request => Send(new S2C_SocietyDelElder { mRst = SocietyProfession(request.Guid, 0) }));
			On<C2S_SocietyTransfer>(SocietyTransfer);
			SocietyPartners();
			SocietyWar();
			SocietyAdventure();
		}

		/// <summary>
		/// The society of an account, or null.
		/// </summary>
		static ServerSociety SocietyOf(ServerAccount of)
		{
			lock (societies)
			{
				return of == null || of.societyGuid == 0 ? null : societies.Find(each => each.info.Guid == of.societyGuid);
			}
		}

		/// <summary>
		/// The society's base info as the client reads it: the chairman's name and the count of members now.
		/// </summary>
		static Society_BaseInfo BaseInfo(ServerSociety society, ServerAccount reader)
		{
			Society_BaseInfo info = society.info;
			ServerAccount chairman = society.members.Find(each => each.guid == info.ChairManGuid);
			info.ChairManName = chairman != null ? chairman.Role.name : string.Empty;
			info.CurNum = society.members.Count;
			info.MaxNum = SocietyMemberMax;
			info.IsRequest = reader != null && society.requests.Contains(reader);
			return ProtoBuf.Serializer.DeepClone(info);
		}

		/// <summary>
		/// A member as SocietyMember and the member panel read it: the role's name, job and level now, online when its session is open.
		/// </summary>
		static Society_Member MemberInfo(ServerSociety society, ServerAccount member)
		{
			Society_Member info = society.memberInfo[member.guid];
			ServerRole role = member.Role;
			info.MemGuid = member.guid;
			info.MemAccount = member.name;
			info.MemName = role.name;
			info.Job = (int)role.job;
			info.mLevel = role.level;
			info.IsOnline = SessionOf(member) != null;
			info.LogOutTime = member.loginTime;
			info.c_Info = new ClothingInfo();
			info.VipLevel = role.Vip().VipLevel;
			return info;
		}

		static Society_Request RequestInfo(ServerSociety society, ServerAccount applicant)
		{
			ServerRole role = applicant.Role;
			Society_Request info = new Society_Request();
			info.mGuid = applicant.guid;
			info.mAccount = applicant.name;
			info.mJob = (int)role.job;
			info.mName = role.name;
			info.mLevel = role.level;
			info.mTime = society.requestTime[applicant.guid];
			info.IsOnline = SessionOf(applicant) != null;
			info.LogOutTime = applicant.loginTime;
			info.c_Info = new ClothingInfo();
			return info;
		}

		static int Profession(ServerSociety society, ServerAccount member)
		{
			return society.memberInfo.ContainsKey(member.guid) ? society.memberInfo[member.guid].Profession : -1;
		}

		/// <summary>
		/// Sends a message to the open session of each member (and of the others named).
		/// </summary>
		static void ToMembers(ServerSociety society, object message, params ServerAccount[] others)
		{
			List<ServerAccount> to = new List<ServerAccount>(society.members);
			to.AddRange(others);
			foreach (ServerAccount each in to)
			{
				GameSession session = SessionOf(each);
				if (session != null)
				{
					session.Send(message);
				}
			}
		}

		static void SetSocietyGuid(ServerAccount of, long guid)
		{
			of.societyGuid = guid;
			GameSession session = SessionOf(of);
			if (session != null)
			{
				session.Send(new S2C_SocietySetGuid { mGuid = guid });
			}
		}

		/// <summary>
		/// The list (the fullest first on the client) or a search's finds, each marked when this account applied to it.
		/// </summary>
		void SendSocietyList(object reply, Predicate<ServerSociety> match)
		{
			List<Society_BaseInfo> items = reply is S2C_SocietyGetList ? ((S2C_SocietyGetList)reply).mSocietyItem : ((S2C_SocietySearch)reply).mSocietyItem;
			lock (societies)
			{
				foreach (ServerSociety each in societies.FindAll(match))
				{
					if (items.Count < SocietyListed)
					{
						items.Add(BaseInfo(each, account));
					}
				}
			}
			if (reply is S2C_SocietyGetList)
			{
				((S2C_SocietyGetList)reply).mCurTime = Now();
			}
			Send(reply);
		}

		/// <summary>
		/// A name, not taken, a level and the gold that global_conf asks, no society yet, and fewer societies made than
		/// SocietyCreateNum; the founder is its chairman.
		/// </summary>
		void SocietyCreate(C2S_SocietyCreate request)
		{
			EmSocietyResult result = EmSocietyResult.Em_Society_Success;
			string name = (request.mName ?? string.Empty).Trim();
			int cost = (int)GlobalConf("SocietyCreateNeedMoney");
			lock (societies)
			{
				if (name.Length == 0 || name.Length > (int)GlobalConf("SocietyNameLengthLimit"))
					result = EmSocietyResult.Em_Society_StrError;
				else if (societies.Exists(each => each.info.Name == name))
					result = EmSocietyResult.Em_Society_HaveSocietyName;
				else if (account.societyGuid != 0)
					result = EmSocietyResult.Em_Society_InSociety;
				else if (Player.level < (int)GlobalConf("SocietyCreateNeedLevel"))
					result = EmSocietyResult.Em_Society_UnGetLevel;
				else if (account.societyCreateNum >= (int)GlobalConf("SocietyCreateNum"))
					result = EmSocietyResult.Em_Society_CreateMax;
				else if (!AddMoney(CurrencyType.CT_Gold, -cost))
					result = EmSocietyResult.Em_Society_UnEnoughMoney;
				else
				{
					ServerSociety society = new ServerSociety();
					society.info.Guid = ++lastSociety;
					society.info.Name = name;
					society.info.CreateTime = Now();
					society.info.ChairManGuid = account.guid;
					society.info.Board = string.Empty;
					societies.Add(society);
					Join(society, account, (int)Society_Profession.SOCIETY_PROFESSION_CHAIRMAN);
					Notify(EModifiedAttributeType.MAT_SocietyCreateNum, 0, ++account.societyCreateNum);
				}
			}
			Send(new S2C_SocietyCreate { mRst = (int)result });
		}

		/// <summary>
		/// Makes the account a member: its requests to other societies dropped, its session told its society's guid.
		/// </summary>
		static void Join(ServerSociety society, ServerAccount member, int profession)
		{
			society.members.Add(member);
			society.memberInfo[member.guid] = new Society_Member { Profession = profession, EnterTime = Now() };
			foreach (ServerSociety each in societies)
			{
				each.requests.Remove(member);
			}
			SetSocietyGuid(member, society.info.Guid);
		}

		/// <summary>
		/// Applies to each society named that is not full; its chairman and elders, if in the game, see the request.
		/// </summary>
		void SocietyRequest(List<long> guids)
		{
			EmSocietyResult result = EmSocietyResult.Em_Society_Success;
			lock (societies)
			{
				if (account.societyGuid != 0)
					result = EmSocietyResult.Em_Society_InSociety;
				foreach (ServerSociety society in societies.FindAll(each => guids.Contains(each.info.Guid)))
				{
					if (result != EmSocietyResult.Em_Society_Success || society.requests.Contains(account))
						continue;
					if (society.members.Count >= SocietyMemberMax)
					{
						result = EmSocietyResult.Em_Society_MemberMax;
						continue;
					}
					society.requests.Add(account);
					society.requestTime[account.guid] = Now();
					foreach (ServerAccount manager in society.members.FindAll(each => Profession(society, each) > 0))
					{
						GameSession session = SessionOf(manager);
						if (session != null)
						{
							session.Send(new S2C_SocietyNoticeRequest { SocietyRequest = RequestInfo(society, account) });
							session.Send(new S2C_SocietyNoticeHaveRequest { mRequest = true });
						}
					}
				}
			}
			Send(new S2C_SocietyRequest { mRst = (int)result });
		}

		void SocietyGetInfo(C2S_SocietyGetInfo request)
		{
			S2C_SocietyGetInfo reply = new S2C_SocietyGetInfo();
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				reply.mRst = (int)(society != null ? EmSocietyResult.Em_Society_Success : EmSocietyResult.Em_Society_NoSociety);
				if (society != null)
				{
					reply.mSocietyInfo = BaseInfo(society, null);
					society.members.ForEach(each => reply.SocietyMember.Add(MemberInfo(society, each)));
					if (Profession(society, account) > 0)
					{
						society.requests.ForEach(each => reply.SocietyRequest.Add(RequestInfo(society, each)));
					}
				}
			}
			Send(reply);
		}

		/// <summary>
		/// The chairman's board: every member's panel shows it (S2C_SocietyNoticeUpdate).
		/// </summary>
		void SocietyBoardUpdate(C2S_SocietyBoardUpdate request)
		{
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				if (society == null || society.info.ChairManGuid != account.guid)
					return;
				society.info.Board = request.sContent ?? string.Empty;
				Send(new S2C_SocietyBoardUpdate());
				ToMembers(society, new S2C_SocietyNoticeUpdate { mSocietyInfo = BaseInfo(society, null) });
			}
		}

		/// <summary>
		/// A member's message, kept with its newest three, shown to every member beside the speaker.
		/// </summary>
		void SocietyAddMemberMsg(C2S_SocietyAddMemberMsg request)
		{
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				if (society == null || string.IsNullOrEmpty(request.sContent))
					return;
				SocietyMemberMsg msg = new SocietyMemberMsg { msg = request.sContent, msgTime = Now() };
				List<SocietyMemberMsg> msgs = society.memberInfo[account.guid].msg;
				msgs.Insert(0, msg);
				if (msgs.Count > 3)
					msgs.RemoveAt(3);
				ToMembers(society, new S2C_SocietyNoticeAddMemberMsg { Guid = account.guid, memberMsg = msg });
			}
		}

		/// <summary>
		/// The chairman or an elder takes in applicants: each joins unless it joined another society meanwhile or this one is full.
		/// </summary>
		void SocietyAddMember(C2S_SocietyAddMember request)
		{
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				foreach (long guid in request.mGuid)
				{
					ServerAccount applicant = society != null ? society.requests.Find(each => each.guid == guid) : null;
					EmSocietyResult result = EmSocietyResult.Em_Society_Success;
					if (society == null || Profession(society, account) <= 0)
						result = EmSocietyResult.Em_Society_UnChairMan;
					else if (applicant == null)
						result = EmSocietyResult.Em_Society_MemberError;
					else if (applicant.societyGuid != 0)
						result = EmSocietyResult.Em_Society_InSociety;
					else if (society.members.Count >= SocietyMemberMax)
						result = EmSocietyResult.Em_Society_MemberMax;
					if (applicant != null && result != EmSocietyResult.Em_Society_MemberMax)
					{
						society.requests.Remove(applicant);
					}
					Send(new S2C_SocietyAddMember { mRst = (int)result, mGuid = guid });
					if (result == EmSocietyResult.Em_Society_Success)
					{
						Join(society, applicant, 0);
						S2C_SocietyNoticeAddMember notice = new S2C_SocietyNoticeAddMember { mCurNum = society.members.Count, mMemMax = SocietyMemberMax };
						notice.SocietyMember.Add(MemberInfo(society, applicant));
						ToMembers(society, notice);
					}
				}
				if (society != null && society.requests.Count == 0)
				{
					ToMembers(society, new S2C_SocietyNoticeHaveRequest { mRequest = false });
				}
			}
		}

		void SocietyDeleRequest(C2S_SocietyDeleRequest request)
		{
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				if (society != null && Profession(society, account) > 0)
				{
					society.requests.RemoveAll(each => request.mGuid.Contains(each.guid));
				}
			}
		}

		/// <summary>
		/// A member leaves (or is expelled): every member and the one leaving are told; a chairman leaves only when alone,
		/// and the society goes with it.
		/// </summary>
		int SocietyLeave(ServerAccount member, bool byChairman)
		{
			lock (societies)
			{
				ServerSociety society = SocietyOf(member);
				if (society == null)
					return (int)EmSocietyResult.Em_Society_NoSociety;
				if (society.info.ChairManGuid == member.guid && society.members.Count > 1)
					return (int)EmSocietyResult.Em_Society_UnChairMan;
				S2C_SocietyNoticeExist notice = new S2C_SocietyNoticeExist { mGuid = member.guid, mByChairMan = byChairman };
				society.members.Remove(member);
				society.memberInfo.Remove(member.guid);
				notice.mCurNum = society.members.Count;
				notice.mMemMax = SocietyMemberMax;
				ToMembers(society, notice, member);
				SetSocietyGuid(member, 0);
				if (society.members.Count == 0)
				{
					societies.Remove(society);
				}
				return (int)EmSocietyResult.Em_Society_Success;
			}
		}

		/// <summary>
		/// The chairman dissolves the society: each member leaves it.
		/// </summary>
		void SocietyRelease(C2S_SocietyRelease request)
		{
			int result = (int)EmSocietyResult.Em_Society_UnChairMan;
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				if (society != null && society.info.ChairManGuid == account.guid)
				{
					foreach (ServerAccount member in society.members.FindAll(each => each != account))
					{
						SocietyLeave(member, false);
					}
					result = SocietyLeave(account, false);
				}
			}
			Send(new S2C_SocietyRelease { mRst = result });
		}

		/// <summary>
		/// The chairman expels anyone but himself, an elder a plain member.
		/// </summary>
		void SocietyDelMem(C2S_SocietyDelMem request)
		{
			int result;
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				ServerAccount member = society != null ? society.members.Find(each => each.guid == request.Guid) : null;
				if (member == null || member == account)
					result = (int)EmSocietyResult.Em_Society_MemberError;
				else if (!(Profession(society, account) == 1 || (Profession(society, account) == 2 && Profession(society, member) == 0)))
					result = (int)EmSocietyResult.Em_Society_UnChairMan;
				else
					result = SocietyLeave(member, true);
			}
			Send(new S2C_SocietyDelMem { mRst = result });
		}

		/// <summary>
		/// The chairman makes a member an elder (2) or a plain member again (0); every member's panel shows the change.
		/// </summary>
		int SocietyProfession(long guid, int profession)
		{
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				ServerAccount member = society != null ? society.members.Find(each => each.guid == guid) : null;
				if (society == null || society.info.ChairManGuid != account.guid)
					return (int)EmSocietyResult.Em_Society_UnChairMan;
				if (member == null || member == account)
					return (int)EmSocietyResult.Em_Society_MemberError;
				if (profession == 2 && Profession(society, member) != 2 && society.members.FindAll(each => Profession(society, each) == 2).Count >= SocietyElderMax)
					return (int)EmSocietyResult.Em_Society_ElderMax;
				society.memberInfo[guid].Profession = profession;
				S2C_SocietyNoticeMemberInfo notice = new S2C_SocietyNoticeMemberInfo();
				notice.SocietyMember.Add(MemberInfo(society, member));
				ToMembers(society, notice);
				return (int)EmSocietyResult.Em_Society_Success;
			}
		}

		/// <summary>
		/// The chairman hands the chair to a member and becomes a plain member.
		/// </summary>
		void SocietyTransfer(C2S_SocietyTransfer request)
		{
			int result = (int)EmSocietyResult.Em_Society_Success;
			lock (societies)
			{
				ServerSociety society = SocietyOf(account);
				ServerAccount member = society != null ? society.members.Find(each => each.guid == request.Guid) : null;
				if (society == null || society.info.ChairManGuid != account.guid)
					result = (int)EmSocietyResult.Em_Society_UnChairMan;
				else if (member == null || member == account)
					result = (int)EmSocietyResult.Em_Society_MemberError;
				else
				{
					society.info.ChairManGuid = member.guid;
					society.memberInfo[member.guid].Profession = (int)Society_Profession.SOCIETY_PROFESSION_CHAIRMAN;
					society.memberInfo[account.guid].Profession = 0;
					S2C_SocietyNoticeMemberInfo notice = new S2C_SocietyNoticeMemberInfo();
					notice.SocietyMember.Add(MemberInfo(society, member));
					notice.SocietyMember.Add(MemberInfo(society, account));
					ToMembers(society, notice);
					ToMembers(society, new S2C_SocietyNoticeUpdate { mSocietyInfo = BaseInfo(society, null) });
				}
			}
			Send(new S2C_SocietyTransfer { mRst = result });
		}
	}
}
