/*
 * Lays out a tab for one of three options (0, 1, 2) by showing labels and sprites, positioning
 * them and setting their texts. The option is remembered, so task value updates and the context
 * menu can re-apply it.
 */
using UnityEngine;

public class setTabItem : MonoBehaviour {
    public UILabel m_label1;
    public UILabel m_label2;
    public UILabel m_label3;
	public UISprite OpenTabItem1;
	public UISprite OpenTabItem2;

	/// <summary>
	/// Set by the last setSprite call. It picks the layout: 1, 2, or anything else.
	/// </summary>
	private int m_Option; //0,1,2panel类型

	void OnEnable () {
		// Removal with a new delegate works because delegates compare by target and method.
		AccountTaskValue.onHandleS2C += new TaskValue.OnHandleS2C (OnUpdateCount);
	}

	void OnDisable () {
		AccountTaskValue.onHandleS2C -= new TaskValue.OnHandleS2C (OnUpdateCount);
	}

	void OnUpdateCount (int group, int id, int value) {
		// Only values above 1 refresh, since those show the count from GetAdvanceBarrageCount.
		if (m_Option <= 1)
			return;
		setSprite (m_Option);
	}

	/// <summary>
	/// Lets the current option be re-applied from the inspector.
	/// </summary>
	[ContextMenu("Execute")]
	public void setSprite(){
		setSprite (m_Option);
	}

	public void setSprite (int option) {
		m_Option = option;
		// Option 1 shows all three labels, with the cost from GlobalSetting.
		if (option == 1) {
			m_label2.gameObject.SetActive (true);
			m_label3.gameObject.SetActive (true);
			OpenTabItem1.gameObject.SetActive(true);
			OpenTabItem2.gameObject.SetActive(false);

			m_label1.transform.localPosition = new Vector3 (4.8f, 11, 0);
			m_label2.transform.localPosition = new Vector3 (-35.2f, -14, 0);
			m_label3.transform.localPosition = new Vector3 (36.8f, -14, 0);

			m_label1.text =Language.Lang(1571232);
			m_label3.text = string.Format("{0}",Language.Lang(1570890));
			m_label2.text = string.Format ("{0}", GlobalSetting.Instance.MaxDmCost);
		} else if (option == 2) {
			m_label2.gameObject.SetActive (true);
			m_label3.gameObject.SetActive (false);
			OpenTabItem1.gameObject.SetActive(false);
			OpenTabItem2.gameObject.SetActive(true);

			m_label1.transform.localPosition = new Vector3 (4.8f, 11, 0);
			m_label2.transform.localPosition = new Vector3 (22.7f, -14, 0);

			m_label1.text = Language.Lang(1571233);
			m_label2.text = Language.Lang(1000001013, ChatMsgManager.Instance.GetAdvanceBarrageCount());
		} else {
			m_label2.gameObject.SetActive (false);
			m_label3.gameObject.SetActive (false);
			OpenTabItem1.gameObject.SetActive(false);
			OpenTabItem2.gameObject.SetActive(false);

			m_label1.transform.localPosition = Vector3.zero;

			m_label1.text = Language.Lang(1571231);
		}
	}
}
