/// <summary>
/// Holds a chosen item's global id, item id, page and position, all read-only. The private
/// constructor leaves the four-argument one as the only way to create it.
/// </summary>
public class BeChooseItemInfo {
	private int m_globalId;
	private int m_itemId;
	private int m_page;
	private int m_position;

	private BeChooseItemInfo() { }

	public BeChooseItemInfo(int globalId, int itemId, int page, int position)
	{
		this.m_globalId = globalId;
		this.m_itemId = itemId;
		this.m_page = page;
		this.m_position = position;
	}

	public int globalId {
		get { return this.m_globalId; }
	}


	public int page {
		get { return this.m_page; }
	}


	public int position {
		get { return this.m_position; }
	}

	public int itemID{
		get {return this.m_itemId;}
	}
	
}
