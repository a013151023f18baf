/*
 * A reusable list view for the publish, receive and society partner lists. Each init asks
 * PartnerLevelingData to refill one of this view's own display lists. It then sets up the table
 * view with a row count that reads that list, a fixed 1208x135 cell size, and an update callback.
 * The callback binds the entry at the cell's index to the cell's PartnerItem and rewires its
 * click. The sort clicks only forward to the data singleton.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartnerView : MonoBehaviour
{
	public GameObject partneritem;
	public Transform parent;
	public UIGrid grid;
	public UIScrollView scrollView;
	public ClipPanelPlugin clipPanelPlugin;
	
	public UITableView PartnerLevelingView;
	public GameObject PartnerLevelingCell;

	/// <summary>
	/// Owned by this view and cleared and refilled by PartnerLevelingData on each init.
	/// </summary>
	public List<rpc.Society_PartnerPublish> CurDisplayPublishList = new List<rpc.Society_PartnerPublish>();
	public List<rpc.Society_PartnerReceive> CurDisplayReceiveList = new List<rpc.Society_PartnerReceive>();
	public List<rpc.Society_Partner> CurDisplayPartnerList = new List<rpc.Society_Partner>();
	// Use this for initialization
	void Start ()
	{
	}

	public void OnClickSortLevel()
	{
		PartnerLevelingData.Instance.OnClickSortLevel ();
	}
	
	public void OnClickSortQuality()
	{
		PartnerLevelingData.Instance.OnClickSortQuality ();
	}	
	
	public void initPartnerPublish(int posMax, int posEmpty)
	{
		initPartnerPublishArea (posMax, posEmpty);
	}

	void initPartnerPublishArea(int posMax, int posEmpty)
	{
		PartnerLevelingData.Instance.SetDisplayPublishData(posMax, posEmpty, CurDisplayPublishList);
		
		// The delegate reads Count when it is called, so it reflects the list after the refill.
		UITableView.ReturnIntDelegate rowNumber = delegate() {
			return CurDisplayPublishList.Count;
		};
		UITableView.ReturnVector2Delegate cellSize = delegate(int index) {
			return new Vector2(1208, 135);
		};
		PartnerLevelingView.Init(rowNumber, cellSize, updatePublishCell);
		PartnerLevelingView.ResetPosition();
		clipPanelPlugin.needReposition = true;
		
	}
	private void updatePublishCell(UITableViewCell cell)
	{
		int index = cell.Index;
		GameObject Cell = cell.gameObject;
		Cell.SetActive(true);
		// Guards against cell indexes past the end of the current list.
		if (index < CurDisplayPublishList.Count)
		{
			PartnerItem partner = Cell.GetComponent<PartnerItem>();
			
			// Only the publish binding passes the index along with the entry.
			partner.setPartnerItem(CurDisplayPublishList[index], index);

			UIEventTrigger eventTrigger = partner.GetComponent<UIEventTrigger>();
			// Cleared before adding so a reused cell keeps only one click handler.
			eventTrigger.onClick.Clear();
			eventTrigger.onClick.Add(new EventDelegate(delegate() {
				partner.OnClick_Partner();
			}));
				
		}
	}		


	
	public void initPartnerReceive(int posMax, int posEmpty)
	{
		initPartnerReceiveArea (posMax, posEmpty);
	}
	
	void initPartnerReceiveArea(int posMax, int posEmpty)
	{
		PartnerLevelingData.Instance.SetDisplayReceiveData(posMax, posEmpty, CurDisplayReceiveList);
		
		// Hides the PartnerLevelingCell object before the table is rebuilt.
		PartnerLevelingCell.SetActive(false);

		UITableView.ReturnIntDelegate rowNumber = delegate() {
			return CurDisplayReceiveList.Count;
		};
		UITableView.ReturnVector2Delegate cellSize = delegate(int index) {
			return new Vector2(1208, 135);
		};
		PartnerLevelingView.Init(rowNumber, cellSize, updateReceiveCell);
		PartnerLevelingView.ResetPosition();
		clipPanelPlugin.needReposition = true;
		
	}
	private void updateReceiveCell(UITableViewCell cell)
	{
		int index = cell.Index;
		GameObject Cell = cell.gameObject;
		Cell.SetActive(true);
		if (index < CurDisplayReceiveList.Count)
		{
			PartnerItem partner = Cell.GetComponent<PartnerItem>();
			
			partner.setPartnerItem(CurDisplayReceiveList[index]);
			
			UIEventTrigger eventTrigger = partner.GetComponent<UIEventTrigger>();
			eventTrigger.onClick.Clear();
			eventTrigger.onClick.Add(new EventDelegate(delegate() {
				partner.OnClick_Partner();
			}));
			
		}
	}	
	public void initSocietyPartner()
	{
		initSocietyPartnerArea ();
	}
	
	void initSocietyPartnerArea()
	{
		// The list comes back sorted by the current shared sort type.
		PartnerLevelingData.Instance.SetDisplaySocietyPartnerData(CurDisplayPartnerList);
		
		PartnerLevelingCell.SetActive(false);
		
		UITableView.ReturnIntDelegate rowNumber = delegate() {
			return CurDisplayPartnerList.Count;
		};
		UITableView.ReturnVector2Delegate cellSize = delegate(int index) {
			return new Vector2(1208, 135);
		};
		// The same table view is set up again with the society list and updatePartnerCell.
		PartnerLevelingView.Init(rowNumber, cellSize, updatePartnerCell);
		PartnerLevelingView.ResetPosition();
		clipPanelPlugin.needReposition = true;
		
	}
	private void updatePartnerCell(UITableViewCell cell)
	{
		int index = cell.Index;
		GameObject Cell = cell.gameObject;
		Cell.SetActive(true);
		if (index < CurDisplayPartnerList.Count)
		{
			PartnerItem partner = Cell.GetComponent<PartnerItem>();
			
			partner.setPartnerItem(CurDisplayPartnerList[index]);
			
			UIEventTrigger eventTrigger = partner.GetComponent<UIEventTrigger>();
			eventTrigger.onClick.Clear();
			eventTrigger.onClick.Add(new EventDelegate(delegate() {
				partner.OnClick_Partner();
			}));
			
		}
	}	
	void Update ()
	{

	}
}
