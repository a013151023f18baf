/*
 * Daily welfare activity (id 11) with two rewards, a login award and a pay award. Awake stores the
 * static Instance, hides the Cell template, requests the data and shows placeholder text.
 * HandleMsg hands the S2C_DayWelfareInfo reply to init. init rebuilds both reward rows from the
 * template, sets each claim button from its status and refreshes the list entry's new icon. The
 * two click handlers request a claim for their award type while the loading layer is shown.
 */
using UnityEngine;
using rpc_script;

public class ActivityDaily : Activity 
{
	private const int ITEM_DISTANCE = 130;

	//处理收到协议
	static ActivityDaily Instance;

	//UI上挂上物品的预设件
	public GameObject Cell;

	// 限时任务
	public GameObject MiddleGrid;
	//领取按钮
	public UIButton PrizeButton1;

	// 首冲
	public GameObject BottomGrid;
	// 领取按钮
	public UIButton PrizeButton2;

    /// <summary>
    /// Last list entry received through OnModified. init reuses it, because the reply can arrive
    /// before or after the list event.
    /// </summary>
    UIItemActivity CurItemActivity;

	//所有文本内容
	public UILabel Text0;

	S2C_DayWelfareInfo CurInfo;

	public static void HandleMsg(object o)
	{
		// Hides the loading layer even when no instance exists to receive the data.
		ShieldingPanel.ShowLoadingLayer (false);
		if (Instance) 
		{
			Instance.init ((S2C_DayWelfareInfo)o);
		}
	}
	
	protected override int GetActivityId()
	{
        return 11;
	}

	protected override void Awake()
	{
		base.Awake();
		Instance = this;

		// The template stays inactive; init activates each clone separately.
		Cell.SetActive (false);

		GameClient.instance.OnProtocol_C2S_ActivityDaily ();
		ShieldingPanel.ShowLoadingLayer (true);

		// "XX" stands in the pay condition until init replaces it with payConditionGem.
		Text0.text = Language.Lang (1571142) + "\n" + Language.Lang (1571146) + "\n" + Language.Lang (1571155, "XX");
	}

    /// <summary>
    /// Replaces the base behaviour. The new icon stays on while either award is claimable, and then
    /// the task value is 0 instead of 1. Nothing happens until both the entry and the info are
    /// present, or when the entry belongs to another activity.
    /// </summary>
    protected override void OnModified(UIItemActivity data)
    {
        CurItemActivity = data;
        if (CurItemActivity != null && CurInfo != null)
        {
            ActivityData ad = ActivityManager.Instance.GetActivityData(11);
            if (ad.id == CurItemActivity.id)
            {
                bool visible = CurInfo.loginAward.status == EGetStatus.EGS_CanGet || CurInfo.payAward.status == EGetStatus.EGS_CanGet;
                CurItemActivity.ShowNewIcon(visible);
                AccountTaskValue.GetInstance().SetTaskValue(4, CurItemActivity.id + 1, (visible) ? 0 : 1, true);
            }
        }
    }

	/// <summary>
	/// NotCondition keeps the claim text but disables the button. A status not listed leaves the
	/// button untouched.
	/// </summary>
	void setButtonStatus(UIButton button,EGetStatus status)
	{
		UILabel label = Util.getChildren(button.gameObject,"Text",0).GetComponent<UILabel>();

		switch(status)
		{
		case EGetStatus.EGS_CanGet:
			Util.SetButtonStatus(button,true);
            label.text = Language.Lang(1571144);
			break;
		case EGetStatus.EGS_Got:
			Util.SetButtonStatus(button,false);
            label.text = Language.Lang(1570876);
			break;
		case EGetStatus.EGS_NotCondition:
			Util.SetButtonStatus(button,false);
            label.text = Language.Lang(1571144);
			break;
		}
	}

	private void init(S2C_DayWelfareInfo info)
	{
		CurInfo = info;

		Text0.text = Language.Lang(1571142) + "\n" + Language.Lang(1571146) + "\n" + Language.Lang(1571155, info.payAward.payConditionGem);

		// Existing clones are cleared first, so a repeated reply replaces the row instead of
		// adding to it.
		MyTools.ClearItems (MiddleGrid.transform);
		for (int i =0 ; i < info.loginAward.awards.Count; i++) 
		{
			GameObject cell = Instantiate(Cell) as GameObject;
			cell.SetActive(true);
			cell.transform.parent = MiddleGrid.transform;
			cell.transform.localScale = Vector3.one;
			// Centres the row on the grid origin. With 3 awards, i = 0, 1, 2 gives x = -130, 0,
			// 130; with 2 awards it gives -65 and 65.
			cell.transform.localPosition = new Vector3((i - (info.loginAward.awards.Count - 1) * 0.5f) * 130, 0, 0);
			cell.GetComponent<RewardData>().SetData(info.loginAward.awards[i].m_type, info.loginAward.awards[i].m_Id, info.loginAward.awards[i].m_num);
		}
		setButtonStatus(PrizeButton1,info.loginAward.status);

		MyTools.ClearItems (BottomGrid.transform);
		for (int i =0 ; i < info.payAward.awards.Count; i++) 
		{
			GameObject cell = Instantiate(Cell) as GameObject;
			cell.SetActive(true);
			cell.transform.parent = BottomGrid.transform;
			cell.transform.localScale = Vector3.one;
			cell.transform.localPosition = new Vector3((i - (info.payAward.awards.Count - 1) * 0.5f) * 130, 0, 0);
			cell.GetComponent<RewardData>().SetData(info.payAward.awards[i].m_type, info.payAward.awards[i].m_Id, info.payAward.awards[i].m_num);
		}
		setButtonStatus(PrizeButton2,info.payAward.status);

        // If no entry has arrived yet, OnModified does nothing; the later list event sets the icon
        // instead.
        OnModified(CurItemActivity);
	}

	public void OnClick_Prize1()
	{
		ShieldingPanel.ShowLoadingLayer (true);
		GameClient.instance.OnProtocol_C2S_GetActivityDaily (EDayWelfareType.EDWT_LoginAward);
	}


	public void OnClick_Prize2()
	{
		ShieldingPanel.ShowLoadingLayer (true);
		GameClient.instance.OnProtocol_C2S_GetActivityDaily (EDayWelfareType.EDWT_PayAward);
	}
}
