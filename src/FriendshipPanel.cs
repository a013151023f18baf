/*
 * Shows a three-tab friend screen (my friends, add friends, applications) in a recycled table
 * view. Each tab's data is requested through FriendCall, and the replies come back through the
 * public S2C_, Load and Add methods. The selected tab sets itemType, which decides which request
 * is sent, which pushed lists AddFriendList accepts and how UpdateCell sets up each row.
 * listFriend is the only data source: the table reads its count and indexes into it for each cell,
 * so every change to it is followed by DrawItems. dictFriend and the static curFriend track row
 * components, and the static JsonDict caches profile data until the panel is destroyed.
 */
using rpc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendshipPanel : ViewPanel
{
	/// <summary>
	/// Caches profile JSON under the ID left after stripping "momo_" from an account. It is static
	/// so async replies can fill it whatever cell they came from, and it is cleared in OnDestroy.
	/// </summary>
	public static Dictionary<string, JSONObject> JsonDict = new Dictionary<string, JSONObject>();

	public static Dictionary<string, Texture> TexDict = new Dictionary<string, Texture>();

	public GameObject[] goTabs = new GameObject[3];

	public GameObject[] goTabBgs = new GameObject[3];

	public UILabel friendCount;

	public UIInput addFriendInput;

	public UITableView tableView;

	public ClipPanelPlugin clipPanelPlugin;

	public UIScrollBar scrollBar;

	public GameObject goSendMail;

	public UILabel txtMailName;

	public UIInput txtMailValue;

	/// <summary>
	/// Guid of the friend the mail dialog was opened for; OnDelegate_SendMail sets it and
	/// OnClick_SendMail sends to it.
	/// </summary>
	private long mailFriendId;

	public Dictionary<long, UIItemFriendship> dictFriend = new Dictionary<long, UIItemFriendship>();

	public List<PlayerFriendInfo> listFriend = new List<PlayerFriendInfo>();

	private bool isFirstLoad = true;

	public UISprite newMyFriend;

	public UISprite newApplyFriend;

	public static bool NewMyFriend = false;

	public static bool NewApplyFriend = false;

	/// <summary>
	/// Row picked for deletion; DeleteFriend() destroys its row and resets this to null, and does
	/// nothing while it is null.
	/// </summary>
	public static UIItemFriendship curFriend = null;

	private GameObject curTabBg;

	/// <summary>
	/// Cast straight from the tab index in OnClick_Tab, so the order of goTabs must match the enum
	/// values.
	/// </summary>
	private eFriendItemType itemType;

	/// <summary>
	/// The marker is never shown while its own tab is open, even when true is assigned.
	/// </summary>
	public bool NewMyFriendIcon
	{
		set
		{
			if (value && itemType != eFriendItemType.All)
			{
				this.newMyFriend.gameObject.SetActive(true);
			}
			else
			{
				this.newMyFriend.gameObject.SetActive(false);
			}
		}
	}

	public bool NewApplyFriendIcon
	{
		set
		{
			if (value && itemType != eFriendItemType.Apply)
			{
				this.newApplyFriend.gameObject.SetActive(true);
			}
			else
			{
				this.newApplyFriend.gameObject.SetActive(false);
			}
		}
	}

	private void Awake()
	{
		// The table reads its row count from listFriend on each reload and uses a fixed 1202x132
		// cell size, so listFriend must be updated before DrawItems runs.
		UITableView.ReturnIntDelegate directions = () => this.listFriend.Count;
		UITableView.ReturnVector2Delegate capacity = (int index) => new Vector2(1202f, 132f);
		this.tableView.Init(directions, capacity, new OneParamCallback<UITableViewCell>(this.UpdateCell), null);
		this.tableView.ResetPosition();
		this.clipPanelPlugin.needReposition = true;
	}

	private void Start()
	{
		this.goSendMail.SetActive(false);
		for (int i = 0; i < this.goTabs.Length; i++)
		{
			this.goTabs[i].GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(this.OnClick_Tab);
			this.goTabs[i].GetComponent<UIItemTab>().index = i;
			this.goTabBgs[i].SetActive(false);
		}
		this.curTabBg = this.goTabBgs[0];
		this.curTabBg.SetActive(true);
		this.friendCount.text = string.Empty;
		this.txtMailName.text = string.Empty;
		this.txtMailValue.label.text = string.Empty;
		this.txtMailValue.value = string.Empty;
		ShieldingPanel.ShowLoadingLayer(true);
		// Invoke calls Init by its string name 0.1 s later to open the first tab, so renaming Init
		// stops the first load without a compile error.
		base.Invoke("Init", 0.1f);
		this.SetNewIcon();
		GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Friends, eGuideTriggerType.None);
	}

	private void Init()
	{
		this.OnClick_Tab(this.goTabs[0]);
	}

	/// <summary>
	/// Can only turn the apply marker on; a false flag leaves the icon as it is.
	/// </summary>
	public void SetNewIcon()
	{
		if (FriendshipPanel.NewApplyFriend)
		{
			this.NewApplyFriendIcon = FriendshipPanel.NewApplyFriend;
		}
	}

	public void SetFriendCount(int max, int value)
	{
		// The count is passed before the maximum, so the text's placeholders follow that order.
		this.friendCount.text = Language.Lang(1570014, new object[]
		{
			value,
			max
		});
	}

	public void LoadItems(List<PlayerFriendInfo> listFriend)
	{
		this.listFriend.Clear();
		for (int i = 0; i < listFriend.Count; i++)
		{
			this.listFriend.Add(listFriend[i]);
			this.SortList(this.listFriend);
		}
		if (this.isFirstLoad)
		{
			this.DrawItems();
			this.isFirstLoad = false;
		}
		else
		{
			this.DrawItems();
		}
	}

	/// <summary>
	/// Bubble sort, descending, by time since login (mCurTime - mLoginTime). A pair is swapped when
	/// the first gap is smaller or equal, so gaps [5, 10] become [10, 5], and tied entries do not
	/// keep their input order.
	/// </summary>
	private void SortList(List<PlayerFriendInfo> list)
	{
		for (int i = list.Count; i > 0; i--)
		{
			for (int j = 0; j < i - 1; j++)
			{
				if (list[j].mCurTime - list[j].mLoginTime <= list[j + 1].mCurTime - list[j + 1].mLoginTime)
				{
					PlayerFriendInfo value = list[j];
					list[j] = list[j + 1];
					list[j + 1] = value;
				}
			}
		}
	}

	/// <summary>
	/// The guid map is cleared because UpdateCell fills it again while the reload rebuilds the
	/// visible cells. The view then scrolls back to the top and fires the guide trigger for the
	/// current tab.
	/// </summary>
	private void DrawItems()
	{
		this.dictFriend.Clear();
		this.tableView.ReloadData();
		this.tableView.UpdatePosition();
		this.tableView.UpdateScrollbars(true);
		this.tableView.verticalScrollBar.value = 0f;
		this.clipPanelPlugin.needReposition = true;
		if (itemType == eFriendItemType.All)
		{
			GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Friends_MyFriends, eGuideTriggerType.None);
		}
		else if (itemType == eFriendItemType.Add)
		{
			GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Friends_AddFriends, eGuideTriggerType.None);
		}
	}

	/// <summary>
	/// Matches the Tag that UpdateCell put on a cell; returns null once that cell scrolls away or
	/// is reused for another entry.
	/// </summary>
	public UIItemFriendship getUIFWithTag(string tag)
	{
		UIItemFriendship result = null;
		for (int i = 0; i < this.tableView.CellsUsed.size; i++)
		{
			if (this.tableView.CellsUsed[i].Tag == tag)
			{
				result = this.tableView.CellsUsed[i].gameObject.GetComponent<UIItemFriendship>();
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// The table calls this for each visible cell. Cells are reused, so everything set here must be
	/// set again for the new index.
	/// </summary>
	public void UpdateCell(UITableViewCell cell)
	{
		GameObject gameObject = cell.gameObject;
		gameObject.SetActive(true);
		UIItemFriendship component = gameObject.GetComponent<UIItemFriendship>();
		component.Init(this.listFriend[cell.Index], this.itemType, null, new HandlerFriendSendMail(this.OnDelegate_SendMail));
		UIColleagueItem.ItemAsset itemAsset = UIColleagueItem.GetItemAsset((eQuality)this.listFriend[cell.Index].quality);
		component.iconRoleQuality.color = itemAsset.Bg;
		// A guid keeps the first component registered for it until DrawItems clears the map.
		if (!this.dictFriend.ContainsKey(component.friend.mFriendGuid))
		{
			this.dictFriend.Add(component.friend.mFriendGuid, component);
		}
		if (Util.IsMoMoAccount(component.friend.friendaccount))
		{
			string avatarName = "momo";
			component.iconAvatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + avatarName) as Texture;
			string momoID = Util.TrimBegin(component.friend.friendaccount, "momo_");
			// Tagging the cell with the stripped ID lets the async reply below find whichever cell
			// shows this friend when the reply arrives, even if the cell was reused.
			cell.Tag = momoID;
			if (FriendshipPanel.JsonDict.ContainsKey(momoID))
			{
				component.SetUserInfo(FriendshipPanel.JsonDict[momoID]);
			}
			else
			{
				// The callback fetches the panel from UIManager again instead of using this. It
				// applies data only when the reply has an "error" key with an empty value and a
				// non-empty entry under the ID.
				GameClient.instance.GetMoMoUserInfo(momoID, delegate(string jsonStr)
				{
					JSONObject jsonobject = new JSONObject(jsonStr, -2, false, false);
					if (jsonobject.keys.Contains("error") && string.IsNullOrEmpty(jsonobject["error"].Value))
					{
						if (jsonobject.keys.Contains(momoID) && !string.IsNullOrEmpty(jsonobject[momoID].Value))
						{
							FriendshipPanel friendshipPanel = UIManager.Instance.GetPanel(ePanelType.FriendshipPanel) as FriendshipPanel;
							if (friendshipPanel != null)
							{
								// Stored before the cell lookup, so a row that has scrolled away
								// is filled from JsonDict when it is shown again.
								FriendshipPanel.JsonDict[momoID] = jsonobject[momoID];
								UIItemFriendship uifwithTag = friendshipPanel.getUIFWithTag(momoID);
								if (uifwithTag != null)
								{
									uifwithTag.SetUserInfo(jsonobject[momoID]);
								}
							}
						}
					}
				});
			}
		}
		// GameObject.Find returns one object with the base name. Adding the cell index to its name
		// lets guide steps reach each row's button, and the next Find finds another button that
		// still has the base name.
		GameObject guideButton = GameObject.Find("Guide_Friend_Btn_Add");
		if (guideButton != null)
		{
			guideButton.name = "Guide_Friend_Btn_Add" + cell.Index;
		}
		guideButton = GameObject.Find("Guide_Friend_Btn_Aid");
		if (guideButton != null)
		{
			guideButton.name = "Guide_Friend_Btn_Aid" + cell.Index;
		}
	}

	/// <summary>
	/// Only opens the dialog; OnClick_SendMail later sends to the stored id.
	/// </summary>
	private void OnDelegate_SendMail(long id, string name)
	{
		this.mailFriendId = id;
		this.txtMailName.text = name;
		this.goSendMail.SetActive(true);
	}

	/// <summary>
	/// An entry whose guid is already listed is removed first, so it moves to the end. On the Apply
	/// or All tab, a full list drops its entry at index 0: with a limit of 3, [a, b, c] plus d
	/// gives [b, c, d]. An empty input returns without redrawing.
	/// </summary>
	public void AddItem(List<PlayerFriendInfo> friends, eFriendItemType type)
	{
		if (friends.Count <= 0)
		{
			return;
		}
		foreach (PlayerFriendInfo current in friends)
		{
			PlayerFriendInfo friend = current;
			for (int i = 0; i < this.listFriend.Count; i++)
			{
				if (this.listFriend[i].mFriendGuid == friend.mFriendGuid)
				{
					this.listFriend.RemoveAt(i);
					break;
				}
			}
			if (type == eFriendItemType.Apply && this.listFriend.Count >= GlobalConfig.Instance.MaxFriendApplyNum)
			{
				this.listFriend.RemoveAt(0);
			}
			if (type == eFriendItemType.All && this.listFriend.Count >= GlobalConfig.Instance.MaxFriend)
			{
				this.listFriend.RemoveAt(0);
			}
			this.listFriend.Add(friend);
		}
		this.DrawItems();
	}

	/// <summary>
	/// A pushed list is applied only when its type matches the open tab, so it never mixes into
	/// another tab's rows.
	/// </summary>
	public void AddFriendList(List<PlayerFriendInfo> friends, eFriendItemType type)
	{
		if (this.itemType == type)
		{
			this.AddItem(friends, type);
		}
	}

	public void ClearItems()
	{
		this.listFriend.Clear();
		this.dictFriend.Clear();
	}

	public void S2C_UpdateFriendshipPointBtn(S2C_FriendHelpInfo fh)
	{
		// getUIItemByGuid searches only visible cells, so an update for a friend who is not on
		// screen is ignored here.
		UIItemFriendship uiitemByGuid = this.getUIItemByGuid(fh.mFriendGuid);
		if (uiitemByGuid == null)
		{
			return;
		}
		uiitemByGuid.UpdateFriendshipPointBtn(fh);
	}

	public void S2C_PopMsgReceiveFriendship(long id, int count)
	{
		UIItemFriendship uiitemByGuid = this.getUIItemByGuid(id);
		if (uiitemByGuid == null)
		{
			return;
		}
		uiitemByGuid.PlayReceiveMsg(count);
	}

	public void OnClick_Search()
	{
		if (this.addFriendInput.value == string.Empty)
		{
			return;
		}
		// An empty box sends nothing; the reply comes back through S2C_Search.
		FriendCall.Instance.SearchAccountByName(this.addFriendInput.value);
	}

	public void S2C_Search(S2C_SearchAccountByName msg)
	{
		if (msg == null)
		{
			return;
		}
		if (msg.mResult == AddFriendResult.APR_NotExists)
		{
			MsgBox.Show(Language.Lang(1570015, new object[0]), new OneParamCallback<string>(MsgBox.Null));
		}
		else if (msg.mResult == AddFriendResult.APR_Ok)
		{
			this.AddItem(msg.mPlayerInfo, eFriendItemType.Add);
			// AddItem appends the found players at the end, so with more than four rows the bar
			// moves to the far end to show them.
			this.tableView.verticalScrollBar.value = ((this.listFriend.Count > 4) ? 1f : 0f);
		}
	}

	public void S2C_NotAccept(bool flag)
	{
		this.DeleteFriend();
	}

	public void DeleteFriend()
	{
		if (FriendshipPanel.curFriend == null)
		{
			return;
		}
		// The row object is destroyed before its entry is removed from both collections; DrawItems
		// then rebuilds the table from listFriend.
		UnityEngine.Object.Destroy(FriendshipPanel.curFriend.gameObject);
		this.dictFriend.Remove(FriendshipPanel.curFriend.friend.mFriendGuid);
		this.listFriend.Remove(FriendshipPanel.curFriend.friend);
		FriendshipPanel.curFriend = null;
		this.DrawItems();
	}

	/// <summary>
	/// Linear search over visible cells only, skipping destroyed ones; returns null for friends
	/// that are off screen or not listed.
	/// </summary>
	private UIItemFriendship getUIItemByGuid(long guid)
	{
		UIItemFriendship result = null;
		for (int i = 0; i < this.tableView.CellsUsed.size; i++)
		{
			GameObject gameObject = this.tableView.CellsUsed[i].gameObject;
			if (!(gameObject == null))
			{
				UIItemFriendship component = gameObject.GetComponent<UIItemFriendship>();
				if (component.friend.mFriendGuid == guid)
				{
					result = component;
					break;
				}
			}
		}
		return result;
	}

	public void DeleteFriend(long id)
	{
		UIItemFriendship uiitemByGuid = this.getUIItemByGuid(id);
		// A friend without a visible cell is removed from listFriend by its id.
		if (uiitemByGuid != null)
		{
			this.dictFriend.Remove(uiitemByGuid.friend.mFriendGuid);
			this.listFriend.Remove(uiitemByGuid.friend);
			FriendshipPanel.curFriend = null;
			this.DrawItems();
		}
		else if (this.listFriend.RemoveAll((PlayerFriendInfo f) => f.mFriendGuid == id) > 0)
		{
			this.dictFriend.Remove(id);
			this.DrawItems();
		}
	}

	public void S2C_LoadApplyFriends(List<PlayerFriendInfo> result)
	{
		this.LoadItems(result);
	}

	private void OnClick_Tab(GameObject go)
	{
		UIItemTab component = go.GetComponent<UIItemTab>();
		if (component.index == -1)
		{
			return;
		}
		// Every tab is first set inactive and the clicked one is activated afterwards. Only the
		// clicked tab tweens forward; the rest tween back.
		for (int i = 0; i < this.goTabs.Length; i++)
		{
			if (component.index == i)
			{
				this.goTabs[i].GetComponent<TweenPosition>().PlayForward();
			}
			else
			{
				this.goTabs[i].GetComponent<TweenPosition>().PlayReverse();
			}
			this.goTabs[i].GetComponent<UIItemTab>().SetActive(false);
		}
		component.SetActive(true);
		if (this.curTabBg != null && this.curTabBg != this.goTabBgs[component.index])
		{
			this.curTabBg.gameObject.SetActive(false);
		}
		this.curTabBg = this.goTabBgs[component.index];
		this.curTabBg.gameObject.SetActive(true);
		this.itemType = (eFriendItemType)component.index;
		if (this.itemType == eFriendItemType.All)
		{
			FriendshipPanel.NewMyFriend = false;
			this.NewMyFriendIcon = false;
			FriendCall.Instance.GetFriendList();
		}
		else if (this.itemType == eFriendItemType.Add)
		{
			// Only the Add tab drops its old rows before sending its request.
			this.ClearItems();
			FriendCall.Instance.GetRecommendFriend();
		}
		else if (this.itemType == eFriendItemType.Apply)
		{
			FriendshipPanel.NewApplyFriend = false;
			this.NewApplyFriendIcon = false;
			FriendCall.Instance.GetApplyFriendList();
		}
	}

	public void OnClick_Close()
	{
		UIManager.Instance.ShowPanel(ePanelType.MainPanel, 0f);
		UIManager.Instance.ClosePanel(ePanelType.FriendshipPanel, 0f);
	}

	/// <summary>
	/// Checks run in order: filtered text, then empty text, then length. Each failure shows its own
	/// message and keeps the dialog open. On success the mail is sent with an empty title, and the
	/// dialog is cleared and hidden.
	/// </summary>
	public void OnClick_SendMail()
	{
		if (TextFilterManager.Instance.HasFilteredText(this.txtMailValue.value))
		{
			MsgManager.Instance.ShowPopMsg(1570550);
			return;
		}
		if (this.txtMailValue.value == string.Empty)
		{
			MsgManager.Instance.ShowPopMsg(1570551);
			return;
		}
		if (this.txtMailValue.value.Length > GlobalConfig.Instance.MaxMailContentLength)
		{
			MsgManager.Instance.ShowPopMsg(1570552);
			return;
		}
		FriendCall.Instance.SendMailToAccount(this.mailFriendId, string.Empty, this.txtMailValue.value);
		this.txtMailValue.label.text = string.Empty;
		this.txtMailValue.value = string.Empty;
		this.goSendMail.SetActive(false);
		MsgManager.Instance.ShowPopMsg(1570553);
	}

	public void OnClick_HideMail()
	{
		this.txtMailValue.label.text = string.Empty;
		this.txtMailValue.value = string.Empty;
		this.goSendMail.SetActive(false);
	}

	public void OnDestroy()
	{
		// These static caches outlive the panel instance, so they are emptied here and profiles
		// are fetched again the next time the panel opens.
		FriendshipPanel.JsonDict.Clear();
		FriendshipPanel.TexDict.Clear();
	}
}
