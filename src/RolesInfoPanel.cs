/*
 * Drives a character detail screen for the main role and the player's displayed pets: a row of
 * role avatars, a 3D model, nine equipment cells, a bag, pet stats and a pet skill page, switched
 * by up to four tabs. Show or OpenPanelFromOther opens the panel and calls Init, which fills every
 * section for curRole and then applies a tab; picking another avatar refills the same sections and
 * goes back to tab 0. SetTab records curTabIndex and then calls SetContent, which picks the
 * visible groups and redraws cells through SetEquip, SetEquipCell6 and SetEquipCell3. Dragging an
 * equipped item (ItemDropped), dropping a bag item onto the panel (DropItem) and the take-off
 * button all send C2S_MoveItem requests. The static backPanelType, set by Show, chooses which
 * panel OnClick_Return reopens and whether Start loads a backdrop map.
 */
using UnityEngine;
using System.Collections.Generic;
using Game2D;
using System;
using CydaVik;
using rpc;

public class RolesInfoPanel : ViewPanel
{
	/// <summary>
	/// Static, so the equipment request in Start goes out only on the first panel opened in the
	/// app's lifetime, however often the panel is destroyed and recreated.
	/// </summary>
	public static bool isFirstOpen = true;
	public Transform tsfRoles;
	/// <summary>
	/// Avatar slots for the role row; InitRoles puts the i-th role of listRole under
	/// tsfRoleRoots[i], so there must be at least as many roots as roles.
	/// </summary>
	public Transform[] tsfRoleRoots;
	/// <summary>
	/// Template for one avatar; it is switched on only while clones are made so the clones start
	/// active, and is hidden again afterwards.
	/// </summary>
	public GameObject goRole;
	
	public Transform tsfRoleInfo;
	
	public UIToggle[] btnTabs;
	public UILabel[] btnNames;
	
	public UISprite bgLeft;
	public Transform tsfContentLeft;
	public UISprite iconCard;
	public GameObject roleRoot;
	
	public GameObject goBtnTakeOff;
	public GameObject goBtnSkill;
	
	/// <summary>
	/// Equipment cells. Indices 0 to 5 take the six fixed slots in SetEquipCell6 order (so 2 and 5
	/// are the main and deputy weapon), and 6 to 8 are shared by ornaments, costume, star stones or
	/// medicine depending on the tab.
	/// </summary>
	public UISprite[] iconCells;
	public GameObject goCell3;
	
	public GameObject goProperties;
	public UILabel txtIntimacy;
	public UILabel txtWeapon;
	public UILabel txtRacial;
	public UILabel txtMaxUpgrade;
	public UILabel txtProfession;
	public UILabel txtMaxLevel;
	
	public Transform tsfAccount;
	
	public GameObject goBag;
	public Transform tsfItem;
	public UILabel txtPage;
	
	public GameObject goSkill;
	public Transform[] tsfActiveSkills;
	public Transform[] tsfPassiveSkills;
	public UILabel txtSkillName;
	public UILabel txtSkillDescription;
	
	public BagPanel bag;
	public GameObject btnBack;
	public GameObject IconEffect;
	
	/// <summary>
	/// Role shown now; it is copied to bag.curRole whenever it changes so the bag filters against
	/// the same role.
	/// </summary>
	public Role curRole;
	public UITexture mainProperty;
	/// <summary>
	/// Skill item drawn as selected; ClearSkillInfo resets it to null so InitSkills selects the
	/// first skill it builds.
	/// </summary>
	private UIItemSkill m_CurSelectSkill = null;
	[HideInInspector]
	public Actor actor;

	/// <summary>
	/// listRole and listGoRole are parallel: index i in one is the avatar object for index i in the
	/// other, which OnClick_ItemRole and OZEventNotify_ChangeClothes rely on.
	/// </summary>
	private List<Role> listRole = new List<Role>();
	private List<GameObject> listGoRole = new List<GameObject>();
	private GameObject curGoRole;
	
	/// <summary>
	/// Active state of the scene map before createMap hid it, restored by destroyMap.
	/// </summary>
	bool sceneMapActive = false;
	
	private int curTabIndex;
	
	/// <summary>
	/// True until the pet skill request has gone out for the current role; reset to true on every
	/// avatar change so the skill tab refetches.
	/// </summary>
	bool isFirstLoadPetSkill = true;
	/// <summary>
	/// Set false by DropItem just before it calls SetTab, so the next SetContent skips one bag
	/// reload; SetContent always sets it back to true at its end.
	/// </summary>
	private bool canLoadBagItems = true;
	/// <summary>
	/// Static, so it outlives the panel: Show overwrites it only with a known panel type, and
	/// OnClick_Return resets it to UnknownPanel after routing.
	/// </summary>
	static private ePanelType backPanelType = ePanelType.MainPanel;
	
	/// <summary>
	/// Original depths of the first three widgets under each of the four tab toggles, captured in
	/// Awake and restored by SetTab for every tab that is not selected.
	/// </summary>
	int[,] depths = new int[4, 3];
	/// <summary>
	/// Clears the guide item id list, subscribes to clothes-change events (removed again in
	/// OnDestroy) and stores the starting tab depths. btnTabs needs at least four entries, each
	/// with at least three UIWidgets under it, including inactive ones.
	/// </summary>
	void Awake()
	{
		BagManager.Instance.guidItemId.Clear();
		OZEventManager.Instance.register((int)Game_Event.ET_ChangeClothes, OZEventNotify_ChangeClothes);
		for(int i = 0;i < 4;i++)
		{
			var widgs = btnTabs[i].transform.GetComponentsInChildren<UIWidget>(true);
			for(int j = 0;j < 3;j++)
			{
				depths[i,j] = widgs[j].depth;
			}
		}
	}
	string mapId = string.Empty;
	/// <summary>
	/// Remembers whether the current scene map is active, hides it, and loads the map named by id,
	/// keeping the id so destroyMap can remove it.
	/// </summary>
	void createMap(string id)
	{
		sceneMapActive = SceneController.instance.scene.map.gameObject.activeSelf;
		SceneController.instance.scene.map.gameObject.SetActive(false);
		mapId = id;
		SceneManager.instance.AddMap(id, false);
	}
	/// <summary>
	/// Does nothing unless createMap has stored an id. It removes that map and restores the earlier
	/// map's active state, and clears mapId so a second call also does nothing.
	/// </summary>
	void destroyMap()
	{
		if(mapId == string.Empty)
			return;
		if (SceneManager.instance.scene != null) {

			SceneManager.instance.RemoveMap(mapId);
			mapId = string.Empty;

			if (SceneController.instance.scene.map != null) {
				SceneController.instance.scene.map.gameObject.SetActive(sceneMapActive);
			}
		}
	}
	/// <summary>
	/// The backdrop map is loaded only when backPanelType is MainPanel. That is its starting value,
	/// but after OnClick_Return resets it to UnknownPanel, a later Show with no panel type loads no
	/// map. Global.CheckDaytime picks between the two partner maps.
	/// </summary>
	void Start()
	{
		if (isFirstOpen) 
		{
			isFirstOpen = false;
			RequestData();
		}

		if (backPanelType == ePanelType.MainPanel) {
			if(Global.CheckDaytime())
				createMap("Partner1");
			else
				createMap("Partner2");
		}
	}
	void OnDestroy()
	{
		destroyMap();
		
		OZEventManager.Instance.unregister((int)Game_Event.ET_ChangeClothes, OZEventNotify_ChangeClothes);
	}
	/// <summary>
	/// Requests both the main role's equipment room and the pet equipment room from the server, but
	/// only while the main role has no equipment on record, so data already loaded is not fetched
	/// again.
	/// </summary>
	static public void RequestData()
	{
		if (Account.instance.mPlayer.getMainRole().GetEquipCount() == 0) {
			C2S_GetItemDatas mgs = new C2S_GetItemDatas ();
			mgs.room = RoomType.RoomType_Equip;
			UnityNetWork.instance.SendRPC<C2S_GetItemDatas> (mgs);

			C2S_GetItemDatas mgs1 = new C2S_GetItemDatas ();
			mgs1.room = RoomType.RoomType_PetEquip;
			UnityNetWork.instance.SendRPC<C2S_GetItemDatas> (mgs1);
		}
	}
	
	/// <summary>
	/// Hides the panel the player came from, records it as the return target when it is known, then
	/// opens this panel and fills it. The hero guide check runs only when the role is the main
	/// role.
	/// </summary>
	static public void Show(eRolesInfoPanelType showType, Role role, ePanelType panelType = ePanelType.UnknownPanel, int tabIndex = 0)
	{
		UIManager.Instance.SetPanelActive(panelType,false );
		if (panelType != ePanelType.UnknownPanel)
			RolesInfoPanel.backPanelType = panelType;
		
		RolesInfoPanel panel = UIManager.Instance.ShowPanel (ePanelType.RolesInfoPanel) as RolesInfoPanel;
		panel.Init (showType, role, tabIndex);
		
		if (role.mRoleTye == ERoleType.ERT_MainRole) {
			GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Hero);
		}
	}

	/// <summary>
	/// The callback from UIManager is called with false before the panel opens. The back button's
	/// click handlers are then replaced so that Back only closes this panel and calls the callback
	/// with true, skipping OnClick_Return's routing. Show is called with the default panel type, so
	/// backPanelType keeps its earlier value.
	/// </summary>
	static public void OpenPanelFromOther(eRolesInfoPanelType showType, Role role)
	{
		OneParamCallback<bool>  callback = UIManager.Instance.GetPanelCallback();
		callback(false);
		Show(showType, role);
		RolesInfoPanel rip = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel) as RolesInfoPanel;
		UIEventTrigger trigger = rip.btnBack.GetComponent<UIEventTrigger>();
		trigger.onClick.Clear();
		trigger.onClick.Add(new EventDelegate(
						delegate() {
							rip.closePanel();
							callback(true);
						}));

	}
	
	/// <summary>
	/// Runs the hero guide check again each time the panel object is reactivated, but only for the
	/// main role.
	/// </summary>
	void OnEnable()
	{
		if (curRole != null && curRole.mRoleTye == ERoleType.ERT_MainRole)
		{
			GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Hero);
		}
	}
	
	/// <summary>
	/// A null role closes the panel at once. The multiple-role view rebuilds the avatar row, while
	/// the single-role view clears it. The tab is applied through a 0.001-second timeout, so SetTab
	/// runs after this call has returned rather than inside it.
	/// </summary>
	public void Init(eRolesInfoPanelType showType, Role role, int tabIndex = 0)
	{
		if (role == null) {
			OnClick_Return();
			return;
		}
		
		if (role == null) {
			OnClick_Return();
			return;
		}
		
		curRole = role;
		bag.curRole = role;
		
		if (showType == eRolesInfoPanelType.MultipleRole)
			InitRoles();
		else
			MyTools.ClearItems(tsfRoles);
		
		SetRoleInfoPanel();
		SetCardAndModel();
		SetWeaponIcon();
		SetPetInfo();
		MyTimer.SetTimeout(gameObject, 0.001f, delegate(object o) {
			SetTab(tabIndex);
		});
	}
	
	/// <summary>
	/// Builds listRole from the main role (if any) and then from the pets in display order. The
	/// loop runs mPetDisplayPos.Length + 1 times, and a display position with no pet (index -1) is
	/// skipped. An empty list closes the panel. Each avatar is cloned from goRole and gets a click
	/// listener. The current role's avatar is lifted above the others and has its Mask hidden,
	/// while every other avatar keeps its Mask visible.
	/// </summary>
	private void InitRoles()
	{
		listRole.Clear();
		foreach(GameObject go in listGoRole)
		{
			Destroy(go);
		}
		listGoRole.Clear();
		
		Role role = Account.instance.mPlayer.getMainRole();
		if (role != null) {
			listRole.Add(role);
		}
		
		for(int i = 0; i < Account.instance.mPlayer.mPetDisplayPos.Length + 1; i++)
		{
			role = null;
			int idx = Account.instance.mPlayer.getPetByDisplayPos(i);
			if (idx != -1) {
				role = Account.instance.mPlayer.getRoleByIdx(idx);
			}
			
			if (role != null) {
				listRole.Add(role);
			}
		}
		
		if (listRole.Count <= 0) {
			OnClick_Return();
			return;
		}
		
		goRole.gameObject.SetActive(true);
		for(int i = 0; i < listRole.Count; i++)
		{
			GameObject goItem = (GameObject)Instantiate(goRole);
			goItem.transform.parent = tsfRoleRoots[i];
			goItem.transform.localScale = Vector3.one;
			goItem.transform.localPosition = Vector3.zero; 
			goItem.AddComponent<UIEventListener>().onClick = OnClick_ItemRole;
			
			SetRoleAvatar(goItem, listRole[i]);
			
			if (listRole[i] == curRole) {
				SetGoRoleDepth(goItem, true);
				curGoRole = goItem;
			}
			
			goItem.transform.FindChild("Mask").gameObject.SetActive(listRole[i] != curRole);
			goItem.SetActive(true);
			listGoRole.Add(goItem);
		}
		goRole.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Clicking the avatar that is already selected does nothing. Otherwise the old avatar drops
	/// back by 4 depth and every avatar is masked. The role whose index matches the clicked object
	/// becomes curRole, and the clicked avatar is unmasked and lifted. All sections are then
	/// refilled for the new role, with both load flags reset so the bag and pet skills reload, and
	/// any open item details panel is closed.
	/// </summary>
	private void OnClick_ItemRole(GameObject go)
	{
		if (curGoRole == go) {
			return;
		}
		
		if (curGoRole != null) {
			SetGoRoleDepth(curGoRole, false);
		}
		
		for(int i = 0; i < listGoRole.Count; i++)
		{
			listGoRole[i].transform.FindChild("Mask").gameObject.SetActive(true);
			if (go == listGoRole[i])
			{
				curRole = listRole[i];
				bag.curRole = listRole[i];
			}
		}
		
		go.transform.FindChild("Mask").gameObject.SetActive(false);
		SetGoRoleDepth(go, true);
		curGoRole = go;
		
		SetRoleInfoPanel();
		SetCardAndModel();
		SetWeaponIcon();
		SetPetInfo();
		isFirstLoadPetSkill = true;
		canLoadBagItems = true;
		SetTab(0);
		UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
	}
	
	/// <summary>
	/// Shifts every direct child widget of an avatar by 4 depth, up or down, so the selected avatar
	/// draws over its neighbours. Each direct child must carry a UIWidget. Calls must pair an add
	/// with a remove, otherwise the depths drift.
	/// </summary>
	private void SetGoRoleDepth(GameObject go, bool isAdd)
	{
		for(int i = 0; i < go.transform.childCount; i++)
		{
			UIWidget wig = go.transform.GetChild(i).GetComponent<UIWidget>();
			wig.depth += isAdd ? 4 : -4;
		}
	}
	
	/// <summary>
	/// The background tint comes from the quality of the worn costume cloth, or from eQuality.A
	/// when no cloth is worn. For the main role or an unknown role type, the avatar texture is
	/// looked up by job; otherwise it is looked up by mRoleID read as a job value.
	/// </summary>
	private void SetRoleAvatar(GameObject go, Role role)
	{
		Equip equiptClothes = role.GetEquip(eEquipWearPos.Clothing_Cloth);
		go.transform.FindChild("Bg").GetComponent<UISprite>().color = Role.GetRoleQuality(equiptClothes != null ? equiptClothes.m_Quality : eQuality.A);
		
		bool isRole = (role.mRoleTye == ERoleType.ERT_MainRole || role.mRoleTye == ERoleType.ERT_Unknown);
		string avatarName = RoleCache.instance.GetRoleData((int)(isRole ? role.mJob : (ERoleJob)role.mRoleID)).avatorName;
		// A worn cloth that is not time-limited adds a variant suffix taken from the last
		// character of its bone texture name when that character is a digit. A name ending in "3"
		// gives avatarName + "_3", while a name ending in a letter leaves avatarName unchanged.
		if (isRole)
		{
			Equip equip = role.GetEquip(eEquipWearPos.Clothing_Cloth);
			if (equip != null && !equip.IsTimeLimit)
			{
				string s = equip.m_BoneTextureName.Substring(equip.m_BoneTextureName.Length - 1, 1);
				int i = 0;
				if (int.TryParse(s, out i))
				{
					avatarName += "_" + i;
				}
			}
		}
		Texture texAvatar = ResourceManager.Instance.LoadSync("Texture/" + avatarName) as Texture;
		UITexture[] uiTextures = go.GetComponentsInChildren<UITexture>(true);
		// The texture goes to the first UITexture found under the avatar, including inactive ones.
		uiTextures[0].mainTexture = texAvatar;
		
	}
	
	/// <summary>
	/// args[0] must be an ActorVo. The avatar for the role with the same actor index is redrawn,
	/// but only if listGoRole has an entry at that position, and only the first match is used.
	/// </summary>
	private void OZEventNotify_ChangeClothes(int iEventType, params object[] args)
	{
		var vo = (ActorVo)args[0];
		if (vo == null)
			return;
		for(int i = 0; i != listRole.Count; ++i)
		{
			Role r = listRole[i];
			if (vo.index == r.actorVo.index && listGoRole.Count > i)
			{
				if (listGoRole[i] != null)
				{
					SetRoleAvatar(listGoRole[i], r);
				}
				break;
			}
		}
	
	}
	
	/// <summary>
	/// Replaces any existing RoleInfo with one placed at a fixed local position and routes its
	/// page-change notices to SelectNotify.
	/// </summary>
	private void SetRoleInfoPanel()
	{
		MyTools.ClearItems(this.tsfRoleInfo);
		Vector3 pos = new Vector3(-278, 362, +0);
		RoleInfo rip = RoleManager.Show(this.tsfRoleInfo, pos, curRole)._RoleInfo;
		rip.m_SelectNotifyHandler = SelectNotify;
	}
	
	/// <summary>
	/// The equipment card image is visible only while the RoleInfo attribute page is selected.
	/// </summary>
	void SelectNotify(int selectPage)
	{
		this.iconCard.gameObject.SetActive(selectPage == ((int)eRoleInfoPanelDetail.eRIP_Attr));
	}
	
	/// <summary>
	/// For the main role, indices 0 to 3 are accepted. For a pet, indices 0 to 2 are accepted and
	/// the fourth tab is hidden. Any other index falls back to 0. The second tab changes artwork
	/// and caption between costume for the main role and the pet-specific page.
	/// </summary>
	public void SetTab(int index)
	{
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole) {
			if (index != 0 && index != 1 && index != 2 && index != 3) {
				index = 0;
			}
			btnTabs[1].GetComponent<UISprite>().spriteName = "UI_equipment_button_align_costume_0";
			btnTabs[1].transform.FindComponent<UISprite>("Sprite").spriteName = "UI_equipment_button_align_costume_0";
			btnTabs[2].gameObject.SetActive(true);
			btnTabs[3].gameObject.SetActive(true);
			
			btnNames[0].text = Language.Lang(1571065);	//属性
			btnNames[1].text = Language.Lang(1571067);	//装备
			btnNames[2].text = Language.Lang(1000000287);	//技能
			btnNames[3].text = Language.Lang(1571066);	//药品
		}else if (this.curRole.mRoleTye == ERoleType.ERT_Pet) {
			if (index != 0 && index != 1 && index != 2) {
				index = 0;
			}
			btnTabs[1].GetComponent<UISprite>().spriteName = "UI_colleague_button_align_Magic_0";
			btnTabs[1].transform.FindComponent<UISprite>("Sprite").spriteName = "UI_colleague_button_align_Magic_0";
			btnTabs[2].gameObject.SetActive(true);
			btnTabs[3].gameObject.SetActive(false);
			
			btnNames[0].text = Language.Lang(1571065);	//属性
			btnNames[1].text = Language.Lang(1571068);
			btnNames[2].text = Language.Lang(1000000287);	//技能
		}
		
		// Tab 1 has two background colours, one for the main role and one for a pet, while every
		// other tab has a single colour.
		if (index == 0) {
			this.bgLeft.color = new Color32(82, 55, 32, 255);
		}else if (index == 1) {
			if (this.curRole.mRoleTye == ERoleType.ERT_MainRole) {
				this.bgLeft.color = new Color32(37, 85, 107, 255);
			}else if (this.curRole.mRoleTye == ERoleType.ERT_Pet) {
				this.bgLeft.color = new Color32(80, 39, 47, 255);
			}
		}else if (index == 2) {
			this.bgLeft.color = new Color32(76, 32, 81, 255);
		}else if (index == 3) {
			this.bgLeft.color = new Color32(47, 80, 35, 255);
		}
		
		// curTabIndex must be set before SetContent, because SetContent and the cell methods it
		// calls read it to choose slots and icons.
		curTabIndex = index;
		
		// Setting value also turns the toggle on when SetTab is called from code, which keeps the
		// toggle group in step with curTabIndex.
		btnTabs[index].value = true;
		SetContent();
		
		//调整深度
		for(int i = 0; i < 4; i++)
		{
			int depthIndex = 0;
			// The selected tab's first three widgets go to depths 100, 101 and 102 so it draws on
			// top. Every other tab gets back the depths saved in Awake, with depthIndex stepping
			// 0, 1, 2 in each.
			if (index == i) {
				var widgs = btnTabs[i].transform.GetComponentsInChildren<UIWidget>(true);
				widgs[depthIndex++].depth = 100;
				widgs[depthIndex++].depth = 101;
				widgs[depthIndex++].depth = 102;
				continue;
			} else {
				var widgs = btnTabs[i].transform.GetComponentsInChildren<UIWidget>(true);
				widgs[depthIndex].depth = depths[i,depthIndex++];
				widgs[depthIndex].depth = depths[i,depthIndex++];
				widgs[depthIndex].depth = depths[i,depthIndex++];
			}
		}
	}
	
	/// <summary>
	/// Chooses which groups are visible for the current role and tab, then redraws cells. For the
	/// main role, tab 0 redraws all nine cells and tabs 1 to 3 redraw only cells 6 to 8 with that
	/// tab's slots. The bag reloads unless DropItem has just cleared canLoadBagItems.
	/// </summary>
	private void SetContent()
	{
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole) {
			goBtnTakeOff.SetActive(true);
			goBtnSkill.SetActive(true);
			goCell3.SetActive(true);
			goProperties.SetActive(false);
			tsfAccount.gameObject.SetActive(true);
			goBag.SetActive(true);
			goSkill.SetActive(false);
			
			SetEquipIconCell3();
			if (curTabIndex == 0) {
				SetEquip();
			}else if (curTabIndex == 1 || curTabIndex == 2 || curTabIndex == 3) {
				SetEquipCell3();
			}
			if (canLoadBagItems) {
				bag.LoadItems(true);
			}
		}else if (this.curRole.mRoleTye == ERoleType.ERT_Pet) {
			goBtnTakeOff.SetActive(true);
			goBtnSkill.SetActive(false);
			if (curTabIndex == 0) {
				goCell3.SetActive(false);
				goProperties.SetActive(true);
				tsfAccount.gameObject.SetActive(true);
				goBag.SetActive(true);
				goSkill.SetActive(false);
				
				SetEquip();
				if (canLoadBagItems) {
					bag.LoadItems(true);
				}
			}else if (curTabIndex == 1) {
				goCell3.SetActive(false);
				goProperties.SetActive(true);
				tsfAccount.gameObject.SetActive(false);
				goBag.SetActive(false);
				goSkill.SetActive(true);
				
				if (isFirstLoadPetSkill) {
					ClearSkillInfo();
					SkillCall.Instance.GetPetSkillInfo(curRole.mIndex);
					isFirstLoadPetSkill = false;
				}
			}else if (curTabIndex == 2) {
				goCell3.SetActive(false);
				goProperties.SetActive(false);
				tsfAccount.gameObject.SetActive(true);
				goBag.SetActive(true);
				goSkill.SetActive(false);
				
				SetEquip();
				if (canLoadBagItems) {
					bag.LoadItems(true);
				}
				goCell3.SetActive(true);
				goProperties.SetActive(false);
				tsfAccount.gameObject.SetActive(true);
				goBag.SetActive(true);
				goSkill.SetActive(false);
				
				SetEquipIconCell3();
				SetEquipCell3();
				if (canLoadBagItems) {
					bag.LoadItems(true);
				}
			}
		}
		
		canLoadBagItems = true;
	}
	
	/// <summary>
	/// Does nothing for non-pets. Each value label's parent UILabel holds the caption, and the
	/// value is wrapped in NGUI colour tags so it shows yellow. jobName is turned into a language
	/// id with Convert.ToInt32, which throws if it is not a number. The weapon text joins the main
	/// and secondary weapon type names with "+".
	/// </summary>
	private void SetPetInfo()
	{
		if (this.curRole.mRoleTye != ERoleType.ERT_Pet)
			return;
		PetData data = PetCache.instance.GetPetData(curRole.mRoleID, curRole.mLevel);
		txtIntimacy.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570407);//"亲密"
		txtIntimacy.text = "[FFFF00]" + this.curRole.getRoleBaseValue(AttrType.AT_Intimacy) + "[-]";
		
		txtRacial.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570060);
		txtRacial.text = "[FFFF00]" + Language.Lang(data.RaceWordID) + "[-]";
		
		txtProfession.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570061);//职业
		txtProfession.text = "[FFFF00]" + Language.Lang(Convert.ToInt32(data.jobName)) + "[-]";
		
		txtWeapon.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570685);//"武器类型"
		txtWeapon.text = "[FFFF00]" + Equip.GetEquipTypeName((eEquipType)data.mainWeaponType) + "+" + Equip.GetEquipTypeName((eEquipType)data.fuWeaponType) + "[-]";

		txtMaxUpgrade.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570409);//"强化上限"
		txtMaxUpgrade.text = "[FFFF00]" + data.strengthenLimit + "[-]";

		txtMaxLevel.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570408);//"等级上限"
		txtMaxLevel.text = "[FFFF00]" + PetCache.instance.GetPetMaxLevel(curRole.mRoleID) + "[-]";
	}
	
	/// <summary>
	/// Clears the model root, sets the card sprite from the role's equipment, and builds a UI actor
	/// from the role's ActorVo at a fixed offset with unit scale. The element texture is loaded
	/// from the role's job.
	/// </summary>
	private void SetCardAndModel()
	{
		MyTools.ClearItems(roleRoot.transform);
		iconCard.spriteName = curRole.GetEquipViewCardName();
		
		ActorVo vo = curRole.actorVo;
		actor = SceneController.instance.CreateActorUI(vo, roleRoot, new Vector3(1, -150, 1));

		actor.gameObject.transform.localScale = Vector3.one;
		
		string propertyNameSource =  UIItem.GetPropertyResourceName(Role.GetRoleProperty(curRole.mJob));
		
		mainProperty.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + propertyNameSource) as Texture;
	}
	
	/// <summary>
	/// Cells 2 and 5 are the main and deputy weapon cells in SetEquipCell6 order, so they get
	/// weapon-specific empty-slot backgrounds.
	/// </summary>
	private void SetWeaponIcon()
	{
		iconCells[2].spriteName = curRole.GetWeaponMainBgName();
		iconCells[5].spriteName = curRole.GetWeaponDeputyBgName();
	}
	
	/// <summary>
	/// Cells 6 to 8 are shared by several slot groups, so their empty-slot icons follow the tab:
	/// ornaments, costume pieces, star stones or medicine for the main role. For a pet, only tab 2
	/// (star stones) changes them.
	/// </summary>
	private void SetEquipIconCell3()
	{
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole) {
			if (curTabIndex == 0) {
				iconCells[6].spriteName = "UI_slot_jiezhii_icon";
				iconCells[7].spriteName = "UI_slot_jiezhii_icon";
				iconCells[8].spriteName = "UI_slot_jiezhii_icon";
			}else if (curTabIndex == 1) {
				iconCells[6].spriteName = "UI_slot_qiangi_icon";
				iconCells[7].spriteName = "UI_slot_huanzhuang_icon";
				iconCells[8].spriteName = "UI_slot_pifeng_icon";
			}else if (curTabIndex == 2) {
				iconCells[6].spriteName = "UI_slot_shitou_icon";
				iconCells[7].spriteName = "UI_slot_shitou_icon";
				iconCells[8].spriteName = "UI_slot_shitou_icon";
			}else if (curTabIndex == 3) {
				iconCells[6].spriteName = "UI_slot_yaopingi_icon";
				iconCells[7].spriteName = "UI_slot_yaopingi_icon";
				iconCells[8].spriteName = "UI_slot_yaopingi_icon";
			}
		}else if (this.curRole.mRoleTye == ERoleType.ERT_Pet) {
			if (curTabIndex == 2) {
				iconCells[6].spriteName = "UI_slot_shitou_icon";
				iconCells[7].spriteName = "UI_slot_shitou_icon";
				iconCells[8].spriteName = "UI_slot_shitou_icon";
			}
		}
	}
	
	/// <summary>
	/// Loads one of three item prefabs from the GameUI elements folder by type.
	/// </summary>
	static public GameObject GetItemAssets(eUIItemType type)
    {
		string prefabName = string.Empty;
		if (type == eUIItemType.Lock) {
			prefabName = "ItemLock";
		}else if (type == eUIItemType.Item) {
			prefabName = "Item";
		}else if (type == eUIItemType.Itemshow) {
			prefabName = "Itemshow";
		}
		
        return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", prefabName);
    }
	
	/// <summary>
	/// Leaves the cell empty when the role has nothing in that position. Otherwise it builds an
	/// item that opens details on click, reports drops to ItemDropped and refreshes attributes
	/// while dragging.
	/// </summary>
	private void SetItemEquip(Transform tsf, eEquipWearPos ewp, bool bAnim = false, int animItemId = -1)
	{
		Equip equip = curRole.GetEquip(ewp);
		if (equip == null) {
			return;
		}
		
		GameObject goItemEquip = GetItemAssets(eUIItemType.Item);
		goItemEquip.name = "Guide_Hero_Cell_" + (int)ewp;
		UIItem uiItem = goItemEquip.GetComponent<UIItem>();
		uiItem.m_globalId = equip.m_GlobalId;
		uiItem.handler = ItemClicked;
		uiItem.dropHandler = ItemDropped;
		uiItem.btnItem.onDrag += ItemDrag;	
		uiItem.Init(equip, this.curRole, false);
		goItemEquip.transform.parent = tsf;
		goItemEquip.transform.localPosition = Vector3.zero;
		goItemEquip.transform.localScale = Vector3.one;
		
		uiItem.positionType = ePositionType.Equip;
		uiItem.sidePositionType = ePositionType.Bag;
		
		// With bAnim set, every item pops in, delayed by 0.03 seconds times its position value, so
		// a position value of 4 waits 0.12 seconds. Without it, only the item whose global id
		// equals animItemId pops, after 0.09 seconds.
		if (bAnim || animItemId == equip.m_GlobalId) {
			TweenScale ts = TweenScale.Begin(goItemEquip, 0.08f, new Vector3(1, 1, 1));
			ts.from = new Vector3(1.2f, 1.2f, 1.2f);
			ts.style = UITweener.Style.Once;
			ts.delay = bAnim ? 0.03f * (int)ewp : 0.09f;
		}
		
		// Dragging is turned off when the role is not the main role and its owner differs from the
		// logged-in account.
		if (curRole.mOwnerGuid != Account.instance.mAccountGUID && curRole.mRoleTye != ERoleType.ERT_MainRole) {
			UIDragObject goDrag = goItemEquip.GetComponent<UIDragObject>();
			goDrag.enabled = false;
		}
	}
	
	/// <summary>
	/// Fills cells 0 to 5 with helmet, clothes, main weapon, gloves, shoes and deputy weapon,
	/// clearing any old child first so items are never stacked.
	/// </summary>
	private void SetEquipCell6(bool bAnim = false, int animItemId = -1)
	{
		eEquipWearPos[] epws = {eEquipWearPos.Helmet, eEquipWearPos.Clothes, eEquipWearPos.Weapon_Main, eEquipWearPos.Gloves, eEquipWearPos.Shoes, eEquipWearPos.Weapon_Deputy
			};
		for(int i = 0; i < epws.Length; i++)
		{
			if (this.iconCells[i].transform.childCount > 0) {
				MyTools.ClearItems(iconCells[i].transform);
			}
			
			SetItemEquip(iconCells[i].transform, epws[i], bAnim, animItemId);
		}
	}

	/// <summary>
	/// Fills cells 6 to 8 with the three slots for the current tab. A cell either gets a lock
	/// button or the equipped item, never both. A lock is shown when the second or third ornament
	/// or medicine slot is at or beyond the player's unlocked count (its position value minus 7, or
	/// minus 13), or when the role is below the star stone level. The first ornament and first
	/// medicine slot never get a lock.
	/// </summary>
	private void SetEquipCell3(bool bAnim = false, int animItemId = -1)
	{
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole) {
			eEquipWearPos[] epws = null;
			if (curTabIndex == 0) {
				epws = new eEquipWearPos[] {eEquipWearPos.Ornaments1, eEquipWearPos.Ornaments2, eEquipWearPos.Ornaments3};
			}else if (curTabIndex == 1) {
				epws = new eEquipWearPos[] {eEquipWearPos.Clothing_Weapons, eEquipWearPos.Clothing_Cloth, eEquipWearPos.Clothing_Cloak};
			}else if (curTabIndex == 2) {
				epws = new eEquipWearPos[] {eEquipWearPos.StarStone1, eEquipWearPos.StarStone2, eEquipWearPos.StarStone3};
			}else if (curTabIndex == 3) {
				epws = new eEquipWearPos[] {eEquipWearPos.Medicine1, eEquipWearPos.Medicine2, eEquipWearPos.Medicine3};
			}
			
			for(int i = 0; i < epws.Length; i++)
			{
				//设置锁
				if (iconCells[i + 6].transform.childCount > 0) {
					MyTools.ClearItems(iconCells[i + 6].transform);
				}
				
				GameObject lockObj = null;
				switch (epws[i]) {
					case eEquipWearPos.Ornaments2:
					case eEquipWearPos.Ornaments3:
						if (curTabIndex == 0 && (int)epws[i] - 7 >= Account.instance.mPlayer.mUnlockOrnamentsCell) {
							lockObj = BagPanel.GetItemAssets(eUIItemType.Lock);
							UIButton btnClicked = lockObj.GetComponent<UIButton>();
							EventDelegate.Add(btnClicked.onClick, OnClick_UnlockOrnament);
						}
						break;
					case eEquipWearPos.Medicine2:
					case eEquipWearPos.Medicine3:
						if (curTabIndex == 3 && (int)epws[i] - 13 >= Account.instance.mPlayer.mUnlockMedicineCell) {
							lockObj = BagPanel.GetItemAssets(eUIItemType.Lock);
							UIButton btnClicked = lockObj.GetComponent<UIButton>();
							EventDelegate.Add(btnClicked.onClick, OnClick_UnlockMedicine);
						}
						break;
					case eEquipWearPos.StarStone1:
					case eEquipWearPos.StarStone2:
					case eEquipWearPos.StarStone3:
						if (curRole.mLevel < GlobalConfig.Instance.StarStoneLevel) {
							lockObj = BagPanel.GetItemAssets(eUIItemType.Lock);
							UIButton btnClicked = lockObj.GetComponent<UIButton>();
							EventDelegate.Add(btnClicked.onClick, OnClick_UnlockStarStone);
						}
						break;
				}
				
				if (lockObj)
				{
					lockObj.transform.parent = iconCells[i + 6].transform;
					// Raises the lock one depth above the cell sprite so it is drawn over the
					// empty-slot icon; this happens only in the main role branch.
					UIWidget widg = iconCells[i + 6].transform.GetComponent<UIWidget>();
					if(widg != null)
					{
						lockObj.GetComponent<UIWidget>().depth = widg.depth + 1;
					}
					lockObj.transform.localPosition = Vector3.zero;
					lockObj.transform.localScale = Vector3.one;
					continue;
				}

				SetItemEquip(iconCells[i + 6].transform, epws[i], bAnim, animItemId);
			}
		}else if (this.curRole.mRoleTye == ERoleType.ERT_Pet) {
			eEquipWearPos[] epws = null;
			// Pets have only star stone slots in cells 6 to 8, so every tab except tab 2 returns
			// here, and only the star stone case below can apply.
			if (curTabIndex == 2) {
				epws = new eEquipWearPos[] {eEquipWearPos.StarStone1, eEquipWearPos.StarStone2, eEquipWearPos.StarStone3};
			}else {
				return;
			}
			
			for(int i = 0; i < epws.Length; i++)
			{
				//设置锁
				if (iconCells[i + 6].transform.childCount > 0) {
					MyTools.ClearItems(iconCells[i + 6].transform);
				}
				
				GameObject lockObj = null;
				switch (epws[i]) {
					case eEquipWearPos.Ornaments2:
					case eEquipWearPos.Ornaments3:
						if (curTabIndex == 0 && (int)epws[i] - 7 >= Account.instance.mPlayer.mUnlockOrnamentsCell) {
							lockObj = BagPanel.GetItemAssets(eUIItemType.Lock);
							UIButton btnClicked = lockObj.GetComponent<UIButton>();
							EventDelegate.Add(btnClicked.onClick, OnClick_UnlockOrnament);
						}
						break;
					case eEquipWearPos.Medicine2:
					case eEquipWearPos.Medicine3:
						if (curTabIndex == 3 && (int)epws[i] - 13 >= Account.instance.mPlayer.mUnlockMedicineCell) {
							lockObj = BagPanel.GetItemAssets(eUIItemType.Lock);
							UIButton btnClicked = lockObj.GetComponent<UIButton>();
							EventDelegate.Add(btnClicked.onClick, OnClick_UnlockMedicine);
						}
						break;
					case eEquipWearPos.StarStone1:
					case eEquipWearPos.StarStone2:
					case eEquipWearPos.StarStone3:
						if (curRole.mLevel < GlobalConfig.Instance.StarStoneLevel) {
							lockObj = BagPanel.GetItemAssets(eUIItemType.Lock);
							UIButton btnClicked = lockObj.GetComponent<UIButton>();
							EventDelegate.Add(btnClicked.onClick, OnClick_UnlockStarStone);
						}
						break;
				}
				
				if (lockObj)
				{
					lockObj.transform.parent = iconCells[i + 6].transform;
					lockObj.transform.localPosition = Vector3.zero;
					lockObj.transform.localScale = Vector3.one;
					continue;
				}

				SetItemEquip(iconCells[i + 6].transform, epws[i], bAnim, animItemId);
			}
		}
	}
	
	/// <summary>
	/// Redraws all nine cells. bAnim and animItemId are passed on to SetItemEquip to control the
	/// pop-in tween.
	/// </summary>
	public void SetEquip(bool bAnim = false, int animItemId = -1)
	{
		SetEquipCell6(bAnim, animItemId);
		SetEquipCell3(bAnim, animItemId);
	}
	
	private void ItemClicked(ItemBase ib, ePositionType posType, ePositionType sidePosType, GameObject uiItem)
	{
		DetailsPanel.Show(curRole, ib, posType, sidePosType);
	}
	
	/// <summary>
	/// Handles release of an item that was already equipped. The drop is ignored during step 3 of
	/// guide 10010. The item is briefly reparented to tsfContentLeft only to read its x there; it
	/// is then put back under its old parent.
	/// </summary>
	private void ItemDropped(GameObject item, int globalId)
	{
		if (GuidManager.Instance.IsGuid &&
			(((GuidManager.Instance.GuideID == 10010) && (3 == GuidManager.Instance.Step)))) {
			return;
		}
		
		Transform tsfParent = item.transform.parent;
		item.transform.parent = this.tsfContentLeft;
		float xpos = item.transform.localPosition.x;
		item.transform.parent = tsfParent;
		
		// Released more than 32 units right of the left content root counts as taking the item off
		// into the bag. A full bag shows a message and redraws, popping that item back into its
		// cell. Otherwise a move to bag position 0 is sent, the loading layer is shown, and the
		// dragged copy is destroyed while the server reply is awaited.
		if (xpos > 32) {
			if (BagManager.Instance.IsFull()) {
				MsgBox.Show(1570256, MsgBox.Null);	//背包已满，无法卸下。
				SetEquip(false, globalId);
				return;
			}
			
			Equip equip = curRole.GetEquip(globalId);
			C2S_MoveItem pc_obj = new C2S_MoveItem();
			pc_obj.room_src = curRole.mRoleTye != ERoleType.ERT_MainRole ? RoomType.RoomType_PetEquip : RoomType.RoomType_Equip;
			pc_obj.room_tar = RoomType.RoomType_Bag;
			pc_obj.owner_id_src = curRole.mIndex;
			pc_obj.pos_src = (int)equip.m_CurWearPos;
			pc_obj.pos_tar = 0;
			pc_obj.global_id = globalId;
			UnityNetWork.instance.SendRPC<C2S_MoveItem>(pc_obj);
			ShieldingPanel.ShowLoadingLayerEx(true, 0.5f, 0.85f, true);
			
			Destroy(item);
			
			return;
		}
		
		Equip eq = curRole.GetEquip(globalId);
		// Battle medicine can be moved between positions 13 to 15, which are drawn in cells 6 to
		// 8. Each target rectangle is centred on the cell using its parent widget's sprite size: a
		// cell at (100, 50) with an 80 by 80 parent gives x from 60 to 140 and y from 10 to 90.
		// Dropping on the item's own position sends nothing.
		if (eq.m_ItemType == eItemType.Medicine_Battle) {
			//根据位置判断
			for(int i = 13; i != 16; ++i) {
				item.transform.parent = iconCells[i - 7].transform.parent;
				Vector3 itemPos = item.transform.localPosition;
				Vector3 target = iconCells[i - 7].transform.localPosition;
				Vector2 tempSize = new Vector2(iconCells[i - 7].parent.GetComponent<UISprite>().width, iconCells[i - 7].parent.GetComponent<UISprite>().height);
				Rect rt = new Rect(target.x-tempSize.x/2, target.y-tempSize.y/2, tempSize.x, tempSize.y);
				if (rt.Contains(itemPos) && eq.m_CurWearPos != (eEquipWearPos)i) {
					C2S_MoveItem pc_obj = new C2S_MoveItem();
					pc_obj.room_src = RoomType.RoomType_Equip;
					pc_obj.room_tar = RoomType.RoomType_Equip;
					pc_obj.pos_src = (int)eq.m_CurWearPos;
					pc_obj.pos_tar = i;
					pc_obj.global_id = globalId;
					UnityNetWork.instance.SendRPC<C2S_MoveItem>(pc_obj);
					ShieldingPanel.ShowLoadingLayerEx(true, 0.5f, 0.85f, true);
					
					Destroy(item);
					
					return;
				}
			}
		}
		// Star stones are handled the same way over positions 16 to 18 (cells 6 to 8), moving
		// within the pet equipment room for a pet and within the equipment room for the main role.
		if (Equip.IsStartStone(eq)) {
			for(int i = 16; i <= 18; i++) {
				item.transform.parent = iconCells[i - 10].transform.parent;
				Vector3 itemPos = item.transform.localPosition;
				Vector3 target = this.iconCells[i - 10].transform.localPosition;
				Vector2 tempSize = new Vector2(iconCells[i - 10].parent.GetComponent<UISprite>().width, iconCells[i - 10].parent.GetComponent<UISprite>().height);
				Rect rt = new Rect(target.x-tempSize.x/2, target.y-tempSize.y/2, tempSize.x, tempSize.y);
				if (rt.Contains(itemPos) && eq.m_CurWearPos != (eEquipWearPos)i) {
					C2S_MoveItem pc_obj = new C2S_MoveItem();
					pc_obj.room_src = curRole.mRoleTye != ERoleType.ERT_MainRole ? RoomType.RoomType_PetEquip : RoomType.RoomType_Equip;
					pc_obj.room_tar = curRole.mRoleTye != ERoleType.ERT_MainRole ? RoomType.RoomType_PetEquip : RoomType.RoomType_Equip;
					pc_obj.pos_src = (int)eq.m_CurWearPos;
					pc_obj.pos_tar = i;
					pc_obj.owner_id_src = curRole.mIndex;
					pc_obj.owner_id_tar = curRole.mIndex;
					pc_obj.global_id = globalId;
					UnityNetWork.instance.SendRPC<C2S_MoveItem>(pc_obj);
					ShieldingPanel.ShowLoadingLayerEx(true, 0.5f, 0.85f, true);
					
					Destroy(item);
					
					return;
				}
			}
		}
		
		// No target matched, so the item is put back under its parent and the cells are redrawn
		// with a pop on that item.
		item.transform.parent = tsfParent;
		SetEquip(false, globalId);
	}
	
	/// <summary>
	/// Runs on each drag step of an equipped item: closes the details panel and refreshes the
	/// role's attributes.
	/// </summary>
	private void ItemDrag(GameObject item, Vector2 delta)
	{
		UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
		RoleManager.Instance.UpdateAttrbute();
	}
	
	/// <summary>
	/// At a VIP level with free ornament unlocks, only a confirmation is shown. Otherwise, when
	/// diamonds are short, a message shows the missing amount and offers the shop; with enough
	/// diamonds, a confirmation shows the price and the lowest VIP level that unlocks for free.
	/// </summary>
	public void OnClick_UnlockOrnament()
	{
		VipData vip =  VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel);
		if (vip.open_FreeOrnamentCell)
		{
			MsgBox.Show(1570900, MsgBox.Null, ConfirmBuyUnlockOrnamentCell, vip.level);	//"VIP等级%s以上玩家享有一键解锁，是否现在开启？"
		}else
		{
			if (Account.instance.mGoldMoney < GlobalSetting.Instance.OrnamentsCellPrice) {
				MsgBox.Show(1500006, MsgBox.Null, GotoRecharge, GlobalSetting.Instance.OrnamentsCellPrice - Account.instance.mGoldMoney);//"钻石不足，无法购买该道具。\n是否现在前往商城购买钻石？"
			}else {
				MsgBox.Show(1570901, MsgBox.Null, ConfirmBuyUnlockOrnamentCell, 1, GlobalSetting.Instance.OrnamentsCellPrice, VipConfig.Instance.GetVipData_MinOpenFreeOrnamentCell().level);	//确定花费%s钻石开启器饰%s格？可使用VIP%s一键开启
			}
		}
	}
	/// <summary>
	/// Opens the shop on its gem page; the dialog result string is ignored.
	/// </summary>
	void GotoRecharge(string result)
	{
		var panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
		panel.ShowSub (Goods.SubShopType.Gem);
	}
	/// <summary>
	/// Sends the unlock of one ornament cell (pos 9, num 1) in the equipment room; the dialog
	/// result string is not read.
	/// </summary>
	public void ConfirmBuyUnlockOrnamentCell(string result)
	{
		rpc.C2S_UnlockSpace msg = new rpc.C2S_UnlockSpace();
		msg.room = RoomType.RoomType_Equip;
		msg.pos = 9;
		msg.num = 1;
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_UnlockSpace> (msg);
	}
	
	/// <summary>
	/// Same flow as OnClick_UnlockOrnament, but uses the medicine VIP flag, price and minimum VIP
	/// level.
	/// </summary>
	public void OnClick_UnlockMedicine()
	{
		VipData vip =  VipConfig.Instance.GetVipData(Account.instance.VipInfo.VipLevel);
		if (vip.open_FreeMedicineCell)
		{
			MsgBox.Show(1570900, MsgBox.Null, ConfirmBuyUnlockMedicineCell, vip.level);	//"VIP等级%s以上玩家享有一键解锁，是否现在开启？"
		}else
		{
			if (Account.instance.mGoldMoney < GlobalSetting.Instance.MedicineCellPrice) {
				MsgBox.Show(1500006, MsgBox.Null, GotoRecharge, GlobalSetting.Instance.MedicineCellPrice - Account.instance.mGoldMoney);//"钻石不足，无法购买该道具。\n是否现在前往商城购买钻石？"
			}else {
				MsgBox.Show(1570901, MsgBox.Null, ConfirmBuyUnlockMedicineCell, 1, GlobalSetting.Instance.MedicineCellPrice, VipConfig.Instance.GetVipData_MinOpenFreeMedicineCell().level);	//确定花费%s钻石开启药品%s格？可使用VIP%s一键开启
			}
		}
	}
	
	/// <summary>
	/// Star stone locks cannot be bought, so clicking one only shows a message.
	/// </summary>
	public void OnClick_UnlockStarStone()
	{
		MsgBox.Show(1000000284, MsgBox.Null);
	}
	
	/// <summary>
	/// Sends the unlock of one medicine cell (pos 15, num 1) in the equipment room.
	/// </summary>
	public void ConfirmBuyUnlockMedicineCell(string result)
	{
		rpc.C2S_UnlockSpace msg = new rpc.C2S_UnlockSpace();
		msg.room = RoomType.RoomType_Equip;
		msg.pos = 15;
		msg.num = 1;
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_UnlockSpace> (msg);
	}
	
	/// <summary>
	/// Handles an item dropped from the bag onto the panel. Unknown items are ignored. Equipping
	/// another player's pet, or giving a pet medicine, ornaments or costume weapon, headwear or
	/// cloak, is refused: a message is shown and the bag reloads that item back in place.
	/// </summary>
	public void DropItem(GameObject item, int globalId)
	{
		Equip equip = (Equip)BagManager.Instance.GetItem(globalId);
		if (equip == null) {
			return;
		}
		
		if (curRole.mRoleTye != ERoleType.ERT_MainRole && curRole.mOwnerGuid != Account.instance.mAccountGUID) {
			MsgManager.Instance.ShowPopMsg(1570792);	//他人的宠物，不能更换装备！
			bag.LoadItems(false, globalId);
			return;
		}
		if (curRole.mRoleTye == ERoleType.ERT_Pet) {
			if (equip.m_ItemType == eItemType.Medicine_Battle || equip.m_EquipType == eEquipType.Ornaments || equip.m_EquipType == eEquipType.Clothing_Weapons
				|| equip.m_EquipType == eEquipType.Clothing_HeadWear || equip.m_EquipType == eEquipType.Clothing_Cloak) {
				MsgManager.Instance.ShowPopMsg(1570687);	//宠物不能使用该类型装备
				
				bag.LoadItems(false, globalId);
				return;
			}
		}
		
		eEquipWearPos ewp = eEquipWearPos.None;
		GameObject tsfParent = item.transform.parent.gameObject;
		// Covers all 18 positions; the last twelve are mapped back onto cells 6 to 8 by the index
		// shifts below.
		eEquipWearPos[] epws = {eEquipWearPos.Helmet, eEquipWearPos.Clothes, eEquipWearPos.Weapon_Main, eEquipWearPos.Gloves, eEquipWearPos.Shoes, eEquipWearPos.Weapon_Deputy,
							eEquipWearPos.Ornaments1, eEquipWearPos.Ornaments2, eEquipWearPos.Ornaments3,
							eEquipWearPos.Clothing_Weapons, eEquipWearPos.Clothing_Cloth, eEquipWearPos.Clothing_Cloak,
							eEquipWearPos.Medicine1, eEquipWearPos.Medicine2, eEquipWearPos.Medicine3,
							eEquipWearPos.StarStone1, eEquipWearPos.StarStone2, eEquipWearPos.StarStone3
							};
		for(int i = 0; i < epws.Length; i++)
		{
			// Costume entries shift by 3, medicine by 6 and star stones by 9, so every array index
			// lands on cells 0 to 8. For example, index 15 (StarStone1) becomes cell 6.
			int tempIndex = i;
			if (epws[i] == eEquipWearPos.Clothing_Weapons || epws[i] == eEquipWearPos.Clothing_Cloth || epws[i] == eEquipWearPos.Clothing_Cloak)
			{
				tempIndex -= 3;
			}else if (epws[i] == eEquipWearPos.StarStone1 || epws[i] == eEquipWearPos.StarStone2 || epws[i] == eEquipWearPos.StarStone3)
			{
				tempIndex -= 9;
			}else if (epws[i] == eEquipWearPos.Medicine1 || epws[i] == eEquipWearPos.Medicine2 || epws[i] == eEquipWearPos.Medicine3)
			{
				tempIndex -= 6;
			}
			
			//根据位置判断
			item.transform.parent = iconCells[tempIndex].transform.parent;
			Vector3 target = iconCells[tempIndex].transform.localPosition;
			Vector2 tempSize = new Vector2(iconCells[tempIndex].parent.GetComponent<UIWidget>().width, iconCells[tempIndex].parent.GetComponent<UIWidget>().height);
			Rect rt = new Rect(target.x-tempSize.x/2, target.y-tempSize.y/2, tempSize.x, tempSize.y);
			// The first position whose cell contains the drop wins. Because the ornament entries
			// come before the other groups that share cells 6 to 8, a drop there always matches an
			// ornament first, so this loop never picks a costume position. It then switches to the
			// medicine position six entries later or the star stone position nine entries later
			// when the item is one of those.
			if (rt.Contains(item.transform.localPosition)) {
				ewp = epws[i];
				if (ewp == eEquipWearPos.Ornaments1 || ewp == eEquipWearPos.Ornaments2 || ewp == eEquipWearPos.Ornaments3) {
					if (equip.m_ItemType == eItemType.Medicine_Battle || equip.m_ItemType == eItemType.Medicine_Normal) {
						ewp = epws[i + 6];
					}else if (Equip.IsStartStone(equip)) {
						ewp = epws[i + 9];
					}
				}
				
				break;
			}
		}
		item.transform.parent = tsfParent.transform;
		// During guide 10008 the drop position is discarded, so CheckCanEquip chooses the slot on
		// its own.
		if (GuidManager.Instance.IsGuid
		&& (GuidManager.Instance.GuideID == 10008)
		   ) {
			ewp = eEquipWearPos.None;
		}

		// CheckCanEquip returns the position to use. A locked second or third ornament or medicine
		// slot falls back to the first slot of its group, and a star stone below the required
		// level is refused with a message.
		eEquipWearPos bestPos = curRole.CheckCanEquip(equip, ewp);
		switch(bestPos)
		{
			case eEquipWearPos.Ornaments2:
			case eEquipWearPos.Ornaments3:
			if((int)bestPos - 7 >= Account.instance.mPlayer.mUnlockOrnamentsCell)
			{
				bestPos = eEquipWearPos.Ornaments1;
			}
			break;
			case eEquipWearPos.Medicine2:
			case eEquipWearPos.Medicine3:
			if((int)bestPos - 13 >= Account.instance.mPlayer.mUnlockMedicineCell)
			{
				bestPos = eEquipWearPos.Medicine1;
			}
			break;
			case eEquipWearPos.StarStone1:
			case eEquipWearPos.StarStone2:
			case eEquipWearPos.StarStone3:
			if(curRole.mLevel < GlobalConfig.Instance.StarStoneLevel)
			{
				MsgManager.Instance.ShowPopMsg(1000000303);//etItemUseError.IUE_RoleLevelLow 人物等级不足
				bestPos = eEquipWearPos.None;
			}
			break;
		}
		
		// None or End means the item cannot be equipped, so the bag reloads with that item.
		// Otherwise a move from the bag is sent, the dragged copy is destroyed, and one bag reload
		// is suppressed. The panel then switches to the tab that shows the new item: battle
		// medicine goes to tab 3, equipment type 13 to 15 to tab 1, 16 to 20 to tab 2, and
		// anything else to tab 0.
		switch (bestPos) {
			case eEquipWearPos.None:
			case eEquipWearPos.End:
				bag.LoadItems(false, globalId);
				break;
			default: {
				C2S_MoveItem pc_obj = new C2S_MoveItem();
				pc_obj.room_src = RoomType.RoomType_Bag;
				pc_obj.room_tar = curRole.mRoleTye != ERoleType.ERT_MainRole ? RoomType.RoomType_PetEquip : RoomType.RoomType_Equip;
				pc_obj.owner_id_tar = curRole.mIndex;
				pc_obj.pos_src = (int)equip.m_CurWearPos;
				pc_obj.pos_tar = (int)bestPos;
				pc_obj.global_id = globalId;
				UnityNetWork.instance.SendRPC<C2S_MoveItem>(pc_obj);
				ShieldingPanel.ShowLoadingLayerEx(true, 0.5f, 0.85f, true); 
				
				Destroy(item);
				
				canLoadBagItems = false;
				if (equip.m_ItemType == eItemType.Medicine_Battle) {
					SetTab(3);
				}else if ((int)equip.m_EquipType >= 13 && (int)equip.m_EquipType <= 15) {
					SetTab(1);
				}else if ((int)equip.m_EquipType >= 16 && (int)equip.m_EquipType <= 20) {
					SetTab(2);
				}else {
					SetTab(0);
				}
				break;
			}
		}
		
		// Always redraws all nine cells, popping the item with this global id if it is shown.
		SetEquip(false, globalId);
	}
	
	/// <summary>
	/// Clears the passive skill slots, and the active slots at the same indices, then clears the
	/// skill text. Loop bounds come from the passive array, so an active slot beyond its length is
	/// not cleared.
	/// </summary>
	private void ClearSkillInfo()
	{
		m_CurSelectSkill = null;
		for(int i = 0;i < tsfPassiveSkills.Length;i++)
		{
			if(i < tsfActiveSkills.Length)
				MyTools.ClearItems(tsfActiveSkills[i]);
			MyTools.ClearItems(tsfPassiveSkills[i]);
		}
		txtSkillName.text = string.Empty;
		txtSkillDescription.text = string.Empty;
	}
	
	/// <summary>
	/// Builds three active and four passive skill slots, so tsfActiveSkills needs at least 3
	/// entries and tsfPassiveSkills at least 4. Empty slots get a lock sprite at depth 7. A passive
	/// skill counts as active only once the role's level reaches its pet_limit_level. The first
	/// skill built is selected and its details are shown.
	/// </summary>
	public void InitSkills()
	{
		for(int i = 0;i < 3;i++)
		{
			if( i < curRole.GetSkillCount(SkillType.Active) )
			{
				var skill = curRole.GetSkill(SkillType.Active,i);
				GameObject obj = UIItemSkill.New();
				
				obj.transform.parent = tsfActiveSkills[i].transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				var item = obj.GetComponent<UIItemSkill>();
				item.Init(skill,curRole);
				item.SetPetSkillLevel(0);
				item.handler = OnClickSkill;
				if(m_CurSelectSkill == null)
				{
					m_CurSelectSkill = item;
				}
			}
			else
			{
				GameObject obj = BagPanel.GetItemAssets(eUIItemType.Lock);
				obj.name = "skill_lock";
				obj.GetComponent<UISprite>().depth = 7;
				
				obj.transform.parent = tsfActiveSkills[i].transform;
				obj.transform.localPosition = Vector3.one;
				obj.transform.localScale = Vector3.one;
			}
		}
		
		for(int i = 0; i < 4; i++)
		{
			if ( i < curRole.GetSkillCount(SkillType.Passive))
			{
				var skill = curRole.GetSkill(SkillType.Passive, i);
				GameObject obj = UIItemSkill.New();
				
				obj.transform.parent = tsfPassiveSkills[i].transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				var item = obj.GetComponent<UIItemSkill>();
				item.Init(skill, curRole);
				
				if(skill.pet_limit_level <= curRole.mLevel)
				{
					item.Active = true;
					item.SetPetSkillLevel(0);
				}
				else
				{
					item.Active = false;
					item.SetPetSkillLevel(0);
				}
				
				
				
				item.handler = OnClickSkill;
				if(m_CurSelectSkill == null)
				{
					m_CurSelectSkill = item;
				}
			}
			else
			{
				GameObject obj = BagPanel.GetItemAssets(eUIItemType.Lock);
				obj.name = "skill_lock";
				obj.GetComponent<UISprite>().depth = 7;
				
				obj.transform.parent = tsfPassiveSkills[i].transform;
				obj.transform.localPosition = Vector3.one;
				obj.transform.localScale = Vector3.one;
			}
		}
		
		if(m_CurSelectSkill != null)
		{
			OnClickSkill(m_CurSelectSkill);
		}
		
	}
	
	/// <summary>
	/// Unmarks the previous selection, marks the clicked skill, and shows its details by type and
	/// position index.
	/// </summary>
	private void OnClickSkill(UIItemSkill uis)
	{
		if(m_CurSelectSkill)
			m_CurSelectSkill.Selected = false;
		uis.Selected = true;
		m_CurSelectSkill = uis;
		
		SetSkillDetails(m_CurSelectSkill.skill.type, m_CurSelectSkill.skill.posIndex);
	}
	
	private void SetSkillDetails(SkillType type, int index)
	{
		Skill skill = curRole.GetSkill(type, index); 
		
		// Active and Final skills use type id 1, and all other skills use 2. The language id is
		// then 1700001 or 1700002, and that text is shown in full-width brackets after the skill
		// name.
		int skillTypeId = (skill.type == SkillType.Active || skill.type == SkillType.Final) ? 1 : 2;
		txtSkillName.text = Language.Lang(skill.nameId)+ "（" + Language.Lang(skillTypeId + 1700000) + "）";
		txtSkillDescription.text = Language.Lang(skill.detailId);
	}
	
	/// <summary>
	/// UIToggle.current is the toggle sending the event. The handler ignores the switch-off event
	/// and clicks on the tab already shown, so SetTab runs once per real change. The other three
	/// tab handlers work the same way.
	/// </summary>
	public void OnClick_Tab1()
	{
		if (!UIToggle.current || !UIToggle.current.value || curTabIndex == 0)
		{
			return;
		}
		
		SetTab(0);
	}
	
	public void OnClick_Tab2()
	{
		if (!UIToggle.current || !UIToggle.current.value || curTabIndex == 1)
		{
			return;
		}
		
		SetTab(1);
	}
	
	public void OnClick_Tab3()
	{
		if (!UIToggle.current || !UIToggle.current.value || curTabIndex == 2)
		{
			return;
		}
		
		SetTab(2);
	}
	
	public void OnClick_Tab4()
	{
		if (!UIToggle.current || !UIToggle.current.value || curTabIndex == 3)
		{
			return;
		}
		
		SetTab(3);
	}
	
	/// <summary>
	/// Closes any open details panel before opening the skill panel, passing this panel as its
	/// return target.
	/// </summary>
	public void OnClick_Skill()
	{
		if (UIManager.Instance.hasPanel(ePanelType.DetailsPanel)) {
			UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
		}
		
		SkillPanel.OpenPanel(ePanelType.RolesInfoPanel);
	}
	
	/// <summary>
	/// itemCount is -1 until the first take-off, which makes UpdateTakeOff do nothing. Afterwards
	/// it holds the number of moves sent by the last take-off.
	/// </summary>
	int itemCount = -1;
	int countTakeOff = 0;
	bool canTakeOff = true;
	/// <summary>
	/// Each call counts one finished move. When the count reaches itemCount, take-off is allowed
	/// again and the count resets. For example, with 3 items, the third call re-enables the button.
	/// </summary>
	public void UpdateTakeOff()
	{
		if(itemCount == -1)
			return;
		countTakeOff ++;
		if(countTakeOff >= itemCount)
		{
			canTakeOff = true;
			countTakeOff = 0;
		}
	}
	/// <summary>
	/// Takes off only the six main slots and the three star stone slots; ornaments, costume and
	/// medicine stay on. Nothing happens with no items or while an earlier take-off is still
	/// counting.
	/// </summary>
	public void OnClick_TakeOff()
	{
		if(!canTakeOff)
			return;
		eEquipWearPos[] epws = 
		{
			eEquipWearPos.Helmet, eEquipWearPos.Clothes, eEquipWearPos.Weapon_Main,
			eEquipWearPos.Gloves, eEquipWearPos.Shoes, eEquipWearPos.Weapon_Deputy,
			eEquipWearPos.StarStone1, eEquipWearPos.StarStone2, eEquipWearPos.StarStone3
		};
		
		List<Equip> equipList = new List<Equip>();
		for(int i = 0; i < epws.Length; i++)
		{
			Equip tempEquip = curRole.GetEquip(epws[i]);
			if (tempEquip != null)
				equipList.Add(tempEquip);
		}
		if (equipList.Count <= 0)
			return;
		// Free space is CellCount minus SortItemList.Count. With 40 cells, 38 used and 3 items to
		// remove, 3 > 2, so a message is shown and nothing is sent.
		if (equipList.Count > BagManager.Instance.CellCount - BagManager.Instance.SortItemList.Count) {
			//背包剩余格子不足，脱不下来
			MsgManager.Instance.ShowPopMsg(1570686);	
			return;
		}
		
		itemCount = equipList.Count;
		canTakeOff = false;
		// One move request is sent per item, each to bag position 0. canTakeOff stays false until
		// UpdateTakeOff has been called once per item.
		for(int i = 0; i < equipList.Count; i++)
		{
			C2S_MoveItem pc_obj = new C2S_MoveItem();
			pc_obj.room_src = curRole.mRoleTye != ERoleType.ERT_MainRole ? RoomType.RoomType_PetEquip : RoomType.RoomType_Equip;
			pc_obj.room_tar = RoomType.RoomType_Bag;
			pc_obj.owner_id_src = curRole.mIndex;
			pc_obj.pos_src = (int)equipList[i].m_CurWearPos;
			pc_obj.pos_tar = 0;
			pc_obj.global_id = equipList[i].m_GlobalId;
			UnityNetWork.instance.SendRPC<C2S_MoveItem>(pc_obj);
		}
	}
	/// <summary>
	/// Closes item details, re-shows an existing chat panel and, when a shop panel exists, brings
	/// it back while closing the main panel and hiding the scene map. It then closes this panel and
	/// clears the list returned by getNewItems.
	/// </summary>
	private void closePanel()
	{
		if (UIManager.Instance.hasPanel(ePanelType.DetailsPanel)) {
			UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
		}
		if (UIManager.Instance.hasPanel(ePanelType.ChatPanel)) {
			UIManager.Instance.GetPanel(ePanelType.ChatPanel).gameObject.SetActive(true);
		}
		
		if (UIManager.Instance.hasPanel(ePanelType.ShopPanel)) {
			UIManager.Instance.ShowPanel(ePanelType.ShopPanel);
			UIManager.Instance.ClosePanel(ePanelType.MainPanel);
			SceneManager.instance.scene.map.gameObject.SetActive(false);
		}
		
		UIManager.Instance.ClosePanel(ePanelType.RolesInfoPanel);

		List<int> tt = Account.instance.getNewItems();
		tt.Clear();
	}
	/// <summary>
	/// Reopens the panel stored in backPanelType; some targets also re-show the scene map. Any
	/// other value, including UnknownPanel, returns to the main panel and shows the map.
	/// backPanelType is reset afterwards, so the next Show without a panel type returns to the main
	/// panel.
	/// </summary>
	public void OnClick_Return()
	{
		closePanel();
		
		if(backPanelType == ePanelType.ChapterPanel)
		{
			ChapterPanel.OpenPanel(ePanelType.UnknownPanel, null);
			if(UIManager.Instance.hasPanel(ePanelType.MainPanel))
			{
				UIManager.Instance.GetPanel(ePanelType.MainPanel).gameObject.SetActive(false);
			}
			
		}else if (backPanelType == ePanelType.BattleFailHelpPanel) {
			UIManager.Instance.GetPanel(ePanelType.BattlePanel).gameObject.SetActive(true);
			UIManager.Instance.ShowPanel(ePanelType.BattleFailHelpPanel);
		}else if (backPanelType == ePanelType.SignupPanel) {
			UIManager.Instance.ShowPanel(ePanelType.SignupPanel);
		} else if(backPanelType == ePanelType.PartnerPanel) {
			if(UIManager.Instance.hasPanel(ePanelType.PartnerPanel))
				UIManager.Instance.GetPanel(ePanelType.PartnerPanel).gameObject.SetActive(true);
			else
				UIManager.Instance.ShowPanel(ePanelType.PartnerPanel);
			SceneManager.instance.scene.map.gameObject.SetActive(true);
		}else if(backPanelType == ePanelType.StarStoneAdventurePanel) {
			if(UIManager.Instance.hasPanel(ePanelType.StarStoneAdventurePanel))
				UIManager.Instance.GetPanel(ePanelType.StarStoneAdventurePanel).gameObject.SetActive(true);
			else
				UIManager.Instance.ShowPanel(ePanelType.StarStoneAdventurePanel);
		}else if(backPanelType == ePanelType.WorldBossPanel) {
			UIManager.Instance.SetPanelActive(ePanelType.WorldBossPanel,true);
			SceneManager.instance.scene.map.gameObject.SetActive(true);
		}else if(backPanelType == ePanelType.CashCowPanel) {
			UIManager.Instance.SetPanelActive(ePanelType.CashCowPanel,true);
			SceneManager.instance.scene.map.gameObject.SetActive(true);
		}else if(backPanelType == ePanelType.SnowmanPanel) {
			UIManager.Instance.SetPanelActive(ePanelType.SnowmanPanel,true);
			SceneManager.instance.scene.map.gameObject.SetActive(true);
		}
		else
		{
			if(UIManager.Instance.hasPanel(ePanelType.MainPanel))
				UIManager.Instance.GetPanel(ePanelType.MainPanel).gameObject.SetActive(true);
			else UIManager.Instance.ShowPanel(ePanelType.MainPanel);
			SceneManager.instance.scene.map.gameObject.SetActive(true);
			
		}
		backPanelType = ePanelType.UnknownPanel;

	}
	
	/// <summary>
	/// Only a successful use that produced items gives feedback. Each product's reward type is
	/// converted with convertType, queued with its id and count, and all queued rewards are shown
	/// together.
	/// </summary>
	public void handleUseItem(rpc.S2C_UseItem msg)
	{
		if((msg.ret == rpc.ItemUseResult.IUR_Successed) && (msg.produces != null))
		{
			for (int i=0; i<msg.produces.Count; i++)
			{
				rpc.ObjectInfo item = msg.produces[i];
				RewardPopManager.Instance.AddPopReward((int)convertType((rpc.ERewardType)item.type), item.id, item.num);
			}
			
			RewardPopManager.Instance.ShowPopReward();
		}
	}
	
	/// <summary>
	/// Maps money, item and pet rewards to the matching mail item type; every other reward type
	/// becomes MIT_UnKnow.
	/// </summary>
	public static rpc.MailItemType convertType(rpc.ERewardType rewardType)
	{
		switch (rewardType)
		{
			case rpc.ERewardType.ERewardType_Money:
				return rpc.MailItemType.MIT_Currency;
			case rpc.ERewardType.ERewardType_Item:
				return rpc.MailItemType.MIT_Item;
			case rpc.ERewardType.ERewardType_Pet:
				return rpc.MailItemType.MIT_Pet;
			default:
				return rpc.MailItemType.MIT_UnKnow;
		}
	}
}
