// Stand-in for the game's server: the roles' stats and fighting capacity (from the client's role and pet tables), and the
// requests of the role info, partner and skill screens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
		/// <summary>
		/// The main role's skills (Config/skill/skills: its job's level-1 rows at first, level 0 until learned) and the skill points spent on them.
		/// </summary>
		public List<skill_info> skills;
		public int skillSpent;
		/// <summary>
		/// The main role's quality (its job table's rows of that quality), raised by combining (Config/role/role_combine).
		/// </summary>
		public int quality = 1;
	}

	public partial class GameSession
	{
		/// <summary>
		/// The stat columns of Config/role/&lt;job&gt; (a pet's Config/pet/pet column is "m" and the same name capitalized) and the attribute each gives.
		/// </summary>
		static readonly string[] StatColumns = { "strength", "agility", "wit", "vit", "minAttack", "maxAttack", "defense", "attackSpeed", "maxLife", "skillPoint", "critical", "criticalRate", "defenseRate", "dodgeRate", "hitrate", "antiFire", "antiIce", "antiLightning", "antiDarkness", "antiBright" };
		static readonly AttrType[] StatTypes = { AttrType.AT_Strength, AttrType.AT_Agility, AttrType.AT_Intelligence, AttrType.AT_Stamina, AttrType.AT_DamageMin, AttrType.AT_DamageMax, AttrType.AT_Defense, AttrType.AT_DamageSpeed, AttrType.AT_Health, AttrType.AT_SkillEnergy, AttrType.AT_DamageCritical, AttrType.AT_RateCritical, AttrType.AT_RateDefense, AttrType.AT_RateDodge, AttrType.AT_RateHit, AttrType.AT_ResistanceFire, AttrType.AT_ResistanceIce, AttrType.AT_ResistanceFlash, AttrType.AT_ResistanceDark, AttrType.AT_ResistanceLight };

		/// <summary>
		/// A strengthen level takes this many points; a consumed partner gives fifty a quality step and its own points (the plain rule of this stand-in).
		/// </summary>
		const int StrengthenUpPoint = 100;

		void Roles()
		{
			On<C2S_OwnedPets>(OwnedPets);
			On<C2S_GetStrengthenPetInfo>(request => Send(StrengthenInfo(request.destPetIdx, request.consumePetIdx)));
			On<C2S_StrengthenPet>(StrengthenPet);
			On<C2S_FeedExp>(FeedExp);
			On<C2S_SellPet>(SellPet);
			On<C2S_SmeltPet>(SmeltPet);
			On<C2S_CombineDebris>(CombineDebris);
			On<C2S_CompoundPet>(CompoundPet);
			On<C2S_CompoundPlayer>(CompoundPlayer);
			On<c2s_pet_skill_info>(PetSkills);
			On<C2S_GetMainRoleSkillInfo>(request => SendSkills());
			On<c2s_operate_main_role_skill>(OperateSkills);
			On<C2S_ResetMainRoleSkill>(ResetSkills);
		}

		/// <summary>
		/// A value of Config/global_conf.txt ("Key=value" lines), as the client's GlobalConfig reads it (or of another such file).
		/// </summary>
		internal static float GlobalConf(string key, string file = "global_conf")
		{
			foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(UnityEngine.Application.dataPath, "Resources", "Config", file + ".txt")))
			{
				if (line.StartsWith(key + "="))
				{
					return float.Parse(line.Substring(key.Length + 1), CultureInfo.InvariantCulture);
				}
			}
			return 0;
		}

		rpc.RoleInfo Pet(int index)
		{
			lock (Player)
			{
				return Player.partners.Find(pet => pet.Index == index);
			}
		}

		/// <summary>
		/// A partner's new state: its stats again from the tables, sent as its details (GameClient.OnRoleDetailInfo updates the role).
		/// </summary>
		void SendPet(rpc.RoleInfo pet)
		{
			SetStats(pet, Player.items);
			S2C_GetRoleDetailInfo reply = new S2C_GetRoleDetailInfo();
			reply.roleinfo = pet;
			reply.Ok = true;
			Send(reply);
			Fight();
		}

		void OwnedPets(C2S_OwnedPets request)
		{
			S2C_OwnedPets reply = new S2C_OwnedPets();
			lock (Player)
			{
				foreach (rpc.RoleInfo pet in Player.partners)
				{
					if (!reply.petsID.Contains(pet.RoleId))
					{
						reply.petsID.Add(pet.RoleId);
					}
				}
			}
			Send(reply);
		}

		/// <summary>
		/// What consuming the partners would give the target: their points, the strengthen levels they reach (up to the pet's strengthenLimit),
		/// the main stats gained by the strengthen scale (Config/pet/pet_strengthen_conf) and the money (the consumed partners' sellMoney).
		/// </summary>
		S2C_GetStrengthenPetInfoEx StrengthenInfo(int destIdx, List<int> consumed)
		{
			S2C_GetStrengthenPetInfoEx reply = new S2C_GetStrengthenPetInfoEx();
			reply.destPetIdx = destIdx;
			rpc.RoleInfo dest = Pet(destIdx);
			List<rpc.RoleInfo> pets = consumed.ConvertAll(Pet);
			if (destIdx == 0)
			{
				reply.result = EStrenthenPetResult.ESP_NotStrengthenMainRole;
				return reply;
			}
			if (dest == null || pets.Exists(pet => pet == null || pet == dest || pet.Information))
			{
				reply.result = EStrenthenPetResult.ESP_RoleIsInvalid;
				return reply;
			}
			Dictionary<string, string> row = StatRow(dest);
			foreach (rpc.RoleInfo pet in pets)
			{
				reply.totalPoints += 50 * Table.Int(StatRow(pet), "quality") + pet.PetStrengthenPoint;
				reply.needMoney += Table.Int(StatRow(pet), "sellMoney");
			}
			int limit = Table.Int(row, "strengthenLimit");
			reply.strengthenPoint = dest.PetStrengthenPoint + reply.totalPoints;
			reply.strengthenTimeAdd = Math.Min(reply.strengthenPoint / StrengthenUpPoint, Math.Max(0, limit - dest.PetStrengthenTime));
			reply.strengthenPoint -= reply.strengthenTimeAdd * StrengthenUpPoint;
			reply.upPoint = StrengthenUpPoint;
			float gain = Scale(dest.PetStrengthenTime + reply.strengthenTimeAdd) - Scale(dest.PetStrengthenTime);
			reply.addStrength = (int)(Number(row, "mStrength") * gain);
			reply.addAgility = (int)(Number(row, "mAgility") * gain);
			reply.addWit = (int)(Number(row, "mWit") * gain);
			reply.addVit = (int)(Number(row, "mVit") * gain);
			reply.consumePetIdx.AddRange(consumed);
			reply.result = EStrenthenPetResult.ESP_Ok;
			return reply;
		}

		static float Scale(int strengthenTime)
		{
			Dictionary<string, string> row = Table.Find("pet/pet_strengthen_conf", "times", strengthenTime);
			return row != null ? Number(row, "scale") : 1;
		}

		/// <summary>
		/// Consumes the partners into the target: the money taken, the partners gone, the target's points and strengthen count raised.
		/// </summary>
		void StrengthenPet(C2S_StrengthenPet request)
		{
			S2C_GetStrengthenPetInfoEx info = StrengthenInfo(request.destPetIdx, request.consumePetIdx);
			S2C_StrengthenPetEx reply = new S2C_StrengthenPetEx();
			reply.destPetIdx = request.destPetIdx;
			reply.result = info.result;
			if (reply.result == EStrenthenPetResult.ESP_Ok && (request.consumePetIdx.Count == 0 || !AddMoney(CurrencyType.CT_Gold, -info.needMoney)))
			{
				reply.result = request.consumePetIdx.Count == 0 ? EStrenthenPetResult.ESP_ConsumePetNumValid : EStrenthenPetResult.ESP_NotEnoughMoney;
			}
			if (reply.result == EStrenthenPetResult.ESP_Ok)
			{
				rpc.RoleInfo dest = Pet(request.destPetIdx);
				lock (Player)
				{
					Player.partners.RemoveAll(pet => request.consumePetIdx.Contains(pet.Index));
					dest.PetStrengthenTime += info.strengthenTimeAdd;
					dest.PetStrengthenPoint = info.strengthenPoint;
					dest.PetStrengthenUpPoint = StrengthenUpPoint;
				}
				SendPet(dest);
				if (info.strengthenTimeAdd > 0 && dest.PetStrengthenTime == Table.Int(StatRow(dest), "strengthenLimit"))
					GotNotice(ERewardType.ERewardType_Pet, dest.RoleId, dest.Level, MsgFromType.MSG_Strengthen);
				reply.consumePetIdx.AddRange(request.consumePetIdx);
				reply.strengthenPoint = dest.PetStrengthenPoint;
				reply.strengthenUpPoint = dest.PetStrengthenUpPoint;
				reply.strengthenTimeDelta = info.strengthenTimeAdd;
			}
			Send(reply);
		}

		/// <summary>
		/// Feeds experience potions (Config/item/item_exppotion) to a partner for their experience times ExpToGold in gold:
		/// the items leave the bag and the partner rises by Config/pet/pet_upgrade up to the main role's level.
		/// </summary>
		void FeedExp(C2S_FeedExp request)
		{
			S2C_FeedExp reply = new S2C_FeedExp();
			rpc.RoleInfo pet = Pet(request.pet_globalid);
			int exp = 0;
			foreach (FeedItem item in request.items)
			{
				exp += Table.Int(Table.Find("item/item_exppotion", "itemId", item.item_id), "exp") * item.item_num;
			}
			List<rpc.ItemData> stacks = new List<rpc.ItemData>();
			lock (Player)
			{
				reply.ok = pet != null && exp > 0 && request.items.TrueForAll(item => Player.items.FindAll(stack => stack.item_id == item.item_id && stack.room == (int)RoomType.RoomType_Bag).ConvertAll(stack => stack.num).Sum() >= item.item_num);
			}
			reply.ok = reply.ok && AddMoney(CurrencyType.CT_Gold, -(int)(exp * GlobalConf("ExpToGold")));
			if (reply.ok)
			{
				foreach (FeedItem item in request.items)
				{
					for (int left = item.item_num; left > 0; )
					{
						rpc.ItemData stack;
						lock (Player)
						{
							stack = Player.items.Find(each => each.item_id == item.item_id && each.room == (int)RoomType.RoomType_Bag);
						}
						int take = Math.Min(left, stack.num);
						TakeItem(stack, take);
						left -= take;
					}
				}
				PetExp(pet, exp);
			}
			Send(reply);
		}

		/// <summary>
		/// Experience for a partner: it goes up a level each time it reaches pet_upgrade's need, up to the main role's level.
		/// </summary>
		void PetExp(rpc.RoleInfo pet, int exp)
		{
			lock (Player)
			{
				pet.CurExp += exp;
				int need;
				while (pet.Level < Player.level && (need = Table.Int(Table.Find("pet/pet_upgrade", "level", pet.Level), "exp")) > 0 && pet.CurExp >= need)
				{
					pet.CurExp -= need;
					pet.Level++;
				}
			}
			SendPet(pet);
		}

		/// <summary>
		/// PetCall.OnSellPet reads: the result byte, then the partner's index; the money of the pet table's sellType rises by its sellMoney.
		/// </summary>
		void SellPet(C2S_SellPet request)
		{
			rpc.RoleInfo pet = Pet(request.RoleIdx);
			ESellPetResult result = request.RoleIdx == 0 ? ESellPetResult.ESPR_NotSellMainRole : pet == null ? ESellPetResult.ESPR_RoleIsInvalid : ESellPetResult.ESPR_Ok;
			if (result == ESellPetResult.ESPR_Ok)
			{
				lock (Player)
				{
					Player.partners.Remove(pet);
				}
				Dictionary<string, string> row = StatRow(pet);
				AddMoney(Table.Int(row, "sellType") == 2 ? CurrencyType.CT_Gem : CurrencyType.CT_Gold, Table.Int(row, "sellMoney"));
			}
			ByteArray body = new ByteArray();
			body.WriteByte((byte)result);
			body.WriteInt(request.RoleIdx);
			SendRaw(S2CProtocol.S2C_SellPet, body);
		}

		/// <summary>
		/// A partner's experience (the levels it rose through and its current experience, times PetSmeltExpPercent) turned into experience
		/// potions, largest first as SmeltPanel shows them, one smallest more for a remainder; the partner goes back to level 1.
		/// </summary>
		void SmeltPet(C2S_SmeltPet request)
		{
			rpc.RoleInfo pet = Pet(request.RoleIdx);
			S2C_SmeltPet reply = new S2C_SmeltPet();
			reply.RoleIdx = request.RoleIdx;
			reply.result = pet == null ? ESmeltPetResult.ESmeltPet_PetInvalid : pet.Level <= 1 ? ESmeltPetResult.ESmeltPet_LevelTooLow
				: pet.Information ? ESmeltPetResult.ESmeltPet_IsInFormation : ESmeltPetResult.ESmeltPet_Ok;
			if (reply.result == ESmeltPetResult.ESmeltPet_Ok)
			{
				int exp = pet.CurExp;
				for (int level = 1; level < pet.Level; level++)
				{
					exp += Table.Int(Table.Find("pet/pet_upgrade", "level", level), "exp");
				}
				exp = (int)(exp * GlobalConf("PetSmeltExpPercent"));
				for (int potion = 10200005; potion >= 10200001; potion--)
				{
					int worth = Table.Int(Table.Find("item/item_exppotion", "itemId", potion), "exp");
					int count = exp / worth + (potion == 10200001 && exp % worth != 0 ? 1 : 0);
					exp %= worth;
					if (count > 0)
					{
						GiveItem(potion, count);
					}
				}
				lock (Player)
				{
					pet.Level = 1;
					pet.CurExp = 0;
				}
				SendPet(pet);
			}
			Send(reply);
		}

		/// <summary>
		/// A partner made from its debris (the pet table's debrisID, debrisNum and debrisMoney); pet_id -1 when the debris or money is short.
		/// </summary>
		void CombineDebris(C2S_CombineDebris request)
		{
			Dictionary<string, string> row = Table.Find("pet/pet", "typeID", request.pet_id);
			rpc.ItemData debris;
			lock (Player)
			{
				debris = Player.items.Find(item => row != null && item.item_id == Table.Int(row, "debrisID") && item.room == (int)RoomType.RoomType_Debris);
			}
			S2C_CombineDebris reply = new S2C_CombineDebris();
			reply.pet_id = -1;
			if (debris != null && debris.num >= Table.Int(row, "debrisNum") && AddMoney(CurrencyType.CT_Gold, -Table.Int(row, "debrisMoney")))
			{
				TakeItem(debris, Table.Int(row, "debrisNum"));
				GivePet(request.pet_id);
				GotNotice(ERewardType.ERewardType_Pet, request.pet_id, 1, MsgFromType.MSG_Compound);
				reply.pet_id = request.pet_id;
			}
			Send(reply);
		}

		/// <summary>
		/// A value of a section of Config/pet/pet_combine_conf (QualityMoney, QualityStuffNum: "name=number" lines under the section's name,
		/// the quality's name as eQuality gives it), as RoleCombineManager reads it.
		/// </summary>
		static int CombineConf(string section, int quality)
		{
			bool inside = false;
			foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(UnityEngine.Application.dataPath, "Resources", "Config", "pet", "pet_combine_conf.txt")))
			{
				inside = line == section || inside && line.Length > 0;
				if (inside && line.StartsWith((eQuality)quality + "="))
				{
					return int.Parse(line.Substring(line.IndexOf('=') + 1));
				}
			}
			return 0;
		}

		/// <summary>
		/// The price of a combine: the directional material (the count of the table's "id,count" or plain count cell; the item is the one the
		/// panel counts, RoleCombineManager.DirectionalMeteralId) out of the bag and the quality's gold; false, with nothing taken, when either is short.
		/// </summary>
		bool PayCombine(string material, int quality)
		{
			int count = int.Parse(material.Split(',').Last());
			List<rpc.ItemData> stacks;
			lock (Player)
			{
				stacks = Player.items.FindAll(stack => stack.item_id == RoleCombineManager.DirectionalMeteralId && stack.room == (int)RoomType.RoomType_Bag);
			}
			if (stacks.Sum(stack => stack.num) < count || !AddMoney(CurrencyType.CT_Gold, -CombineConf("QualityMoney", quality)))
			{
				return false;
			}
			foreach (rpc.ItemData stack in stacks)
			{
				int take = Math.Min(count, stack.num);
				if (take > 0)
				{
					TakeItem(stack, take);
				}
				count -= take;
			}
			return true;
		}

		/// <summary>
		/// A partner combined (Config/pet/pet_combine: its material cell "item,count;partner,count", a partner id 0 for any of the same quality):
		/// the partner and the chosen partners (none in the formation) go (S2C_DelAccountPet), the directional partner comes (S2C_PlayerGetPet),
		/// then the result with its guid; mRst 1 when a partner or the price is short.
		/// </summary>
		void CompoundPet(C2S_CompoundPet request)
		{
			Func<long, rpc.RoleInfo> byGuid = guid => { lock (Player) return Player.partners.Find(pet => pet.GUID == guid); };
			rpc.RoleInfo source = byGuid(request.sourceGuid);
			List<rpc.RoleInfo> materials = request.meterialPet.Distinct().Select(byGuid).ToList();
			Dictionary<string, string> row = source != null ? Table.Find("pet/pet_combine", "typeID", source.RoleId) : null;
			string[] cells = row != null ? row["material"].Split(';') : null;
			int[] pets = cells != null && cells.Length > 1 ? Array.ConvertAll(cells[1].Split(','), int.Parse) : new[] { 0, 0 };
			S2C_CompoundPet reply = new S2C_CompoundPet();
			reply.mRst = row != null && !source.Information && materials.Count == pets[1] && request.meterialPet.Count == pets[1]
				&& materials.TrueForAll(pet => pet != null && pet != source && !pet.Information && (pets[0] > 0 ? pet.RoleId == pets[0] : pet.PetQuality == source.PetQuality))
				&& PayCombine(cells[0], source.PetQuality) ? 0 : 1;
			if (reply.mRst == 0)
			{
				materials.Add(source);
				lock (Player)
				{
					Player.partners.RemoveAll(materials.Contains);
				}
				S2C_DelAccountPet gone = new S2C_DelAccountPet();
				gone.petGuid.AddRange(materials.Select(pet => pet.Index));
				Send(gone);
				reply.newPetGuid = GivePet(Table.Int(row, "directionalID")).GUID;
				GotNotice(ERewardType.ERewardType_Pet, Table.Int(row, "directionalID"), 1, MsgFromType.MSG_Compound);
			}
			Send(reply);
		}

		/// <summary>
		/// The main role combined (Config/role/role_combine, by its job and quality): one quality up, its attributes from that quality's rows
		/// (S2C_ModifyAttributes) before the result; mRst 1 when the price is short.
		/// </summary>
		void CompoundPlayer(C2S_CompoundPlayer request)
		{
			Dictionary<string, string> row = Table.Rows("role/role_combine").Find(each => Table.Int(each, "jobID") == (int)Player.job && Table.Int(each, "quality") == Player.quality);
			S2C_CompoundPlayer reply = new S2C_CompoundPlayer();
			reply.mRst = row != null && PayCombine(row["material"], Player.quality) ? 0 : 1;
			if (reply.mRst == 0)
			{
				lock (Player)
				{
					Player.quality++;
				}
				SendAttributes(Player.Info());
				Fight();
			}
			Send(reply);
		}

		/// <summary>
		/// A partner's skills from its pet row: mainSkill1-3 active, fuSkill1-4 passive (-1 for none).
		/// </summary>
		void PetSkills(c2s_pet_skill_info request)
		{
			s2c_pet_skill_info reply = new s2c_pet_skill_info();
			reply.role_idx = request.role_idx;
			rpc.RoleInfo pet = Pet(request.role_idx);
			reply.result = pet != null ? EPetSkillInfoResult.PESIR_Ok : EPetSkillInfoResult.PESIR_RoleIsInvalid;
			Dictionary<string, string> row = pet != null ? StatRow(pet) : null;
			foreach (string column in new[] { "mainSkill1", "mainSkill2", "mainSkill3", "fuSkill1", "fuSkill2", "fuSkill3", "fuSkill4" })
			{
				if (Table.Int(row, column) > 0)
				{
					pet_skill_info skill = new pet_skill_info();
					skill.skill_id = Table.Int(row, column);
					skill.level = 1;
					skill.pet_level_limit = 1;
					(column.StartsWith("main") ? reply.active_skills : reply.passive_skills).Add(skill);
				}
			}
			Send(reply);
		}

		/// <summary>
		/// The main role's skills, level 0 until learned: at first its job's level-1 rows of Config/skill/skills.
		/// </summary>
		List<skill_info> Skills()
		{
			lock (Player)
			{
				if (Player.skills == null)
				{
					Player.skills = new List<skill_info>();
					foreach (Dictionary<string, string> row in Table.Rows("skill/skills"))
					{
						if (Table.Int(row, "job") == (int)Player.job && Table.Int(row, "level") == 1)
						{
							skill_info skill = new skill_info();
							skill.skill_id = Table.Int(row, "id");
							Player.skills.Add(skill);
						}
					}
				}
				return Player.skills;
			}
		}

		/// <summary>
		/// The skill points left: one a level above the first, less those spent.
		/// </summary>
		int SkillPoints()
		{
			return Player.level - 1 - Player.skillSpent;
		}

		/// <summary>
		/// The skill points (MAT_SkillPoint) and the main role's skills by their table type; asked for again after the main role's details,
		/// so the fighting capacity of a new level is told here too.
		/// </summary>
		void SendSkills()
		{
			Notify(EModifiedAttributeType.MAT_SkillPoint, 0, SkillPoints());
			s2c_main_role_skill_info reply = new s2c_main_role_skill_info();
			reply.main_role_skill_info = SkillInfo();
			Send(reply);
			Fight();
		}

		role_skill_info SkillInfo()
		{
			role_skill_info info = new role_skill_info();
			info.role_idx = 0;
			foreach (skill_info skill in Skills())
			{
				SkillType type = (SkillType)Table.Int(Table.Find("skill/skills", "id", skill.skill_id), "type");
				(type == SkillType.Final ? info.final_skills : type == SkillType.Passive ? info.passive_skills : info.active_skills).Add(skill);
			}
			return info;
		}

		/// <summary>
		/// Learns (Config/skill/skilladd) or raises (Config/skill/skillupgrade) skills in order, each by its table's skill points and role level;
		/// the first that fails refuses them all.
		/// </summary>
		void OperateSkills(c2s_operate_main_role_skill request)
		{
			s2c_operate_main_role_skill reply = new s2c_operate_main_role_skill();
			reply.result = ESkillUpgradeResult.ESUR_Ok;
			List<skill_info> skills = Skills().ConvertAll(skill => new skill_info { skill_id = skill.skill_id, level = skill.level });
			int spent = Player.skillSpent;
			foreach (operated_skill_info operation in request.SkillOperateList)
			{
				skill_info skill = skills.Find(each => each.skill_id == operation.SkillID);
				bool add = operation.OperateType == ESkillOperateType.ESOT_Add;
				Dictionary<string, string> row = add ? Table.Find("skill/skilladd", "id", operation.SkillID) : Table.Find("skill/skillupgrade", "id", operation.SkillID);
				Dictionary<string, string> next = Table.Find("skill/skills", "id", add ? operation.SkillID : Table.Int(row, "nextLevelId"));
				if (skill == null || row == null || next == null || (skill.level > 0) == add)
				{
					reply.result = ESkillUpgradeResult.ESUR_SkillIsInvalid;
				}
				else if (Player.level < Table.Int(row, "limitRoleLevel"))
				{
					reply.result = ESkillUpgradeResult.ESUR_RoleLevelLimit;
				}
				else if (Player.level - 1 - spent < Table.Int(row, "needSkillPoint"))
				{
					reply.result = ESkillUpgradeResult.ESUR_NotEnoughSkillPoint;
				}
				if (reply.result != ESkillUpgradeResult.ESUR_Ok)
				{
					break;
				}
				spent += Table.Int(row, "needSkillPoint");
				skill.skill_id = Table.Int(next, "id");
				skill.level = Table.Int(next, "level");
			}
			if (reply.result == ESkillUpgradeResult.ESUR_Ok)
			{
				lock (Player)
				{
					Player.skills = skills;
					Player.skillSpent = spent;
				}
			}
			Send(reply);
			SendSkills();
		}

		/// <summary>
		/// Forgets every skill and gives the points back, for SkillResetNeedGoldMoney gems.
		/// </summary>
		void ResetSkills(C2S_ResetMainRoleSkill request)
		{
			s2c_reset_main_role_skill_info reply = new s2c_reset_main_role_skill_info();
			reply.result = AddMoney(CurrencyType.CT_Gem, -(int)GlobalConf("SkillResetNeedGoldMoney")) ? ESkillUpgradeResult.ESUR_Ok : ESkillUpgradeResult.ESUR_NotEnoughMoney;
			if (reply.result == ESkillUpgradeResult.ESUR_Ok)
			{
				lock (Player)
				{
					Player.skills = null;
					Player.skillSpent = 0;
				}
			}
			reply.main_role_skill_info = SkillInfo();
			Send(reply);
		}

		/// <summary>
		/// The table row of a role at its level (the last row below it where the table stops): the main role's job table (the rows of its quality),
		/// or a partner's pet row.
		/// </summary>
		internal static Dictionary<string, string> StatRow(rpc.RoleInfo role)
		{
			string table = role.RoleType == ERoleType.ERT_MainRole ? "role/" + JobTable(role.RoleJob) : "pet/pet";
			string id = role.RoleType == ERoleType.ERT_MainRole ? null : role.RoleId.ToString();
			Dictionary<string, string> found = null;
			foreach (Dictionary<string, string> row in Table.Rows(table))
			{
				if ((id == null ? Table.Int(row, "quality") == Math.Max(1, role.PetQuality) : row["typeID"] == id) && Table.Int(row, "level") <= Math.Max(1, role.Level))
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
		internal static void SetStats(rpc.RoleInfo role, List<rpc.ItemData> items)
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
			stats[AttrType.AT_FightCapacity] = Capacity(stats);
			foreach (KeyValuePair<AttrType, float> stat in stats)
			{
				rpc.Attribute attr = new rpc.Attribute();
				attr.type = stat.Key;
				attr.value = stat.Value;
				role.attrs.attr_base.Add(attr);
			}
			role.attrs.attr_extra.AddRange(Worn(role, items));
			// the star zhen's lit points add to the main role as what it wears does (GameSession.Stars.cs)
			foreach (KeyValuePair<AttrType, float> star in StarAttributes(role))
			{
				rpc.Attribute attr = role.attrs.attr_extra.Find(a => a.type == star.Key);
				if (attr == null)
				{
					role.attrs.attr_extra.Add(attr = new rpc.Attribute { type = star.Key });
				}
				attr.value += star.Value;
			}
			role.RoleDuty = (ERoleDuty)Table.Int(row, "duty");
			role.MaxExp = pet ? Table.Int(Table.Find("pet/pet_upgrade", "level", role.Level), "exp") : Table.Int(row, "levelExperience");
			role.MaxLife = role.CurLife = stats[AttrType.AT_Health];
			role.PetStrengthenUpPoint = pet ? StrengthenUpPoint : 0;
		}

		/// <summary>
		/// The fighting capacity of a role's stats: the mean damage, the defense, a tenth of the health and the four main stats.
		/// </summary>
		static float Capacity(Dictionary<AttrType, float> stats)
		{
			Func<AttrType, float> at = type => stats.ContainsKey(type) ? stats[type] : 0;
			return (int)((at(AttrType.AT_DamageMin) + at(AttrType.AT_DamageMax)) / 2 + at(AttrType.AT_Defense) + at(AttrType.AT_Health) / 10
				+ at(AttrType.AT_Strength) + at(AttrType.AT_Agility) + at(AttrType.AT_Intelligence) + at(AttrType.AT_Stamina));
		}

		/// <summary>
		/// A role's extra attributes from what it wears (the attack, defense and damage speed each item got when made: Attrs),
		/// each sent even at 0 so that a taken-off item leaves none behind; the fighting capacity they add by the same measure.
		/// </summary>
		static List<rpc.Attribute> Worn(rpc.RoleInfo role, List<rpc.ItemData> items)
		{
			AttrType[] types = { AttrType.AT_DamageMin, AttrType.AT_DamageMax, AttrType.AT_Defense, AttrType.AT_DamageSpeed };
			float[] sums = new float[types.Length];
			bool main = role.RoleType == ERoleType.ERT_MainRole;
			foreach (rpc.ItemData item in items.FindAll(each => each.room == (int)(main ? RoomType.RoomType_Equip : RoomType.RoomType_PetEquip) && (main || each.owner_id == role.Index)))
			{
				foreach (rpc.Attribute own in item.attrs == null ? new List<rpc.Attribute>() : item.attrs.attr_base)
				{
					int i = Array.IndexOf(types, own.type);
					if (i >= 0)
					{
						sums[i] += own.value;
					}
				}
			}
			List<rpc.Attribute> extra = new List<rpc.Attribute>();
			for (int i = 0; i <= types.Length; i++)
			{
				rpc.Attribute attr = new rpc.Attribute();
				attr.type = i < types.Length ? types[i] : AttrType.AT_FightCapacity;
				attr.value = i < types.Length ? sums[i] : (int)((sums[0] + sums[1]) / 2 + sums[2]);
				extra.Add(attr);
			}
			return extra;
		}

		/// <summary>
		/// A move to or from a role's equipment: the role's attributes again (S2C_ModifyAttributes) and the fighting capacity, told before the
		/// item messages so that the screens they refresh show the new values.
		/// </summary>
		void EquipChanged(C2S_MoveItem request)
		{
			foreach (RoomType room in new[] { request.room_src, request.room_tar })
			{
				int owner = room == request.room_src ? request.owner_id_src : request.owner_id_tar;
				rpc.RoleInfo role = room == RoomType.RoomType_Equip ? Player.Info() : room == RoomType.RoomType_PetEquip ? Pet(owner) : null;
				if (role != null)
				{
					SetStats(role, Player.items);
					SendAttributes(role);
				}
			}
			Fight();
		}

		void SendAttributes(rpc.RoleInfo role)
		{
			S2C_ModifyAttributes reply = new S2C_ModifyAttributes();
			reply.nGlobalId = role.Index;
			reply.attr_base.AddRange(role.attrs.attr_base);
			reply.attr_extra.AddRange(role.attrs.attr_extra);
			Send(reply);
		}

		/// <summary>
		/// The player's fighting capacity: the main role's and its partners' in the formation, what they wear included.
		/// </summary>
		internal static int FightCapacity(ServerRole player)
		{
			float sum = 0;
			foreach (rpc.RoleInfo role in Formation(player))
			{
				sum += role.attrs.attr_base.Find(a => a.type == AttrType.AT_FightCapacity).value + role.attrs.attr_extra.Find(a => a.type == AttrType.AT_FightCapacity).value;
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
