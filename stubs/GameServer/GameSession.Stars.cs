// Stand-in for the game's server: the star zhen (its star points and star levels, Config/starzhen), kept as the account's
// task values of group 101 (a level's number; a point's graph << 8 | level << 4 | point) as the client's StarZhen reads them;
// the star stone adventure (its five boxes, Config/item/starstone/adventure) and the combining of star stones
// (Config/item/starstone/combine).
using System;
using System.Collections.Generic;
using System.Globalization;
using rpc;

namespace GameServer
{
	public partial class ServerRole
	{
		/// <summary>
		/// The star stone adventure's box reached (0..4).
		/// </summary>
		public int adventure;
	}

	public partial class GameSession
	{
		/// <summary>
		/// StarZhen's task group.
		/// </summary>
		const int StarZhenGroup = 101;

		void Stars()
		{
			On<C2S_ActivateStarPoint>(ActivateStarPoint);
			On<C2S_ActivateStarLevel>(request => ActivateStarLevel());
			On<C2S_StarStoneAdventure>(request => Send(Adventure()));
			On<C2S_StartStarStoneAdventure>(StartAdventure);
			On<C2S_CombineStarStone>(CombineStarStone);
		}

		// ---- the star zhen

		/// <summary>
		/// The star level whose points are lit now (StarZhen.GetStarLevel): the first not activated, or the last.
		/// </summary>
		int StarLevel()
		{
			int level = 1;
			while (Lit(level) && level < Table.Rows("starzhen/starlevel").Count)
				level++;
			return level;
		}

		/// <summary>
		/// Takes the three costs of a star row (star chen, star debris, gold); false, and nothing taken, when one is short.
		/// </summary>
		bool PayStars(Dictionary<string, string> row)
		{
			int chen = Table.Int(row, "activateCost1"), debris = Table.Int(row, "activateCost2"), gold = Table.Int(row, "activateCost3");
			lock (Player)
			{
				if (Player.Money(CurrencyType.CT_StarChen) < chen || Player.Money(CurrencyType.CT_StarDebris) < debris || Player.Money(CurrencyType.CT_Gold) < gold)
					return false;
			}
			AddMoney(CurrencyType.CT_StarChen, -chen);
			AddMoney(CurrencyType.CT_StarDebris, -debris);
			AddMoney(CurrencyType.CT_Gold, -gold);
			return true;
		}

		bool Lit(int id)
		{
			return GetTaskValue(StarZhenGroup, id) != 0;
		}

		/// <summary>
		/// A star point of the current level, lit in its graph's order (the table's), for its costs.
		/// </summary>
		void ActivateStarPoint(C2S_ActivateStarPoint request)
		{
			int graph = request.starId >> 8 & 0xf, level = request.starId >> 4 & 0xf;
			List<Dictionary<string, string>> points = Table.Rows("starzhen/starpoint").FindAll(r => Table.Int(r, "starGraph") == graph && Table.Int(r, "starLevel") == level);
			Dictionary<string, string> next = points.Find(r => !Lit(graph << 8 | level << 4 | Table.Int(r, "starPoint")));
			if (level != StarLevel() || next == null || Table.Int(next, "starPoint") != (request.starId & 0xf) || !PayStars(next))
				return;
			// the value before the reply that makes the client look at it
			SetTaskValue(StarZhenGroup, request.starId, 1);
			Send(new S2C_ActivateStarPoint { starId = request.starId });
			SendAttributes(Player.Info());
			Fight();
		}

		/// <summary>
		/// The current level, once every graph's points of it are lit and a next level exists, for its costs.
		/// </summary>
		void ActivateStarLevel()
		{
			int level = StarLevel();
			Dictionary<string, string> row = Table.Find("starzhen/starlevel", "level", level);
			bool lit = Table.Rows("starzhen/starpoint").TrueForAll(r => Table.Int(r, "starLevel") != level || Lit(Table.Int(r, "starGraph") << 8 | level << 4 | Table.Int(r, "starPoint")));
			if (Lit(level) || Table.Find("starzhen/starlevel", "level", level + 1) == null || !lit || !PayStars(row))
				return;
			SetTaskValue(StarZhenGroup, level, 1);
			Send(new S2C_ActivateStarLevel { starLevel = level });
			SendAttributes(Player.Info());
			Fight();
		}

		/// <summary>
		/// The star zhen's attributes, for the main role of the account that lit them (as StarZhen.InitAttribs sums them): level
		/// by level its lit points, then the lit level's percent of what the points gave so far (fighting capacity as it is);
		/// with the fighting capacity of them all by the roles' measure.
		/// </summary>
		internal static Dictionary<AttrType, float> StarAttributes(rpc.RoleInfo role)
		{
			Dictionary<AttrType, float> points = new Dictionary<AttrType, float>(), stars = new Dictionary<AttrType, float>();
			ServerAccount owner = role.RoleType == ERoleType.ERT_MainRole ? ServerAccount.Find(each => each.roles.Exists(r => r.guid == role.GUID)) : null;
			if (owner == null)
			{
				return stars;
			}
			Func<int, bool> lit = id => { int value; lock (owner.taskValues) return owner.taskValues.TryGetValue(StarZhenGroup << 16 | id, out value) && value != 0; };
			foreach (Dictionary<string, string> level in Table.Rows("starzhen/starlevel"))
			{
				int n = Table.Int(level, "level");
				foreach (Dictionary<string, string> point in Table.Rows("starzhen/starpoint").FindAll(r => Table.Int(r, "starLevel") == n && lit(Table.Int(r, "starGraph") << 8 | n << 4 | Table.Int(r, "starPoint"))))
				{
					foreach (KeyValuePair<AttrType, float> property in StarProperties(point))
					{
						points[property.Key] = (points.ContainsKey(property.Key) ? points[property.Key] : 0) + property.Value;
						stars[property.Key] = (stars.ContainsKey(property.Key) ? stars[property.Key] : 0) + property.Value;
					}
				}
				foreach (KeyValuePair<AttrType, float> property in lit(n) ? StarProperties(level) : new List<KeyValuePair<AttrType, float>>())
				{
					if (points.ContainsKey(property.Key))
					{
						stars[property.Key] += property.Key == AttrType.AT_FightCapacity ? property.Value : points[property.Key] * property.Value / 100;
					}
				}
			}
			stars[AttrType.AT_FightCapacity] = (stars.ContainsKey(AttrType.AT_FightCapacity) ? stars[AttrType.AT_FightCapacity] : 0) + Capacity(stars);
			return stars;
		}

		/// <summary>
		/// A star row's attributes: "type:kind,..." and their values ("-1": none).
		/// </summary>
		static List<KeyValuePair<AttrType, float>> StarProperties(Dictionary<string, string> row)
		{
			string[] types = row["propertyTypes"].Split(','), values = row["propertyValues"].Split(',');
			List<KeyValuePair<AttrType, float>> properties = new List<KeyValuePair<AttrType, float>>();
			for (int i = 0; types[0] != "-1" && i < types.Length; i++)
			{
				properties.Add(new KeyValuePair<AttrType, float>((AttrType)int.Parse(types[i].Split(':')[0]), float.Parse(values[i], CultureInfo.InvariantCulture)));
			}
			return properties;
		}

		// ---- the star stone adventure

		/// <summary>
		/// The boxes (level and gold cost of each) and the box reached.
		/// </summary>
		S2C_StarStoneAdventure Adventure()
		{
			S2C_StarStoneAdventure reply = new S2C_StarStoneAdventure();
			reply.index = Player.adventure;
			foreach (Dictionary<string, string> row in Table.Rows("item/starstone/adventure"))
				reply.item.Add(new StarStoneAdventureData { level = Table.Int(row, "level"), cost = Table.Int(row, "cost") });
			return reply;
		}

		/// <summary>
		/// Each time opens the box reached for its gold: its star stone into the bag and its star chen, then on to the next box
		/// (after the last, the first). Stops when the gold runs short; none opened at all is the refusal -1.
		/// </summary>
		void StartAdventure(C2S_StartStarStoneAdventure request)
		{
			S2C_StartStarStoneAdventure reply = new S2C_StartStarStoneAdventure();
			List<Dictionary<string, string>> boxes = Table.Rows("item/starstone/adventure");
			for (int i = 0; i < request.times; i++)
			{
				Dictionary<string, string> box = boxes[Player.adventure];
				if (!AddMoney(CurrencyType.CT_Gold, -Table.Int(box, "cost")))
					break;
				StarStoneAdventureRst step = new StarStoneAdventureRst();
				step.ChangeLevel = Table.Int(box, "level");
				step.items.Add(new AttachmentData { mType = 1, mId = Table.Int(box, "itemId"), mNum = 1 });
				step.items.Add(new AttachmentData { mType = 2, mId = (int)CurrencyType.CT_StarChen, mNum = Table.Int(box, "starChen") });
				GiveItem(Table.Int(box, "itemId"), 1);
				AddMoney(CurrencyType.CT_StarChen, Table.Int(box, "starChen"));
				lock (Player) Player.adventure = (Player.adventure + 1) % boxes.Count;
				step.curLevel = Player.adventure;
				reply.mRst.Add(step);
			}
			reply.rst = reply.mRst.Count > 0 ? 0 : -1;
			Send(reply);
		}

		// ---- combining star stones

		/// <summary>
		/// A star stone takes in the chosen stones of its kind (the item id's type and child digits) and of no higher level: their
		/// combine values add to its experience, and each cost reached makes it the next level's stone (the next item id), the rest
		/// kept. The stone of its new level goes out as S2C_AddItem under its global id, then the reply with its experience.
		/// </summary>
		void CombineStarStone(C2S_CombineStarStone request)
		{
			S2C_CombineStarStone reply = new S2C_CombineStarStone();
			reply.room = request.room;
			reply.pos = request.pos;
			reply.owner_id = request.owner_id;
			reply.global_id = request.global_id;
			rpc.ItemData stone;
			List<rpc.ItemData> materials;
			lock (Player)
			{
				stone = Player.items.Find(item => item.global_id == request.global_id && item.room == (int)request.room);
				materials = Player.items.FindAll(item => item.room == (int)RoomType.RoomType_Bag && item != stone && request.global_id_material.Contains(item.global_id));
			}
			if (stone == null || materials.Count == 0 || materials.Exists(m => m.item_id / 100000 != stone.item_id / 100000 || m.item_id % 100000 > stone.item_id % 100000))
			{
				Send(reply);
				return;
			}
			int id = stone.item_id, exp = stone.exp;
			foreach (rpc.ItemData material in materials)
			{
				exp += Table.Int(Table.Find("item/starstone/combine", "id", material.item_id), "value");
				TakeItem(material, material.num);
			}
			for (int cost; (cost = Table.Int(Table.Find("item/starstone/combine", "id", id), "cost")) > 0 && exp >= cost && Table.Find("item/Itembase", "id", id + 1) != null; id++)
				exp -= cost;
			lock (Player)
			{
				stone.item_id = id;
				stone.exp = exp;
			}
			Send(new S2C_AddItem { itemdata = stone });
			reply.ok = true;
			reply.level = stone.level;
			reply.exp = exp;
			Send(reply);
		}
	}
}
