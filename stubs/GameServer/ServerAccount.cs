// Stand-in for the game's server: the accounts and their roles, kept in memory while the server runs.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using rpc;

namespace GameServer
{
	/// <summary>
	/// A player's role and what it owns; each area keeps its own state in a part of this partial class.
	/// </summary>
	public partial class ServerRole
	{
		public long guid;
		public string name;
		public ERoleJob job;
		public int level = 1;
		public int exp;
		/// <summary>
		/// Money of each kind (CurrencyType), as AccountInfo and the MAT_Currency updates carry it.
		/// </summary>
		public Dictionary<CurrencyType, int> money = new Dictionary<CurrencyType, int>();
		/// <summary>
		/// The items in every room (bag, depot, equipment, debris), each with its global id.
		/// </summary>
		public List<rpc.ItemData> items = new List<rpc.ItemData>();
		/// <summary>
		/// The partners: roles of type ERT_Pet with their own index (the main role is index 0).
		/// </summary>
		public List<rpc.RoleInfo> partners = new List<rpc.RoleInfo>();
		/// <summary>
		/// The last global id given to an item or index to a partner.
		/// </summary>
		public int lastId;

		public int Money(CurrencyType type)
		{
			int value;
			return money.TryGetValue(type, out value) ? value : 0;
		}

		public LoginRetRoleInfo LoginInfo()
		{
			LoginRetRoleInfo info = new LoginRetRoleInfo();
			info.guid = guid;
			info.name = name;
			info.job = job;
			info.level = level;
			info.c_info = new ClothingInfo();
			return info;
		}

		/// <summary>
		/// The main role is the account's role index 0, in the formation.
		/// </summary>
		public rpc.RoleInfo Info()
		{
			rpc.RoleInfo info = new rpc.RoleInfo();
			info.Index = 0;
			info.GUID = guid;
			info.Name = name;
			info.RoleType = ERoleType.ERT_MainRole;
			info.RoleJob = job;
			info.Level = level;
			info.CurExp = exp;
			info.PetQuality = quality;
			info.Information = true;
			info.InformationIdx = mainPosition;
			info.c_info = new ClothingInfo();
			GameSession.SetStats(info, items);
			return info;
		}
	}

	public partial class ServerAccount
	{
		/// <summary>
		/// Role slots a new account has open, and at most what the role list's pages hold
		/// (CreateRolePanel's maxPage 3 of m_MaxNum 5 slots).
		/// </summary>
		public const int CreateRoleNum = 3;
		public const int MaxCreateRoleNum = 15;

		static Dictionary<string, ServerAccount> accounts = new Dictionary<string, ServerAccount>();
		/// <summary>
		/// Guids are past 32 bits, as the client reads them: a friend below 99999999 is a device, not a player
		/// (ChatPanel.OnPMKeyEnter_Submit), and a player's mail carries its sender's high 32 bits as a nonzero id (MailContent.SetMailFrom).
		/// </summary>
		static long lastGuid = 1L << 32;

		public string name;
		public int index;
		public long guid;
		public long sessionId;
		public List<ServerRole> roles = new List<ServerRole>();
		public ServerRole current;
		/// <summary>
		/// The role slots this account has open.
		/// </summary>
		public int createRoleNum = CreateRoleNum;

		/// <summary>
		/// Finds the account by name, or opens a new one.
		/// </summary>
		public static ServerAccount Login(string name)
		{
			lock (accounts)
			{
				ServerAccount account;
				if (!accounts.TryGetValue(name, out account))
				{
					account = new ServerAccount();
					account.name = name;
					account.index = accounts.Count + 1;
					account.guid = ++lastGuid;
					accounts[name] = account;
				}
				account.sessionId = ++lastGuid;
				return account;
			}
		}

		public static ServerAccount FindBySession(long sessionId)
		{
			lock (accounts)
			{
				foreach (ServerAccount account in accounts.Values)
				{
					if (account.sessionId == sessionId)
					{
						return account;
					}
				}
				return null;
			}
		}

		public static ECreteRoleResult CreateRole(ServerAccount account, string name, ERoleJob job, out ServerRole role)
		{
			role = null;
			lock (accounts)
			{
				if (account == null || (job != ERoleJob.ERJ_Frigate && job != ERoleJob.ERJ_Assault && job != ERoleJob.ERJ_Sniper && job != ERoleJob.ERJ_Ghost && job != ERoleJob.ERJ_Oracle))
				{
					return ECreteRoleResult.ECR_Invalid;
				}
				// The reply carries the name in a 64-byte field.
				if (string.IsNullOrEmpty(name) || Encoding.UTF8.GetByteCount(name) > 64)
				{
					return ECreteRoleResult.ECR_LentghInvalid;
				}
				foreach (ServerAccount each in accounts.Values)
				{
					if (each.roles.Exists(r => r.name == name))
					{
						return ECreteRoleResult.ECR_NameIsExist;
					}
				}
				if (account.roles.Count >= account.createRoleNum)
				{
					return ECreteRoleResult.ECR_NumLimit;
				}
				role = new ServerRole();
				role.guid = ++lastGuid;
				role.name = name;
				role.job = job;
				account.roles.Add(role);
				return ECreteRoleResult.ECR_Ok;
			}
		}

		public static bool DeleteRole(ServerAccount account, long guid)
		{
			lock (accounts)
			{
				return account != null && account.roles.RemoveAll(r => r.guid == guid) > 0;
			}
		}

		/// <summary>
		/// Opens one more role slot for price gems, paid from the account's roles' gems in turn.
		/// </summary>
		public static EUnlockCreatePlayerResult UnlockCreateRole(ServerAccount account, int price)
		{
			lock (accounts)
			{
				if (account.createRoleNum >= MaxCreateRoleNum)
				{
					return EUnlockCreatePlayerResult.EUCR_NumLimit;
				}
				if (account.roles.Sum(r => r.Money(CurrencyType.CT_Gem)) < price)
				{
					return EUnlockCreatePlayerResult.EUCR_GoldMoneyNotEnough;
				}
				foreach (ServerRole role in account.roles)
				{
					int paid = System.Math.Min(price, role.Money(CurrencyType.CT_Gem));
					role.money[CurrencyType.CT_Gem] = role.Money(CurrencyType.CT_Gem) - paid;
					price -= paid;
				}
				account.createRoleNum++;
				return EUnlockCreatePlayerResult.EUCR_Ok;
			}
		}

		public S2C_Login LoginReply()
		{
			S2C_Login reply = new S2C_Login();
			reply.result = LoginResult.LoginOk;
			reply.userID = guid.ToString();
			reply.createrolenum = createRoleNum;
			// Until the guide is over, the role list shows the first role only.
			reply.guideover = GuideOver();
			reply.protoData = new AccountProtoDB();
			reply.protoData.tasks.AddRange(TaskValues(taskValues));
			lock (accounts)
			{
				foreach (ServerRole role in roles)
				{
					reply.loginroleinfo.Add(role.LoginInfo());
				}
			}
			return reply;
		}

		/// <summary>
		/// Account.Parse reads this; Account.setPlayer keeps the player only when both carry the same Index.
		/// </summary>
		public AccountInfo Info()
		{
			AccountInfo info = new AccountInfo();
			info.Index = index;
			info.accountName = name;
			info.AccountGUID = guid;
			info.PlayerGUID = current.guid;
			info.MainRoleName = current.name;
			info.Job = current.job;
			info.Level = current.level;
			info.BagNum = current.bagNum;
			info.DepotNum = current.depotNum;
			info.EquipClothingNum = current.ornamentNum;
			info.EquipMedicineNum = current.medicineNum;
			info.Money = current.Money(CurrencyType.CT_Gold);
			info.GoldMoney = current.Money(CurrencyType.CT_Gem);
			info.Vitality = current.Money(CurrencyType.CT_Vitality);
			info.ChallengeTicket = current.Money(CurrencyType.CT_Challenge);
			info.FriendShip = current.Money(CurrencyType.CT_Friendship);
			info.HonorPoint = current.Money(CurrencyType.CT_HonorPoint);
			info.SweepTicket = current.Money(CurrencyType.CT_SweepTicket);
			info.SocietyScore = current.Money(CurrencyType.CT_SocietyScore);
			info.SocietyMedal = current.Money(CurrencyType.CT_SocietyMedal);
			info.StarChen = current.Money(CurrencyType.CT_StarChen);
			info.StarDebris = current.Money(CurrencyType.CT_StarDebris);
			info.VipInfo = current.Vip();
			info.FirstRecharge = current.firstRecharge;
			info.CanSignUp = current.CanSignIn;
			info.AchievementValue = current.achievementPoints;
			info.shopGoodsInfo.AddRange(current.shop);
			info.MaxPetNum = (int)GameSession.GlobalConf("MaxPetNum");
			info.SocietyGuid = societyGuid;
			info.SocietyCreateNum = societyCreateNum;
			GameSession.MysteryInfo(info, current);
			return info;
		}

		public AccountDetailInfo DetailInfo()
		{
			AccountDetailInfo info = new AccountDetailInfo();
			info.Index = index;
			info.MainRoleName = current.name;
			info.roleinfo.Add(current.Info());
			info.roleinfo.AddRange(current.partners);
			info.FightCapacity = current.fight = GameSession.FightCapacity(current);
			info.ReinforcementPet = current.reinforcement;
			info.worldmapInfo = current.World();
			return info;
		}
	}
}
