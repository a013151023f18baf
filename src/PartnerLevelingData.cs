/*
 * Keeps the client-side state for the partner leveling screens in a singleton that is created on
 * first use. It holds the published, received and society partner lists, slot counts and the
 * selected society partner. The SetDisplay methods sort a stored list in place and copy it into a
 * list supplied by the caller. The publish and receive versions also add placeholder slots and,
 * below the top VIP level, one VIP slot. The sort toggles record a sort type and ask the open
 * leveling panel to rebuild its society list, which calls SetDisplaySocietyPartnerData again.
 */
using System;
using System.Collections.Generic;
using rpc;
using UnityEngine;
public class PartnerLevelingData
{
	/// <summary>
	/// Shared static placeholders: empty slots use Level 0 and VIP slots use Level -1 until a
	/// SetDisplay call overwrites Level, and every placeholder slot in a display list refers to one
	/// of these same objects.
	/// </summary>
	public static rpc.Society_PartnerPublish EmptyPartnerPublish = new rpc.Society_PartnerPublish();
	public static rpc.Society_PartnerPublish VipPartnerPublish = new rpc.Society_PartnerPublish();
	public static rpc.Society_PartnerReceive EmptyPartnerReceive = new rpc.Society_PartnerReceive();
	public static rpc.Society_PartnerReceive VipPartnerReceive = new rpc.Society_PartnerReceive();
	/// <summary>
	/// Created by the Instance getter on first access.
	/// </summary>
	static private PartnerLevelingData _instance;
	/// <summary>
	/// Slot counts read by PartnerLevelingPanel.setLalbel for its labels; nothing in this class
	/// writes them.
	/// </summary>
	public int PublishPosMax;
	public int PublishEmptyPos;
	public int ReceivePosMax;
	public int ReceiveEmptyPos;
	public int SocietyPartnerNumber;
	public List<rpc.Society_PartnerPublish> publishPartnerInfo = new List<rpc.Society_PartnerPublish> ();
	public List<rpc.Society_PartnerReceive> receivePartnerInfo = new List<rpc.Society_PartnerReceive> ();
	public List<rpc.Society_Partner> society_partner = new List<rpc.Society_Partner>(); 
	public struct SelectSocietyPartner
	{
		public long PartnerGuid;
		public int PartnerIndex;
	}
	/// <summary>
	/// A struct field, so callers change it through Instance directly; the panel treats a
	/// PartnerGuid of 0 as no selection.
	/// </summary>
	public SelectSocietyPartner selectSocietyPartner = new SelectSocietyPartner ();		
	enum SortType
	{
		Level_Desending = 0,
		Level_Ascending = 1,
		Quality_Desending = 2,
		Quality_Ascending = 3
	}
	/// <summary>
	/// Starts as Level_Desending, the enum's zero value, so the first society list is sorted by
	/// level, highest first.
	/// </summary>
	SortType sortType;
	static public PartnerLevelingData Instance 
	{
		get{
			if (_instance == null)
			{
				_instance = new PartnerLevelingData();
				// SetEmptyPartner touches only the static placeholders, so it runs once, when the
				// singleton is created.
				SetEmptyPartner();
			}
			
			return _instance;
		}
	}	
	static public void SetEmptyPartner()
	{
		EmptyPartnerPublish.mGuid = 0;
		EmptyPartnerPublish.CoolTime = 0;
		EmptyPartnerPublish.PartnerGuid = 0;
		EmptyPartnerPublish.Level = 0;
		
		VipPartnerPublish.mGuid = 0;
		VipPartnerPublish.CoolTime = 0;
		VipPartnerPublish.PartnerGuid = 0;
		VipPartnerPublish.Level = -1;
		
		EmptyPartnerReceive.mGuid = 0;
		EmptyPartnerReceive.CoolTime = 0;
		EmptyPartnerReceive.PartnerGuid = 0;
		EmptyPartnerReceive.Level = 0;
		
		VipPartnerReceive.mGuid = 0;
		VipPartnerReceive.CoolTime = 0;
		VipPartnerReceive.PartnerGuid = 0;
		VipPartnerReceive.Level = -1;		
	}
	/// <summary>
	/// Linear scan; a guid of 0 also matches any receive entry whose PartnerGuid is 0.
	/// </summary>
	public bool isReceivePartner(long guid)
	{
		foreach (rpc.Society_PartnerReceive receiveinfo in receivePartnerInfo) {
			if (receiveinfo.PartnerGuid == guid)
			{
				return true;
			}
		}
		return false;
	}	
	/// <summary>
	/// Appends to the caller's list without clearing it first, and a null list is ignored.
	/// </summary>
	public void getAllSocietyPartner(List<rpc.Society_Partner> societyPartnerList)
	{
		if(null != societyPartnerList)
		{
			foreach (rpc.Society_Partner Society_Partner in society_partner) {
				societyPartnerList.Add(Society_Partner);
			} 		
		}
	}

	public void SetDisplayReceiveData (int posMax, int posEmpty, List<rpc.Society_PartnerReceive> displaydata)
	{	
		displaydata.Clear ();
		// In-place bubble sort of receivePartnerInfo: filled entries (PartnerGuid != 0) move ahead
		// of empty ones, filled entries go by ascending PublishTime, and empty ones by ascending
		// CoolTime. A filled-then-empty pair is never swapped. Example: [empty, filled t20, filled
		// t10] becomes [filled t20, filled t10, empty] on the first pass, then [filled t10, filled
		// t20, empty].
		for (int i = receivePartnerInfo.Count - 1; i >= 1; i--)
		{
			for (int j = 0; j <= i - 1; j++)
			{
				if (receivePartnerInfo[j].PartnerGuid == 0 && receivePartnerInfo[j + 1].PartnerGuid != 0)
				{
					rpc.Society_PartnerReceive temp = receivePartnerInfo[j];
					receivePartnerInfo[j] = receivePartnerInfo[j + 1];
					receivePartnerInfo[j + 1] = temp;
				}
				else if ((receivePartnerInfo[j].PartnerGuid != 0 && receivePartnerInfo[j + 1].PartnerGuid != 0))
				{
					if (receivePartnerInfo[j].PublishTime > receivePartnerInfo[j + 1].PublishTime)
					{
						rpc.Society_PartnerReceive temp = receivePartnerInfo[j];
						receivePartnerInfo[j] = receivePartnerInfo[j + 1];
						receivePartnerInfo[j + 1] = temp;
					}
				}
				else if (receivePartnerInfo[j].PartnerGuid == 0 && receivePartnerInfo[j + 1].PartnerGuid == 0)
				{
					if (receivePartnerInfo[j].CoolTime > receivePartnerInfo[j + 1].CoolTime)
					{
						rpc.Society_PartnerReceive temp = receivePartnerInfo[j];
						receivePartnerInfo[j] = receivePartnerInfo[j + 1];
						receivePartnerInfo[j + 1] = temp;
					}
				}
			}
		}
		
		for (int inum = 0; inum < receivePartnerInfo.Count; inum++)
		{
			displaydata.Add (receivePartnerInfo[inum]);
		}	
		// Adds posEmpty references to the one shared EmptyPartnerReceive object.
		for (int i = 0; i < posEmpty; i++)
		{
			displaydata.Add (EmptyPartnerReceive);
		}
		// The VIP slot is shown only below the top VIP level. Its Level comes from VipConfig,
		// based on the current VIP data's extra undertake cell count, and is written onto the
		// shared static object on every call.
		if(!VipConfig.Instance.IsMax(Account.instance.VipInfo.VipLevel))
		{
			int viplv = VipConfig.Instance.GetVipLevel_LevelingUndertake(VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel).addSociatyLeveling_UndertakeCellCount);
			VipPartnerReceive.Level = viplv;
			displaydata.Add (VipPartnerReceive);
		}
	}

	public void SetDisplayPublishData (int posMax, int posEmpty, List<rpc.Society_PartnerPublish> displaydata)
	{
		displaydata.Clear ();
		// Uses the same ordering as the receive sort: filled before empty, filled by PublishTime,
		// empty by CoolTime; this reorders publishPartnerInfo itself.
		for (int i = publishPartnerInfo.Count - 1; i >= 1; i--)
		{
			for (int j = 0; j <= i - 1; j++)
			{
				if (publishPartnerInfo[j].PartnerGuid == 0 && publishPartnerInfo[j + 1].PartnerGuid != 0)
				{
					rpc.Society_PartnerPublish temp = publishPartnerInfo[j];
					publishPartnerInfo[j] = publishPartnerInfo[j + 1];
					publishPartnerInfo[j + 1] = temp;
				}
				else if ((publishPartnerInfo[j].PartnerGuid != 0 && publishPartnerInfo[j + 1].PartnerGuid != 0))
				{
					if (publishPartnerInfo[j].PublishTime > publishPartnerInfo[j + 1].PublishTime)
					{
						rpc.Society_PartnerPublish temp = publishPartnerInfo[j];
						publishPartnerInfo[j] = publishPartnerInfo[j + 1];
						publishPartnerInfo[j + 1] = temp;
					}
				}
				else if (publishPartnerInfo[j].PartnerGuid == 0 && publishPartnerInfo[j + 1].PartnerGuid == 0)
				{
					if (publishPartnerInfo[j].CoolTime > publishPartnerInfo[j + 1].CoolTime)
					{
						rpc.Society_PartnerPublish temp = publishPartnerInfo[j];
						publishPartnerInfo[j] = publishPartnerInfo[j + 1];
						publishPartnerInfo[j + 1] = temp;
					}
				}
			}
		}
		
		for (int inum = 0; inum < publishPartnerInfo.Count; inum++)
		{
			displaydata.Add (publishPartnerInfo[inum]);
		}
		for (int i = 0; i < posEmpty; i++)
		{
			displaydata.Add (EmptyPartnerPublish);
		}	
		// Same VIP slot rule as the receive list, but the Level comes from the publish cell count.
		if(!VipConfig.Instance.IsMax(Account.instance.VipInfo.VipLevel))
		{
			int viplv = VipConfig.Instance.GetVipLevel_LevelingPublish(VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel).addSociatyLeveling_PublishCellCount);
			VipPartnerPublish.Level = viplv;
			displaydata.Add (VipPartnerPublish);
		}
	}
	
	/// <summary>
	/// Repeated clicks alternate between descending and ascending level; coming from a quality
	/// sort, it starts at descending.
	/// </summary>
	public void OnClickSortLevel()
	{
		if (sortType == SortType.Level_Desending)
		{
			sortType = SortType.Level_Ascending;
		}
		else if (sortType == SortType.Level_Ascending)
		{
			sortType = SortType.Level_Desending;
		}
		else
		{
			sortType = SortType.Level_Desending;
		}	

		// The rebuild happens only while the panel exists; its societypartner view re-reads the
		// list through SetDisplaySocietyPartnerData.
		if (UIManager.Instance.hasPanel(ePanelType.PartnerLevelingPanel))
		{
			PartnerLevelingPanel panel = UIManager.Instance.GetPanel(ePanelType.PartnerLevelingPanel) as PartnerLevelingPanel;
			panel.societypartner.initSocietyPartner ();
		}	
	}
	
	public void OnClickSortQuality()
	{
		if (sortType == SortType.Quality_Desending)
		{
			sortType = SortType.Quality_Ascending;
		}
		else if (sortType == SortType.Quality_Ascending)
		{
			sortType = SortType.Quality_Desending;
		}
		else
		{
			sortType = SortType.Quality_Desending;
		}		

		if (UIManager.Instance.hasPanel(ePanelType.PartnerLevelingPanel))
		{
			PartnerLevelingPanel panel = UIManager.Instance.GetPanel(ePanelType.PartnerLevelingPanel) as PartnerLevelingPanel;
			panel.societypartner.initSocietyPartner ();
		}			
	}

	public void SetDisplaySocietyPartnerData(List<rpc.Society_Partner> displaydata)
	{
		displaydata.Clear();
		
		switch(sortType)
		{
			case SortType.Level_Desending:
			case SortType.Level_Ascending:
				// Level is the main key and Quality breaks ties, both in the same direction.
				// Example with Level_Desending: levels 10 and 8 give -1, so 10 comes first; at
				// equal level, quality 3 against 2 also gives -1.
				society_partner.Sort(
				(x, y)=>
				{
					var xlv = x.Level;
					var ylv = y.Level;
					var xquat = x.Quality;
					var yquat = y.Quality;
					
					if (xlv > ylv)
					{
						return sortType == SortType.Level_Desending ? -1 : 1;
					}
					if (xlv < ylv)
					{
						return sortType == SortType.Level_Ascending ? -1 : 1;
					}
					if (xquat > yquat)
					{
						return sortType == SortType.Level_Desending ? -1 : 1;
					}
					if (xquat < yquat)
					{
						return sortType == SortType.Level_Ascending ? -1 : 1;
					}
					return 0;
					
				});
			break;
			case SortType.Quality_Desending:
			case SortType.Quality_Ascending:
				// Quality is the main key and Level breaks ties, with the direction taken from the
				// quality sort type.
				society_partner.Sort(
				(x, y)=>
				{
					var xlv = x.Level;
					var ylv = y.Level;
					var xquat = x.Quality;
					var yquat = y.Quality;
				
					if (xquat > yquat)
					{
						return sortType == SortType.Quality_Desending ? -1 : 1;
					}
					if (xquat < yquat)
					{
						return sortType == SortType.Quality_Ascending  ? -1 : 1;
					}
					if (xlv > ylv)
					{
						return sortType == SortType.Quality_Desending ? -1 : 1;
					}
					if (xlv < ylv)
					{
						return sortType == SortType.Quality_Ascending ? -1 : 1;
					}	
					return 0;									
				});
			break;
		}
		
		// Copies references in their sorted order, so the entries are shared with society_partner.
		for(int i = 0;i < society_partner.Count ;i++)
		{
			displaydata.Add(society_partner[i]);
		}
	}
}
