using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Loads the four strengthening tables once, on first access of Instance.
/// </summary>
public class StrengthenManager {
	
	private static StrengthenManager _instance;
	
	public Dictionary<int, EquipLevel> dictEquipLevel = new Dictionary<int, EquipLevel>();
	public Dictionary<int, StrengthenLevel> dictStrengthenLevel = new Dictionary<int, StrengthenLevel>();
	public Dictionary<eQuality, StrengthenQuality> dictQuality = new Dictionary<eQuality, StrengthenQuality>();
	public Dictionary<int, StrengthenSuccess> dictSuccess = new Dictionary<int, StrengthenSuccess>();
	
	string[] paths = new string[]{"strengthen_equiplevel", "strengthen_level", "strengthen_quality", "strengthen_success"};
	
	private StrengthenManager() {
		ReadStrengthenConfig();
	}

	public static StrengthenManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new StrengthenManager();
			}
			
			return _instance;
		}
	}
	
	void ReadStrengthenConfig(){
		dictEquipLevel.Clear();
		dictStrengthenLevel.Clear();
		dictQuality.Clear();
		dictSuccess.Clear();

		// The index into paths chooses the row layout below, so the order of paths must match the
		// branches.
		for (int i = 0; i < paths.Length; i++)
        {
           string path = GlobalConfigTable.Instance.loadConfig("Config/item/strengthen/"+paths[i]);
		   string[] lines = path.Split('\n');
		   if (lines.Length <= 0) continue;
		   
		   // Skips the header line and the last line, the one after the final newline.
		   for (int j=0; j < lines.Length-1; j++)
           {  
			   if (j == 0) continue;
			   string[] cells = lines[j].Split('\t');
			   int z = 0;
			   if (i == 0)
			   {
				   EquipLevel el = new EquipLevel();
				   el.level = int.Parse(cells[z++]);
				   el.rate = float.Parse(cells[z++], CultureInfo.InvariantCulture);
				   dictEquipLevel.Add(el.level, el);
			   }
			   else if(i == 1)
			   {
				   StrengthenLevel sl = new StrengthenLevel();
				   sl.level = int.Parse(cells[z++]);
				   sl.goldRate = float.Parse(cells[z++], CultureInfo.InvariantCulture);
				   sl.abilityRate = float.Parse(cells[z++], CultureInfo.InvariantCulture);
				   dictStrengthenLevel.Add(sl.level, sl);
			   }
			   else if(i == 2)
			   {
				   StrengthenQuality sq = new StrengthenQuality();
				   sq.quality = (eQuality)int.Parse(cells[z++]);
				   sq.goldConsumeBase = int.Parse(cells[z++]);
				   sq.maxStrengthen = int.Parse(cells[z++]);
				   sq.breakStrengthen = int.Parse(cells[z++]);
				   sq.strengthPointBase = int.Parse(cells[z++]);
				   sq.inheritRatio = float.Parse(cells[z++], CultureInfo.InvariantCulture);
				   // After the six fixed columns come exactly maxStrengthen experience values, one
				   // for each level; a shorter row throws.
				   for (int traceQ = 0; traceQ != sq.maxStrengthen; ++traceQ)
				   {
						sq.strengthUpExpList.Add(int.Parse(cells[z++]));
				   }
				   dictQuality.Add(sq.quality, sq);
			   }
			   else if(i == 3)
			   {
				   StrengthenSuccess ss = new StrengthenSuccess();
				   ss.qualityDiffer = int.Parse(cells[z++]);
				   ss.baseRate = int.Parse(cells[z++]);
				   ss.cumulateRate = int.Parse(cells[z++]);
					// Keyed by quality difference; a duplicate key throws.
					dictSuccess.Add(ss.qualityDiffer, ss);
			   }
           }
        }
	}
}

/// The table defines the level equips can be strengthen
/// 配表：决定装备可强化等级
public class EquipLevel{
	
	public int level;
	
	/// The fall-off rate.
	public float rate;
}

/// The table defines the strengthening level，mapping the relationship between goldConsume and strengthen
/// 配表：强化等级，对应强化金币的消耗关系和预期属性提高关系
public class StrengthenLevel{
	public int level;
	
	///Actual strengthening level = strengthLevel * goldRate
	public float goldRate;
	
	///Actual strengthening effect = strengthLevel * abilityRate
	public float abilityRate;
}

/// The table defines the strengthening rule of quality equipment
/// 配表：质量达到品质的装备的强化规则
public class StrengthenQuality{
	public eQuality quality;
	
	/// Basic gold consumption
	/// 强化金币的基础消耗量
	public int goldConsumeBase;

	/// Strengthening top limit
	/// 强化上限
	public int maxStrengthen;
	/// The level breaks
	public int breakStrengthen;
	/// Basic strengthen points
	public int strengthPointBase;
	/// The rate of inheritance when equip dismantles
	public float inheritRatio;
	
	public List<int> strengthUpExpList = new List<int>();
}

/// Configuration strengthening success rate
/// 配表：强化成功概率
public class StrengthenSuccess{
	/// quality difference
	public int qualityDiffer;
	/// The basic probability
	public int baseRate;
	/// Cumulative probability
	public int cumulateRate;
}
