using System.Collections.Generic;

/// <summary>
/// 背包：按全局ID存放道具，每格一堆（m_OverlayNumber 为该堆数量）。SortItemList 是格子顺序，新道具放在末尾，整理时才重新排序。
/// </summary>
public class BagManager
{
	public enum eSortType
	{
		Quality_Desending,
		ID_Desending,
	}

	private static BagManager m_Instance;
	public static BagManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new BagManager();
				m_Instance.Init();
			}
			return m_Instance;
		}
	}

	public int m_CellCount_Max;
	/// <summary>
	/// Cells unlocked now; the server raises it as cells are bought.
	/// </summary>
	public int CellCount;
	/// <summary>
	/// Global ids in cell order.
	/// </summary>
	public List<int> SortItemList = new List<int>();
	/// <summary>
	/// Global ids of items a guide points at.
	/// </summary>
	public List<int> guidItemId = new List<int>();

	private Dictionary<int, ItemBase> m_Items = new Dictionary<int, ItemBase>();
	private eSortType m_SortType = eSortType.Quality_Desending;
	private bool m_StarStoneLevelAscending;

	public void Init()
	{
		m_CellCount_Max = GlobalSetting.Instance.BagCellMaxCount;
		CellCount = GlobalSetting.Instance.BagCellInitCount;
	}

	/// <summary>
	/// An item already held under the same global id is replaced in its cell (a stack whose count
	/// changed); a new one takes the next cell.
	/// </summary>
	public void AddItem(ItemBase item)
	{
		if (!m_Items.ContainsKey(item.m_GlobalId))
			SortItemList.Add(item.m_GlobalId);
		m_Items[item.m_GlobalId] = item;
	}

	public void RemoveItem(int globalId, bool bSort)
	{
		if (!m_Items.Remove(globalId))
			return;
		SortItemList.Remove(globalId);
		if (bSort)
			ChangeSortType(m_SortType);
	}

	public void RemoveAllItem()
	{
		m_Items.Clear();
		SortItemList.Clear();
	}

	/// <summary>
	/// Returns null for a global id the bag does not hold.
	/// </summary>
	public ItemBase GetItem(int globalId)
	{
		ItemBase item;
		m_Items.TryGetValue(globalId, out item);
		return item;
	}

	/// <summary>
	/// The first stack of the template, or null.
	/// </summary>
	public ItemBase GetItemByTemplateId(int templateId)
	{
		foreach (int globalId in SortItemList)
		{
			if (m_Items[globalId].m_Id == templateId)
				return m_Items[globalId];
		}
		return null;
	}

	/// <summary>
	/// The count of the template over all its stacks.
	/// </summary>
	public int GetItemCountByTemplateId(int templateId)
	{
		int count = 0;
		foreach (ItemBase item in m_Items.Values)
		{
			if (item.m_Id == templateId)
				count += item.m_OverlayNumber;
		}
		return count;
	}

	/// <summary>
	/// The item in the next (or previous) cell, going round; the item itself when it is alone, null
	/// when the bag does not hold it.
	/// </summary>
	public ItemBase GetSideItem(int globalId, bool isPrev = false)
	{
		int index = SortItemList.IndexOf(globalId);
		if (index < 0)
			return null;
		int count = SortItemList.Count;
		return m_Items[SortItemList[(index + (isPrev ? count - 1 : 1)) % count]];
	}

	public bool IsFull()
	{
		return SortItemList.Count >= CellCount;
	}

	/// <summary>
	/// True when fewer than need cells are free.
	/// </summary>
	public bool checkBagLimit(int need)
	{
		return CellCount - SortItemList.Count < need;
	}

	/// <summary>
	/// Re-sorts the cells by the current order.
	/// </summary>
	public void ChangeSortType()
	{
		ChangeSortType(m_SortType);
	}

	public void ChangeSortType(eSortType sortType)
	{
		m_SortType = sortType;
		SortItemList.Sort(delegate(int a, int b)
		{
			ItemBase x = m_Items[a];
			ItemBase y = m_Items[b];
			if (sortType == eSortType.Quality_Desending && x.m_Quality != y.m_Quality)
				return y.m_Quality.CompareTo(x.m_Quality);
			if (x.m_Id != y.m_Id)
				return y.m_Id.CompareTo(x.m_Id);
			return a.CompareTo(b);
		});
	}

	/// <summary>
	/// Equipment that can be fed to a strengthening, in cell order: no clothing, no star stones. A new
	/// list each time.
	/// </summary>
	public List<int> SortStrengthItemList
	{
		get
		{
			List<int> list = new List<int>();
			foreach (int globalId in SortItemList)
			{
				Equip equip = m_Items[globalId] as Equip;
				if (equip != null && !Equip.IsClothing(equip) && !Equip.IsStartStone(equip))
					list.Add(globalId);
			}
			return list;
		}
	}

	/// <summary>
	/// Switches the star stone list between high level first and low level first.
	/// </summary>
	public void ChangeSelStarStoneType()
	{
		m_StarStoneLevelAscending = !m_StarStoneLevelAscending;
	}

	/// <summary>
	/// Star stones of the type, ordered by level as ChangeSelStarStoneType chose. A new list each time.
	/// </summary>
	public List<int> GetSortStarStoneList(eEquipType type)
	{
		List<int> list = new List<int>();
		foreach (int globalId in SortItemList)
		{
			Equip equip = m_Items[globalId] as Equip;
			if (equip != null && Equip.IsStartStone(equip) && equip.m_EquipType == type)
				list.Add(globalId);
		}
		list.Sort(delegate(int a, int b)
		{
			int la = Equip.GetStarStoneLevel((Equip)m_Items[a]);
			int lb = Equip.GetStarStoneLevel((Equip)m_Items[b]);
			if (la == lb)
				return SortItemList.IndexOf(a).CompareTo(SortItemList.IndexOf(b));
			return m_StarStoneLevelAscending ? la.CompareTo(lb) : lb.CompareTo(la);
		});
		return list;
	}

	/// <summary>
	/// Experience potions, in cell order. A new list each time.
	/// </summary>
	public List<int> ExpMedicineList
	{
		get
		{
			List<int> list = new List<int>();
			foreach (int globalId in SortItemList)
			{
				if (ItemFactory.Instance.getExppotionByItemId(m_Items[globalId].m_Id) != null)
					list.Add(globalId);
			}
			return list;
		}
	}

	/// <summary>
	/// Equipment that the job can wear in the slot at the level.
	/// </summary>
	public List<Equip> GetEquipItemList(eEquipWearPos wearPos, int job, int level)
	{
		List<Equip> list = new List<Equip>();
		foreach (int globalId in SortItemList)
		{
			Equip equip = m_Items[globalId] as Equip;
			if (equip != null && equip.m_EquipWearPos.Contains(wearPos) && (equip.m_LimitJob & job) > 0 && equip.m_LimitLevel <= level)
				list.Add(equip);
		}
		return list;
	}
}
