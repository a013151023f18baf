/*
 * Fills a friend detail panel from a JSON profile plus separately passed level, name, role and VIP
 * data, then lays it out in one of four sizes. Init is the entry point: it builds the role
 * preview, starts thumbnail downloads, turns profile keys into formatted label rows via GetInfo,
 * enables the action buttons for the given FriendDtlType, and ends with Display. Display reads the
 * shared rowsPhoto and isOpen state to position widgets, pick a background and rebuild the info
 * rows. Awake must run before Init, since it hides every optional button and sets the "--"
 * fallback that GetInfo uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendDetailsPanel : ViewPanel
{
	public UISprite bg;

	public UISprite bgHeaders;

	public List<GameObject> listHeaders;

	public List<UITexture> listTexture;

	public Transform tsfContent;

	public UILabel txtLevel;

	public UILabel txtName;

	public GameObject goOpenContent;

	public GameObject goCloseContent;

	public GameObject goFull;

	public UIWidget dragScrollView;

	public UIPanel panel;

	public Transform tsfFull;

	public Transform tsfSimple;

	public UIItemFriendInfo ufi;

	public Transform tsfBtns;

	public GameObject goTransfer;

	public GameObject goKickout;

	public GameObject goAdd;

	public GameObject goAddDisabled;

	public GameObject goClose;

	public GameObject goAddElder;

	public GameObject goDelElder;

	public GameObject Role;

	public GameObject goAvatarView;

	public UITexture iconAvatar;

	public Sprite_VipIcon vipIcon;

	/// <summary>
	/// Profile JSON given to Init; GetInfo and OnClick_Avatar read keys from it, and Init swaps a
	/// null argument for an empty object.
	/// </summary>
	private JSONObject data;

	/// <summary>
	/// Text shown for any profile key missing from data; set in Awake.
	/// </summary>
	private string defaultValue;

	private string level;

	/// <summary>
	/// Number of thumbnail rows, four photos per row with at most eight photos, so Init only
	/// produces 0, 1 or 2; Display treats 0 like 1.
	/// </summary>
	private int rowsPhoto;

	/// <summary>
	/// Whether the expanded layout is shown; toggled by OnClick_OpenClose.
	/// </summary>
	private bool isOpen;

	/// <summary>
	/// Four background variants indexed by SetBg; Display picks 0 to 3 for collapsed or expanded
	/// with one or two photo rows, so the order here must match.
	/// </summary>
	public Transform[] bgs;

	/// <summary>
	/// One ItemFriendInfo per row group of arrInfo, in the same order; Display shows only the first
	/// two groups when collapsed.
	/// </summary>
	private List<ItemFriendInfo> listInfo = new List<ItemFriendInfo>();

	/// <summary>
	/// Each outer entry is one display row; each inner pair is a profile JSON key and its localized
	/// label, and a row's second pair is placed 410 units to the right of the first.
	/// </summary>
	private string[][][] arrInfo = new string[][][]
	{
		new string[][]
		{
			new string[]
			{
				"sex",
				Language.Lang(1000000968, new object[0])
			},
			new string[]
			{
				"age",
				Language.Lang(1000000969, new object[0])
			}
		},
		new string[][]
		{
			new string[]
			{
				"sign",
				Language.Lang(1000000970, new object[0])
			}
		},
		new string[][]
		{
			new string[]
			{
				"distance",
				Language.Lang(1000000971, new object[0])
			},
			new string[]
			{
				"city",
				Language.Lang(1000000972, new object[0])
			}
		},
		new string[][]
		{
			new string[]
			{
				"constellation",
				Language.Lang(1000000973, new object[0])
			},
			new string[]
			{
				"emotionalstate",
				Language.Lang(1000000974, new object[0])
			}
		}
	};

	/// <summary>
	/// Runs Init on a built-in sample profile with the Friendship type, which reads nothing from
	/// args, so passing null for them is fine.
	/// </summary>
	private void OnEnableTest()
	{
		string text = "{'userID':'1234567', 'name':'名字啊名字', 'sign':'签名啊签名！', 'city':'广州', 'distance':'4444.5', 'largePhotoURLs':['http://img.example/album/sample_L.jpg', 'http://img.example/album/sample_L.jpg', 'http://img.example/album/sample_L.jpg', 'http://img.example/album/sample_L.jpg', 'http://img.example/album/sample_L.jpg', 'http://img.example/album/sample_L.jpg'], 'smallPhotoURLs':['http://img.example/album/sample_S.jpg', 'http://img.example/album/sample_S.jpg', 'http://img.example/album/sample_S.jpg', 'http://img.example/album/sample_S.jpg', 'http://img.example/album/sample_S.jpg', 'http://img.example/album/sample_S.jpg'], 'lastFeed':'', 'age':'23', 'vip':'', 'sex':'1', 'constellation':'3', 'time':'2015-1-1', 'relation':'', 'isAuth':'', 'score':''}";
		JSONObject jSONObject = new JSONObject(text, -2, false, false);
		if (jSONObject == null)
		{
			return;
		}
		rpc.ClothingInfo clothingInfo = new rpc.ClothingInfo();
		clothingInfo.clothing_c_id = 0;
		clothingInfo.clothing_c_t = 1;
		clothingInfo.clothing_w_id = 1;
		clothingInfo.clothing_w_t = 1;
		clothingInfo.deputy_id = 1;
		clothingInfo.weapon_id = 1;
		this.Init(jSONObject, 12, "haha", 1, 1, null, true, FriendDtlType.Friendship, 1, null);
	}

	/// <summary>
	/// Editor helper that fills bgs from the Box children in the order SetBg and Display expect.
	/// </summary>
	[ContextMenu("MyReset")]
	private void MyReset()
	{
		this.bgs = new Transform[4];
		int num = 0;
		this.bgs[num++] = base.transform.Find("Box/Bg1");
		this.bgs[num++] = base.transform.Find("Box/Bg2");
		this.bgs[num++] = base.transform.Find("Box/Bg3");
		this.bgs[num++] = base.transform.Find("Box/Bg4");
	}

	/// <summary>
	/// Sets a neutral state so Init only has to switch on the buttons that apply.
	/// </summary>
	private void Awake()
	{
		this.txtLevel.text = string.Empty;
		this.txtName.text = string.Empty;
		this.goOpenContent.SetActive(true);
		this.goCloseContent.SetActive(false);
		this.goTransfer.SetActive(false);
		this.goKickout.SetActive(false);
		this.goAdd.SetActive(false);
		this.goAddDisabled.SetActive(false);
		this.goClose.SetActive(false);
		this.goAvatarView.SetActive(false);
		this.goAddElder.SetActive(false);
		this.goDelElder.SetActive(false);
		List<GameObject>.Enumerator enumerator = this.listHeaders.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				GameObject current = enumerator.Current;
				// Makes each thumbnail clickable so OnClick_Avatar can match the clicked object to
				// its index in largePhotoURLs.
				current.AddComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(this.OnClick_Avatar);
				current.SetActive(false);
			}
		}
		finally
		{
			((IDisposable)enumerator).Dispose();
		}
		this.defaultValue = "--";
		this.level = Language.Lang(1000001011, new object[0]);
	}

	/// <summary>
	/// Builds the role preview under the Role child "Player" and sets the quality and card sprites;
	/// quality indexes mQulityIcon directly, so it must be a valid index there.
	/// </summary>
	private void initRole(int jobId, int quality, rpc.ClothingInfo c_info, int vipLevel)
	{
		RoleData roleData = RoleCache.instance.GetRoleData(jobId);
		Game2D.ActorVo actorVo = new Game2D.ActorVo();
		actorVo.id = jobId;
		actorVo.job = (rpc.ERoleJob)jobId;
		actorVo.clothBoneName = roleData.bonesName;
		actorVo.SetClothingInfo(c_info);
		actorVo.bAddBoxCollider = false;
		Game2D.SceneController.instance.CreateActorUI(actorVo, Util.getChildren(this.Role, "Player", 0), Vector3.zero, true, false);
		Util.getChildren(this.Role, "Quality", 0).GetComponent<UISprite>().spriteName = ConstantManager.Instance.mQulityIcon[quality];
		Util.getChildren(this.Role, "Card", 0).GetComponent<UISprite>().spriteName = ArenaPanel.GetCardNameByActorId(roleData.job);
		this.vipIcon.FlashVip(vipLevel);
	}

	/// <summary>
	/// Arguments after vipLevel are read by position only for the Society type, and only indexes 0
	/// to 5 are read; they must hold bools at 0, 1, 3 and 5 and ints at 2 and 4, or the casts
	/// throw.
	/// </summary>
	public void Init(JSONObject result, int level, string name, int jobId, int quality, rpc.ClothingInfo c_info, bool isOnline, FriendDtlType type, int vipLevel, params object[] args)
	{
		if (result == null)
		{
			result = new JSONObject();
		}
		this.initRole(jobId, quality, c_info, vipLevel);
		this.data = result;
		this.SetLevel(level);
		// With a "name" key the label becomes the passed name followed by the profile name in
		// brackets, e.g. "Bob(Robert)"; without it the passed name alone is shown.
		string str = (this.data["name"] == null) ? string.Empty : (name + "(" + this.data["name"].Value + ")");
		this.SetName((!(str != string.Empty)) ? name : str);
		if (this.data != null)
		{
			if (this.data["smallPhotoURLs"] != null && this.data["smallPhotoURLs"].Count > 0)
			{
				// Only the first eight photos are used, matching the slots in listHeaders and
				// listTexture. Example: five URLs give 5 / 4 = 1 plus 1 for the remainder, so
				// rowsPhoto is 2.
				int num = this.data["smallPhotoURLs"].Count;
				if (num > 8)
				{
					num = 8;
				}
				this.rowsPhoto = num / 4 + ((num % 4 <= 0) ? 0 : 1);
				for (int i = 0; i < num; i++)
				{
					this.listHeaders[i].SetActive(true);
					// Each download is a coroutine on this panel and fills the matching texture
					// slot through Delegate_GetTexture when it completes.
					base.StartCoroutine(MyTools.GetTexture(this.data["smallPhotoURLs"][i].Value, new TwoParamCallback<WWW, UITexture>(this.Delegate_GetTexture), this.listTexture[i]));
				}
			}
			int j = 0;
			while (j < this.arrInfo.Length)
			{
				ItemFriendInfo itemFriendInfo = new ItemFriendInfo();
				for (int k = 0; k < this.arrInfo[j].Length; k++)
				{
					// The x offset k * 410 puts the first pair of a row at 0 and the second at
					// 410.
					itemFriendInfo.listInfo.Add(new ItemFriendInfo.ItemFInfo(k * 410, this.GetInfo(this.arrInfo[j][k][0], this.arrInfo[j][k][1])));
				}
				this.listInfo.Add(itemFriendInfo);
				j++;
			}
		}
		// Friendship shows only the close button. Society with args[0] false chooses among
		// transfer, kickout and elder buttons, then always shows either the add or the disabled
		// add button. Any other case leaves every action button hidden.
		if (type == FriendDtlType.Friendship)
		{
			this.goClose.SetActive(true);
		}
		else if (type == FriendDtlType.Society && !(bool)args[0])
		{
			// When args[5] is false and args[1] is true, transfer, kickout and one elder button
			// appear: the remove-elder button when args[2] is 2, otherwise the add-elder one.
			if (!(bool)args[5])
			{
				if ((bool)args[1])
				{
					this.goTransfer.SetActive(true);
					this.goKickout.SetActive(true);
					this.goAddDisabled.transform.localPosition = new Vector3(200f, 0f, 0f);
					if ((int)args[2] == 2)
					{
						this.goDelElder.SetActive(true);
					}
					else
					{
						this.goAddElder.SetActive(true);
					}
				}
				else if ((int)args[2] == 0 && (int)args[4] == 2)
				{
					this.goKickout.SetActive(true);
					this.goAddDisabled.transform.localPosition = new Vector3(200f, 0f, 0f);
				}
				else
				{
					this.goAddDisabled.transform.localPosition = Vector3.zero;
				}
			}
			else
			{
				this.goAddDisabled.transform.localPosition = Vector3.zero;
			}
			// args[3] true shows the greyed add button instead of the active one.
			if ((bool)args[3])
			{
				this.goAddDisabled.SetActive(true);
			}
			else
			{
				this.goAdd.SetActive(true);
			}
		}
		this.Display();
	}

	/// <summary>
	/// Returns the label followed by the value wrapped in NGUI colour markup, "[808080]" for the
	/// colour and "[-]" to end it. Missing keys give "--"; sex and constellation codes become
	/// localized text, and codes outside the handled set are shown as they are.
	/// </summary>
	private string GetInfo(string key, string value)
	{
		string str = (this.data[key] != null) ? this.data[key].Value : this.defaultValue;
		if (key == "sex")
		{
			if (str == "0")
			{
				str = Language.Lang(1000001014, new object[0]);
			}
			else if (str == "1")
			{
				str = Language.Lang(1000001015, new object[0]);
			}
		}
		else if (key == "distance")
		{
			float distance;
			bool flag = float.TryParse(str, out distance);
			if (flag)
			{
				// The value is divided by 1000 and shown with a "km" suffix, so "4444.5" becomes
				// 4.4445 before MyTools.Format takes 2 as its digit count. Text that does not
				// parse, including "--", is left unchanged.
				str = MyTools.Format(distance / 1000f, 2).ToString() + "km";
			}
		}
		else if (key == "constellation")
		{
			if (str == "1")
			{
				str = Language.Lang(1000000521, new object[0]);
			}
			else if (str == "2")
			{
				str = Language.Lang(1000000522, new object[0]);
			}
			else if (str == "3")
			{
				str = Language.Lang(1000000523, new object[0]);
			}
			else if (str == "4")
			{
				str = Language.Lang(1000000524, new object[0]);
			}
			else if (str == "5")
			{
				str = Language.Lang(1000000525, new object[0]);
			}
			else if (str == "6")
			{
				str = Language.Lang(1000000526, new object[0]);
			}
			else if (str == "7")
			{
				str = Language.Lang(1000000527, new object[0]);
			}
			else if (str == "8")
			{
				str = Language.Lang(1000000528, new object[0]);
			}
			else if (str == "9")
			{
				str = Language.Lang(1000000529, new object[0]);
			}
			else if (str == "10")
			{
				str = Language.Lang(1000000530, new object[0]);
			}
			else if (str == "11")
			{
				str = Language.Lang(1000000531, new object[0]);
			}
			else if (str == "12")
			{
				str = Language.Lang(1000000532, new object[0]);
			}
		}
		else if (key == "emotionalstate")
		{
			// This key always shows the same localized text, whatever the profile holds.
			str = Language.Lang(1000000975, new object[0]);
		}
		return string.Concat(new string[]
		{
			value,
			"[808080]",
			str,
			"[-]"
		});
	}

	/// <summary>
	/// Builds listInfo the same way Init does, appending one ItemFriendInfo per arrInfo row without
	/// clearing earlier entries.
	/// </summary>
	private void SetInfo()
	{
		for (int i = 0; i < this.arrInfo.Length; i++)
		{
			ItemFriendInfo itemFriendInfo = new ItemFriendInfo();
			for (int j = 0; j < this.arrInfo[i].Length; j++)
			{
				itemFriendInfo.listInfo.Add(new ItemFriendInfo.ItemFInfo(j * 410, this.GetInfo(this.arrInfo[i][j][0], this.arrInfo[i][j][1])));
			}
			this.listInfo.Add(itemFriendInfo);
		}
	}

	private void Delegate_GetTexture(WWW www, UITexture texture)
	{
		texture.mainTexture = www.texture;
	}

	public void SetLevel(int level)
	{
		this.txtLevel.text = this.level + "LV" + level.ToString();
	}

	public void SetName(string name)
	{
		this.txtName.text = name;
	}

	/// <summary>
	/// Shows a 122 by 122 placeholder at once, then replaces it with the large photo whose index
	/// matches the clicked thumbnail.
	/// </summary>
	private void OnClick_Avatar(GameObject go)
	{
		this.iconAvatar.width = 122;
		this.iconAvatar.height = 122;
		this.iconAvatar.mainTexture = (ResourceManager.Instance.LoadSync("Texture/Common/UI_Common_avatar_random") as Texture);
		this.goAvatarView.SetActive(true);
		for (int i = 0; i < this.listHeaders.Count; i++)
		{
			if (this.listHeaders[i] == go)
			{
				base.StartCoroutine(MyTools.GetTexture(this.data["largePhotoURLs"][i].Value, new TwoParamCallback<WWW, UITexture>(this.Delegate_GetBigTexture), this.iconAvatar));
			}
		}
	}

	/// <summary>
	/// Fits the photo within 1280 by 720 while keeping its aspect ratio. Example: 2560 by 1440
	/// becomes 1280 wide and 1280 * 1440 / 2560 = 720 high; 1000 by 1500 passes the width check,
	/// then becomes 720 high and 720 * 1000 / 1500 = 480 wide.
	/// </summary>
	private void Delegate_GetBigTexture(WWW www, UITexture texture)
	{
		texture.mainTexture = www.texture;
		int width = www.texture.width;
		int num = www.texture.height;
		if (width > 1280)
		{
			width = 1280;
			num = width * www.texture.height / www.texture.width;
		}
		if (num > 720)
		{
			num = 720;
			width = num * www.texture.width / www.texture.height;
		}
		texture.width = width;
		texture.height = num;
	}

	/// <summary>
	/// Coroutine that downloads a photo into iconAvatar itself and applies the same 1280 by 720
	/// fit, changing nothing if the request reports an error.
	/// </summary>
	private IEnumerator GetBigTexture(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (www.isDone && www.error == null)
		{
			this.iconAvatar.mainTexture = www.texture;
			int width = www.texture.width;
			int height = www.texture.height;
			if (width > 1280)
			{
				width = 1280;
				height = width * www.texture.height / www.texture.width;
			}
			if (height > 720)
			{
				height = 720;
				width = height * www.texture.width / www.texture.height;
			}
			this.iconAvatar.width = width;
			this.iconAvatar.height = height;
		}
		yield break;
	}

	/// <summary>
	/// Editor helpers that force each of the four Display layouts.
	/// </summary>
	[ContextMenu("Test1")]
	private void Test1()
	{
		this.rowsPhoto = 1;
		this.isOpen = false;
		this.Display();
	}

	[ContextMenu("Test2")]
	private void Test2()
	{
		this.rowsPhoto = 2;
		this.isOpen = false;
		this.Display();
	}

	[ContextMenu("Test3")]
	private void Test3()
	{
		this.rowsPhoto = 1;
		this.isOpen = true;
		this.Display();
	}

	[ContextMenu("Test4")]
	private void Test4()
	{
		this.rowsPhoto = 2;
		this.isOpen = true;
		this.Display();
	}

	/// <summary>
	/// Hides every background and then shows the chosen one, so exactly one stays active.
	/// </summary>
	private void SetBg(int index)
	{
		for (int i = 0; i < this.bgs.Length; i++)
		{
			this.bgs[i].gameObject.SetActive(false);
		}
		this.bgs[index].gameObject.SetActive(true);
	}

	/// <summary>
	/// The four branches combine photo rows, one or two, with collapsed or expanded; each sets
	/// header height, content and button positions, and in expanded mode the scroll area and clip
	/// height, 316 for one row and 180 for two.
	/// </summary>
	private void Display()
	{
		if (this.rowsPhoto <= 1 && !this.isOpen)
		{
			this.bgHeaders.transform.localPosition = new Vector3(0f, 212f, 0f);
			this.bgHeaders.height = 160;
			this.tsfContent.localPosition = new Vector3(0f, 27f, 0f);
			this.goOpenContent.SetActive(true);
			this.goCloseContent.SetActive(false);
			this.goFull.SetActive(false);
			this.tsfSimple.gameObject.SetActive(true);
			this.tsfBtns.localPosition = new Vector3(0f, -188f, 0f);
			this.SetBg(0);
		}
		else if (this.rowsPhoto == 2 && !this.isOpen)
		{
			this.bgHeaders.transform.localPosition = new Vector3(0f, 300f, 0f);
			this.bgHeaders.height = 296;
			this.tsfContent.localPosition = new Vector3(0f, -18f, 0f);
			this.goOpenContent.SetActive(true);
			this.goCloseContent.SetActive(false);
			this.goFull.SetActive(false);
			this.tsfSimple.gameObject.SetActive(true);
			this.tsfBtns.localPosition = new Vector3(0f, -238f, 0f);
			this.SetBg(1);
		}
		else if (this.rowsPhoto <= 1 && this.isOpen)
		{
			this.bgHeaders.transform.localPosition = new Vector3(0f, 300f, 0f);
			this.bgHeaders.height = 160;
			this.tsfContent.localPosition = new Vector3(0f, 120f, 0f);
			this.goOpenContent.SetActive(false);
			this.goCloseContent.SetActive(true);
			this.goFull.SetActive(true);
			this.dragScrollView.transform.localPosition = new Vector3(0f, -30f, 0f);
			this.dragScrollView.height = 316;
			this.panel.transform.localPosition = new Vector3(0f, -30f, 0f);
			this.panel.baseClipRegion = new Vector4(0f, 0f, 690f, 316f);
			this.tsfFull.localPosition = new Vector3(0f, 154f, 0f);
			this.tsfSimple.gameObject.SetActive(false);
			this.tsfBtns.localPosition = new Vector3(0f, -290f, 0f);
			this.SetBg(2);
		}
		else if (this.rowsPhoto == 2 && this.isOpen)
		{
			this.bgHeaders.transform.localPosition = new Vector3(0f, 300f, 0f);
			this.bgHeaders.height = 296;
			this.tsfContent.localPosition = new Vector3(0f, -20f, 0f);
			this.goOpenContent.SetActive(false);
			this.goCloseContent.SetActive(true);
			this.goFull.SetActive(true);
			this.dragScrollView.transform.localPosition = new Vector3(0f, 40f, 0f);
			this.dragScrollView.height = 180;
			this.panel.transform.localPosition = new Vector3(0f, 40f, 0f);
			this.panel.baseClipRegion = new Vector4(0f, 0f, 690f, 180f);
			this.tsfFull.localPosition = new Vector3(0f, 85f, 0f);
			this.tsfSimple.gameObject.SetActive(false);
			this.tsfBtns.localPosition = new Vector3(0f, -290f, 0f);
			this.SetBg(3);
		}
		// Rows are rebuilt on every call, so earlier instances under both parents are removed
		// first.
		MyTools.ClearItems(this.tsfFull);
		MyTools.ClearItems(this.tsfSimple);
		int num = 0;
		for (int i = 0; i < this.listInfo.Count; i++)
		{
			// The collapsed view lists only the first two row groups.
			if (!this.isOpen && i == 2)
			{
				break;
			}
			UIItemFriendInfo uIItemFriendInfo = UnityEngine.Object.Instantiate(this.ufi) as UIItemFriendInfo;
			uIItemFriendInfo.transform.parent = ((!this.isOpen) ? this.tsfSimple : this.tsfFull);
			// Rows stack downward: num grows by the height SetText returns for each row, and each
			// new row sits at -num.
			uIItemFriendInfo.transform.localPosition = new Vector3(-345f, (float)num * -1f);
			uIItemFriendInfo.transform.localScale = Vector3.one;
			num += uIItemFriendInfo.SetText(this.listInfo[i], !this.isOpen);
			uIItemFriendInfo.gameObject.SetActive(true);
		}
		// The ufi template stays hidden, so only its clones show.
		this.ufi.gameObject.SetActive(false);
	}

	public void OnClick_OpenClose()
	{
		// Switches between collapsed and expanded and redraws straight away.
		this.isOpen = !this.isOpen;
		this.Display();
	}

	public void OnClick_Transfer()
	{
	}

	public void OnClick_Kickout()
	{
	}

	public void OnClick_Add()
	{
	}

	public void OnClick_CloseAvatarView()
	{
		this.goAvatarView.SetActive(false);
	}

	public void OnClick_Close()
	{
		UIManager.Instance.ClosePanel(ePanelType.FriendDetailsPanel, 0f);
	}

	/// <summary>
	/// Swaps the visible elder button; with the next method, one of the two is shown at a time.
	/// </summary>
	public void OnClick_SetDelElderBtn()
	{
		this.goDelElder.SetActive(true);
		this.goAddElder.SetActive(false);
	}

	public void OnClick_SetAddElderBtn()
	{
		this.goDelElder.SetActive(false);
		this.goAddElder.SetActive(true);
	}
}
