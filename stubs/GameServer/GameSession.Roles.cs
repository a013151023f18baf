// Stand-in for the game's server: the roles' stats and fighting capacity (from the client's role and pet tables), and the
// requests of the role info, partner and skill screens.
using System;
using System.Collections.Generic;
using System.Globalization;
using CydaVik;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// The fighting capacity last told to the client (MAT_FightCapacity carries the change since it).
		/// </summary>
		public int fight;
	}

	public partial class GameSession
	{
		/// <summary>
		/// The stat columns of Config/role/&lt;job&gt; (a pet's Config/pet/pet column is "m" and the same name capitalized) and the attribute each gives.
		/// </summary>
		static readonly string[] StatColumns = { "strength", "agility", "wit", "vit", "minAttack", "maxAttack", "defense", "attackSpeed", "maxLife", "skillPoint", "critical", "criticalRate", "defenseRate", "dodgeRate", "hitrate", "antiFire", "antiIce", "antiLightning", "antiDarkness", "antiBright" };
		static readonly AttrType[] StatTypes = { AttrType.AT_Strength, AttrType.AT_Agility, AttrType.AT_Intelligence, AttrType.AT_Stamina, AttrType.AT_DamageMin, AttrType.AT_DamageMax, AttrType.AT_Defense, AttrType.AT_DamageSpeed, AttrType.AT_Health, AttrType.AT_SkillEnergy, AttrType.AT_DamageCritical, AttrType.AT_RateCritical, AttrType.AT_RateDefense, AttrType.AT_RateDodge, AttrType.AT_RateHit, AttrType.AT_ResistanceFire, AttrType.AT_ResistanceIce, AttrType.AT_ResistanceFlash, AttrType.AT_ResistanceDark, AttrType.AT_ResistanceLight };

		void Roles()
		{
		}

		/// <summary>
		/// The table row of a role at its level (the last row below it where the table stops): the main role's job table, or a partner's pet row.
		/// </summary>
		internal static Dictionary<string, string> StatRow(rpc.RoleInfo role)
		{
			string table = role.RoleType == ERoleType.ERT_MainRole ? "role/" + JobTable(role.RoleJob) : "pet/pet";
			string id = role.RoleType == ERoleType.ERT_MainRole ? null : role.RoleId.ToString();
			Dictionary<string, string> found = null;
			foreach (Dictionary<string, string> row in Table.Rows(table))
			{
				if ((id == null || row["typeID"] == id) && Table.Int(row, "level") <= Math.Max(1, role.Level))
				{
					found = row;
				}
			}
			return found;
		}

		static string JobTable(ERoleJob job)
		{
			switch (job)
			{
				case ERoleJob.ERJ_Assault: return "cike";
				case ERoleJob.ERJ_Sniper: return "fashi";
				case ERoleJob.ERJ_Ghost: return "gongshou";
				case ERoleJob.ERJ_Oracle: return "mushi";
				default: return "zhanshi";
			}
		}

		static float Number(Dictionary<string, string> row, string column)
		{
			float value;
			return row != null && row.ContainsKey(column) && float.TryParse(row[column], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		/// <summary>
		/// A role's base attributes from its table row, its quality, duty and strengthen count, and its fighting capacity:
		/// the mean attack, the defense, a tenth of the life and the four main stats (the plain measure of this stand-in).
		/// </summary>
		internal static void SetStats(rpc.RoleInfo role)
		{
			Dictionary<string, string> row = StatRow(role);
			bool pet = role.RoleType != ERoleType.ERT_MainRole;
			role.attrs = new Attributes();
			Dictionary<AttrType, float> stats = new Dictionary<AttrType, float>();
			for (int i = 0; i < StatColumns.Length; i++)
			{
				stats[StatTypes[i]] = Number(row, pet ? "m" + char.ToUpper(StatColumns[i][0]) + StatColumns[i].Substring(1) : StatColumns[i]);
			}
			stats[AttrType.AT_Quality] = Number(row, "quality");
			stats[AttrType.AT_StrengthenTime] = role.PetStrengthenTime;
			stats[AttrType.AT_FightCapacity] = (int)((stats[AttrType.AT_DamageMin] + stats[AttrType.AT_DamageMax]) / 2 + stats[AttrType.AT_Defense] + stats[AttrType.AT_Health] / 10
				+ stats[AttrType.AT_Strength] + stats[AttrType.AT_Agility] + stats[AttrType.AT_Intelligence] + stats[AttrType.AT_Stamina]);
			foreach (KeyValuePair<AttrType, float> stat in stats)
			{
				rpc.Attribute attr = new rpc.Attribute();
				attr.type = stat.Key;
				attr.value = stat.Value;
				role.attrs.attr_base.Add(attr);
			}
			role.RoleDuty = (ERoleDuty)Table.Int(row, "duty");
			role.MaxLife = role.CurLife = stats[AttrType.AT_Health];
		}

		/// <summary>
		/// The player's fighting capacity: the main role's and its partners' in the formation.
		/// </summary>
		internal static int FightCapacity(ServerRole player)
		{
			float sum = 0;
			foreach (rpc.RoleInfo role in Formation(player))
			{
				sum += role.attrs.attr_base.Find(a => a.type == AttrType.AT_FightCapacity).value;
			}
			return (int)sum;
		}

		static List<rpc.RoleInfo> Formation(ServerRole player)
		{
			List<rpc.RoleInfo> roles = player.partners.FindAll(pet => pet.Information);
			roles.Insert(0, player.Info());
			return roles;
		}

		/// <summary>
		/// Tells the client the new fighting capacity when it changed (MAT_FightCapacity: the change, then the value).
		/// </summary>
		void Fight()
		{
			int value = FightCapacity(Player), change;
			lock (Player)
			{
				change = value - Player.fight;
				Player.fight = value;
			}
			if (change != 0)
			{
				Notify(EModifiedAttributeType.MAT_FightCapacity, change, value);
			}
		}
	}
}
