/*
 * Opens an adventure hall panel in two stages. OpenPanel checks the configured daily time windows,
 * sets a static loading flag and sends an enter request; DoOpenPanel then receives the server
 * reply, clears the flag, and shows and initializes the panel. The reply is kept in HallInfo and
 * drives three parts: a header with times and cost, a grid of joinable rooms, and a horizontal
 * list of dungeons for creating a room. Join and create clicks check the remaining times and the
 * ticket balance before sending a request. Their replies arrive in onEnterRoom and doCreateRoom,
 * which open the adventure panel with setPanelActive as its visibility callback, while bought
 * times come back through the shop manager's purchase event.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public class SocietyRoomPanel : ViewPanel {
	public UILabel 			Consume;
	public UILabel 			Count;
	
	public UIButton			RecommendBtn;
	public UIButton			CreateEntryBtn;
	public UIButton			BuyBtn;

	private S2C_EnterSocietyAdHall	HallInfo;

	public GameObject 		RecommendPanel;
	public UILabel 			RecommendDescribe;
	public UIScrollView 	RoomScroll;
	public GameObject 		RoomCell;
	public GameObject 		RecommendCollider;
	
	public GameObject 		CreatePanel;
	public UILabel 			CreateDescribe;
	public UIScrollView 	NewRoolScrollView;
	public GameObject 		NewRoomGrid;
	public GameObject 		NewRoomCell;

	private List<GameObject> 			roomGoList = new List<GameObject>();

	/// <summary>
	/// Shop goods id used both to find the player's purchase count for extra times and to filter
	/// purchase events in OnPurchased.
	/// </summary>
	private int 						buyTimesGoodsId = 650025;

	private List<SocietyDungeon> 		newRoomList = new List<SocietyDungeon>();
	private List<GameObject> 			newRoomGoList = new List<GameObject>();

	/// <summary>
	/// Stored by OpenPanel before any panel instance exists, hence static. It hides the caller
	/// (false) when the hall opens and shows it again (true) in onClick_Back, which then resets it
	/// to the default.
	/// </summary>
	private static OneParamCallback<bool> setActiveCallback = Util.DefaultOneParamCallback<bool>;

	/// <summary>
	/// Set while an enter request is pending. Further OpenPanel calls are ignored, and DoOpenPanel
	/// ignores any reply that arrives while it is not set.
	/// </summary>
	private static bool 				isLoading = false;

	public static void OpenPanel(OneParamCallback<bool> callback = null){
		if( !isLoading ){
			// Outside every configured window, the prompt is shown locally and no request is sent.
			// With an empty window list this check never blocks.
			if( IsAdventureSpecificClose() ){
				AdventureClosePrompt();
				return ;
			}
			isLoading = true;
			setActiveCallback = callback == null ? Util.DefaultOneParamCallback<bool> : callback;
			ShieldingPanel.ShowLoadingLayer(true);
			GameClient.instance.EnterSocietyAdHall();
		}
	}
	
	public static void DoOpenPanel(S2C_EnterSocietyAdHall msg){
		if( isLoading ){
			isLoading = false;
			// The loading layer is hidden through a 0.1 s timer instead of immediately.
			MyTimer.SetTimeout(0.1f, ShieldingPanel.ShowLoadingLayer, false);
			
			switch(msg.result){
				case EEnterSocietyAdHall.EESH_Ok :
					// The caller is hidden only on Ok. Any other result leaves the caller visible
					// and the callback stored.
					setActiveCallback(false);
					SocietyRoomPanel open = UIManager.Instance.ShowPanel(ePanelType.SocietyRoomPanel) as SocietyRoomPanel;
					open.init(msg);
					break;
				// A closed state reported by the server reuses the same local time-window prompt.
				case EEnterSocietyAdHall.EESH_NotOpen :
					AdventureClosePrompt();
					break;
				default :
					break;
			}
		}
	}

	private static List<ActivityTime> 	ActivityTimeList = new List<ActivityTime>();

	public static void SetActivityTime(List<ActivityTime> timeList){
		// Null is replaced by an empty list, so the loops and Count checks in this class never see
		// null.
		ActivityTimeList = timeList == null ? new List<ActivityTime>() : timeList;
	}

	private static void AdventureClosePrompt(){
		// All windows but the last go into beginTime, which starts with a newline, and each is
		// followed by a newline; the last window alone goes into endTime. With windows 720-780 and
		// 1200-1260, beginTime is "\n" + first range + "\n" and endTime is the second range. An
		// empty list leaves "\n" and an empty string.
		string beginTime = "\n", endTime = string.Empty;
		
		for(int i = 0; i < ActivityTimeList.Count; i++){
			string time = Util.FormatTime(ActivityTimeList[i].beginMinutes) + "~" + Util.FormatTime(ActivityTimeList[i].endMinutes);
			if( i != ActivityTimeList.Count - 1 ){
				beginTime += time + "\n";
			}
			else{
				endTime = time;
			}
		}
		
		MsgBox.Show(Language.Lang(1570661, beginTime, endTime), MsgBox.Null);
	}

	public static bool IsAdventureSpecificOpen(){
		bool openFlag = false;
		System.DateTime now = GlobalManager.Instance.GetTime();
		// Works in minutes since midnight of the game time, with begin inclusive and end
		// exclusive. At 12:30 the value is 750, inside 720-780; at 13:00 it is 780, which is
		// outside.
		int currentMinutes = now.Hour * 60 + now.Minute;
		for(int i = 0; i < ActivityTimeList.Count; i++){
			if( currentMinutes >= ActivityTimeList[i].beginMinutes && currentMinutes < ActivityTimeList[i].endMinutes){
				openFlag = true;
				break;
			}
		}
		
		return openFlag;
	}
	
	public static bool IsAdventureSpecificClose(){
		// Closed only when windows exist and none contains the current time, so an empty list
		// means no time restriction.
		return ActivityTimeList.Count > 0 && !IsAdventureSpecificOpen();
	}

	/// <summary>
	/// 用于面板初始化后就需要使用的事件
	/// 如 云中寨 请求卡刷新时使用
	/// 由于 云中寨的协议是直接返回到 SocietyAdventurePanel的,而SocietyAdventurePanel会默认关闭SocietyRoomPanel.
	/// 这时 云中寨 请求卡刷新 需要使用的方法 将在 SocietyRoomPanel 初始化完成后 被调用
	/// </summary>
	/// <param name="callback">Callback.</param>
	/// <param name="param">Parameter.</param>
	public void addEvent(OneParamCallback<object> callback, object param){
		// Callbacks queued here run in order on the next OnEnable, and the list is then cleared.
		eventList.Add(Util.ConstructNoParamCallback(callback, param));
	}

	private List<NoParamCallback> eventList = new List<NoParamCallback>();

	private void init(S2C_EnterSocietyAdHall msg){
		// HallInfo must be set before the init calls below, because initCommon and
		// initRecommendPanel write back into it.
		HallInfo = msg;
		
		// Both sub-panels stay active from here on; they are shown and hidden by moving
		// CreatePanel off-screen, not by deactivating it.
		RecommendPanel.SetActive(true);
		CreatePanel.SetActive(true);

		initCommon(msg.typeTimes);
		initRecommendPanel(msg.adRooms);
		initCreatePanel();
		onClick_Recommend();
	}
	
	private void initCommon(SocAdTypeTimes commonInfo){
		Consume.text = "x" + commonInfo.consume;
		// The cost label is shown only for paid types. The remaining count is maxTimes minus
		// usedTimes, so max 3 with used 1 shows 2/3.
		Consume.gameObject.SetActive( commonInfo.adType != ESocAdType.SAT_Free );
		
		string type = commonInfo.adType == ESocAdType.SAT_Free ? Language.Lang(1570662) : Language.Lang(1570630);
		Count.text = type + " " + (commonInfo.maxTimes - commonInfo.usedTimes) + "/" + commonInfo.maxTimes;
		// Buying is offered only for paid types after at least one use, in line with the usedTimes
		// == 0 early return in InternalBuy.
		BuyBtn.gameObject.SetActive( commonInfo.adType != ESocAdType.SAT_Free && commonInfo.usedTimes != 0 );
		
		// Later checks and OnPurchased read the counts from HallInfo, so the latest values are
		// stored there.
		HallInfo.typeTimes = commonInfo;
	}
	
	public void updateCommon(SocAdTypeTimes commonInfo){
		initCommon(commonInfo);
	}
	
	public void onClick_Recommend(){
		RecommendPanel.transform.localPosition = Vector3.zero;
		// Multiplying by 10000 moves the create panel out of view while keeping it active.
		CreatePanel.transform.localPosition = Vector3.one * 10000;
		RecommendBtn.gameObject.SetActive(false);
		CreateEntryBtn.gameObject.SetActive(false);
	}
	
	public void onClick_CreateEntry(){
		SocAdTypeTimes commonInfo = HallInfo.typeTimes;

		// With no times left, the create panel stays hidden and the buy dialog opens without the
		// limit popup.
		if(commonInfo.usedTimes >= commonInfo.maxTimes){
			InternalBuy(false);
			return;
		}
		
		CreatePanel.transform.localPosition = Vector3.zero;
	}
	
	public void onClick_CloseCreateEntry(){
		CreatePanel.transform.localPosition = Vector3.one * 10000;
	}

	private void initRecommendPanel(List<SocietyAdRoomInfo> infoList){
		RecommendDescribe.text = Language.Lang(1570631, GlobalConfig.Instance.SocietyAdventureFreeTimes);

		// Rebuilds the grid from scratch. Old clones are destroyed, and the RoomCell template is
		// enabled only while cloning. Each clone's position in roomGoList equals its index in
		// infoList, which onClick_Enter relies on to read HallInfo.adRooms.
		for(int i = 0; i < roomGoList.Count; i++){
			GameObject.DestroyImmediate(roomGoList[i]);
		}
		roomGoList.Clear();

		RoomCell.SetActive(true);
		for(int j = 0; j < infoList.Count; j ++){
			GameObject roomGo = Instantiate(RoomCell) as GameObject;
			roomGo.transform.parent = RoomCell.transform.parent;
			roomGo.transform.localScale = Vector3.one;
			roomGo.transform.localPosition = getPosByRecommendIndex(j);

			SocietyDungeon dungeon = LevelManager.Instance.getSocietyDungeonById(infoList[j].dungeonID, 1);
			// An unknown dungeon id falls back to a default SocietyDungeon, so the texture path is
			// still built.
			dungeon = dungeon == null ? new SocietyDungeon() : dungeon;
			Util.getChildren(roomGo, "Bg").GetComponent<UITexture>().mainTexture =
								ResourceManager.Instance.LoadSync("Texture/SocietyScene/" + dungeon.smallBg) as Texture;

			Util.getChildren(roomGo, "PlayerName").GetComponent<UILabel>().text =  infoList[j].createrName;
			Util.getChildren(roomGo, "NameSuffix").GetComponent<UILabel>().text = Language.Lang(1570632, "");
			Util.getChildren(roomGo, "Number").GetComponent<UILabel>().text = Language.Lang(1570633, infoList[j].memberNum + "/" + infoList[j].maxMemberNum);
			// A full room (memberNum >= maxMemberNum) gets a red count, the other button text and
			// a disabled button. For example, 4/4 is full and 3/4 can be joined.
			Util.getChildren(roomGo, "Number").GetComponent<UILabel>().color = infoList[j].memberNum < infoList[j].maxMemberNum ? Color.green : Color.red;
			Util.getChildren(roomGo, "LevelName").GetComponent<UILabel>().text = infoList[j].dungeonName;
			
			Util.getChildren(roomGo, "RoomButtonText").GetComponent<UILabel>().text = infoList[j].memberNum >= infoList[j].maxMemberNum ? Language.Lang(1570635) : Language.Lang(1570634);
			Util.setButtonEnabled(Util.getChildren(roomGo, "RoomButton").GetComponent<UIButton>(), infoList[j].memberNum < infoList[j].maxMemberNum);
			// The listener sits on the RoomButton child, so onClick_Enter looks up the clicked
			// object's parent, the cloned cell.
			Util.getChildren(roomGo, "RoomButton").AddComponent<UIEventListener>().onClick = onClick_Enter;
			
			roomGoList.Add(roomGo);
		}
		// The collider is enabled only for more than 6 rooms, that is, beyond three rows of two.
		RecommendCollider.SetActive(infoList.Count > 6);

		RoomCell.SetActive(false);
		RoomScroll.ResetPosition();

		// From init, infoList is HallInfo.adRooms itself. Copying before Clear keeps the rooms
		// from being lost.
		List<SocietyAdRoomInfo> copy = new List<SocietyAdRoomInfo>(infoList);
		HallInfo.adRooms.Clear();
		HallInfo.adRooms.AddRange(copy);
	}
	
	public void updateRecommendPanel(S2C_SocietyAdUpdate msg){
		initRecommendPanel(msg.adRooms);
	}
	
	private Vector3 getPosByRecommendIndex(int index){
		// Two columns 555 apart, with rows 150 lower each. Index 5 gives column 1, row 2, position
		// (555, -300, 0).
		int column = index % 2;
		int row = index / 2;
		
		return new Vector3(column * 555, row * -150, 0);
	}
	
	private int getIndexByRoom(GameObject room){
		// Stays -1 when the object is not one of the current clones.
		int index = -1;
		for(int i = 0; i < roomGoList.Count; i ++){
			if( room == roomGoList[i] ){
				index = i;
				break;
			}
		}
		return index;
	}

	private void onClick_Enter(GameObject go){
		int index = getIndexByRoom(go.transform.parent.gameObject);

		if( index == -1 ){
			MsgPopPanel.PopMsg(Language.Lang(1570666));
			return ;
		}
		
		// Checks run in this order: room full, no times left (buy dialog), too few tickets for a
		// paid type (shop offer with the shortfall, e.g. consume 5 with 2 tickets gives 3). Only
		// after all of them is the join request sent.
		SocAdTypeTimes commonInfo = HallInfo.typeTimes;
		SocietyAdRoomInfo targetRoom = HallInfo.adRooms[index];

		if( targetRoom.memberNum >= targetRoom.maxMemberNum ){
			MsgPopPanel.PopMsg(Language.Lang(1570635));
			return ;
		}

		if(commonInfo.usedTimes >= commonInfo.maxTimes){
			onClick_Buy();
			return ;
		}
		
		if( commonInfo.adType != ESocAdType.SAT_Free
			&& Account.instance.mChallengeTicket < commonInfo.consume ){
			string mess = Language.Lang(1570668, commonInfo.consume - Account.instance.mChallengeTicket);
			MsgBox.Show(mess, null, onClick_OpenShop);
			return ;
		}
		
		ShieldingPanel.ShowLoadingLayer(true);
		// DungeonInfo is set on SocietyAdventurePanel before the request, ahead of onEnterRoom
		// opening that panel.
		SocietyAdventurePanel.DungeonInfo = LevelManager.Instance.GetDungeonById(targetRoom.dungeonID);
		GameClient.instance.SocietyEnterAdRoom(targetRoom.roomIdx);
	}

	public void onClick_OpenShop(string ok){
		ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
		panel.ShowSub(Goods.SubShopType.Currency, 1);
	}
	
	public void onEnterRoom(S2C_SocietyEnterAdRoom msg){
		// Handles the join reply by clearing the loading layer and opening the adventure panel,
		// which can toggle this panel through setPanelActive.
		ShieldingPanel.ShowLoadingLayer(false);
		SocietyAdventurePanel.OpenPanel(setPanelActive);
	}
	
	private string getColorStr(string text, bool flag){
		// Green when flag is true and red otherwise; the tag is closed with [-].
		string color = flag ? "[00FF00]" : "[FF0000]";
		return color + text + "[-]";
	}
	
	private void initCreatePanel(){
		CreateDescribe.text = Language.Lang(1570636);
		// Built like the recommend grid, with clones 400 apart horizontally. Their order matches
		// newRoomList, which onClick_Create indexes.
		newRoomList = LevelManager.Instance.getSocietyDungeons( 0 );

		for(int i = 0; i < newRoomGoList.Count; i++){
			GameObject.DestroyImmediate(newRoomGoList[i]);
		}
		newRoomGoList.Clear();
		
		NewRoomCell.SetActive(true);
		for(int j = 0; j < newRoomList.Count; j ++){
			GameObject roomGo = Instantiate(NewRoomCell) as GameObject;
			roomGo.transform.parent = NewRoomGrid.transform;
			roomGo.transform.localScale = Vector3.one;
			roomGo.transform.localPosition = new Vector3(j * 400, 0, 0);

			SocietyDungeon currentDungeon = newRoomList[j];
			Chapter chapter = LevelManager.Instance.GetChapterByDungeonId(currentDungeon.id);
			Chapter preChapter = LevelManager.Instance.GetPrecedingChapter(chapter.id);
			// The first dungeon of the preceding chapter names the requirement shown in the unlock
			// text.
			int preDungeonId = preChapter == null ? -1 : LevelManager.Instance.GetDungeonIdsByChapterId(preChapter.id)[0];
			SocietyDungeon unlockDungeon = LevelManager.Instance.getSocietyDungeonById(preDungeonId, 1);
			// The chapter counts as unlocked when there is no preceding chapter or the player has
			// this chapter recorded.
			bool unLock = preChapter == null || Account.instance.mPlayer.ExistSpecialChapterId(chapter.id);
			bool levelUnLock = Account.instance.mLevel >= currentDungeon.levelLimit;

			// Scaling to zero hides a child while keeping it active; Shade and CreateBtn are
			// switched the same way below.
			Util.getChildren(roomGo, "State").transform.localScale = Vector3.zero;

			Util.getChildren(roomGo, "Name").GetComponent<UILabel>().text = Language.Lang(currentDungeon.nameId);
			
			GameObject RewardArea = Util.getChildren(roomGo, "RewardArea");
			// At most 8 reward icons, which createPropIcon lays out four per row.
			for(int i = 0 ; i < Mathf.Min(currentDungeon.showProps.Count, 8) ; i++)
				createPropIcon(currentDungeon.showProps[i], RewardArea, i);
			
			Util.getChildren(roomGo, "Icon").GetComponent<UITexture>().mainTexture =
							ResourceManager.Instance.LoadSync("Texture/SocietyScene/" + currentDungeon.bigBg) as Texture;
			
			// Shade covers the cell, and CreateBtn is hidden, unless both the chapter and the
			// level conditions hold.
			Util.getChildren(roomGo, "Shade").transform.localScale = unLock && levelUnLock ? Vector3.zero : Vector3.one;

			Util.getChildren(roomGo, "UnlockTitle").GetComponent<UILabel>().text = Language.Lang(1570997);
			int index = 1;
			if( unlockDungeon != null ){
				UILabel lockLabel = Util.getChildren(roomGo, "UnlockItem" + index).GetComponent<UILabel>();
				
				int result = unLock ? 1 : 0;
				// The chapter requirement goes into UnlockItem1 and shows (1/1) in green or (0/1)
				// in red.
				lockLabel.text = Language.Lang(1570998, Language.Lang(unlockDungeon.nameId), getColorStr("(" + result + "/1)", unLock));
				index += 1;
			}

			UILabel lockLabel2 = Util.getChildren(roomGo, "UnlockItem" + index).GetComponent<UILabel>();
			Util.getChildren(roomGo, "CreateBtn").AddComponent<UIEventListener>().onClick = onClick_Create;
			Util.getChildren(roomGo, "CreateBtn").transform.localScale = unLock && levelUnLock ? Vector3.one : Vector3.zero;
			
			newRoomGoList.Add(roomGo);
		}
		
		NewRoomCell.SetActive(false);
		NewRoolScrollView.ResetPosition();
	}

	private void createPropIcon(int propId, GameObject parent, int index){
		
		Player player = Account.instance.mPlayer;
		ItemBase temItem = ItemFactory.Instance.GetItemData(propId);

		// No icon is made when the item id is unknown or there is no player.
		if(temItem != null && player != null){

			GameObject temItemGo = BagPanel.GetItemAssets(eUIItemType.Item);
			temItemGo.name = "item";
			UIItem item = temItemGo.GetComponent<UIItem>();

			item.Init(temItem, player.getMainRole(), false);

			item.textCount.gameObject.SetActive(false);
			item.textLevel.gameObject.SetActive(false);
			item.textName.gameObject.SetActive(false);
			temItemGo.GetComponent<BoxCollider>().enabled = false;

			temItemGo.transform.parent = parent.transform;
			temItemGo.transform.localScale = new Vector3(0.6f, 0.6f, 1);
			// Index 5 falls in column 1, row 1, giving (80, -75, 0).
			temItemGo.transform.localPosition = new Vector3(80 * (index % 4), -75 * (int)(index / 4), 0);	
		}
	}
	
	private int getIndexByNewRoom(GameObject room){
		int index = -1;
		for(int i = 0; i < newRoomGoList.Count; i ++){
			if( room == newRoomGoList[i] ){
				index = i;
				break;
			}
		}
		return index;
	}

	private void onClick_Create(GameObject go){
		int index = getIndexByNewRoom(go.transform.parent.gameObject);
		// Same checks as onClick_Enter except the room-full check; a click from an unknown cell is
		// ignored silently.
		if( index == -1 ){
			return ;
		}
		
		SocAdTypeTimes commonInfo = HallInfo.typeTimes;
		
		if(commonInfo.usedTimes >= commonInfo.maxTimes){
			onClick_Buy();
			return ;
		}
		
		if( commonInfo.adType != ESocAdType.SAT_Free
			&& Account.instance.mChallengeTicket < commonInfo.consume ){
			string mess = Language.Lang(1570668, commonInfo.consume - Account.instance.mChallengeTicket);
			MsgBox.Show(mess, null, onClick_OpenShop);
			return ;
		}
		
		ShieldingPanel.ShowLoadingLayer(true);
		SocietyAdventurePanel.DungeonInfo = LevelManager.Instance.GetDungeonById(newRoomList[index].id);
		GameClient.instance.CreateSocietyAdRoom(newRoomList[index].id);
	}
	
	public void doCreateRoom(S2C_SocietyCreateAdRoom msg){
		ShieldingPanel.ShowLoadingLayer(false);
		
		// Only Ok opens the adventure panel. A times-limit reply opens the buy dialog, and the
		// remaining failures only log.
		switch(msg.result){
			case ESocietyCreateAdRoom.ESCR_Ok :
				onClick_CloseCreateEntry();
				SocietyAdventurePanel.OpenPanel(setPanelActive);
				break;
			case ESocietyCreateAdRoom.ESCR_AdTimesLimit :
				onClick_Buy();
				break;
			
			case ESocietyCreateAdRoom.ESCR_AlreadyInRoom :
				MsgPopPanel.PopMsg(Language.Lang(1570669));
				break;
			case ESocietyCreateAdRoom.ESCR_DungeonNotUnlock :
			case ESocietyCreateAdRoom.ESCR_RoleLevelLimit :
				MsgPopPanel.PopMsg(Language.Lang(1571000));
				break;
			
			case ESocietyCreateAdRoom.ESCR_NumLimit :
			case ESocietyCreateAdRoom.ESCR_NotSocietyMember :
			case ESocietyCreateAdRoom.ESCR_CreateFail :
			case ESocietyCreateAdRoom.ESCR_WeekDayNotMatchDungeon :
			default :
				Debug.Log("CreateRoom Error : " + msg.result);

				break;
		}
	}

	private void setPanelActive(bool flag){
		UIManager.Instance.SetPanelActive(ePanelType.SocietyRoomPanel, flag);
	}
	
	private void OnEnable(){
		// The subscription is kept only while enabled and paired with OnDisable. Callbacks queued
		// through addEvent run on each enable that finds the list non-empty.
		ShopManager.Instance.onPurchased += OnPurchased;

		for(int i = 0; i < eventList.Count; i++){
			eventList[i]();
		}
		eventList.Clear();
	}
	
	private void OnDisable(){
		ShopManager.Instance.onPurchased -= OnPurchased;
	}
	
	public void onClick_Buy(){
		InternalBuy(true);
	}
	
	private void InternalBuy(bool showLimit){
		
		// When no time has been used there is nothing to buy back.
		if(HallInfo.typeTimes.usedTimes == 0) return;
		
		// 买1场
		ShopGoodsInfo info = Account.instance.mShopGoodsInfo.Find(delegate(ShopGoodsInfo a){ return a.mShopId == buyTimesGoodsId; });
		// The purchase number is the recorded buy count for this goods plus one, so two earlier
		// buys give 3.
		int buyNum = 1;
		if(info != null)
			buyNum += info.mShopBuyCount;
		
		Goods goods = ShopManager.Instance.GetGoods(buyTimesGoodsId);
		if(buyNum > goods.LimitNum)
		{
			// Over LimitNum with showLimit true, only the limit popup is shown.
			if( showLimit ){
			   MsgPopPanel.PopMsg(Language.Lang(1570620), false);
				return;
			}
		}
		
		// The dialog shows the goods price and buyNum, and confirming it calls BuyTimes.
		MsgBox.Show(Language.Lang(1571047, goods.CurrencyNum, buyNum), MsgBox.Null, Language.Lang(1510091), delegate(string param){ BuyTimes(param); }, Language.Lang(1570250));
	}
	
	private void BuyTimes(string param){
		Goods goods = ShopManager.Instance.GetGoods(buyTimesGoodsId);
		
		ShopManager.Instance.BuyGoods(goods);
	}
	
	private void OnPurchased(Goods goods){
		// Only purchases of this goods id count. Each one lowers usedTimes by one and redraws the
		// header, which hides BuyBtn once usedTimes reaches 0.
		if(goods.id != buyTimesGoodsId) return;

		HallInfo.typeTimes.usedTimes -= 1;
		initCommon(HallInfo.typeTimes);
	}

	private void doBuy(string id){
		ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
		panel.ShowSub(Goods.SubShopType.Gem, 1);
	}
	
	public void onClick_Back(){
		// Closes this panel and shows the caller again through the stored callback. The callback
		// is then reset so a later Back does not reuse it, and the server is told the hall is
		// left.
		UIManager.Instance.ClosePanel(ePanelType.SocietyRoomPanel);
		setActiveCallback(true);
		setActiveCallback = Util.DefaultOneParamCallback<bool>;
		GameClient.instance.LeaveSocietyAdHall();
	}
}
