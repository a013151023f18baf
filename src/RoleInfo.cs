/*
 * Shows a role's attributes in a panel that switches between a simple view and a detail view. For
 * a Role it fills the labels once and shows fight capacity. For a Colleague it pages through
 * upgrade levels from 0 to MaxUpgrade, recomputing the scaled attributes on each page change.
 */
using UnityEngine;

public class RoleInfo : MonoBehaviour {
	public SetRoleInfo m_SetRoleInfo;

	public GameObject m_Simple;
	public GameObject m_Detail;

    public GameObject m_page;

	private int _SelectPage;
	public GameObject Pagination;
    public UILabel page;

	public SelectNotify m_SelectNotifyHandler;

    private Colleague data;

    private int pages = 0;
    private int currentPage = 0;

    // 多语言UI
    public UILabel m_Anti;
    public UILabel m_Attack;
    public UILabel m_Life;

    //战力增加的显示
    public UILabel m_PrimeAttribute;
    public UILabel m_fightName;
    public UILabel m_fightValue;

    void Awake()
    { 
        m_Anti.text = Language.Lang(1350024);
        m_Attack.text = Language.Lang(1350022);
        m_Life.text = Language.Lang(1350023);
        m_PrimeAttribute.text = Language.Lang(1350025);
    }
	void Start () {
		m_Simple.GetComponent<UIEventListener>().onClick = SelectPageHandler;
		m_Detail.GetComponent<UIEventListener>().onClick =SelectPageHandler;
		// A value of 1 means the simple view is showing; SelectPageHandler flips between 1 and 0
		// and passes the new value to m_SelectNotifyHandler.
		_SelectPage = 1;
        m_page.SetActive(false);
	}
	
	public void SelectPageHandler( GameObject obj)
	{
		if (_SelectPage == 0)
		{
			_SelectPage = 1;
			m_Simple.SetActive(true);
			m_Detail.SetActive(false);
            m_page.SetActive(false);
		}
		else 
		{
			_SelectPage = 0;
			m_Simple.SetActive(false);
			m_Detail.SetActive(true);
            m_page.SetActive(true);
		}

        // When pagination is hidden, the detail sprite is set to a fixed height of 612.
        if (!Pagination.activeSelf)
        {
            m_Detail.GetComponent<UISprite>().height = 612;
        }
		
		if (m_SelectNotifyHandler != null)
		{
			m_SelectNotifyHandler(_SelectPage);
		}
	}

	public void RoleModified(Role role)
	{
	
		Pagination.SetActive(false); 
		m_SetRoleInfo.setLabel(role);

        //预览
        m_fightName.text = Language.Lang(1570773);
        // Fight capacity is truncated to an integer for display.
        m_fightValue.text = (int)role.getCalculatedFightCapacity() + "";
	}

    public void RoleModified(Colleague data)
    {
        this.data = data;
        // currentPage keeps its earlier value; both ends are inclusive, so with MaxUpgrade 5 the
        // label runs from '0/5' to '5/5'.
        pages = data.MaxUpgrade;
        SetPage(pages.ToString(), currentPage.ToString());

        SetPageValue();
    }

    public void OnClick_PagePre()
    {
        if (currentPage > 0)
        {
            currentPage--;
            SetPageValue();
        }
    }

    public void OnClick_PageNext()
    {
        if (currentPage < pages)
        {
            currentPage++;
            SetPageValue();
        }
    }

    public void SetPage(string total,string value)
    {
        page.text = value + "/" + total;
    }

    public void SetPageValue()
    {
        SetPage(pages.ToString(), currentPage.ToString());
        // Attributes are recomputed from the stored colleague for the current upgrade level each
        // time the page changes.
        Colleague data=AttributeCalculation.Instance.calcStrengthenScale(this.data ,currentPage);
        m_SetRoleInfo.setLabel(data,currentPage);
       
        
    }
         
}
