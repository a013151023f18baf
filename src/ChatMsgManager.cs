using System;
using System.Collections.Generic;
using rpc;

/// <summary>
/// 聊天消息：按频道保存最近的消息，并控制发言间隔。GameClient 登录时把 Instance 置空以清掉上个账号的记录。
/// </summary>
public class ChatMsgManager
{
	private static ChatMsgManager m_Instance;
	public static ChatMsgManager Instance
	{
		get
		{
			if (m_Instance == null)
				m_Instance = new ChatMsgManager();
			return m_Instance;
		}
		set { m_Instance = value; }
	}

	/// <summary>
	/// Channels joined, with the id a message to them is sent under. The world channel is one for
	/// all, id 0; the society and team channels are held by SetChannel.
	/// </summary>
	public Dictionary<ChannelType, long> ChanelInfo = new Dictionary<ChannelType, long>();
	public ChannelType curChannelType = ChannelType.CH_World;
	/// <summary>
	/// The latest message of any channel, for the ticker on the main screen.
	/// </summary>
	public S2C_SendChat chatmessage;
	/// <summary>
	/// A message came while the chat panel was not showing its channel.
	/// </summary>
	public bool newIcon;

	private Dictionary<ChannelType, List<S2C_SendChat>> m_ChatMsgs = new Dictionary<ChannelType, List<S2C_SendChat>>();
	private bool m_CanSend = true;
	private bool m_TimerOpen;
	private DateTime m_TimerEnd;

	public ChatMsgManager()
	{
		ChanelInfo[ChannelType.CH_World] = 0;
	}

	/// <summary>
	/// Holds the channel under its id while the role is in it (its society's or its team's), drops it at id 0.
	/// </summary>
	public void SetChannel(ChannelType ct, long id)
	{
		if (id != 0)
			ChanelInfo[ct] = id;
		else
			ChanelInfo.Remove(ct);
	}

	/// <summary>
	/// Messages kept per channel.
	/// </summary>
	public int MaxCount
	{
		get { return GlobalSetting.Instance.ChatMsgMaxCount; }
	}

	/// <summary>
	/// Seconds between two messages.
	/// </summary>
	public float SendTimeInterval
	{
		get { return GlobalSetting.Instance.ChatMsgSendInterval; }
	}

	/// <summary>
	/// False after a send until SendTimeInterval seconds have passed since it.
	/// </summary>
	public bool canSendMessage
	{
		get
		{
			if (!m_CanSend && m_TimerOpen && DateTime.Now >= m_TimerEnd)
			{
				m_CanSend = true;
				m_TimerOpen = false;
			}
			return m_CanSend;
		}
		set
		{
			m_CanSend = value;
			m_TimerOpen = false;
			OpenTimer();
		}
	}

	/// <summary>
	/// Starts the wait after which sending is allowed again; a running wait is not restarted.
	/// </summary>
	public void OpenTimer()
	{
		if (m_TimerOpen || m_CanSend)
			return;
		m_TimerOpen = true;
		m_TimerEnd = DateTime.Now.AddSeconds(SendTimeInterval);
	}

	/// <summary>
	/// The stored messages of the channel, oldest first.
	/// </summary>
	public List<S2C_SendChat> GetChatMsg(ChannelType ct)
	{
		List<S2C_SendChat> list;
		if (!m_ChatMsgs.TryGetValue(ct, out list))
		{
			list = new List<S2C_SendChat>();
			m_ChatMsgs[ct] = list;
		}
		return list;
	}

	/// <summary>
	/// Keeps the message under its channel, dropping the oldest past MaxCount.
	/// </summary>
	public void AddChatMsg(S2C_SendChat msg)
	{
		List<S2C_SendChat> list = GetChatMsg(msg.ct);
		list.Add(msg);
		while (list.Count > MaxCount && list.Count > 0)
			list.RemoveAt(0);
		chatmessage = msg;
	}

	/// <summary>
	/// A chat message from the server: stored, and shown at once when the chat panel is on its
	/// channel (our own message coming back clears the input); otherwise flagged as new, per
	/// channel for private, team and society chat.
	/// </summary>
	public void OnSendChat(object o)
	{
		S2C_SendChat msg = (S2C_SendChat)o;
		AddChatMsg(msg);
		ChatPanel panel = UIManager.Instance.GetPanel(ePanelType.ChatPanel) as ChatPanel;
		if (panel != null && UIManager.Instance.GetPanelActive(ePanelType.ChatPanel) && msg.ct == curChannelType)
		{
			panel.PushChatMsg(msg);
			if (msg.guid == Account.instance.mAccountGUID)
				panel.IsSendSuccess = true;
			return;
		}
		newIcon = true;
		if (msg.ct == ChannelType.CH_PM)
			ChatPanel.SHOW_NEWPM = true;
		else if (msg.ct == ChannelType.CH_Team)
			ChatPanel.SHOW_NEWTEAM = true;
		else if (msg.ct == ChannelType.CH_Tong)
			ChatPanel.SHOW_NEWTONG = true;
		if (panel != null)
		{
			panel.NewPMIcon = ChatPanel.SHOW_NEWPM;
			panel.NewTeamIcon = ChatPanel.SHOW_NEWTEAM;
			panel.NewTongIcon = ChatPanel.SHOW_NEWTONG;
		}
	}

	/// <summary>
	/// Advanced barrages left: the count of the barrage item (goods 650012) in the bag.
	/// </summary>
	public int GetAdvanceBarrageCount()
	{
		Goods goods = ShopManager.Instance.GetGoods(650012);
		return goods != null ? BagManager.Instance.GetItemCountByTemplateId(goods.itemId) : 0;
	}
}
