using System.Collections.Generic;

/// <summary>
/// 碎片仓库：按全局ID存放伙伴碎片。
/// </summary>
public class DebrisManager
{
	private static DebrisManager m_Instance;
	public static DebrisManager Instance
	{
		get
		{
			if (m_Instance == null)
				m_Instance = new DebrisManager();
			return m_Instance;
		}
	}

	private Dictionary<int, ItemBase> m_Items = new Dictionary<int, ItemBase>();

	/// <summary>
	/// A stack already held under the same global id is replaced.
	/// </summary>
	public void AddItem(ItemBase item)
	{
		m_Items[item.m_GlobalId] = item;
	}

	public void RemoveItem(int globalId)
	{
		m_Items.Remove(globalId);
	}

	public void RemoveAll()
	{
		m_Items.Clear();
	}

	/// <summary>
	/// Returns null for a global id not held.
	/// </summary>
	public ItemBase GetItemById(int globalId)
	{
		ItemBase item;
		m_Items.TryGetValue(globalId, out item);
		return item;
	}

	/// <summary>
	/// The count of the debris item over all its stacks.
	/// </summary>
	public int GetDebrisCountByItemId(int itemId)
	{
		int count = 0;
		foreach (ItemBase item in m_Items.Values)
		{
			if (item.m_Id == itemId)
				count += item.m_OverlayNumber;
		}
		return count;
	}
}
