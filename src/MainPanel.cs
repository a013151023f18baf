/*
 * Drives the game's home screen panel: it builds the role avatars, currency bar, experience bar
 * and a row of red-dot "new" markers, and routes every home-screen button to its target panel.
 * Marker state comes from three sources: static flags other code sets before the panel starts,
 * polling (a one-second interval, `FixedUpdate`, a five-second `Check`), and server task-value
 * pushes received through `AccountTaskValue.onHandleS2C`. A static prompt queue
 * (`AddPrompt`/`NextPrompt`) shows queued pop-ups one at a time, and only while this panel is
 * active and no plot or sign-up panel is in the way. `SetTask`, called from `Open` and whenever
 * the current task id changes in `Update`, can start a story plot that hides the panel until the
 * plot hands control back.
 */
using System;
using System.Collections.Generic;
using Game2D;
using SyviZo;
using UnityEngine;

public class MainPanel : ViewPanel
{
	/// <summary>
	/// Slots under the home tier map, one per appended prefab. Index i here is paired with
	/// `m_AppendPrefab[i]` in `Start`, so both must list the same number of entries in the same
	/// order.
	/// </summary>
	public GameObject[] appendRoot;

	/// <summary>
	/// Raised after most "new" marker setters change a marker, so listeners can refresh any summary
	/// of the markers.
	/// </summary>
	public static Action newFlagUpdate;

	public Transform accountRoot;

	public Transform tsfAccount;

	public UILabel txtExp;

	public GameObject MailBtn;

	public UILabel mailNum;

	public GameObject RoleBtn;

	public GameObject FirstRechargeBtn;

	public GameObject MenuActivitiesBtn;

	public UISprite newPartner;

	public UISprite newRole;

	public UISprite newAchievement;

	public UILabel achievementLabel;

	public UISprite newFriend;

	public UISprite newMail;

	public UISprite newAnnouncement;

	public UISprite newBattleTask;

	public UISprite newCheckIn;

	public UIWidget newPrize;

	public UISprite tagAdventure;

	public UISprite newSociety;

	public UIWidget newVipPrize;

	public UIWidget newFirstRecharge;

	public UISprite newActivity;

	public UISprite newWorldBoss;

	public UISprite newCashCow;

	public UISprite newSnowman;

	public Transform rpNode;

	public RolesPanel rp;

	public UILabel m_TaskName;

	public UILabel m_TaskMessage;

	public GameObject buffCell;

	public GameObject buffMsg;

	public UISprite expBg;

	public UISprite exp;

	public UISprite buffDescribe;

	public GameObject shopFreePic;

	public GameObject Btn_FirstRecharge;

	public UIMessage message;

	/// <summary>
	/// Prefab names read by `ParseMainUiConf`, one per config row. It is static, so it is filled
	/// once and shared by every `MainPanel` instance.
	/// </summary>
	private static List<string> m_AppendPrefab = new List<string>();

	/// <summary>
	/// Holds at most one pending prompt per type, because adding a type that is already queued
	/// replaces the earlier entry.
	/// </summary>
	private static Dictionary<PromptType, PromptConfig> PromptDict = new Dictionary<PromptType, PromptConfig>();

	/// <summary>
	/// Latch saying the queue may show its next prompt. It is set by any `NextPrompt(true)` call
	/// and cleared just before a prompt's callback runs.
	/// </summary>
	private static bool promptState = false;

	/// <summary>
	/// Handle of the one pending retry or auto-advance timer. `NextPrompt` removes it before
	/// scheduling a new one, so timers never stack up.
	/// </summary>
	private static object delayTimer = null;

	public static bool isfirstOpen = true;

	public static bool isRefreshLeftMenu = true;

	/// <summary>
	/// Once set by `SetTask`, no later call starts a task plot again while the static state lasts.
	/// </summary>
	private static bool isPlotPlayed = false;

	/// <summary>
	/// Scroll position of the tier map. `OnDestroy` saves it and `Awake` restores it, so a rebuilt
	/// panel reopens where the player left it.
	/// </summary>
	private static Vector2 TierRatio = new Vector2(0.17f, 0f);

	public UILabel FightingValue;

	/// <summary>
	/// Active skills of the main role, indexed by skill slot. `GetMainRoleSkill` fills it and
	/// `FindActiveNormalPos` reads it.
	/// </summary>
	private Skill[] activeNormal = new Skill[3];

	/// <summary>
	/// Final skills of the main role, indexed by the same slot numbers as `activeNormal`.
	/// </summary>
	private Skill[] activeFinal = new Skill[3];

	public GameObject GM;

	public UIGrid LeftMenu;

	/// <summary>
	/// The three buff lists run in parallel by index: the cell object, its buff config id, and its
	/// percentage bonus.
	/// </summary>
	private List<GameObject> buffGoList = new List<GameObject>();

	private List<int> buffIdList = new List<int>();

	private List<int> buffAdditionList = new List<int>();

	public GameObject snowman;

	public static Action BuildOpen;

	public TierMap m_TierMap;

	/// <summary>
	/// Static "new" flags that other code can set while the panel is closed. `InitNewIcon` copies
	/// the set ones onto the markers when the panel starts.
	/// </summary>
	public static bool NewItem = false;

	public static bool NewAchievement = false;

	public static bool NewFriend = false;

	public static bool NewBattleTask = false;

	public static bool NewCheckIn = false;

	/// <summary>
	/// One queued prompt: the callback that shows it, and whether the queue should move on by
	/// itself two seconds later.
	/// </summary>
	private class PromptConfig
	{
		public PromptType type;

		public NoParamCallback callback;

		public bool autoCompleteFlag;
	}

	/// <summary>
	/// The numeric order is the display priority. `NextPrompt` scans values 1 to 3, so `Unknown`
	/// and `End` are never shown.
	/// </summary>
	public enum PromptType
	{
		Unknown = 0,
		Task = 1,
		CheckIn = 2,
		Society = 3,
		End = 4
	}

	/// <summary>
	/// Skips the first row as a header, then keeps the first tab-separated column of each remaining
	/// row. For example, text "name\nA\tx\nB" yields ["A", "B"].
	/// </summary>
	public static void ParseMainUiConf(string text)
	{
		string[] rows = text.Split('\n');
		for (int i = 1; i < rows.Length; i++)
		{
			int column = 0;
			string row = rows[i];
			string[] columns = row.Split('\t');
			m_AppendPrefab.Add(columns[column++]);
		}
	}

	/// <summary>
	/// Editor-only context-menu helper. It rebuilds `appendRoot` from the children of a fixed path
	/// under the tier background, in child order, and re-finds `AccountRoot`.
	/// </summary>
	[ContextMenu("MyReset")]
	private void MyReset()
	{
		Transform otherRoot = base.transform.Find("BackgroundPanel/TierBackground/Tier6/Icon/Guide_Home_Btn_Other");
		appendRoot = new GameObject[otherRoot.childCount];
		for (int i = 0; i < otherRoot.childCount; i++)
		{
			appendRoot[i] = otherRoot.GetChild(i).gameObject;
		}
		accountRoot = base.transform.Find("AccountRoot");
	}

	/// <summary>
	/// Queues the prompt and then tries to show something. Because it passes false, a prompt shows
	/// at once only if the latch is already set. For example, after `Start` has run `NextPrompt()`
	/// with nothing queued, the latch stays true, so the next `AddPrompt` shows immediately.
	/// </summary>
	public static void AddPrompt(PromptType type, NoParamCallback callback, bool autoCompleteFlag = true)
	{
		PromptConfig promptConfig = new PromptConfig();
		promptConfig.type = type;
		promptConfig.callback = callback;
		promptConfig.autoCompleteFlag = autoCompleteFlag;
		PromptDict[type] = promptConfig;
		NextPrompt(false);
	}

	/// <summary>
	/// A true argument sets the latch, while false leaves it as it is.
	/// </summary>
	public static void NextPrompt(bool state = true)
	{
		promptState = (state || promptState);
		MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
		if (promptState && mainPanel != null && mainPanel.gameObject.activeSelf)
		{
			// Cancels any earlier pending call before deciding, so only the newest retry or
			// advance survives.
			MyTimer.Remove(delayTimer);
			// While a plot plays or a sign-up panel exists or is active, it retries every second
			// with the latch forced on, rather than showing a prompt under them.
			if (PlotManager.Instance.IsPlaying || UIManager.Instance.hasPanel(ePanelType.SignupPanel) || UIManager.Instance.GetPanelActive(ePanelType.SignupPanel))
			{
				delayTimer = MyTimer.SetTimeout(1f, Util.ConstructOneObjectCallback<bool>(NextPrompt), true);
				return;
			}
			// Scans Task, then CheckIn, then Society, and shows only the first one queued.
			int i = 1;
			for (; i < 4; i++)
			{
				PromptType promptType = (PromptType)i;
				if (!PromptDict.ContainsKey(promptType))
				{
					continue;
				}
				PromptConfig promptConfig = PromptDict[promptType];
				PromptDict.Remove(promptType);
				// Clears the latch before the callback runs, so an `AddPrompt` made from inside
				// the callback waits instead of stacking a second prompt.
				promptState = false;
				promptConfig.callback();
				// Auto-complete prompts re-arm the queue after two seconds. Others leave the latch
				// cleared until some caller runs `NextPrompt()` with true.
				if (promptConfig.autoCompleteFlag)
				{
					delayTimer = MyTimer.SetTimeout(2f, Util.ConstructOneObjectCallback<bool>(NextPrompt), true);
				}
				break;
			}
		}
	}

	/// <summary>
	/// On re-enable, it resumes the prompt queue and subscribes to server task-value pushes.
	/// `OnDisable` removes the subscription again.
	/// </summary>
	private void OnEnable()
	{
		NextPrompt();
		AccountTaskValue.onHandleS2C += OnHandleS2C;
		ResourceManager.Instance.Clear();
	}

	private void OnDisable()
	{
		AccountTaskValue.onHandleS2C -= OnHandleS2C;
		ResourceManager.Instance.Clear();
	}

	/// <summary>
	/// Refreshes a marker only when the pushed group and id are among the values that its setter
	/// reads. For group 19 with no snowman object present, nothing happens at all.
	/// </summary>
	private void OnHandleS2C(int group, int id, int value)
	{
		if (group == 15 && (id == 103 || id == 102 || id == 106))
		{
			SetWorldBossNewIcon();
		}
		if (group == 17 && (id == 102 || id == 104))
		{
			SetCashCowNewIcon();
		}
		if (group == 19)
		{
			if (!snowman)
			{
				return;
			}
			if (id == 108)
			{
				SnowmanManager.instance.SetMainPanelIcon(snowman);
			}
			else if (id == 102 || id == 104)
			{
				SetSnowmanNewIcon();
			}
		}
	}

	/// <summary>
	/// The interval is bound to this game object and re-evaluates the adventure tag every second.
	/// </summary>
	private void Awake()
	{
		txtExp.text = string.Empty;
		UpdateCallback();
		MyTimer.SetInterval(base.gameObject, 1f, UpdateCallback, null);
		// The first-recharge button is hidden when bit 4 of the recharge flags is set.
		// `FixedUpdate` keeps applying the same test to `FirstRechargeBtn`.
		if ((Account.instance.isFirstRecharge & 4) == 4)
		{
			Btn_FirstRecharge.SetActive(false);
		}
		GameObject gameObject = RolesPanel.New(RolesPanelPosType.Main);
		gameObject.transform.parent = rpNode;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		rp = gameObject.GetComponent<RolesPanel>();
		rp.SetMainRoleClickEvent(OnColick_MainRolesAvatar);
		rp.SetPetRoleClickEvent(OnColick_PetRolesAvatar);
		rp.SetNopetRoleClickEvent(OnColick_AddColleague);
		// Creates the role avatar strip under `rpNode`, resetting its local position and scale so
		// the parent's layout places it. The three click handlers open role info or the partner
		// panel.
		rp.SetRolesInfo(null);
		FightingValue.text = Account.instance.mPlayer.mFightCapacity + string.Empty;
		newAnnouncement.gameObject.SetActive(AnnouncementDataManager.instance.hasNew);
		GM.gameObject.SetActive(InitGame.instance.isShowGMBtn);
		if (Account.instance.mCanSignup)
		{
			UIManager.Instance.ShowPanel(ePanelType.SignupPanel);
		}
		// Restores the tier-map scroll saved by the previous instance's `OnDestroy`.
		m_TierMap.SetRatiodWithKick(TierRatio);
		// The handlers registered here are removed in `OnDestroy`. They must stay the same method
		// references so that the unregister calls match.
		OZEventManager.Instance.register(107, rp.PlayerLevelUp);
		OZEventManager.Instance.register(109, FlashFightValue);
	}

	private void UpdateCallback(object o = null)
	{
		tagAdventure.gameObject.SetActive(SocietyRoomPanel.IsAdventureSpecificOpen());
	}

	private void Start()
	{
		UICount.Show(accountRoot, UICountType.Friendship, UICountType.Gem, UICountType.Gold, UICountType.Action);
		if (Account.instance.getNewAddPetList().Count > 0)
		{
			newPartner.gameObject.SetActive(true);
		}
		if (isfirstOpen)
		{
			isfirstOpen = false;
		}
		isRefreshLeftMenu = true;
		SetExperience();
		InitNewIcon();
		CheckShopFree();
		GameClient.instance.UpdateActivityAttrsShow();
		FriendCall.Instance.GetNewFriendFlagOnLogin();
		if (snowman)
		{
			SnowmanManager.instance.SetMainPanelIcon(snowman);
		}
		GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Home);
		NextPrompt();
		InvokeRepeating("Check", 5f, 5f);
		for (int i = 0; i < appendRoot.Length; i++)
		{
			GameObject prefabObject = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ComponentsForUI/Main/", m_AppendPrefab[i]);
			if (appendRoot[i].transform.childCount != 0)
			{
				continue;
			}
			prefabObject.transform.parent = appendRoot[i].transform;
			prefabObject.transform.localPosition = Vector3.zero;
			prefabObject.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// The event payload's first argument is read as the new fight capacity, so it must be an int.
	/// </summary>
	private void FlashFightValue(int i, params object[] arg)
	{
		FightingValue.text = (int)arg[0] + string.Empty;
	}

	/// <summary>
	/// Runs every five seconds after `Start` (see `InvokeRepeating`). Each response can come back
	/// through `OnHandleS2C` and update a marker.
	/// </summary>
	private void Check()
	{
		WorldBossManager.instance.RequestCheckData();
		CashCowManager.instance.RequestCheckData();
		SnowmanManager.instance.RequestCheckData();
	}

	/// <summary>
	/// Polls account state on every physics step, because these buttons have no change event here.
	/// `LeftMenu` is repositioned once each time some code sets `isRefreshLeftMenu`.
	/// </summary>
	private void FixedUpdate()
	{
		FirstRechargeBtn.SetActive((Account.instance.isFirstRecharge & 4) != 4);
		newVipPrize.gameObject.SetActive(Account.instance.HaveVipGift);
		newFirstRecharge.gameObject.SetActive(Account.instance.isFirstRecharge != 0);
		MenuActivitiesBtn.SetActive(!PrizePanel.IsAllComplete());
		if (isRefreshLeftMenu)
		{
			LeftMenu.repositionNow = true;
			isRefreshLeftMenu = false;
		}
	}

	/// <summary>
	/// Passed to the plot player as its visibility callback. It toggles the scene map, this panel
	/// and the sign-up panel together.
	/// </summary>
	private void setMainPanelVisible(bool visible)
	{
		if (SceneController.instance.scene != null && SceneController.instance.scene.map != null)
		{
			SceneController.instance.scene.map.gameObject.SetActive(visible);
		}
		UIManager.Instance.SetPanelActive(ePanelType.MainPanel, visible);
		UIManager.Instance.SetPanelActive(ePanelType.SignupPanel, visible);
	}

	/// <summary>
	/// Passed to the plot player as its return callback. It re-runs home-screen guide checks unless
	/// a guide is already running.
	/// </summary>
	private void backMainPanel()
	{
		if (!GuidManager.Instance.IsDoingGuide)
		{
			GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Home);
		}
	}

	/// <summary>
	/// Bar width is the background width minus 6, scaled by the experience fraction and capped at
	/// the background width. For example, with a background of 206, 50 current and 100 max, the
	/// width is 200 × 0.5 = 100. A max of -1 gives a negative width, which hides the bar, and the
	/// label then shows a language string instead of "cur/max".
	/// </summary>
	public void SetExperience()
	{
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		Role mainRole = Account.instance.mPlayer.getMainRole();
		if (mainRole == null)
		{
			return;
		}
		int width = (int)((float)(expBg.width - 6) * (float)mainRole.mCurExperience / (float)mainRole.mMaxExperience);
		if (width > expBg.width)
		{
			width = expBg.width;
		}
		exp.width = width;
		if (width <= 0)
		{
			exp.gameObject.SetActive(false);
		}
		txtExp.text = ((mainRole.mMaxExperience != -1) ? (mainRole.mCurExperience + "/" + mainRole.mMaxExperience) : Language.Lang(1570457));
	}

	/// <summary>
	/// Shows the shop marker if any goods with free uses can be claimed now, or if any goods are
	/// newly on sale. Sub-shop types are walked from `PartnerAndEquip` up to `End`.
	/// </summary>
	public void CheckShopFree()
	{
		bool showMark = false;
		for (Goods.SubShopType subShopType = Goods.SubShopType.PartnerAndEquip; subShopType != Goods.SubShopType.End; subShopType++)
		{
			List<Goods> goodsList = ShopManager.Instance.GetGoodsList(subShopType);
			for (int i = 0; i != goodsList.Count; i++)
			{
				Goods goods = goodsList[i];
				if (goods.normalFreeCount <= 0)
				{
					continue;
				}
				rpc.ShopGoodsInfo shopGoodsInfo = null;
				for (int j = 0; j != Account.instance.mShopGoodsInfo.Count; j++)
				{
					rpc.ShopGoodsInfo info = Account.instance.mShopGoodsInfo[j];
					if (info.mShopId == goods.id)
					{
						shopGoodsInfo = info;
						break;
					}
				}
				// No account record for these goods means the free use has never been taken, so it
				// is available.
				if (shopGoodsInfo == null)
				{
					showMark = true;
					break;
				}
				// For goods whose free count resets, reaching the free limit means nothing is left
				// until the reset.
				if (goods.isFreeCountReset && shopGoodsInfo.mShopFreeCount >= goods.normalFreeCount)
				{
					continue;
				}
				// The free use is available once the cooldown since the last free use has passed.
				// For example, last use at 1000 with a 300 cooldown becomes free at time 1300.
				if (shopGoodsInfo.mShopFreeLastTime + goods.freeColdTime <= GlobalManager.Instance.GetTimeSecond())
				{
					showMark = true;
					break;
				}
			}
		}
		List<int> newOnSaleGoods = Account.instance.getNewOnSaleGoods();
		if (newOnSaleGoods.Count > 0)
		{
			showMark = true;
		}
		shopFreePic.SetActive(showMark);
	}

	public void SetSocietyNewIcon()
	{
		// The society marker lights if any of the four society-side conditions holds.
		NewSocietyIcon = (SocietyPanel.NoticeCallBackPartner || SocietyPanel.HaveRequestFlag || SocietyPanel.IsAgreed || SocietyBattleManager.Instance.SocietyWarNew);
	}

	public void SetPrizeNewIcon()
	{
		NewPrizeIcon = AchievementCall.Instance.activitiesNewIcon;
	}

	/// <summary>
	/// Static flags only ever turn markers on here. When no item flag is set, the skill check can
	/// still set it. The other markers are recomputed from their managers.
	/// </summary>
	private void InitNewIcon()
	{
		if (NewItem)
		{
			NewItemIcon = NewItem;
		}
		else
		{
			SetSkillIconNew();
		}
		NewAchievementIcon();
		if (NewFriend)
		{
			NewFriendIcon = NewFriend;
		}
		if (NewBattleTask)
		{
			NewBattleTaskIcon = NewBattleTask;
		}
		if (NewCheckIn)
		{
			NewCheckInIcon = NewCheckIn;
		}
		SetSocietyNewIcon();
		SetPrizeNewIcon();
		NewActivityIcon = ActivityManager.Instance.newActivity;
		SetWorldBossNewIcon();
		SetCashCowNewIcon();
		SetSnowmanNewIcon();
	}

	/// <summary>
	/// Each avatar handler opens the role info panel, closes this panel and hides an existing chat
	/// panel. The main-avatar handler does nothing when there is no player.
	/// </summary>
	private void OnColick_MainRolesAvatar(GameObject go)
	{
		if (!(Account.instance.mPlayer == null))
		{
			RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, Account.instance.mPlayer.getMainRole(), ePanelType.MainPanel, 0);
			UIManager.Instance.ClosePanel(ePanelType.MainPanel);
			if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
			{
				UIManager.Instance.GetPanel(ePanelType.ChatPanel).gameObject.SetActive(false);
			}
		}
	}

	private void OnColick_PetRolesAvatar(GameObject go)
	{
		Role role = go.GetComponent<UIRole>().Role;
		if (role != null)
		{
			RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, role, ePanelType.MainPanel);
			// Records the clicked pet's index so other code can use the selected role.
			GameClient.instance.m_selectRoleIdx = role.mIndex;
			UIManager.Instance.ClosePanel(ePanelType.MainPanel);
			if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
			{
				UIManager.Instance.GetPanel(ePanelType.ChatPanel).gameObject.SetActive(false);
			}
		}
	}

	private void OnColick_AddColleague(GameObject go)
	{
		PartnerPanel.OpenPanel(ePanelType.UnknownPanel);
		UIManager.Instance.ClosePanel(ePanelType.MainPanel);
		if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
		{
			UIManager.Instance.GetPanel(ePanelType.ChatPanel).gameObject.SetActive(false);
		}
	}

	public void OnClick_CheckIn()
	{
		UIManager.Instance.ShowPanel(ePanelType.SignupPanel);
	}

	public void OnClick_Prize()
	{
		PrizePanel.OpenPanel(ePanelType.MainPanel, SceneManager.instance.scene.map.gameObject);
	}

	public void OnClick_GM()
	{
		UIManager.Instance.ShowPanel(ePanelType.Panel_GM);
	}

	public void OnClick_Settings()
	{
		UIManager.Instance.ShowPanel(ePanelType.SettingPanel);
	}

	public void OnClick_Partner()
	{
		newPartner.gameObject.SetActive(false);
		PartnerPanel.OpenPanel(ePanelType.UnknownPanel);
		UIManager.Instance.ClosePanel(ePanelType.MainPanel);
	}

	/// <summary>
	/// Opening role info counts as seeing the item marker, so the static flag and the marker are
	/// both cleared.
	/// </summary>
	public void OnClick_Role()
	{
		if (!(Account.instance.mPlayer == null))
		{
			NewItem = false;
			NewItemIcon = false;
			RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, Account.instance.mPlayer.getMainRole(), ePanelType.MainPanel);
			UIManager.Instance.ClosePanel(ePanelType.MainPanel);
		}
	}

	public void OnClick_Call()
	{
		// Opens the shop straight on the partner-and-equipment sub-shop.
		ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
		shopPanel.ShowSub(Goods.SubShopType.PartnerAndEquip, 1);
	}

	public void OnClick_Achievement()
	{
		if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_Achievement))
		{
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_Achievement).nameId)), MsgBox.Null);
			return;
		}
		// Clears the static flag only. The achievement marker itself is refreshed by
		// `NewAchievementIcon`.
		NewAchievement = false;
		AchievementPanel.OpenPanel(ePanelType.MainPanel);
		UIManager.Instance.ClosePanel(ePanelType.MainPanel);
		ShieldingPanel.ShowLoadingLayer(true);
	}

	public void OnClick_Friendship()
	{
		if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_Friends))
		{
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_Friends).nameId)), MsgBox.Null);
			return;
		}
		NewFriend = false;
		NewFriendIcon = false;
		UIManager.Instance.ClosePanel(ePanelType.MainPanel);
		UIManager.Instance.ShowPanel(ePanelType.FriendshipPanel);
	}

	public void OnClick_Society()
	{
		GameObject map = SceneManager.instance.scene.map.gameObject;
		// A society id of 0 sends the player to society selection instead of their society panel.
		if (Account.instance.mSocietyGuid == 0L)
		{
			SocietySelectPanel.OpenPanel(ePanelType.MainPanel, map);
			return;
		}
		SocietyPanel.OpenPanel(ePanelType.MainPanel, map, null);
	}

	public void OnClick_ActivityList()
	{
		GameObject map = SceneManager.instance.scene.map.gameObject;
		ActivityListPanel.OpenPanel(ePanelType.MainPanel, map);
	}

	public void OnClick_StarStoneAdventure()
	{
		if (Account.instance.mPlayer.getMainRole().mLevel >= GlobalConfig.Instance.StarStoneLevel)
		{
			GameObject map = SceneManager.instance.scene.map.gameObject;
			StarStoneAdventurePanel.OpenPanel(ePanelType.MainPanel, map);
		}
		else
		{
			MsgBox.Show(Language.Lang(1000000284, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_FirstRecharge).nameId)), MsgBox.Null);
		}
	}

	public void OnClick_StarZhen()
	{
		if (Account.instance.mPlayer.getMainRole().mLevel >= GlobalConfig.Instance.StarZhenLevel)
		{
			GameObject map = SceneManager.instance.scene.map.gameObject;
			StarZhenPanel.OpenPanel(ePanelType.MainPanel, map);
		}
		else
		{
			MsgBox.Show(Language.Lang(1000000915), MsgBox.Null);
		}
	}

	public void OnClick_Mail()
	{
		UIManager.Instance.NewMail = false;
		MailPanel.OpenPanel();
	}

	public void OnClick_Mall()
	{
		if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_Shop))
		{
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_Shop).nameId)), MsgBox.Null);
		}
		else
		{
			UIManager.Instance.ShowPanel(ePanelType.ShopPanel);
		}
	}

	public void OnClick_WorldBoss()
	{
		if (Account.instance.mPlayer.getMainRole().mLevel < 40)
		{
			MsgBox.Show(Language.Lang(1000000439), MsgBox.Null);
		}
		else
		{
			WorldBossPanel.OpenPanel(ePanelType.MainPanel);
		}
	}

	public void OnClick_CashCow()
	{
		if (!TaskCall.Instance.checkTaskIsOver(GlobalSetting.Instance.FuncOpen_CashCow))
		{
			MsgBox.Show(Language.Lang(1000000918), MsgBox.Null);
		}
		else if (Account.instance.mPlayer.getMainRole().mLevel < 1)
		{
			MsgBox.Show(Language.Lang(1000000439), MsgBox.Null);
		}
		else
		{
			CashCowPanel.OpenPanel(ePanelType.MainPanel);
		}
	}

	public void OnClick_Snowman()
	{
		if (Account.instance.mPlayer.getMainRole().mLevel < 1)
		{
			MsgBox.Show(Language.Lang(1000000439), MsgBox.Null);
		}
		else
		{
			SnowmanPanel.OpenPanel(ePanelType.MainPanel);
		}
	}

	public void OnClick_Arena()
	{
		if (!InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_Arena))
		{
			MsgBox.Show(Language.Lang(1570103, Language.Lang(TaskCache.instance.GetTaskData(GlobalSetting.Instance.FuncOpen_Arena).nameId)), MsgBox.Null);
			return;
		}
		GameObject map = SceneManager.instance.scene.map.gameObject;
		ArenaPanel.OpenPanel(ePanelType.MainPanel, map);
	}

	public void OnClick_Start()
	{
		// The fight button can be locked by the guide, in which case only a pop-up message is
		// shown.
		if (GuidManager.Instance.IsLock("Guide_Home_Btn_Fight"))
		{
			MsgManager.Instance.ShowPopMsg(1570710);
			return;
		}
		NewBattleTask = false;
		NewBattleTaskIcon = false;
		MusicManager.Instance.PlayBGM("BGM_World_Map", true);
		// Hides this panel directly rather than closing it, then shows the world map.
		UIManager.Instance.GetPanel(ePanelType.MainPanel).gameObject.SetActive(false);
		UIManager.Instance.ShowPanel(ePanelType.WorldMapPanel);
	}

	public void OnClick_FirstRecharge()
	{
		UIManager.Instance.ShowPanel(ePanelType.FirstRechargePanel);
	}

	public void OnClick_Vip()
	{
		UIManager.Instance.ShowPanel(ePanelType.VipPanel);
	}

	public void OnClick_Activities()
	{
		Debug.Log("// TODO:活动");
		UIManager.Instance.ClosePanel(ePanelType.MainPanel);
		UIManager.Instance.ShowPanel(ePanelType.CGTestPanel);
	}

	public void OnClick_ArenaRank()
	{
		IntegrationRankPanel.OpenPanel(ePanelType.MainPanel);
	}

	/// <summary>
	/// Shows the unread count and enables the mail marker only when there are unread mails.
	/// Otherwise it clears the label and disables the marker.
	/// </summary>
	public void SetMailBtn()
	{
		int unReadNun = MaillCall.Instance.UnReadNun;
		if (unReadNun > 0)
		{
			newMail.enabled = true;
			mailNum.text = unReadNun.ToString();
		}
		else
		{
			newMail.enabled = false;
			mailNum.text = string.Empty;
		}
	}

	public bool NewItemIcon
	{
		set
		{
			if (value)
			{
				newRole.gameObject.SetActive(true);
			}
			else
			{
				newRole.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Loads the main role's skills into the slot arrays and checks each skill for a possible
	/// upgrade. When there is no player, nothing changes.
	/// </summary>
	public void SetSkillIconNew()
	{
		if (Account.instance.mPlayer != null)
		{
			Role mainRole = Account.instance.mPlayer.getMainRole();
			GetMainRoleSkill(mainRole, SkillType.Active);
			GetMainRoleSkill(mainRole, SkillType.Final);
			GetMainRoleSkill(mainRole, SkillType.Passive);
		}
	}

	/// <summary>
	/// Skill i of a type is stored at slot i of the matching array, and passive skills are only
	/// checked, not stored. Once one skill has set `NewItem`, the remaining skills are stored but
	/// no longer checked.
	/// </summary>
	private void GetMainRoleSkill(Role role, SkillType type)
	{
		for (int i = 0; i < role.GetSkillCount(type); i++)
		{
			Skill skill = role.GetSkill(type, i);
			if (skill != null)
			{
				if (type == SkillType.Active)
				{
					activeNormal[i] = skill;
				}
				else if (type == SkillType.Final)
				{
					activeFinal[i] = skill;
				}
				if (!NewItem)
				{
					SetSkillNew(skill, role);
				}
			}
		}
	}

	/// <summary>
	/// Finds the slot whose final skill has the given id and returns the active skill in that same
	/// slot, or null when no slot matches.
	/// </summary>
	private Skill FindActiveNormalPos(int id)
	{
		for (int i = 0; i < activeNormal.Length; i++)
		{
			if (activeFinal[i] != null && activeFinal[i].id == id)
			{
				return activeNormal[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Flags the item marker when the player can afford the next step of this skill and meets its
	/// role-level limit.
	/// </summary>
	private void SetSkillNew(Skill skill, Role role)
	{
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		int mSkillPoint = Account.instance.mPlayer.mSkillPoint;
		// For a learned skill below max level, its next upgrade entry supplies the skill-point
		// cost and the level limit.
		if (skill.isLearned)
		{
			if (skill.level >= skill.levelMax)
			{
				return;
			}
			SkillUpgrade skillUpgrade = SkillManager.Instance.GetSkillUpgrade(skill.id);
			SkillUpgrade skillUpgrade2 = SkillManager.Instance.GetSkillUpgrade(skillUpgrade.nextLevelId);
			if (skillUpgrade2 != null && mSkillPoint >= skillUpgrade2.needSkillPoint && role.mLevel >= skillUpgrade2.limitRoleLevel)
			{
				NewItem = true;
				NewItemIcon = true;
			}
			return;
		}
		// For an unlearned skill, its add entry and the skill that entry points to supply the cost
		// and the level limit.
		SkillAdd skillAdd = SkillManager.Instance.GetSkillAdd(skill.id);
		Skill skill2 = (skillAdd != null) ? SkillManager.Instance.GetSkill(skillAdd.id) : null;
		if (skillAdd != null && skill2 != null && mSkillPoint >= skillAdd.needSkillPoint && role.mLevel >= skillAdd.limitRoleLevel)
		{
			if (skill2.level != skill2.levelMax)
			{
				NewItem = true;
				NewItemIcon = true;
			}
			else if (skill2.level == skill2.levelMax && FindActiveNormalPos(skill2.id) != null && FindActiveNormalPos(skill2.id).level == FindActiveNormalPos(skill2.id).levelMax)
			{
				NewItem = true;
				NewItemIcon = true;
			}
		}
	}

	/// <summary>
	/// Does nothing while achievements are locked. Otherwise the marker and the label both reflect
	/// the number of claimable achievements.
	/// </summary>
	public void NewAchievementIcon()
	{
		if (InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_Achievement))
		{
			if (AchievementCall.Instance.CanGotNum > 0)
			{
				newAchievement.gameObject.SetActive(true);
			}
			else
			{
				newAchievement.gameObject.SetActive(false);
			}
			if (newFlagUpdate != null)
			{
				newFlagUpdate();
			}
			achievementLabel.text = AchievementCall.Instance.CanGotNum.ToString();
		}
	}

	/// <summary>
	/// Turning the marker on is skipped, with no notification, while friends are locked. Turning it
	/// off always hides the marker and notifies.
	/// </summary>
	public bool NewFriendIcon
	{
		set
		{
			if (value)
			{
				if (InitGame.instance.CheckBtnUnlock(GlobalSetting.Instance.FuncOpen_Friends))
				{
					newFriend.gameObject.SetActive(true);
					if (newFlagUpdate != null)
					{
						newFlagUpdate();
					}
				}
			}
			else
			{
				newFriend.gameObject.SetActive(false);
				if (newFlagUpdate != null)
				{
					newFlagUpdate();
				}
			}
		}
	}

	public bool NewBattleTaskIcon
	{
		set
		{
			if (value)
			{
				newBattleTask.gameObject.SetActive(true);
			}
			else
			{
				newBattleTask.gameObject.SetActive(false);
			}
			if (newFlagUpdate != null)
			{
				newFlagUpdate();
			}
		}
	}

	public bool NewCheckInIcon
	{
		set
		{
			if (value)
			{
				newCheckIn.gameObject.SetActive(true);
			}
			else
			{
				newCheckIn.gameObject.SetActive(false);
			}
			if (newFlagUpdate != null)
			{
				newFlagUpdate();
			}
		}
	}

	public bool NewActivityIcon
	{
		set
		{
			if (value)
			{
				newActivity.gameObject.SetActive(true);
			}
			else
			{
				newActivity.gameObject.SetActive(false);
			}
			if (newFlagUpdate != null)
			{
				newFlagUpdate();
			}
		}
	}

	/// <summary>
	/// The marker shows when any of the three group-15 values equals 1 and the main role's level
	/// reaches the home limit stored under the WorldBoss state's name.
	/// </summary>
	public void SetWorldBossNewIcon()
	{
		int taskValue = AccountTaskValue.GetInstance().GetTaskValue(15, 102);
		int taskValue2 = AccountTaskValue.GetInstance().GetTaskValue(15, 103);
		int taskValue3 = AccountTaskValue.GetInstance().GetTaskValue(15, 106);
		if ((taskValue == 1 || taskValue2 == 1 || taskValue3 == 1) && Account.instance.mPlayer.getMainRole().mLevel >= BuildManager.Instance.homeLimitLevel[BuildManager.BuildState.WorldBoss.ToString()])
		{
			newWorldBoss.gameObject.SetActive(true);
		}
		else
		{
			newWorldBoss.gameObject.SetActive(false);
		}
		if (newFlagUpdate != null)
		{
			newFlagUpdate();
		}
	}

	/// <summary>
	/// Same test as the world boss marker, with the two group-17 values and no level check.
	/// </summary>
	public void SetCashCowNewIcon()
	{
		int taskValue = AccountTaskValue.GetInstance().GetTaskValue(17, 102);
		int taskValue2 = AccountTaskValue.GetInstance().GetTaskValue(17, 104);
		if (taskValue == 1 || taskValue2 == 1)
		{
			newCashCow.gameObject.SetActive(true);
		}
		else
		{
			newCashCow.gameObject.SetActive(false);
		}
		if (newFlagUpdate != null)
		{
			newFlagUpdate();
		}
	}

	/// <summary>
	/// Same test with the two group-19 values. It exits early when the snowman marker is not
	/// assigned.
	/// </summary>
	public void SetSnowmanNewIcon()
	{
		if (!newSnowman)
		{
			return;
		}
		int taskValue = AccountTaskValue.GetInstance().GetTaskValue(19, 102);
		int taskValue2 = AccountTaskValue.GetInstance().GetTaskValue(19, 104);
		if (taskValue == 1 || taskValue2 == 1)
		{
			newSnowman.gameObject.SetActive(true);
		}
		else
		{
			newSnowman.gameObject.SetActive(false);
		}
		if (newFlagUpdate != null)
		{
			newFlagUpdate();
		}
	}

	/// <summary>
	/// A story plot starts only when the current task has an event, that event is not the last plot
	/// played, the task is new or is task 1, no reward notice or achievement reward is showing, no
	/// task plot has played before, and guide step (1, 2) does not match.
	/// </summary>
	public void SetTask()
	{
		if (!TaskCall.Instance.task.Equals(string.Empty))
		{
			int eventID = TaskCache.instance.GetEventID(TaskCall.Instance.task.mTaskID);
			if (eventID > 0 && eventID != GameClient.instance.plotId && (TaskCall.Instance.NewTask || TaskCall.Instance.task.mTaskID == 1) && RewardNoticeManager.Instance.msAchieveRewardInfoList.Count <= 0 && !AchievementRewardManager.Instance.showing && !isPlotPlayed && !GuidManager.Instance.CheckStep(1, 2))
			{
				isPlotPlayed = true;
				// Hides the panel before the plot starts. The plot then controls visibility
				// through `setMainPanelVisible` and returns through `backMainPanel`.
				base.gameObject.SetActive(false);
				TaskCall.Instance.NewTask = false;
				GameClient.instance.plotId = eventID;
				PlotManager.Instance.OpenPlot(GameClient.instance.plotId, ePanelType.MainPanel, setMainPanelVisible, backMainPanel);
			}
			TaskData taskData = TaskCache.instance.GetTaskData(TaskCall.Instance.task.mTaskID);
			if (taskData != null && !GuidManager.Instance.IsDoingGuide)
			{
				GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Home);
			}
		}
	}

	/// <summary>
	/// Places the description box at the clicked cell's local position offset by (-335, 20), then
	/// fills it with text for that cell's buff id and bonus, found by the cell's index in
	/// `buffGoList`.
	/// </summary>
	private void clickActivityBuff(GameObject go)
	{
		buffDescribe.gameObject.SetActive(true);
		buffDescribe.transform.localPosition = go.transform.localPosition + new Vector3(-60f, 20f, 0f) + new Vector3(-275f, 0f, 0f);
		int index = -1;
		for (int i = 0; i < buffGoList.Count; i++)
		{
			if (buffGoList[i] == go)
			{
				index = i;
				break;
			}
		}
		if (index != -1)
		{
			Util.getChildren(buffDescribe.gameObject, "Text").GetComponent<UILabel>().text = Language.Lang(BuffManager.Instance.GetBuffConf(buffIdList[index]).describeId, buffAdditionList[index] + "%");
		}
	}

	/// <summary>
	/// Hover-in does nothing. Hover-out hides the description that a click opened.
	/// </summary>
	private void hoverActivityBuff(GameObject go, bool state)
	{
		if (!state)
		{
			buffDescribe.gameObject.SetActive(state);
		}
	}

	/// <summary>
	/// Rebuilds the buff strip from scratch. The given lists are stored as they are, not copied,
	/// and their index i must match the cell built at i. Cells step 140 units to the left, so cell
	/// 2 sits at x = -280.
	/// </summary>
	public void updateActivityBuffs(List<int> idList, List<int> additionList)
	{
		MyTools.ClearItems(buffMsg.transform);
		buffIdList = idList;
		buffAdditionList = additionList;
		buffGoList.Clear();
		for (int i = 0; i < idList.Count; i++)
		{
			GameObject cell = UnityEngine.Object.Instantiate(buffCell) as GameObject;
			cell.gameObject.SetActive(true);
			cell.transform.parent = buffMsg.transform;
			cell.transform.localScale = Vector3.one;
			cell.transform.localPosition = new Vector3(-140 * i, 0f, 0f);
			cell.GetComponent<UISprite>().spriteName = BuffManager.Instance.GetBuffConf(idList[i]).iconName;
			Util.getChildren(cell, "Addition").GetComponent<UILabel>().text = "+" + additionList[i] + "%";
			UIEventListener listener = cell.gameObject.AddComponent<UIEventListener>();
			listener.onClick = clickActivityBuff;
			listener.onHover = hoverActivityBuff;
			buffGoList.Add(cell);
		}
	}

	public bool NewSocietyIcon
	{
		set
		{
			newSociety.gameObject.SetActive(value);
			if (newFlagUpdate != null)
			{
				newFlagUpdate();
			}
		}
	}

	public bool NewPrizeIcon
	{
		set
		{
			newPrize.gameObject.SetActive(value);
			if (newFlagUpdate != null)
			{
				newFlagUpdate();
			}
		}
	}

	/// <summary>
	/// Refreshes the mail, task and plot state each time the panel is opened. The barrage panel is
	/// shown if it does not exist yet.
	/// </summary>
	public override void Open()
	{
		base.Open();
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		SetMailBtn();
		SetTask();
		// Clears `canAcceptTask` before accepting, so one completed task is only re-accepted once.
		if ((TaskCall.Instance.task.taskCompleted && TaskCall.Instance.canAcceptTask))
		{
			TaskCall.Instance.canAcceptTask = false;
			TaskCall.Instance.AcceptTask(TaskCall.Instance.task.mTaskID);
		}
		if (!UIManager.Instance.GetPanel(ePanelType.BarragePanel))
		{
			UIManager.Instance.ShowPanel(ePanelType.BarragePanel);
		}
	}

	/// <summary>
	/// Does at most one job per frame, in priority order: pending reward notices (unless a plot
	/// plays), then a changed task id, then a home-screen guide check.
	/// </summary>
	private void Update()
	{
		if (RewardNoticeManager.Instance.msAchieveRewardInfoList.Count > 0 && !PlotManager.Instance.IsPlaying)
		{
			RewardNoticeManager.Instance.showRewardNotice();
		}
		else if (TaskCall.Instance.curTaskID != TaskCall.Instance.nowTaskID)
		{
			TaskCall.Instance.curTaskID = TaskCall.Instance.nowTaskID;
			SetTask();
		}
		else if (!GuidManager.Instance.IsDoingGuide)
		{
			GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Home);
		}
	}

	public override void Close()
	{
		base.Close();
		if (gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Scrolls the tier map so the entry named after the given object sits at 70% across and 50% up
	/// the display. A null object is ignored.
	/// </summary>
	public override void ShowInPanel(GameObject go)
	{
		if (!(go == null))
		{
			m_TierMap.MoveToDisplayRatio(go.name, new Vector2(0.7f, 0.5f));
		}
	}

	private void OnDestroy()
	{
		OZEventManager.Instance.unregister(107, rp.PlayerLevelUp);
		OZEventManager.Instance.unregister(109, FlashFightValue);
		// Stores the current scroll in the static field for the next instance's `Awake`.
		TierRatio = m_TierMap.CurRatio;
	}
}
