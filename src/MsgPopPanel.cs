/*
 * Shows short pop-up messages that stack on one panel and disappear after their own durations.
 * Each message is a label loaded from a prefab and inserted at the front of the list, and all
 * labels are re-tweened so the newest sits at y 0 with older ones above. Update counts each label
 * down; expired labels fade and are destroyed, and the panel closes once none remain.
 */
using rpc;
using System.Collections.Generic;
using UnityEngine;

public class MsgPopPanel : ViewPanel
{
    struct PopLabel
    {
        public GameObject label;
        public float removeTime;
    }

    private List<PopLabel> m_labelList = new List<PopLabel>();

    #region OUT

    static public void PopMsg(int nLangId, params object[] args)
    {
        MsgPopPanel p = UIManager.Instance.ShowPanel(ePanelType.MsgPopPanel) as MsgPopPanel;

        p.AddMsg(nLangId, args);
    }

    static public void PopMsg(string text, bool isNew)
    {
        PopMsg(text, 3.0f, isNew);
    }
    /// <summary>
    /// Defaults to a 1 second message with isNew true, which closes the open panel before showing
    /// it again; PopMsg(text, isNew) uses 3 seconds instead.
    /// </summary>
    static public void PopMsg(string text, float duration = 1, bool isNew = true)
    {
        if (isNew == true)
        {
            UIManager.Instance.ClosePanel(ePanelType.MsgPopPanel);
        }

        MsgPopPanel p = UIManager.Instance.ShowPanel(ePanelType.MsgPopPanel) as MsgPopPanel;

        p.AddMsg(text, duration);
    }
    #endregion

    void Start()
    {
    }

    public void Onlick()
    {
        AddMsg("Hello", 3.0f);
    }

    public override void Open()
    {
        base.Open();
        if(!this.gameObject.activeSelf)
            this.gameObject.SetActive(true);
    }

    public override void Close()
    {
        base.Close();
    }

    public void Update()
    {
        for (int i = 0; i != m_labelList.Count; ++i)
        {
            PopLabel pl = m_labelList[i];

            // PopLabel is a struct, so the decremented copy has to be written back into the list.
            pl.removeTime -= Time.deltaTime;

            m_labelList[i] = pl;

            if (m_labelList[i].removeTime <= 0)
            {
                RemoveMsg(m_labelList[i]);
                // Stepping back after a removal stops the next label, now at index i, from being
                // skipped.
                --i;
            }
        }
    }

    private void RemoveMsg(PopLabel pl)
    {
        if (m_labelList.Count == 0)
        {
            return;
        }

        m_labelList.Remove(pl);

        // Destruction waits 0.4 seconds so the reversed alpha tween can fade the label first; the
        // panel closes 0.5 seconds after its last label.
        pl.label.GetComponent<TweenAlpha>().PlayReverse();

        GameObject.DestroyObject(pl.label,0.4f);

        if (m_labelList.Count == 0)
        {
            UIManager.Instance.ClosePanel(ePanelType.MsgPopPanel, 0.5f);
        }
    }

	public void AddMsg(int nId, params object[] args)
	{
        _addMsg(Language.Lang(nId, args));
	}

    public void AddMsg(string msgStr, float duration = 3)
    {
       _addMsg(msgStr, duration);
    }



    private void _addMsg(string msgStr, float duration = 3)
    {
        GameObject gObj = UIManager.Instance.LoadSync(ePanelAttribution.CommonUI, "NewUI/CommonUI/", "MsgPopLabel");
        gObj.transform.parent = this.transform;

        UILabel ul = gObj.GetComponent<UILabel>();
        ul.text = msgStr;

        var pl = new PopLabel();
        pl.label = gObj;
        pl.removeTime = duration;

        m_labelList.Insert(0, pl);

        _updateList();
    }

    private void _updateList()
    {
        for (int i = 0; i < m_labelList.Count; ++i)
        {
            GameObject go = m_labelList[i].label;
            // Rows are spaced by font size plus 6; for example, size 24 puts index 0 at y 0 and
            // index 1 at y 30, while x and z are kept.
            int k = (go.GetComponent<UILabel>().fontSize + 6);

            Vector3 vecEnd = new Vector3(go.transform.localPosition.x, k * i, go.transform.localPosition.z);

            TweenPosition.Begin(go, 0.3f, vecEnd);
        }
    }

}
