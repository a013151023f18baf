/*
 * Shows SocietyPartnerData's sorted partner list in a UITableView. initPartnerTable gives the
 * table a row count taken from society_partner.Count and a fixed 1208x135 cell size.
 * updatePartnerCell then fills each visible cell from the entry at its index and rebinds the click
 * handler. SocietyPartnerData calls initPartnerTable after every list refresh.
 */
using UnityEngine;

public class SocietyPartnerItemView : MonoBehaviour
{
	
	public GameObject partneritem;
	public Transform parent;
	
	public UIGrid grid;
	public UIScrollView scrollView;
	public ClipPanelPlugin clipPanelPlugin;


	public UITableView PartnerLevelingView;
	public GameObject PartnerLevelingCell;

	void Start () {
	    
	}

	public void initPartnerTable()
	{
		initPartnerArea();

	}

	void initPartnerArea()
	{
		// The count is read from the shared list each time the table asks, so it reflects the list
		// at that moment.
		UITableView.ReturnIntDelegate cellCount = () => { return SocietyPartnerData.Instance.society_partner.Count; };
		UITableView.ReturnVector2Delegate cellSize = (int index) => { return new Vector2(1208, 135); };
		PartnerLevelingView.Init(cellCount, cellSize, updatePartnerCell);
		PartnerLevelingView.ResetPosition();
		clipPanelPlugin.needReposition = true;
	}

    void updatePartnerCell(UITableViewCell cell)
    {
        int index = cell.Index;
        GameObject cellObject = cell.gameObject;
        cellObject.SetActive(true);
        // Cells whose index is past the list's end are left active but not filled.
        if (index < SocietyPartnerData.Instance.society_partner.Count)
        {
            SocietyPartnerItem item = cellObject.GetComponent<SocietyPartnerItem>();
            item.showSocietyPartner(SocietyPartnerData.Instance.society_partner[index]);
            UIEventTrigger trigger = item.GetComponent<UIEventTrigger>();
            // The handler is cleared before one is added, so a reused cell does not collect a
            // handler each time it is shown.
            trigger.onClick.Clear();
            trigger.onClick.Add(new EventDelegate(delegate(){
				item.OnClick_Partner();
			}));
        }
    }
}
