// Stand-in for the game's server: the bag and the other rooms: moving items between them (wearing and taking off
// included), unlocking cells.
using System;
using System.Collections.Generic;
using CydaVik;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// Cells open in the bag and the depot, ornament and medicine slots open on the main role (AccountInfo's BagNum,
		/// DepotNum, EquipClothingNum, EquipMedicineNum), from Config/Global.
		/// </summary>
		public int bagNum = GameSession.Setting("BagCellInitCount");
		public int depotNum = GameSession.Setting("StoreHouseCellInitCount");
		public int ornamentNum = GameSession.Setting("OrnamentsCellInitCount");
		public int medicineNum = GameSession.Setting("MedicineCellInitCount");
		/// <summary>
		/// What the role bought and claimed free of each goods (AccountInfo.shopGoodsInfo, S2C_SyncShopGoodsInfo).
		/// </summary>
		public List<ShopGoodsInfo> shop = new List<ShopGoodsInfo>();
	}

	public partial class GameSession
	{
		/// <summary>
		/// The bag is full (UIItemDetails shows it when an item would be taken off into a full bag).
		/// </summary>
		const int BagFullText = 1500003;
		/// <summary>
		/// The depot is full.
		/// </summary>
		const int DepotFullText = 1500315;

		void Bag()
		{
			On<C2S_MoveItem>(MoveItem);
			On<C2S_UnlockSpace>(UnlockSpace);
			On<C2S_SellItem>(SellItem);
			On<C2S_UseItem>(UseItem);
			On<C2S_StrengthenItem>(StrengthenItem);
			On<C2S_BuyItem>(BuyItem);
			On<C2S_SocietyWarBuy>(SocietyWarBuy);
			// a worn time-limited item's due passed (InitGame): the client reads no reply, it keeps the item and shows it
			// expired by its DueTime, so the stand-in keeps it as it is
			On<C2S_RefreshItemDue>(request => { });
		}

		/// <summary>
		/// A value of Config/Global (Name, Value), as GlobalSetting reads it.
		/// </summary>
		public static int Setting(string name)
		{
			return Table.Int(Table.Find("Global", "Name", name), "Value");
		}

		/// <summary>
		/// A message by its Language id, shown by GameClient.OnNotifyMsg.
		/// </summary>
		void Tell(int text)
		{
			NotifyMsg reply = new NotifyMsg();
			reply.id = text;
			Send(reply);
		}

		int Cells(RoomType room)
		{
			return room == RoomType.RoomType_Bag ? Player.bagNum : room == RoomType.RoomType_Depot ? Player.depotNum : int.MaxValue;
		}

		/// <summary>
		/// Moves a stack to another room (bag, depot, the main role's equipment, a partner's equipment) or slot. What
		/// already sits in the target slot of an equipment room goes where the moved item came from. The client hears
		/// each move as the item's removal from its old room and its arrival in the new one.
		/// </summary>
		void MoveItem(C2S_MoveItem request)
		{
			List<rpc.ItemData[]> moves = new List<rpc.ItemData[]>();
			lock (Player)
			{
				rpc.ItemData stack = Player.items.Find(item => item.global_id == request.global_id && item.room == (int)request.room_src);
				if (stack == null || (request.room_tar == request.room_src && request.room_tar != RoomType.RoomType_Equip && request.room_tar != RoomType.RoomType_PetEquip))
				{
					return;
				}
				int ownerTar = request.room_tar == RoomType.RoomType_PetEquip ? request.owner_id_tar : 0;
				bool wear = request.room_tar == RoomType.RoomType_Equip || request.room_tar == RoomType.RoomType_PetEquip;
				rpc.ItemData held = wear ? Player.items.Find(item => item.room == (int)request.room_tar && item.owner_id == ownerTar && item.pos == request.pos_tar && item != stack) : null;
				if (held == null && request.room_tar != request.room_src && Player.items.FindAll(item => item.room == (int)request.room_tar).Count >= Cells(request.room_tar))
				{
					Tell(request.room_tar == RoomType.RoomType_Bag ? BagFullText : DepotFullText);
					return;
				}
				if (held != null)
				{
					moves.Add(new[] { held, Moved(held, (RoomType)stack.room, stack.owner_id, stack.room == (int)RoomType.RoomType_Bag ? 0 : stack.pos) });
				}
				moves.Insert(0, new[] { stack, Moved(stack, request.room_tar, ownerTar, wear ? request.pos_tar : 0) });
				foreach (rpc.ItemData[] move in moves)
				{
					Player.items[Player.items.IndexOf(move[0])] = move[1];
				}
			}
			EquipChanged(request);
			foreach (rpc.ItemData[] move in moves)
			{
				S2C_RemoveItem removed = new S2C_RemoveItem();
				removed.room = (RoomType)move[0].room;
				removed.GlobalId = move[0].global_id;
				removed.owner_id = move[0].owner_id;
				Send(removed);
			}
			foreach (rpc.ItemData[] move in moves)
			{
				S2C_AddItem added = new S2C_AddItem();
				added.itemdata = move[1];
				Send(added);
			}
		}

		/// <summary>
		/// The stack as it lies in another room and slot.
		/// </summary>
		static rpc.ItemData Moved(rpc.ItemData stack, RoomType room, int owner, int pos)
		{
			rpc.ItemData moved = ProtoBuf.Serializer.DeepClone(stack);
			moved.room = (int)room;
			moved.owner_id = owner;
			moved.pos = pos;
			return moved;
		}

		/// <summary>
		/// Opens num more cells of the bag or the depot (for Config/Global's CellUnlockPrice in gems, up to the rooms'
		/// maximum), or one more ornament (pos 7-9) or medicine (pos 13-15) slot of the main role (OrnamentsCellPrice,
		/// MedicineCellPrice; at most three each). The new count is told as the client's modified attribute.
		/// </summary>
		void UnlockSpace(C2S_UnlockSpace request)
		{
			EModifiedAttributeType type;
			int price, max, now;
			if (request.room == RoomType.RoomType_Bag || request.room == RoomType.RoomType_Depot)
			{
				bool bag = request.room == RoomType.RoomType_Bag;
				type = bag ? EModifiedAttributeType.MAT_BagNum : EModifiedAttributeType.MAT_DepotNum;
				price = Setting("CellUnlockPrice");
				max = Setting(bag ? "BagCellMaxCount" : "StoreHouseCellMaxCount");
				now = bag ? Player.bagNum : Player.depotNum;
			}
			else if (request.room == RoomType.RoomType_Equip && request.pos >= (int)eEquipWearPos.Ornaments1 && request.pos <= (int)eEquipWearPos.Ornaments3)
			{
				type = EModifiedAttributeType.MAT_EquipClothingNum;
				price = Setting("OrnamentsCellPrice");
				max = 3;
				now = Player.ornamentNum;
			}
			else if (request.room == RoomType.RoomType_Equip && request.pos >= (int)eEquipWearPos.Medicine1 && request.pos <= (int)eEquipWearPos.Medicine3)
			{
				type = EModifiedAttributeType.MAT_EquipMedicineNum;
				price = Setting("MedicineCellPrice");
				max = 3;
				now = Player.medicineNum;
			}
			else
			{
				return;
			}
			int value = Math.Min(max, now + Math.Max(1, request.num));
			if (value == now || !AddMoney(CurrencyType.CT_Gem, -price))
			{
				return;
			}
			lock (Player)
			{
				if (type == EModifiedAttributeType.MAT_BagNum) Player.bagNum = value;
				else if (type == EModifiedAttributeType.MAT_DepotNum) Player.depotNum = value;
				else if (type == EModifiedAttributeType.MAT_EquipClothingNum) Player.ornamentNum = value;
				else Player.medicineNum = value;
			}
			Notify(type, 0, value);
		}
	
		rpc.ItemData Stack(RoomType room, int globalId)
		{
			lock (Player)
			{
				return Player.items.Find(item => item.global_id == globalId && item.room == (int)room);
			}
		}

		/// <summary>
		/// Sells a whole stack for its Config/item/Itembase price (sellPrice of sellCurrency each), if canSell.
		/// </summary>
		void SellItem(C2S_SellItem request)
		{
			rpc.ItemData stack = Stack(request.room, request.GlobalId);
			Dictionary<string, string> row = stack == null ? null : Table.Find("item/Itembase", "id", stack.item_id);
			if (Table.Int(row, "canSell") != 1)
			{
				return;
			}
			int count = stack.num;
			TakeItem(stack, count);
			AddMoney((CurrencyType)Table.Int(row, "sellCurrency"), Table.Int(row, "sellPrice") * count);
		}

		/// <summary>
		/// Uses one of a stack: its Itembase function names a row of Config/item/item_funlist whose funlist holds
		/// "type,id,number" (an ERewardType: money of a CurrencyType, an item, a partner) joined by ':'. What it gives is
		/// listed in S2C_UseItem's produces; an item without a function is refused.
		/// </summary>
		void UseItem(C2S_UseItem request)
		{
			S2C_UseItem reply = new S2C_UseItem();
			rpc.ItemData stack = Stack(request.room, request.GlobalId);
			Dictionary<string, string> use = stack == null ? null : Table.Find("item/item_funlist", "id", Table.Int(Table.Find("item/Itembase", "id", stack.item_id), "function"));
			reply.ret = stack == null ? ItemUseResult.IUR_ItemNotFound : use == null ? ItemUseResult.IUR_CantUseItem : ItemUseResult.IUR_Successed;
			if (use != null)
			{
				TakeItem(stack, 1);
				foreach (string each in use["funlist"].Split(':'))
				{
					string[] part = each.Split(',');
					ObjectInfo produce = new ObjectInfo();
					produce.type = int.Parse(part[0]);
					produce.id = int.Parse(part[1]);
					produce.num = int.Parse(part[2]);
					Give((ERewardType)produce.type, produce.id, produce.num);
					reply.produces.Add(produce);
				}
			}
			Send(reply);
		}

		/// <summary>
		/// A reward: money of a CurrencyType, an item into the bag, or num partners.
		/// </summary>
		void Give(ERewardType type, int id, int num)
		{
			if (type == ERewardType.ERewardType_Money)
			{
				AddMoney((CurrencyType)id, num);
			}
			else if (type == ERewardType.ERewardType_Item)
			{
				GiveItem(id, num);
			}
			else if (type == ERewardType.ERewardType_Pet)
			{
				for (int i = 0; i < num; i++)
				{
					GivePet(id);
				}
			}
		}
	
		/// <summary>
		/// An equip's base attributes as it is made: Itembase's attackMin, attackMax and defense ranges ("min,max"; -1 for
		/// none), each at a value within its range; null for an item without them.
		/// </summary>
		public static Attributes Attrs(int itemId)
		{
			Attributes attrs = new Attributes();
			Dictionary<string, string> row = Table.Find("item/Itembase", "id", itemId);
			string[] columns = { "attackMin", "attackMax", "defense" };
			AttrType[] types = { AttrType.AT_DamageMin, AttrType.AT_DamageMax, AttrType.AT_Defense };
			for (int i = 0; row != null && i < columns.Length; i++)
			{
				string[] range = row[columns[i]].Split(',');
				if (range.Length == 2)
				{
					rpc.Attribute attr = new rpc.Attribute();
					attr.type = types[i];
					attr.value = new Random().Next(int.Parse(range[0]), int.Parse(range[1]) + 1);
					attrs.attr_base.Add(attr);
				}
			}
			return attrs.attr_base.Count > 0 ? attrs : null;
		}

		/// <summary>
		/// Feeds bag equips to an equip, by Config/item/strengthen as StrengthenPanel.GetPreData previews it: each material
		/// gives its quality's strengthPointBase plus inheritRatio of the experience its own levels cost; the experience
		/// raises levels up to the quality's maxStrengthen, each level's share costing goldConsumeBase x the equip level's
		/// rate x the level's goldRate in gold. Too little gold refuses it; else the materials go, the gold is paid and
		/// S2C_StrengthenItem tells the new level and experience.
		/// </summary>
		void StrengthenItem(C2S_StrengthenItem request)
		{
			int gold = 0, level, exp;
			rpc.ItemData equip;
			List<rpc.ItemData> materials;
			lock (Player)
			{
				equip = Player.items.Find(item => item.global_id == request.global_id && item.room == (int)request.room);
				materials = Player.items.FindAll(item => item.room == (int)RoomType.RoomType_Bag && item != equip && request.global_id_material.Contains(item.global_id));
			}
			Dictionary<string, string> row = equip == null ? null : Table.Find("item/Itembase", "id", equip.item_id);
			Dictionary<string, string> quality = row == null ? null : Table.Find("item/strengthen/strengthen_quality", "quality", row["quality"]);
			if (quality == null || materials.Count == 0)
			{
				return;
			}
			int add = 0;
			foreach (rpc.ItemData material in materials)
			{
				Dictionary<string, string> of = Table.Find("item/strengthen/strengthen_quality", "quality", Table.Int(Table.Find("item/Itembase", "id", material.item_id), "quality"));
				int spent = 0;
				for (int j = 1; j <= material.level; j++)
				{
					spent += Table.Int(of, "exp" + j);
				}
				add += Table.Int(of, "strengthPointBase") + (int)(spent * double.Parse(of["inheritRatio"]));
			}
			double rate = double.Parse(Table.Find("item/strengthen/strengthen_equiplevel", "level", row["limitLevel"])["rate"]);
			for (level = equip.level, exp = equip.exp; add > 0 && level < Table.Int(quality, "maxStrengthen"); )
			{
				int need = Table.Int(quality, "exp" + (level + 1));
				int used = Math.Min(add, need - exp);
				gold += (int)(Table.Int(quality, "goldConsumeBase") * rate * double.Parse(Table.Find("item/strengthen/strengthen_level", "level", level)["goldRate"]) * used / need);
				add -= used;
				exp += used;
				if (exp == need)
				{
					level++;
					exp = 0;
				}
			}
			if (!AddMoney(CurrencyType.CT_Gold, -gold))
			{
				return;
			}
			foreach (rpc.ItemData material in materials)
			{
				TakeItem(material, material.num);
			}
			if (level > equip.level && level == Table.Int(quality, "maxStrengthen"))
				GotNotice(ERewardType.ERewardType_Item, equip.item_id, level, MsgFromType.MSG_Strengthen);
			lock (Player)
			{
				equip.level = level;
				equip.exp = exp;
			}
			S2C_StrengthenItem reply = new S2C_StrengthenItem();
			reply.room = request.room;
			reply.global_id = equip.global_id;
			reply.owner_id = equip.owner_id;
			reply.level = level;
			reply.exp = exp;
			Send(reply);
		}
	
		/// <summary>
		/// Buys goods of Config/Shop: free while the goods has free claims left (normalFreeCount, not again before
		/// freeColdTime has passed), else for currencyNum of its currencyType; refused over limitNum, with too little
		/// money, or without storeNum free bag cells. An itemId of Itembase gives itemCount of it (a currency item gives
		/// money); else it names an item_funlist row that is drawn from itemCount times (items, partners; among several, a
		/// partner at least). The role's record of the goods is synced, then S2C_BuyItem lists what was given.
		/// </summary>
		void BuyItem(C2S_BuyItem request)
		{
			S2C_BuyItem reply = new S2C_BuyItem();
			reply.shopid = request.shopid;
			reply.eActiveType = request.eActiveType;
			Dictionary<string, string> goods = Table.Find("Shop", "id", request.shopid);
			ShopGoodsInfo info;
			lock (Player)
			{
				info = Player.shop.Find(each => each.mShopId == request.shopid);
			}
			int freeCount = Table.Int(goods, "normalFreeCount"), now = Now();
			bool free = freeCount > 0 && (info == null || ((Table.Int(goods, "isFreeCountReset") == 0 || info.mShopFreeCount < freeCount) && info.mShopFreeLastTime + Table.Int(goods, "freeColdTime") <= now));
			int bought = info == null ? 0 : info.mShopBuyCount, used;
			lock (Player)
			{
				used = Player.items.FindAll(item => item.room == (int)RoomType.RoomType_Bag).Count;
			}
			reply.err = goods == null ? EShopError.ESE_ShopIdError
				: Table.Int(goods, "limitNum") > 0 && bought >= Table.Int(goods, "limitNum") ? EShopError.ESE_ShopIdBuyLimit
				: Table.Int(goods, "storeType") == (int)Goods.eGoodsStoreType.Bag && Player.bagNum - used < Table.Int(goods, "storeNum") ? EShopError.ESE_BagFull
				: free || AddMoney((CurrencyType)Table.Int(goods, "currencyType"), -(int)double.Parse(goods["currencyNum"])) ? EShopError.ESE_Ok
				: EShopError.ESE_NotEnoughCurrency;
			if (reply.err == EShopError.ESE_Ok)
			{
				int itemId = Table.Int(goods, "itemId"), count = Table.Int(goods, "itemCount");
				Dictionary<string, string> pool = Table.Find("item/item_funlist", "id", itemId);
				if (Table.Find("item/Itembase", "id", itemId) != null || pool == null)
				{
					Given(reply, ERewardType.ERewardType_Item, itemId, count);
				}
				for (int i = 0; pool == null ? false : i < count; i++)
				{
					string[] draws = pool["funlist"].Split(':');
					// a draw of several (the ten draw) holds a partner: its last is drawn from the partners when none came before
					if (count > 1 && i == count - 1 && reply.roleinfo.Count == 0)
						draws = Array.FindAll(draws, draw => draw.StartsWith((int)ERewardType.ERewardType_Pet + ","));
					string[] part = draws[new Random().Next(draws.Length)].Split(',');
					Given(reply, (ERewardType)int.Parse(part[0]), int.Parse(part[1]), int.Parse(part[2]));
				}
				lock (Player)
				{
					if (info == null)
					{
						info = new ShopGoodsInfo();
						info.mShopId = request.shopid;
						Player.shop.Add(info);
					}
					info.mIsNew = false;
					info.mShopBuyCountTotal++;
					if (free)
					{
						info.mShopFreeCount++;
						info.mShopFreeLastTime = now;
					}
					else
					{
						info.mShopBuyCount++;
						info.mShopBuyLastTime = now;
					}
				}
				S2C_SyncShopGoodsInfo sync = new S2C_SyncShopGoodsInfo();
				sync.shopGoodsInfo.Add(info);
				Send(sync);
				Count(AchievementType.AMT_BuyEquip);
				Bought(request.shopid);
				AttemptBought(request.shopid);
			}
			Send(reply);
		}

		/// <summary>
		/// Gives a bought or drawn thing and lists it in the reply: an item (a currency item as its money), a partner.
		/// </summary>
		void Given(S2C_BuyItem reply, ERewardType type, int id, int num)
		{
			GotNotice(type, id, 0, MsgFromType.MSG_Mall);
			ShopCurrencyInfo given = new ShopCurrencyInfo();
			given.ItemID = id;
			given.nNum = num;
			// ItemFactory's rule: the id's first digit is the item type, the next two its child type (a currency's kind)
			if (type == ERewardType.ERewardType_Item && id.ToString()[0] - '0' == (int)eItemType.Currency)
			{
				given.eType = (CurrencyType)int.Parse(id.ToString().Substring(1, 2));
				Give(ERewardType.ERewardType_Money, (int)given.eType, num);
			}
			else if (type != ERewardType.ERewardType_Pet)
			{
				Give(type, id, num);
			}
			if (type == ERewardType.ERewardType_Pet)
			{
				for (int i = 0; i < num; i++)
				{
					GivePet(id, reply.shopid);
				}
				reply.roleinfo.Add(id);
			}
			else
			{
				reply.items.Add(id);
				reply.currencyinfo.Add(given);
			}
		}
	
		/// <summary>
		/// The society war's shop (S2C_SocietyWarBuyInfo, sent before the war's SWAT_BuyInfo step opens BattleShopPanel):
		/// one of each item of the Config/Shop goods of the society sub shop, at its price in its currency (the war's
		/// medals); the war sets what it gave (gotScore, gotMedal).
		/// </summary>
		public static S2C_SocietyWarBuyInfo SocietyWarShop()
		{
			S2C_SocietyWarBuyInfo info = new S2C_SocietyWarBuyInfo();
			foreach (Dictionary<string, string> goods in Table.Rows("Shop").FindAll(row => Table.Int(row, "subShopType") == (int)Goods.SubShopType.Society))
			{
				SocietyWarBuyInfo item = new SocietyWarBuyInfo();
				item.itemID = Table.Int(goods, "itemId");
				item.currencyType = Table.Int(goods, "currencyType");
				item.price = (int)double.Parse(goods["currencyNum"]);
				info.items.Add(item);
			}
			return info;
		}

		/// <summary>
		/// Buys what BattleShopPanel chose of the war's shop: each item for its price, while the money lasts.
		/// </summary>
		void SocietyWarBuy(C2S_SocietyWarBuy request)
		{
			S2C_SocietyWarBuy reply = new S2C_SocietyWarBuy();
			reply.result = SocietyWarBuyResult.SWBR_Ok;
			List<SocietyWarBuyInfo> offer = SocietyWarShop().items;
			foreach (int itemId in request.items)
			{
				SocietyWarBuyInfo item = offer.Find(each => each.itemID == itemId);
				if (item == null || !AddMoney((CurrencyType)item.currencyType, -item.price))
				{
					reply.result = SocietyWarBuyResult.SWBR_NotEnoughCurrency;
					continue;
				}
				GiveItem(itemId, 1);
			}
			Send(reply);
		}
	}
}
