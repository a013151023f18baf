// Stand-in for the game's server: what a role owns (money, items, partners, level) and the messages that tell the client of each change.
using System;
using System.Collections.Generic;
using CydaVik;
using rpc;

namespace GameServer
{
	public partial class GameSession
	{
		void Items()
		{
			On<C2S_GetItemDatas>(GetItemDatas);
		}

		void GetItemDatas(C2S_GetItemDatas request)
		{
			S2C_SyncItems reply = new S2C_SyncItems();
			reply.room = request.room;
			if (Player != null)
			{
				lock (Player)
				{
					reply.itemdatas.AddRange(Player.items.FindAll(item => item.room == (int)request.room));
				}
			}
			Send(reply);
		}

		/// <summary>
		/// GameClient.OnNotifyModified reads: the attribute type (short), then two ints.
		/// </summary>
		void Notify(EModifiedAttributeType type, int param1, int param2)
		{
			ByteArray body = new ByteArray();
			body.WriteShort((short)type);
			body.WriteInt(param1);
			body.WriteInt(param2);
			SendRaw(S2CProtocol.S2C_NotifyModified, body);
		}

		/// <summary>
		/// Adds (or with a negative amount takes) money of a kind; false, and nothing taken, when there is too little.
		/// </summary>
		bool AddMoney(CurrencyType type, int amount)
		{
			int value;
			lock (Player)
			{
				value = Player.Money(type) + amount;
				if (value < 0)
				{
					return false;
				}
				Player.money[type] = value;
				Player.gemsSpent -= type == CurrencyType.CT_Gem && amount < 0 ? amount : 0;
			}
			Notify(EModifiedAttributeType.MAT_Currency, (int)type, value);
			return true;
		}

		/// <summary>
		/// Puts count of an item (Config/item/Itembase) into a room (a debris into the debris room): onto a stack of the same item up to its overlayMax, the rest as new stacks.
		/// </summary>
		void GiveItem(int itemId, int count, RoomType room = RoomType.RoomType_Bag)
		{
			// a partner's debris (the item id's first digit, eItemType.PartnerFragment, as ItemFactory reads it) is kept in its own room
			room = room == RoomType.RoomType_Bag && itemId.ToString()[0] == '9' ? RoomType.RoomType_Debris : room;
			int max = Math.Max(1, Table.Int(Table.Find("item/Itembase", "id", itemId), "overlayMax"));
			int hours = Table.Int(Table.Find("item/Itembase", "id", itemId), "timeLimitHours");
			while (count > 0)
			{
				rpc.ItemData stack;
				bool isNew;
				lock (Player)
				{
					stack = Player.items.Find(item => item.item_id == itemId && item.room == (int)room && item.num < max);
					isNew = stack == null;
					if (isNew)
					{
						stack = new rpc.ItemData();
						stack.item_id = itemId;
						stack.room = (int)room;
						stack.global_id = ++Player.lastId;
						stack.attrs = Attrs(itemId);
						// a time-limited item (timeLimitHours) is due that many hours after it is given (ItemBase.OnTimeLimit)
						stack.DueTime = hours > 0 ? Now() + hours * 3600 : 0;
						Player.items.Add(stack);
					}
					int put = Math.Min(count, max - stack.num);
					stack.num += put;
					count -= put;
				}
				if (isNew)
				{
					S2C_NewItem reply = new S2C_NewItem();
					reply.itemdata = stack;
					Send(reply);
				}
				else
				{
					S2C_AddItem reply = new S2C_AddItem();
					reply.itemdata = stack;
					Send(reply);
				}
			}
		}

		/// <summary>
		/// Takes count from a stack: the stack's new count, or its removal when none is left.
		/// </summary>
		void TakeItem(rpc.ItemData stack, int count)
		{
			bool gone;
			lock (Player)
			{
				stack.num -= Math.Min(count, stack.num);
				gone = stack.num == 0;
				if (gone)
				{
					Player.items.Remove(stack);
				}
			}
			if (gone)
			{
				S2C_RemoveItem reply = new S2C_RemoveItem();
				reply.room = (RoomType)stack.room;
				reply.GlobalId = stack.global_id;
				reply.owner_id = stack.owner_id;
				Send(reply);
			}
			else
			{
				S2C_AddItem reply = new S2C_AddItem();
				reply.itemdata = stack;
				Send(reply);
			}
		}

		/// <summary>
		/// The last partner guid: unique on the server, as the society's requests name a partner by its guid alone
		/// (its Index is the role's own number).
		/// </summary>
		static long lastPet;

		/// <summary>
		/// A new partner from Config/pet/pet (its level-1 row), sent as S2C_PlayerGetPet (one bought from the shop with its
		/// goods, to be exhibited as the goods' isShowResult says); null for an id the table lacks.
		/// </summary>
		rpc.RoleInfo GivePet(int petId, int shopId = 0)
		{
			Dictionary<string, string> row = Table.Find("pet/pet", "typeID", petId);
			if (row == null)
			{
				return null;
			}
			rpc.RoleInfo pet = new rpc.RoleInfo();
			pet.RoleId = petId;
			pet.Name = Language(Table.Int(row, "name"));
			pet.RoleType = ERoleType.ERT_Pet;
			pet.RoleJob = (ERoleJob)Table.Int(row, "jobID");
			pet.RoleDuty = (ERoleDuty)Table.Int(row, "duty");
			pet.PetQuality = Table.Int(row, "quality");
			pet.Level = 1;
			pet.c_info = new ClothingInfo();
			SetStats(pet, Player.items);
			lock (Player)
			{
				pet.Index = ++Player.lastId;
				pet.GUID = System.Threading.Interlocked.Increment(ref lastPet);
				pet.OwnAccountGuid = account.guid;
				Player.partners.Add(pet);
			}
			S2C_PlayerGetPet reply = new S2C_PlayerGetPet();
			reply.nShopId = shopId;
			reply.exhibit = shopId > 0;
			reply.roleinfo.Add(pet);
			Send(reply);
			return pet;
		}

		/// <summary>
		/// The main role's new level: GameClient.onRoleLevelModified sets it and asks for the role's details again.
		/// </summary>
		void SetLevel(int level)
		{
			Player.level = level;
			Notify(EModifiedAttributeType.MAT_RoleLevel, 0, level);
			SendAchievementCount();
		}
	}
}
