/*
 * Runs the society screen: the static OpenPanel either reuses the cached S2C_SocietyGetInfo reply
 * or shows a loading layer and asks the server for it, and DoOpenPanel takes that reply, hides the
 * screen it came from and builds this panel. Server notices feed the static entry points
 * (DoSocietyExist, SetAgreedFlag, SetNewIconOfSociety), which update static flags and any live
 * panel. The instance keeps a sorted member list for the SocietyMembers view and a request list
 * behind a UITableView, and it queues prompts and deferred commands until the panel is active. The
 * static fields outlive the panel object, and OnDestroy clears the cached reply so the next open
 * fetches it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using rpc;

/// <summary>
/// Static members carry state between panel instances; instance members are only valid after init
/// has run on the shown panel.
/// </summary>
public class SocietyPanel : ViewPanel
{
	public GameObject NewCallBackPartnerIcon;
	public UILabel Title;
	public UILabel Number;
	public UIButton BasicBtn;
	public UIButton ManageBtn;
	public GameObject NewRequestIcon;

	public GameObject TagAdventure;
	public GameObject AdventureBtn;
	public GameObject ExerciseBtn;
	public GameObject RequestBtn;
	public GameObject DismissBtn;
	public GameObject LeaveBtn;
	public GameObject SocietyBattleBtn;
	public GameObject SocietyShopBtn;
	/// <summary>
	/// Shown or hidden from SocietyBattleManager.Instance.SocietyWarNew in SetNewIconOfSociety.
	/// </summary>
	public GameObject NewSocietyBattle;

	public Society_BaseInfo SocietyInfo;

	private const int MEMBER_DISTANCE = 220;
	/// <summary>
	/// Maximum announcement length; set as the MsgBoxPanel character limit and checked again in
	/// sendAnnouncement before sending.
	/// </summary>
	private const int ANNOUNCEMENT_NUMBER = 50;
	/// <summary>
	/// Maximum member message length, used by onClickMsg, onClick_Message and sendMessage.
	/// </summary>
	private const int MESSAGE_NUMBER = 40;

	////////////// <Simple Info> //////////////
	private bool slideFlag = true;

	////////////// <Detail Info> //////////////
	public GameObject BasicPanel;
	public UILabel AnnouncementTitle;
	public UILabel AnnouncementDescribe;
	public MarqueePanel Announcement;
	public SocietyMembers MemberView;
	public GameObject MemberCell;
	public GameObject MemberCollider;
	public UIScrollBar Slider;
	public GameObject MsgInput;

	private int curIndex;
	/// <summary>
	/// Sorted by compareMember. init assigns the reply's own list, so adds and removes here also
	/// change the cached SocietyPanelInfo.SocietyMember.
	/// </summary>
	public List<Society_Member> MemberList;

	////////////// <Manage Info> //////////////
	public GameObject ManagePanel;
	public UITableView RequestView;
	public GameObject ApplyMemberCell;
	public GameObject ManageCollider;

	/// <summary>
	/// Backing list for RequestView; each cell reads RequestList[cell.Index], so a removal shifts
	/// later indexes until the table reloads.
	/// </summary>
	private List<Society_Request> RequestList;

	////////////// <Static Info> //////////////
	private static rpc.S2C_SocietyGetInfo SocietyPanelInfo = null;
	/// <summary>
	/// Set by init to the member whose guid matches the logged-in account; if no member matches, it
	/// keeps its earlier value.
	/// </summary>
	public static rpc.Society_Member MySocietyMemeber;

	////////////// <Open Other's Event> //////////////
	private static ePanelType backPanelType = ePanelType.UnknownPanel;
	/// <summary>
	/// Together with backPanelType, records what OpenPanel hid so onClick_Back can restore it.
	/// </summary>
	private static GameObject backGameObject = null;

	////////////// <Open Event> //////////////
	private static bool isLoading = false;
	/// <summary>
	/// Called once the panel is built; OpenPanel swaps null for Util.DefaultNoParamCallback, so
	/// DoOpenPanel can call it without a check.
	/// </summary>
	private static NoParamCallback openCallback = null;
	/// <summary>
	/// Deferred actions run by HandleCommand only while the panel is active, in the order they were
	/// added.
	/// </summary>
	private static List<NoParamCallback> CommandList = new List<NoParamCallback>();

	////////////// <Base Info> //////////////
	private bool isChairman = false;
	/// <summary>
	/// Set when the chairman removed this account; ShowMsg reads it once and clears it.
	/// </summary>
	private static bool isKicked = false;

	public static bool NoticeCallBackPartner = false;

	public static bool HaveRequestFlag = false;

	/// <summary>
	/// Reset on every OpenPanel and set by SetAgreedFlag when this account joined as a non-chairman
	/// member.
	/// </summary>
	public static bool IsAgreed = false;

	/// <summary>
	/// Per-id caches of profile JSON and avatar textures for request rows; Awake clears both, so
	/// each new panel instance fetches them again.
	/// </summary>
	public static Dictionary<string, JSONObject> JsonDict = new Dictionary<string, JSONObject>();
	public static Dictionary<string, Texture> TexDict = new Dictionary<string, Texture>();

	/// <summary>
	/// Both prompt delegates are built lazily once and then reused, so MainPanel.AddPrompt always
	/// gets the same instance for each kind.
	/// </summary>
	private static NoParamCallback kickedPromptCallback;
	private static NoParamCallback agreedPromptCallback;

	public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, GameObject go = null, NoParamCallback callback = null)
	{
		// isLoading arms DoOpenPanel; a reply that arrives with no open pending is ignored.
		isLoading = true;
		backPanelType = panelType;
		backGameObject = go;
		openCallback = callback == null ? new NoParamCallback(Util.DefaultNoParamCallback) : callback;

		if (SocietyPanelInfo != null)
		{
			// Cached path: the panel opens synchronously and queued commands run at once.
			DoOpenPanel(SocietyPanelInfo);
			HandleCommand();
		}
		else
		{
			// Fetch path: commands queued before this point are dropped, and DoOpenPanel will run
			// when the reply comes in.
			CommandList.Clear();
			ShieldingPanel.ShowLoadingLayer(true);
			GameClient.instance.OnProtocol_C2S_SocietyGetInfo();
		}
		// Cleared on both paths, after any synchronous open has finished.
		IsAgreed = false;
	}

	public static void DoOpenPanel(rpc.S2C_SocietyGetInfo msg)
	{
		// Each OpenPanel allows one reply to be handled; the flag is cleared before the result is
		// checked.
		if (isLoading == false) return;
		isLoading = false;
		ShieldingPanel.ShowLoadingLayer(false);

		// On any non-zero result only the loading layer is removed; the previous screen stays and
		// nothing is cached.
		if (msg.mRst != 0)
			return;

		UIManager.Instance.SetPanelActive(backPanelType, false);
		Util.HideGameObject(backGameObject);
		SocietyPanel panel = UIManager.Instance.ShowPanel(ePanelType.SocietyPanel) as SocietyPanel;
		panel.init(msg);
		openCallback();

		// The reply is cached after init, which has already sorted its member list in place.
		SocietyPanelInfo = msg;
	}

	public static void AddCommand(OneParamCallback<object> callback, object param)
	{
		// The parameter is bound now, and the call waits in CommandList until HandleCommand runs.
		CommandList.Add(Util.ConstructNoParamCallback<object>(callback, param));
	}

	private static void HandleCommand()
	{
		// If the panel is not active, commands stay queued until setPanelActive(true) or the next
		// cached OpenPanel.
		if (UIManager.Instance.GetPanelActive(ePanelType.SocietyPanel))
		{
			// Count is read on each pass, so a command added during the loop also runs before the
			// Clear.
			for (int i = 0; i < CommandList.Count; i++)
			{
				CommandList[i]();
			}
			CommandList.Clear();
		}
	}

	public static void OpenAdventure()
	{
		// Does nothing when no society panel exists.
		SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
		if (panel != null)
		{
			panel.onClick_Adventure();
		}
	}

	/////////////////////////// Notice ///////////////////////////

	public void setNumber(int nCur, int nMax)
	{
		// Same "label：cur/max" format that initCommon writes from SocietyInfo.
		Number.text = Language.Lang(1570486) + "：" + nCur + "/" + nMax;
	}

	public static void DoSocietyExist(object o)
	{
		rpc.S2C_SocietyNoticeExist msg = (rpc.S2C_SocietyNoticeExist)o;
		var myGuid = Account.instance.mAccountGUID;
		// The notice refers to this account leaving, so the cached info is dropped and the open
		// panel goes back to the home scene.
		if (myGuid == msg.mGuid)
		{
			SocietyPanelInfo = null;
			if (UIManager.Instance.GetPanel(ePanelType.SocietyPanel) != null)
			{
				SceneManager.instance.LoadHomeScene(true);
			}

			// Removal by the chairman queues a main-panel prompt and marks isKicked so ShowMsg can
			// also show a message box.
			if (msg.mByChairMan)
			{
				if (kickedPromptCallback == null)
				{
					kickedPromptCallback = delegate()
					{
						MsgPopPanel.PopMsg(Language.Lang(1570522), 1f);
					};
				}
				MainPanel.AddPrompt(MainPanel.PromptType.Society, kickedPromptCallback);
				isKicked = true;
			}
		}
		else
		{
			// Another member left: update the count and drop that member from the open panel, if
			// any.
			SocietyPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
			if (panel != null)
			{
				panel.setNumber(msg.mCurNum, msg.mMemMax);
				panel.removeMember(msg.mGuid);
			}
		}
	}

	public static void ShowMsg()
	{
		if (isKicked)
		{
			MsgBox.Show(Language.Lang(1570522), new OneParamCallback<string>(MsgBox.Null));
			isKicked = false;
		}
	}

	/////////////////////////// NewRequestIcon ///////////////////////////
	public static void SetNoticeCallBackPartner(bool notice)
	{
		// Stores the flag and refreshes every visible indicator at once.
		NoticeCallBackPartner = notice;
		SetNewIconOfSociety();
	}

	public static void SetNewIconOfSociety()
	{
		// Either panel may be absent; each one present is refreshed from the static flags.
		MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;

		if (mainPanel != null)
		{
			mainPanel.SetSocietyNewIcon();
		}

		SocietyPanel societyPanel = UIManager.Instance.GetPanel(ePanelType.SocietyPanel) as SocietyPanel;
		if (societyPanel != null)
		{
			societyPanel.NewRequestIcon.SetActive(HaveRequestFlag);
			societyPanel.NewCallBackPartnerIcon.SetActive(NoticeCallBackPartner);
			societyPanel.NewSocietyBattle.SetActive(SocietyBattleManager.Instance.SocietyWarNew);
		}
	}

	public static void SetAgreedFlag(List<rpc.Society_Member> memebers)
	{
		// Acts only on the first entry whose guid is this account; if no entry matches, nothing
		// changes.
		for (int i = 0; i < memebers.Count; i++)
		{
			if (memebers[i].MemGuid == Account.instance.mAccountGUID)
			{
				// Only a non-chairman entry counts as joining by approval, which is the case that
				// sets IsAgreed and queues the prompt.
				if (memebers[i].Profession != (int)Society_Profession.SOCIETY_PROFESSION_CHAIRMAN)
				{
					IsAgreed = true;
					SetNewIconOfSociety();
					if (agreedPromptCallback == null)
					{
						agreedPromptCallback = delegate()
						{
							MsgPopPanel.PopMsg(Language.Lang(1570832, string.Empty), 1f);
						};
					}
					MainPanel.AddPrompt(MainPanel.PromptType.Society, agreedPromptCallback);
				}
				break;
			}
		}
	}

	///////////////////////// <init> /////////////////////////
	[ContextMenu("MyReset")]
	void MyReset()
	{
		// Editor context-menu helper that wires accountRoot to the child named "AccountRoot".
		accountRoot = transform.Find("AccountRoot");
	}
	public Transform accountRoot;

	void Awake()
	{
		// accountRoot must be assigned before Awake, for example through MyReset.
		UICount.Show(accountRoot, UICountType.Medal);
		// Runs once now so the tag is right on the first frame, then again every interval on a
		// timer owned by this gameObject.
		UpdateCallback();
		JsonDict.Clear();
		TexDict.Clear();
        MyTimer.SetInterval(this.gameObject, 1, new OneParamCallback<object>(UpdateCallback), null);
	}

	/// <summary>
	/// Defaults to null so Awake can call it directly while the timer passes its own argument.
	/// </summary>
	void UpdateCallback(object o=null)
	{
		TagAdventure.SetActive(SocietyRoomPanel.IsAdventureSpecificOpen());
	}

	void init(rpc.S2C_SocietyGetInfo msg)
	{
		// Both sub-panels stay active; onClick_Basic later hides the manage one by moving it, not
		// by deactivating it.
		BasicPanel.SetActive(true);
		ManagePanel.SetActive(true);

		rpc.Society_Member myMember = null;
		foreach (rpc.Society_Member item in msg.SocietyMember)
		{
			if (item.MemGuid == Account.instance.mAccountGUID)
			{
				myMember = item;
				SocietyPanel.MySocietyMemeber = item;
				break;
			}
		}

		// initCommon must run first, because compareMember reads SocietyInfo.ChairManGuid while
		// initBasicPanel sorts.
		initCommon(msg.mSocietyInfo, myMember);
		initBasicPanel(msg.SocietyMember);
		initManagePanel(msg.SocietyRequest);

		onClick_Basic();
	}

	void showAnnouncement(bool playing)
	{
		// The chairman always fades to 1. Other viewers fade to 0 when the marquee reports it is
		// not playing, hiding the empty board header.
		float end = (!playing && !isChairman) ? 0 : 1;
		TweenAlpha.Begin(AnnouncementTitle.transform.parent.gameObject, 0.2f, end);
	}

	///////////////////////// <init> /////////////////////////

	///////////////////////// <Common Info> /////////////////////////
	public void initCommon(rpc.Society_BaseInfo baseInfo,rpc.Society_Member memberInfo = null)
	{
		// SocietyInfo is replaced wholesale; updateSociety reads the old chairman guid before
		// calling this.
		SocietyInfo = baseInfo;

		isChairman = (Account.instance.mAccountGUID == SocietyInfo.ChairManGuid);
		NewRequestIcon.SetActive(HaveRequestFlag);
		NewCallBackPartnerIcon.SetActive(NoticeCallBackPartner);

		Title.text = SocietyInfo.Name;
		Number.text = Language.Lang(1570486) + "：" + SocietyInfo.CurNum + "/" + SocietyInfo.MaxNum;

		// Hidden only when the board is empty and the viewer is not chairman; the chairman sees a
		// placeholder text and can click it to edit.
		Announcement.gameObject.SetActive(SocietyInfo.Board != string.Empty || isChairman);
		AnnouncementTitle.text = Language.Lang(1570490) + ":";
		AnnouncementDescribe.text = (SocietyInfo.Board == string.Empty ? Language.Lang(1570996) : string.Empty);
		AnnouncementDescribe.GetComponent<BoxCollider>().enabled = isChairman;
		Announcement.Speed = 100;
		// An interval of 0 makes the chairman's marquee repeat with no pause; others wait 30
		// between runs.
		Announcement.Interval = isChairman ? 0 : 30;
		Announcement.clear();
		Announcement.addText(SocietyInfo.Board, -1);
		Announcement.setPlayCallback(showAnnouncement);

		//RequestBtn
		bool requestFlag = false;
		// The chairman always gets the Request button; a deputy gets it only when memberInfo is
		// passed, and updateSociety passes null.
		if (isChairman)
		{
			requestFlag = true;
		}
		else if (memberInfo != null)
		{
			if (memberInfo.Profession == (int)Society_Profession.SOCIETY_PROFESSION_DEPUTY)
			{
				requestFlag = true;
			}
		}
		RequestBtn.SetActive(requestFlag);
		// DismissBtn
		DismissBtn.SetActive(isChairman);
		// LeaveBtn
		LeaveBtn.SetActive(!isChairman);
	}

	public void updateSociety(rpc.Society_BaseInfo baseInfo)
	{
		// Must be computed before initCommon overwrites SocietyInfo.
		bool changeFlag = (SocietyInfo.ChairManGuid != baseInfo.ChairManGuid);

		initCommon(baseInfo, null);
		// A new chairman changes rights and the member order rule, so the member view and request
		// table are rebuilt.
		if (changeFlag)
		{
			updateBasicPanel(null);
			initManagePanel(RequestList);
		}
	}
	///////////////////////// <Common Info> /////////////////////////

	///////////////////////// <Basic Info> /////////////////////////
	int compareMember(Society_Member A, Society_Member B)
	{
		// Reference equality only; two distinct objects for the same member fall through to the
		// rules below.
		if (A == B)
		{
			return 0;
		}

		var myGuid = Account.instance.mAccountGUID;

		// self first
		if (A.MemGuid == myGuid)
		{
			return -1; // A before B
		}
		if (B.MemGuid == myGuid)
		{
			return 1; // B before A
		}

		// chairman first
		if (A.MemGuid == SocietyInfo.ChairManGuid)
		{
			return -1; // A before B
		}
		if (B.MemGuid == SocietyInfo.ChairManGuid)
		{
			return 1; // B before A
		}

		// A.IsOnline != B.IsOnline
		if (A.IsOnline != B.IsOnline)
		{
			if (A.IsOnline) return -1; // A before B
			if (B.IsOnline) return 1; // B before A
		}

		// String.Compare uses the current culture's ordering.
		return String.Compare(A.MemName, B.MemName);
	}

	GameObject getGoWithTag(UITableView tableView, string tag)
	{
		GameObject go = null;
		// Returns the first active used cell whose Tag matches, or null; reused cells keep their
		// tag until rebound.
		for (int i = 0; i < tableView.CellsUsed.size; i++)
		{
			if (tableView.CellsUsed[i].Tag == tag && tableView.CellsUsed[i].gameObject.activeSelf)
			{
				go = tableView.CellsUsed[i].gameObject;
				break;
			}
		}
		return go;
	}

	void setMoMoAvatarWithTag(string id, WWW www, UITableView tableView)
	{
		// Download callbacks can arrive after the panel is hidden; those are dropped without
		// caching.
		if (!UIManager.Instance.GetPanelActive(ePanelType.SocietyPanel)) return;

		// Cached even when no row shows this id, so a later rebind can reuse it.
		TexDict[id] = www.texture;

		// Looked up by tag rather than kept as a reference, because the table may have recycled
		// the cell while the download ran.
		GameObject itemGo = getGoWithTag(tableView, id);
		if (itemGo != null && itemGo.activeSelf)
		{
			Util.getChildren(itemGo, "Avatar", 0).GetComponent<UITexture>().mainTexture = TexDict[id];
		}
	}

	void setMoMoInfoWithTag(string id, UITableView tableView, JSONObject json)
	{
		if (!UIManager.Instance.GetPanelActive(ePanelType.SocietyPanel)) return;

		JsonDict[id] = json;

		GameObject go = getGoWithTag(tableView, id);
		if (go != null && go.activeSelf)
		{
			// updateRequestCell hides the sex sprite with alpha 0; it shows only once profile JSON
			// provides "sex", where "0" picks one sprite and any other value the other.
			if (json["sex"] != null)
			{
				UISprite sprite = Util.getChildren(go, "Sex", 0).GetComponent<UISprite>();
				sprite.alpha = 1;
				sprite.spriteName = json["sex"].Value == "0" ? "UI_Gild_biaozhi_nan" : "UI_Gild_biaozhi_nv";
			}

			if (TexDict.ContainsKey(id))
			{
				Util.getChildren(go, "Avatar", 0).GetComponent<UITexture>().mainTexture = TexDict[id];
			}
			else
			{
				// Starts a download of the first small photo only when the texture is not cached;
				// the result returns through setMoMoAvatarWithTag.
				if (json.keys.Contains("smallPhotoURLs") && json["smallPhotoURLs"].Count > 0)
				{
					StartCoroutine(MyTools.GetTexture(json["smallPhotoURLs"][0].Value, (WWW www, UITexture texture) =>
					{
						setMoMoAvatarWithTag(id, www, tableView);
					}, null));
				}
			}
		}
	}

	void initBasicPanel(List<rpc.Society_Member> societyMembers)
	{
		// Sorts the caller's list in place and keeps that same list as MemberList.
		societyMembers.Sort(compareMember);

		MemberList = societyMembers;
		// MemberCell is a template and stays hidden.
		MemberCell.SetActive(false);

		MemberView.Init(this);
	}

	void updateBasicPanel(List<rpc.Society_Member> members)
	{
		// Skipped while the panel is inactive; setPanelActive(true) refreshes again.
		if (!gameObject.activeSelf) return;

		MemberView.Refresh(members);
	}

	public void addMsg(long guid, rpc.SocietyMemberMsg msg)
	{
		int index = getIndexByMemberGuid(guid);
		if (index != -1)
		{
			// Newest message first, capped at 3: [m1,m2,m3] plus m4 gives [m4,m1,m2]. The view is
			// not refreshed here.
			List<rpc.SocietyMemberMsg> list = MemberList[index].msg;
			list.Insert(0, msg);
			while (list.Count > 3)
			{
				list.RemoveAt(list.Count - 1);
			}
		}
	}

	public void addMember(List<rpc.Society_Member> list)
	{
		MemberList.AddRange(list);
		// Re-sorts so the new members follow the same order rule as the rest of the list.
		MemberList.Sort(compareMember);

		updateBasicPanel(null);
	}

	/// <summary>
	/// Linear search by guid; returns -1 when the guid is not present.
	/// </summary>
	int getIndexByMemberGuid(long guid)
	{
		int index = -1;
		for (int i = 0; i < MemberList.Count; i++)
		{
			if (MemberList[i].MemGuid == guid)
			{
				index = i;
				break;
			}
		}
		return index;
	}

	void removeMember(long guid)
	{
		int index = getIndexByMemberGuid(guid);
		if (index != -1)
		{
			// Removing an entry keeps the list in sorted order, so no re-sort is needed.
			MemberList.RemoveAt(index);

			updateBasicPanel(null);
		}
	}

	public void updateMember(List<rpc.Society_Member> list)
	{
		// Replaces matching entries in place and ignores unknown guids; the list is not re-sorted,
		// even if online status changed.
		for (int i = 0; i < list.Count; i++)
		{
			for (int j = 0; j < MemberList.Count; j++)
			{
				if (list[i].MemGuid == MemberList[j].MemGuid)
				{
					MemberList[j] = list[i];
				}
			}
		}

		// Passes only the changed members to the view.
		updateBasicPanel(list);
	}

	public void onClickMsg()
	{
		MsgInput.SetActive(true);
		MsgInput.GetComponent<UIInput>().characterLimit = MESSAGE_NUMBER;
		MsgInput.GetComponent<UIInput>().isSelected = true;
	}

	public void onSlide_Member()
	{
	}
	///////////////////////// <Basic Info> /////////////////////////

	///////////////////////// <Manage Info> /////////////////////////
	GameObject getRequestGoByIndex(int index)
	{
		GameObject go = null;
		// Returns null when no used cell currently shows that index.
		for (int i = 0; i < RequestView.CellsUsed.size; i++)
		{
			if (RequestView.CellsUsed[i].Index == index)
			{
				go = RequestView.CellsUsed[i].gameObject;
				break;
			}
		}
		return go;
	}

	void removeRequestAnim(long Guid)
	{
		// Only the first request with that guid is removed; an unknown guid does nothing.
		for (int i = 0; i < RequestList.Count; i++)
		{
			if (RequestList[i].mGuid == Guid)
			{
				removeRequestAnim(i);
				break;
			}
		}
	}

	void removeRequestAnim(int index)
	{
		// The cell must be fetched before RemoveAt, while its index still matches.
		GameObject go = getRequestGoByIndex(index);
		RequestList.RemoveAt(index);
		// Slides the row 1000 units left over 0.1s; the reload is delayed to 0.25s so the slide is
		// seen before rows shift.
		TweenPosition.Begin(go, 0.1f, go.transform.localPosition + new Vector3(-1000, 0, 0));
		// The drag collider is on only when more than 4 rows exist, the count that fits without
		// scrolling.
		ManageCollider.SetActive(RequestList.Count > 4);

		MyTimer.SetTimeout(gameObject, 0.25f, (object param) =>
		{
			RequestView.ReloadData();

			if (RequestList.Count == 0)
			{
				// Closes the manage view once the last request is gone.
				onClick_CloseManage();
			}
		});
	}

	void agreeRequest(int index)
	{
		if (index != -1)
		{
			// Client-side capacity check; the row is removed only when the server replies to
			// doAgreeRequest.
			if (SocietyInfo.CurNum < SocietyInfo.MaxNum)
			{
				List<long> list = new List<long>();
				list.Add(RequestList[index].mGuid);
				GameClient.instance.OnProtocol_C2S_SocietyAddMember(list);
			}
			else
			{
				MsgPopPanel.PopMsg(Language.Lang(1570798), 1f);
			}
		}
	}

	public void doAgreeRequest(rpc.S2C_SocietyAddMember msg)
	{
		rpc.EmSocietyResult result = (rpc.EmSocietyResult)msg.mRst;
		// Success and the InSociety, MemberMax and CreateMax results remove the row. RegisterWar
		// keeps it and only shows a message, and any other result is ignored.
		switch (result)
		{
			case rpc.EmSocietyResult.Em_Society_Success:
				removeRequestAnim(msg.mGuid);
				break;
			case rpc.EmSocietyResult.Em_Society_InSociety:
				removeRequestAnim(msg.mGuid);
				MsgPopPanel.PopMsg(Language.Lang(1570797), 1);
				break;
			case rpc.EmSocietyResult.Em_Society_MemberMax:
				removeRequestAnim(msg.mGuid);
				MsgPopPanel.PopMsg(Language.Lang(1570798), 1);
				break;
			case rpc.EmSocietyResult.Em_Society_CreateMax:
				removeRequestAnim(msg.mGuid);
				MsgPopPanel.PopMsg(Language.Lang(1570799), 1);
				break;
			case rpc.EmSocietyResult.Em_Society_RegisterWar:
				MsgPopPanel.PopMsg(Language.Lang(1000000761), 1);
				break;
		}

	}

	void refuseRequest(int index)
	{
		if (index != -1)
		{
			List<long> list = new List<long>();
			list.Add(RequestList[index].mGuid);
			// The refusal is sent and the row removed at once, without waiting for a reply.
			GameClient.instance.OnProtocol_C2S_SocietyDeleRequest(list);

			removeRequestAnim(index);
		}
	}

	public void addRequest(rpc.Society_Request request)
	{
		RequestList.Add(request);
		// Appends to the live list and reloads, because the count delegate reads RequestList
		// directly.
		updateRequestScroll();
	}

	void updateRequestCell(UITableViewCell cell)
	{
		int index = cell.Index;
		GameObject go = cell.gameObject;
		go.SetActive(true);
		// Clears the tag left from a previous use of this cell, so late profile data cannot land
		// on the wrong row.
		cell.Tag = null;

		rpc.Society_Request request = RequestList[index];
		RoleData role = RoleCache.instance.GetRoleData(request.mJob);

		// Each handler captures this cell's index as it is now; rows are rebound after each
		// reload.
		Util.getChildren(go, "Avatar", 0).GetComponent<UIEventListener>().onClick = (GameObject go1) => onClick_RequestInfo(index);
		Util.getChildren(go, "Level", 0).GetComponent<UILabel>().text = "LV" + request.mLevel;
		Util.getChildren(go, "Name", 0).GetComponent<UILabel>().text = request.mName;
		Util.getChildren(go, "Sex", 0).GetComponent<UISprite>().alpha = 0;

		// Seconds since the request, at least 1: a request stamped 90s ago gives 90, and a future
		// stamp gives 1.
		int offset = UnityEngine.Mathf.Max(GlobalManager.Instance.GetTimeSecond() - request.mTime, 1);
		Util.getChildren(go, "Status", 0).GetComponent<UILabel>().text = Language.Lang(1570574) + ":" + Util.getTimeString(offset)[0] + Language.Lang(1570507);

		Util.getChildren(go, "AgreeBtn", 0).GetComponent<UIEventListener>().onClick = (GameObject go1) => agreeRequest(index);
		Util.getChildren(go, "RefuseBtn", 0).GetComponent<UIEventListener>().onClick = (GameObject go1) => refuseRequest(index);

		// Such accounts first show a default texture, then get profile data from the cache or from
		// GameClient.GetMoMoUserInfo.
		if (Util.IsMoMoAccount(request.mAccount))
		{
			string momo = "momo";
			Util.getChildren(go, "Avatar", 0).GetComponent<UITexture>().mainTexture = ResourceManager.Instance.LoadSync("Texture/" + momo) as Texture;

			string momoID = Util.TrimBegin(request.mAccount, "momo_");
			cell.Tag = momoID;
			if (JsonDict.ContainsKey(momoID))
			{
				setMoMoInfoWithTag(momoID, RequestView, JsonDict[momoID]);
			}
			else
			{
				GameClient.instance.GetMoMoUserInfo(momoID, (string jsonStr) =>
				{
					JSONObject information = new JSONObject(jsonStr);

					// Profile data is applied only when the reply has an empty "error" entry and a
					// non-empty entry for this id; otherwise the reply is ignored.
					if (information.keys.Contains("error") && String.IsNullOrEmpty(information["error"].Value))
					{
						if (information.keys.Contains(momoID) && !String.IsNullOrEmpty(information[momoID].Value))
						{
							setMoMoInfoWithTag(momoID, RequestView, information[momoID]);
						}
					}
				});
			}
		}
		else
		{
			Util.getChildren(go, "Avatar", 0).GetComponent<UITexture>().mainTexture = ResourceManager.Instance.LoadSync("Texture/" + role.avatorName) as Texture;
		}
	}

	/// <summary>
	/// A static row-size delegate built once and shared by all instances; every row is 800 by 132.
	/// </summary>
	static UITableView.ReturnVector2Delegate rv;
	private void initRequestScroll(List<rpc.Society_Request> list)
	{
		// RequestList is only replaced when the panel object is active.
		if (!gameObject.activeSelf) return;

		RequestList = list;
		ApplyMemberCell.SetActive(false);
		ManageCollider.SetActive(RequestList.Count > 4);

		// Reads RequestList live, so later adds and removes are picked up on the next reload.
		UITableView.ReturnIntDelegate d1 = () =>
		{
			return RequestList.Count;
		};
		if (rv == null)
		{
			rv = (int index) =>
			 {
				 return new Vector2(800f, 132);
			 };
		}
		UITableView.ReturnVector2Delegate d2 = rv;
		RequestView.Init(d1, d2, updateRequestCell);
		RequestView.ResetPosition();
	}

	private void updateRequestScroll()
	{
		if (!gameObject.activeSelf) return;

		ManageCollider.SetActive(RequestList.Count > 4);

		RequestView.ReloadData();
		// With 4 or fewer rows, the table snaps back to the top since there is nothing to scroll.
		if (RequestList.Count <= 4)
		{
			RequestView.ResetPosition();
		}
	}

	private void initManagePanel(List<rpc.Society_Request> societyRequest)
	{
		initRequestScroll(societyRequest);
	}

	///////////////////////// <Manage Info> /////////////////////////

	///////////////////////// <Button Event> /////////////////////////
	void onClick_RequestInfo(int index)
	{
		if (index != -1)
		{
			rpc.Society_Request request = RequestList[index];
			JSONObject json = new JSONObject();
			// The member panel gets cached profile JSON when present, otherwise an empty object.
			if (Util.IsMoMoAccount(request.mAccount))
			{
				string momoID = Util.TrimBegin(request.mAccount, "momo_");
				if (JsonDict.ContainsKey(momoID))
				{
					json = JsonDict[momoID];
				}
			}

			// Builds a temporary Society_Member from the request so SocietyMemberPanel can show an
			// applicant like a member.
			rpc.Society_Member member = new rpc.Society_Member();
			member.MemGuid = request.mGuid;
			member.mLevel = request.mLevel;
			member.MemName = request.mName;
			member.IsOnline = request.IsOnline;
			member.Job = request.mJob;
			member.c_Info = request.c_Info;
			member.quality = request.quality;
			rpc.Society_Member myInfo = null;
			foreach (rpc.Society_Member item in MemberList)
			{
				if (item.MemGuid == Account.instance.mAccountGUID)
				{
					myInfo = item;
					break;
				}
			}

			SocietyMemberPanel.OpenPanel(json, SocietyInfo.ChairManGuid, member, myInfo, true);
		}
	}

	public void onClick_Basic()
	{
		// Tabs switch by moving panels: the manage panel is parked 10000 units away instead of
		// being deactivated.
		BasicPanel.transform.localPosition = Vector3.zero;
		ManagePanel.transform.localPosition = Vector3.one * 10000;
		BasicBtn.isEnabled = false;
	}

	public void onClick_Manage()
	{
		// The manage view stays closed while there are no requests, and a popup says so instead.
		if (RequestList.Count == 0)
		{
			// there is no request
			MsgPopPanel.PopMsg(Language.Lang(1570986), 1f);
			return;
		}
		ManagePanel.transform.localPosition = Vector3.zero;
	}

	public void onClick_CloseManage()
	{
		ManagePanel.transform.localPosition = ManagePanel.transform.localPosition = Vector3.one * 10000;
	}

	void checkCharNumber()
	{
		// Runs on each input change and only warns; it does not cut the text.
		MsgBoxPanel panel = UIManager.Instance.GetPanel(ePanelType.MsgBox) as MsgBoxPanel;
		if (panel != null)
		{
			UILabel label = panel.txtInputValue.GetComponent<UILabel>();
			if (label.text.Length > panel.CharacterLimit)
			{
				MsgPopPanel.PopMsg(Language.Lang(1570024, panel.CharacterLimit), 1f);
			}
		}
	}

	public void onClick_Message()
	{
		// Opens the box first, then configures it through UIManager; each call adds another
		// onChange handler to the input.
		MsgBox.Show(1570515, string.Empty, MsgBox.Null, Language.Lang(1570249), sendMessage, Language.Lang(1570514));

		MsgBoxPanel panel = UIManager.Instance.GetPanel(ePanelType.MsgBox) as MsgBoxPanel;
		if (panel != null)
		{
			panel.flag = false;
			panel.CharacterLimit = MESSAGE_NUMBER;
			panel.txtInputValue.onChange.Add(new EventDelegate(checkCharNumber));
		}
	}

	void sendMessage(string text)
	{
		bool isCloseBox = false;

		// Empty text closes the box without sending; text that is too long keeps it open with a
		// warning.
		if (text.Length == 0)
		{
			isCloseBox = true;
		}
		else if (text.Length > MESSAGE_NUMBER)
		{
			MsgPopPanel.PopMsg(Language.Lang(1570517, MESSAGE_NUMBER), 1f);
		}
		else
		{
			GameClient.instance.OnProtocol_C2S_SocietyAddMemberMsg(text);

			MsgPopPanel.PopMsg(Language.Lang(1570518), 1f);

			isCloseBox = true;
		}

		if (isCloseBox)
		{
			MsgBoxPanel panel = UIManager.Instance.GetPanel(ePanelType.MsgBox) as MsgBoxPanel;
			if (panel != null)
			{
				panel.CloseTween();
			}
		}
	}

	public void onClick_Announcement()
	{
		if (Account.instance.mAccountGUID != SocietyInfo.ChairManGuid)
			return;

		MsgBox.Show(1570519, string.Empty, MsgBox.Null, Language.Lang(1570249), sendAnnouncement, Language.Lang(1570514));

		MsgBoxPanel panel = UIManager.Instance.GetPanel(ePanelType.MsgBox) as MsgBoxPanel;
		if (panel != null)
		{
			panel.flag = false;
			panel.CharacterLimit = ANNOUNCEMENT_NUMBER;
			panel.txtInputValue.onChange.Add(new EventDelegate(checkCharNumber));
		}
	}
	void sendAnnouncement(string text)
	{
		bool isCloseBox = false;

		// Unlike sendMessage, empty text is sent to the server as the new board.
		if (text.Length > ANNOUNCEMENT_NUMBER)
		{
			MsgPopPanel.PopMsg(Language.Lang(1570517, ANNOUNCEMENT_NUMBER), 1f);
		}
		else
		{
			GameClient.instance.OnProtocol_C2S_SocietyBoardUpdate(text);

			MsgPopPanel.PopMsg(Language.Lang(1570518), 1f);

			isCloseBox = true;
		}

		if (isCloseBox)
		{
			MsgBoxPanel panel = UIManager.Instance.GetPanel(ePanelType.MsgBox) as MsgBoxPanel;
			if (panel != null)
			{
				panel.CloseTween();
			}
		}
	}

	public void onClick_Leave()
	{
		// A chairman cannot leave while other members remain.
		if (((Account.instance.mAccountGUID == SocietyInfo.ChairManGuid) && SocietyInfo.CurNum > 1))
		{
			MsgBox.Show(Language.Lang(1570521), MsgBox.Null);
			return;
		}
		MsgBox.Show(Language.Lang(1570520), MsgBox.Null, leaveSociety);
	}

	void leaveSociety(string param)
	{
		// Checked again at confirmation, since SocietyInfo may have changed while the box was
		// open.
		if (((Account.instance.mAccountGUID == SocietyInfo.ChairManGuid) && SocietyInfo.CurNum > 1))
		{
			MsgBox.Show(Language.Lang(1570521), MsgBox.Null);
		}
		else
		{
			GameClient.instance.OnProtocol_C2S_SocietyExist();
		}
	}

	public void onClick_PartnerExercise()
	{
		// setPanelActive is passed so the partner panel can hide this panel and restore it.
		SocietyPartnerPanel.OpenPanel(setPanelActive);
	}

	public void onClick_Dismiss()
	{
		if (Account.instance.mAccountGUID != SocietyInfo.ChairManGuid)
			return;

		MsgBox.Show(Language.Lang(1570523), MsgBox.Null, dismissSociety);
	}

	void dismissSociety(string param)
	{
		GameClient.instance.OnProtocol_C2S_SocietyRelease();
	}

	/// <summary>
	/// Callback for child panels; on return, it refreshes members, rebuilds requests and runs
	/// queued commands.
	/// </summary>
	void setPanelActive(bool active)
	{
		UIManager.Instance.SetPanelActive(ePanelType.SocietyPanel, active);
		if (active)
		{
			updateBasicPanel(null);
			initManagePanel(RequestList);
			HandleCommand();
		}
	}

	public void onClick_Adventure()
	{
		SocietyRoomPanel.OpenPanel(setPanelActive);
	}

	public void onClick_SocietyBattle()
	{
		SocietyBattlePanel.OpenPanel(ePanelType.SocietyPanel);
	}
	public void onClick_SocietyShop()
	{
		ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
		// Opens the shop on its society sub-shop.
		panel.ShowSub(Goods.SubShopType.Society, 1);
	}
	public void onClick_Back()
	{
		// Closes this panel, restores what OpenPanel hid, and resets backPanelType so a stale
		// target is not reused.
		UIManager.Instance.ClosePanel(ePanelType.SocietyPanel);

		UIManager.Instance.ShowPanel(backPanelType);
		UIManager.Instance.SetPanelActive(backPanelType, true);

		MainPanel mp = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
		if (mp != null)
		{
			// Passes null to SetRolesInfo on the main panel's rp.
			mp.rp.SetRolesInfo(null);
		}

		backPanelType = ePanelType.UnknownPanel;
		Util.ShowGameObject(backGameObject);
	}

	void OnDestroy()
	{
		// Drops the cache so the next OpenPanel requests fresh info from the server.
		SocietyPanel.SocietyPanelInfo = null;
	}
}
