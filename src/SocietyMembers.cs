/*
 * Shows guild members in pages of five and pops up their chat messages at intervals. Awake builds
 * three page objects, each with five cells, laid side by side one view width apart inside a
 * UIWrapContent. While enabled, LimitContent runs every 0.3 s to spring the view back when it is
 * dragged past the first or last page. Speak runs every second to show messages. onInitializeItem
 * refills a page with the members starting at realIndex * 5. Every path reads the member list
 * through m_SocietyPanel, which Init sets.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public class SocietyMembers : MonoBehaviour 
{
    public const float MSG_STAY_TIME = 6f;
    public const int NUM_PER_GRID = 5;

    /// <summary>
    /// The limit is counted per page on each Speak tick, not across all pages.
    /// </summary>
    public int allowSpeakNum = 2;     // 同时可允许几人说话
    public bool randomSpeak = true;   // 随机说话

    public UIWrapContent wrapContent;
    public GameObject cell;
    public GameObject memberViewCell;

    float m_Width;

    SocietyPanel m_SocietyPanel;    // 帮会面版

    List<UIGrid> m_Grids = new List<UIGrid>();
    /// <summary>
    /// Keyed by page object name; holds the cell slots 0..4 still to be tried in the current
    /// speaking round, and is refilled once empty.
    /// </summary>
    Dictionary<string, List<int>> m_MsgIndex = new Dictionary<string, List<int>>();

    // 排序，最新的消息排在前面
    static System.Comparison<SocietyMemberMsg> newestMsgFirst = (A, B) =>
    {
        // Descending by msgTime: with A at 10 and B at 20 the result is 10, so B sorts first.
        return B.msgTime - A.msgTime;
    }; 

    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so this returns -1 or 0.
    /// </summary>
    static System.Comparison<int> randomOrder = (a, b) => {
        return Random.Range(-1, 1);
    };

    static System.Predicate<Society_Member> isSelf = member =>
    {
        return member.MemGuid == Account.instance.mAccountGUID;
    };

    public void Init(SocietyPanel societyPanel)
    {
        foreach (Society_Member member in societyPanel.MemberList)
        {
            member.msg.Sort(newestMsgFirst);
        }
        m_SocietyPanel = societyPanel;
    }

    /// <summary>
    /// A null list rebuilds every page. Otherwise each member's cell is found by its GUID name and
    /// re-initialized, and members with no visible cell are skipped.
    /// </summary>
    public void Refresh(List<Society_Member> members)
    {
        if (members == null)
        {
            Refresh();
        }
        else
        {
            Society_Member selfInfo = GetSelf();
            foreach (Society_Member member in members)
            {
                foreach (UIGrid grid in m_Grids)
                {
                    SocietyMember sm = grid.transform.FindComponent<SocietyMember>(member.MemGuid.ToString());
                    if (sm)
                    {
                        sm.GetComponent<SocietyMember>().Init(member, selfInfo, m_SocietyPanel.SocietyInfo);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity editor callback; finds references by child name.
    /// </summary>
    void Reset()
    {
        wrapContent = transform.FindComponent<UIWrapContent>("MemberView");
        cell = transform.Find("MemberCell").gameObject;
        memberViewCell = transform.Find("MemberViewCell").gameObject;
    }

    void Awake()
    {
        cell.SetActive(false);
        memberViewCell.SetActive(false);

        int num = 3;
        m_Width = wrapContent.GetComponent<UIPanel>().GetViewSize().x;
        for (int childIndex = 0; childIndex < num; childIndex++)
        {
            GameObject child = NGUITools.AddChild(wrapContent.gameObject, memberViewCell);
            child.SetActive(true);
            Vector3 pos = child.transform.localPosition;
            // Page i sits i view widths to the right and is named "i", so its name parses back to
            // its page index.
            pos.x += m_Width * childIndex;
            child.transform.localPosition = pos;
            child.name = childIndex.ToString();
            UIGrid grid = child.transform.Find("Grid").GetComponent<UIGrid>();
            m_Grids.Add(grid);
            for (int index = 0; index < 5; index++)
            {
                NGUITools.AddChild(grid.gameObject, cell).SetActive(true);
            }
            // Reposition waits until the end of the frame, after the new cells exist.
            this.StartWaitForEndOfFrame(delegate() { grid.Reposition(); });
        }
    }

    void OnEnable()
    {
        InvokeRepeating("LimitContent", 0f, 0.3f);
        InvokeRepeating("Speak", 0f, 1f);
        wrapContent.onInitializeItem += OnInitializeItem;
    }

    void OnDisable()
    {
        CancelInvoke("LimitContent");
        CancelInvoke("Speak");
        wrapContent.onInitializeItem -= OnInitializeItem;   
    }

    void LimitContent()
    {
        int min = int.MaxValue;
        int max = int.MinValue;
        foreach (Transform child in wrapContent.transform)
        {
            // Page names must be integers or int.Parse throws.
            int index = int.Parse(child.name);
            if (index > max)
            {
                max = index;
            }
            if (index < min)
            {
                min = index;
            }
        }
        // min below -1 means the view was dragged more than one page before the start, so it
        // springs back to zero.
        if (min < -1)
        {
            SpringPanel.Begin(wrapContent.gameObject, Vector3.zero, 8f);
            return;
        }
        int count = 0;
        // Page count rounds up: 12 members give 12 / 5 + 1 = 3 pages.
        if (m_SocietyPanel.MemberList.Count % 5 == 0)
        {
            count = m_SocietyPanel.MemberList.Count / 5;
        }
        else
        {
            count = m_SocietyPanel.MemberList.Count / 5 + 1;
        }
        if (max > count)
        {
            // With 3 pages the target x is (1 - 3) * width = -2 widths.
            Vector3 pos = new Vector3((1 - count) * m_Width, 0, 0);
            SpringPanel.Begin(wrapContent.gameObject, pos, 8f);
        }
    }

    void Speak()
    {
        foreach (UIGrid grid in m_Grids)
        {
            Speak (grid);
        }
    }

    void Speak(UIGrid grid)
    {
        // The first pass counts cells already showing a message and returns early if the page is
        // already at allowSpeakNum.
        bool stop = false;
        int showMsgNum = 0;
        foreach (Transform child in grid.transform)
        {
            SocietyMember member = child.GetComponent<SocietyMember>();
            if (member.IsShowMsg ())
            {
                showMsgNum++;
            }
            // 当前玩家数量超过同时显示的玩家数量，则跳出循环，不显示玩家
            if (showMsgNum >= allowSpeakNum)
            {
                stop = true;
                break;
            }
        }

        if (stop)
        {
            return;
        }

        string index = grid.transform.parent.name;
        if (!m_MsgIndex.ContainsKey (index) || m_MsgIndex[index] == null
            || m_MsgIndex[index].Count == 0)
        {
            // A new round lists slots 0..4 and shuffles them if randomSpeak is set.
            m_MsgIndex[index] = new List<int> ();
            for (int i = 0; i < NUM_PER_GRID; ++i)
            {
                m_MsgIndex[index].Add(i);
            }

            // 是否启用随机说话
            if (randomSpeak)
            {
                m_MsgIndex[index].Sort(randomOrder);
            }
        }

        int count = m_MsgIndex[index].Count;
        List<int> remove = new List<int> ();

        for (int n = 0; n < count; ++n)
        {
            // i is a cell slot in this page, not a member index.
            int i = m_MsgIndex[index][n];
            if (i >= grid.transform.childCount)
            {
                // 这玩家已经退出帮会
                remove.Add (i);
                continue;
            }
            Transform child = grid.transform.GetChild (i);
            if (!child || !child.gameObject.activeSelf)
            {
                // 这玩家已经退出帮会
                remove.Add (i);
                continue;
            }
            SocietyMember member = child.GetComponent<SocietyMember>();
            // Cells with no message, or already showing one, leave the queue for this round.
            if (member.GetMsgNum () == 0 || member.IsShowMsg ())
            {
                remove.Add (i);
                continue;
            }

            SocietyMember prev = null;
            SocietyMember next = null;
            int index_prev = i - 1;
            if (index_prev >= 0)
            {
                child = grid.transform.GetChild (index_prev);
                if (child)
                {
                    prev = child.GetComponent<SocietyMember> ();
                }
            }
            int index_next = i + 1;
            if (index_next < grid.transform.childCount)
            {
                child = grid.transform.GetChild (index_next);
                if (child)
                {
                    next = child.GetComponent<SocietyMember> ();
                }
            }

            // 挨着的格子有说话的了，这个格子暂时不显示
            if (prev && prev.IsShowMsg ())
            {
                continue;
            }
            if (next && next.IsShowMsg ())
            {
                continue;
            }

            member.ShowMsg ();
            
            remove.Add (i);

            showMsgNum++;
            if (showMsgNum >= allowSpeakNum)
            {
                stop = true;
                break;
            }
        }

        // Removal happens after the loop, so the index-based loop above does not shift while
        // running.
        foreach (int remove_num in remove)
        {
            m_MsgIndex[index].Remove (remove_num);
        }
    }

    // 刷新可见成员
    void Refresh()
    {
        foreach (UIGrid grid in m_Grids)
        {
            string name = grid.transform.parent.name;
            int index = int.Parse(name);
            SetMembers(grid.gameObject, index * NUM_PER_GRID);
        }
    }
    
    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // The grid is the wrapped item's first child; a negative realIndex leaves the page empty.
        SetMembers(go.transform.GetChild(0).gameObject, realIndex * NUM_PER_GRID);
    }

    // 显示帮会成员
    void SetMembers(GameObject grid, int index)
    {
        foreach (Transform child in grid.transform)
        {
            // Cells are hidden and renamed "-1" so old GUID names no longer match the lookup in
            // Refresh(members).
            child.gameObject.SetActive(false);
            child.name = "-1";
        }

        if (index < 0)
        {
            return;
        }

        List<Society_Member> memberList = new List<Society_Member> ();
        // Takes up to five members: index 10 with 12 members gives members 10 and 11, and the rest
        // of the cells stay hidden.
        for (int i = index; i < index + NUM_PER_GRID; i++)
        {
            if (i < m_SocietyPanel.MemberList.Count)
            {
                memberList.Add (m_SocietyPanel.MemberList[i]);
            }
        }

        if (memberList.Count == 0)
        {
            return;
        }

        int gridIndex = 0;
        Society_Member selfInfo = GetSelf();

        foreach (Society_Member member in memberList)
        {
            // Cells are filled in order, and gridIndex also passes each cell its slot position.
            GameObject go = grid.transform.GetChild(gridIndex).gameObject;
            go.SetActive(true);
            go.name = member.MemGuid.ToString();
            go.GetComponent<SocietyMember>().Init(member, selfInfo, m_SocietyPanel.SocietyInfo, gridIndex++);
        }
    }

    Society_Member GetSelf()
    {
        // List.Find returns null when the account is not in the list.
        return m_SocietyPanel.MemberList.Find(isSelf);
    }
}
