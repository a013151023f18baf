/*
 * Drives one mail row. initMail stores the server mail record and fills in the sender, title,
 * relative time, unread marker and the claim or delete label. Click handlers mark the mail read,
 * pass it to the MailPanel detail view, claim one or all attachments through MaillCall, or delete
 * it, asking for confirmation while attachments remain. An attachment slot counts as present only
 * when its type, id and count are all nonzero; claiming queues the present slots in
 * RewardPopManager, shows them, then zeroes the slots. Static helpers copy mail records and clear
 * claimed slots, and itemdata spawns an item icon under its own transform.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class StorageMailData : MonoBehaviour {

	public UISprite iconGender;
	public UITexture iconAvatar;

	// 页面0为进入邮件总览界面
	public GameObject mMailPage0;

	// 页面1为进入邮件内部界面，主界面
	public GameObject mMailPage1;

	// 是否为主体界面
	public bool isMainBody;

	// 主界面中的显示UI变量
	public UILabel mMailName;
	public UILabel mMailTitle;
	public UILabel mMailTime;

	// 内部界面中的UI变量
	public UILabel mMailContent;

	// 邮件未读判断
	public UISprite mMailState;

	// 保留邮件全部信息
	public rpc.MailData mailData;

	// 保留图标信息
	public UIGrid mItems;

	public GameObject GetPage0Btn;
	public UILabel GetPage0Label;

	// 详细界面的领取按钮
	public GameObject GiftPage0;

	// 收藏邮件
	public BoxCollider StorageMail;

	private HandlerMailInvite handler;

	// 获取momo数据
	private JSONObject momoResult;

	/// <summary>
	/// The row starts with no gender sprite; within this class, only SetUserInfo assigns one.
	/// </summary>
	void Awake() {
		iconGender.spriteName = string.Empty;
	}

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Keeps the record in mailData, which the click, claim, delete and display methods all read,
	/// then fills the row at once.
	/// </summary>
	public void initMail(rpc.MailData maildata,HandlerMailInvite handler){

		mailData = maildata;

		this.handler    = handler;
		
		isMainBody = true;

		displayMailElement();

	}

	public void SetFocus(bool flag)
	{

	}

	public void BG_Click()
	{

		// 检查该邮件并未读取，就发送已读指令
		if(!mailData.mIsRead){
			// The read is reported to the server first, then the local flag is set and the marker
			// hidden, so a second click sends nothing; mMailState must be assigned here.
			MaillCall.Instance.readMail(mailData.mGuid);
			
			mailData.mIsRead = true;
			
			mMailState.gameObject.SetActive(false);
		}

		// The detail view is filled only when the mail panel is already open; otherwise the click
		// just marks the mail read.
		if(UIManager.Instance.hasPanel(ePanelType.MailPanel))
		{
			MailPanel thePanel = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;
			
			thePanel.dispalyMailContent(mailData);
		}

	}

	public void BG2_Click()
	{

	}

	// 设置页面的转换
	void setPageActive(){

		// 若没有附件则显示直接删除邮件的
		if(mailData.mAttachmentType1 == 0 || mailData.mAttachmentId1 == 0 || mailData.mAttachmentNum1 == 0){
			if(mailData.mAttachmentType2 == 0 || mailData.mAttachmentId2 == 0 || mailData.mAttachmentNum2 == 0){
				if(mailData.mAttachmentType3 == 0 || mailData.mAttachmentId3 == 0 || mailData.mAttachmentNum3 == 0){
					if(mailData.mAttachmentType4 == 0 || mailData.mAttachmentId4 == 0 || mailData.mAttachmentNum4 == 0){
					}
				}
			}
		}
	}

	/// <summary>
	/// 领取一个附件
	/// </summary>
	/// <param name="index">指定领取的附件号</param>
	public void changeOneAttachmentState(int index){
		// Only indexes 1 to 4 touch a slot, and that slot is zeroed even if it was incomplete and
		// queued nothing; ShowPopReward runs for any index, including one out of range.
		if(index == 1){
			if(mailData.mAttachmentType1 != 0 && mailData.mAttachmentId1 != 0 && mailData.mAttachmentNum1 != 0){
				RewardPopManager.Instance.AddPopReward (mailData.mAttachmentType1, mailData.mAttachmentId1, mailData.mAttachmentNum1);
			}
			mailData.mAttachmentType1 = 0;
			mailData.mAttachmentId1   = 0;
			mailData.mAttachmentNum1  = 0;
		}
		else if(index == 2){
			if(mailData.mAttachmentType2 != 0 && mailData.mAttachmentId2 != 0 && mailData.mAttachmentNum2 != 0){
				RewardPopManager.Instance.AddPopReward (mailData.mAttachmentType2, mailData.mAttachmentId2, mailData.mAttachmentNum2);
			}
			mailData.mAttachmentType2 = 0;
			mailData.mAttachmentId2   = 0;
			mailData.mAttachmentNum2  = 0;
		}
		else if(index == 3){
			if(mailData.mAttachmentType3 != 0 && mailData.mAttachmentId3 != 0 && mailData.mAttachmentNum3 != 0){
				RewardPopManager.Instance.AddPopReward (mailData.mAttachmentType3, mailData.mAttachmentId3, mailData.mAttachmentNum3);
			}
			mailData.mAttachmentType3 = 0;
			mailData.mAttachmentId3   = 0;
			mailData.mAttachmentNum3  = 0;
		}
		else if(index == 4){
			if(mailData.mAttachmentType4 != 0 && mailData.mAttachmentId4 != 0 && mailData.mAttachmentNum4 != 0){
				RewardPopManager.Instance.AddPopReward (mailData.mAttachmentType4, mailData.mAttachmentId4, mailData.mAttachmentNum4);
			}
			mailData.mAttachmentType4 = 0;
			mailData.mAttachmentId4   = 0;
			mailData.mAttachmentNum4  = 0;
		}
		RewardPopManager.Instance.ShowPopReward ();

	}

	// 领取附件后做的相应的改变
	public void changeAttachmentState(){

		// A slot is queued only when its type, id and count are all nonzero; for example, type 1,
		// id 5, count 0 is skipped.
		if(mailData.mAttachmentType1 != 0 && mailData.mAttachmentId1 != 0 && mailData.mAttachmentNum1 != 0){
			RewardPopManager.Instance.AddPopReward (mailData.mAttachmentType1, mailData.mAttachmentId1, mailData.mAttachmentNum1);
		}
		if(mailData.mAttachmentType2 != 0 && mailData.mAttachmentId2 != 0 && mailData.mAttachmentNum2 != 0){
			RewardPopManager.Instance.AddPopReward (mailData.mAttachmentType2, mailData.mAttachmentId2, mailData.mAttachmentNum2);
		}
		if(mailData.mAttachmentType3 != 0 && mailData.mAttachmentId3 != 0 && mailData.mAttachmentNum3 != 0){
			RewardPopManager.Instance.AddPopReward (mailData.mAttachmentType3, mailData.mAttachmentId3, mailData.mAttachmentNum3);
		}
		if(mailData.mAttachmentType4 != 0 && mailData.mAttachmentId4 != 0 && mailData.mAttachmentNum4 != 0){
			RewardPopManager.Instance.AddPopReward (mailData.mAttachmentType4, mailData.mAttachmentId4, mailData.mAttachmentNum4);
		}
		// The popup is shown before the slots are zeroed, so the rewards were queued from the
		// still-filled record.
		RewardPopManager.Instance.ShowPopReward ();

		mailData.mAttachmentType1 = 0;
		mailData.mAttachmentId1   = 0;
		mailData.mAttachmentNum1  = 0;

		mailData.mAttachmentType2 = 0;
		mailData.mAttachmentId2   = 0;
		mailData.mAttachmentNum2  = 0;

		mailData.mAttachmentType3 = 0;
		mailData.mAttachmentId3   = 0;
		mailData.mAttachmentNum3  = 0;

		mailData.mAttachmentType4 = 0;
		mailData.mAttachmentId4   = 0;
		mailData.mAttachmentNum4  = 0;

		ConstantManager.Instance.ClearActivedChild(mItems.gameObject);

	}


	public void deleteMail(){

		// The nested checks hold only when every slot lacks at least one of type, id or count, so
		// such a mail is deleted at once; if any slot is complete, the player must confirm first.
		if(mailData.mAttachmentType1 == 0 || mailData.mAttachmentId1 == 0 || mailData.mAttachmentNum1 == 0){
			if(mailData.mAttachmentType2 == 0 || mailData.mAttachmentId2 == 0 || mailData.mAttachmentNum2 == 0){
				if(mailData.mAttachmentType3 == 0 || mailData.mAttachmentId3 == 0 || mailData.mAttachmentNum3 == 0){
					if(mailData.mAttachmentType4 == 0 || mailData.mAttachmentId4 == 0 || mailData.mAttachmentNum4 == 0){
						MaillCall.Instance.deleteMail(mailData.mGuid);
						return;
					}
				}
			}
		}

		// confirmDeleteMail is passed as the callback and ignores its string argument.
		MsgBox.Show(Language.Lang(1570435), MsgBox.Null, confirmDeleteMail);

	}


	public void confirmDeleteMail(string ok){

		MaillCall.Instance.deleteMail(mailData.mGuid);

	}

	// 点击未领取的邮件回显示主界面
	public void checkMail()
	{

		if(UIManager.Instance.hasPanel(ePanelType.MailPanel))
		{
			MailPanel thePanel = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;

			thePanel.dispalyMailContent(mailData);
		}

	}
	

	// 获取附件的GET按钮
	public void getAttachment()
	{ 

		MaillCall.Instance.getAttachment(mailData, null);

	}


	// 领取单个的道具
	public void getOneAttachment(GameObject obj){

		// The clicked object's name must be a plain integer giving the attachment index; any other
		// name makes int.Parse throw before a request is sent.
		int num = int.Parse(obj.name);

		MaillCall.Instance.getMailOneReward (mailData.mGuid, num);

		Debug.Log("GET attachment  " + mailData.mGuid);

	}

	// 显示具体的邮件元素
	public void displayMailElement(){

		// 获取头像图标
		getHeardIcon();

		// 发件人性别置空
		iconGender.gameObject.SetActive(false);

		// Gender stays hidden and the avatar keeps the fixed default until SetUserInfo supplies
		// the sender's profile.
		mMailName.text = mailData.mSenderName;

		mMailTitle.text = mailData.mTitle;

		// Age in seconds between the panel's open time and the send time; a send time later than
		// the open time gives a negative value, which falls into the first branch.
		int time = MailPanel.mOpenTime - mailData.mSendTime;

		if(time < 60){

			mMailTime.text = Language.Lang(1570185);

		}else if(time < 3600){
			
			mMailTime.text = (time/60).ToString() + Language.Lang(1570438);
			
		}else if(time < 86400){
			
			// Example: 4000 is under 86400, so it shows 4000/3600 = 1 and 4000%3600/60 = 6, the
			// whole hours and leftover minutes, each followed by a localized string.
			mMailTime.text = (time/3600).ToString() + Language.Lang(1570187) + (time % 3600/60).ToString() + Language.Lang(1570438);
			
		}else {
			
			// From one day on, only whole days and leftover hours appear: 90000 gives 1 and
			// 90000%86400/3600 = 1, and minutes are dropped.
			mMailTime.text = (time/86400).ToString() + Language.Lang(1570188) + (time%86400/3600).ToString() + Language.Lang(1570187);
		
		}

		// 显示是否已经读取
		if(mMailState != null){
			
			if(mailData.mIsRead == false){
				
				mMailState.gameObject.SetActive(true);
				
			}else{
				
				mMailState.gameObject.SetActive(false);
			}
			
		}

		// 若没有附件则显示直接删除邮件的
		if(mailData.mAttachmentType1 == 0 || mailData.mAttachmentId1 == 0 || mailData.mAttachmentNum1 == 0){
			if(mailData.mAttachmentType2 == 0 || mailData.mAttachmentId2 == 0 || mailData.mAttachmentNum2 == 0){
				if(mailData.mAttachmentType3 == 0 || mailData.mAttachmentId3 == 0 || mailData.mAttachmentNum3 == 0){
					if(mailData.mAttachmentType4 == 0 || mailData.mAttachmentId4 == 0 || mailData.mAttachmentNum4 == 0){
						// Every slot lacks a field, so the mail counts as empty; the button gets
						// the delete-side label and the gift button is hidden.
						GetPage0Label.text = Language.Lang(1570433);
						
						GiftPage0.SetActive(false);
						
						return;
					}
				}
			}
		}
		
		// Reached when at least one slot is complete, so the claim label and gift button are
		// shown.
		GetPage0Label.text = Language.Lang(1570334);
		
		GiftPage0.SetActive(true);

	}


	// 显示具体的邮件元素
	public void displayMailContent(){
	

		// Fills the detail view, with relative time following the same rules as
		// displayMailElement; the title is not set here, and mMailState must be assigned.
		mMailName.text = mailData.mSenderName;


		int time = MailPanel.mOpenTime - mailData.mSendTime;

		if(time < 60){
			
			mMailTime.text = Language.Lang(1570185);
			
		}else if(time < 3600){
			
			mMailTime.text = (time/60).ToString() + Language.Lang(1570438);
			
		}else if(time < 86400){
			
			mMailTime.text = (time/3600).ToString() + Language.Lang(1570187) + (time % 3600/60).ToString() + Language.Lang(1570438);
			
		}else {
			
			mMailTime.text = (time/86400).ToString() + Language.Lang(1570188) + (time%86400/3600).ToString() + Language.Lang(1570187);
			
		}


		mMailContent.text = mailData.mContent;


		if(mailData.mIsRead == false){
			
			mMailState.gameObject.SetActive(true);
			
		}else{
			
			mMailState.gameObject.SetActive(false);
			
		}

		// 若没有附件则显示直接删除邮件的
		if(mailData.mAttachmentType1 == 0 || mailData.mAttachmentId1 == 0 || mailData.mAttachmentNum1 == 0){
			if(mailData.mAttachmentType2 == 0 || mailData.mAttachmentId2 == 0 || mailData.mAttachmentNum2 == 0){
				if(mailData.mAttachmentType3 == 0 || mailData.mAttachmentId3 == 0 || mailData.mAttachmentNum3 == 0){
					if(mailData.mAttachmentType4 == 0 || mailData.mAttachmentId4 == 0 || mailData.mAttachmentNum4 == 0){

					}
				}
			}
		}


		
		displayItems();

	}


	/// <summary>
	/// Copies each listed field from byMailData into acquireMailData; mContent is not among them,
	/// so the target keeps its own content text.
	/// </summary>
	public static void CopyMailDat(rpc.MailData byMailData, ref rpc.MailData acquireMailData){
		
		acquireMailData.mAttachmentId1 = byMailData.mAttachmentId1;
		
		acquireMailData.mAttachmentId2 = byMailData.mAttachmentId2;
		
		acquireMailData.mAttachmentId3 = byMailData.mAttachmentId3;
		
		acquireMailData.mAttachmentId4 = byMailData.mAttachmentId4;
		
		
		acquireMailData.mAttachmentNum1 = byMailData.mAttachmentNum1;
		
		acquireMailData.mAttachmentNum2 = byMailData.mAttachmentNum2;
		
		acquireMailData.mAttachmentNum3 = byMailData.mAttachmentNum3;
		
		acquireMailData.mAttachmentNum4 = byMailData.mAttachmentNum4;
		
		
		acquireMailData.mAttachmentType1 = byMailData.mAttachmentType1;
		
		acquireMailData.mAttachmentType2 = byMailData.mAttachmentType2;
		
		acquireMailData.mAttachmentType3 = byMailData.mAttachmentType3;
		
		acquireMailData.mAttachmentType4 = byMailData.mAttachmentType4;
		
		acquireMailData.mGuid = byMailData.mGuid;
		
		acquireMailData.mIsnew = byMailData.mIsnew;
		
		acquireMailData.mIsRead = byMailData.mIsRead;
		
		acquireMailData.mReason = byMailData.mReason;
		
		acquireMailData.mReasonParam = byMailData.mReasonParam;
		
		acquireMailData.mSenderAccount = byMailData.mSenderAccount;
		
		acquireMailData.mSenderName = byMailData.mSenderName;
		
		acquireMailData.mSendTime = byMailData.mSendTime;
		
		acquireMailData.mTitle = byMailData.mTitle;
		
		acquireMailData.nType = byMailData.nType;
		
	}


	/// <summary>
	/// Zeroes in allMailData each slot that is complete in cutMailData, then returns allMailData;
	/// if only slot 2 of cutMailData is complete, only slot 2 is cleared and slots 1, 3 and 4 keep
	/// their values.
	/// </summary>
	public static rpc.MailData RemainMailData(rpc.MailData allMailData, rpc.MailData cutMailData){

		if(cutMailData.mAttachmentType1 != 0 && cutMailData.mAttachmentId1 != 0 && cutMailData.mAttachmentNum1 != 0){
		
			allMailData.mAttachmentId1 = 0;
			
			allMailData.mAttachmentNum1 = 0;
			
			allMailData.mAttachmentType1 = 0;
		}
		if(cutMailData.mAttachmentType2 != 0 && cutMailData.mAttachmentId2 != 0 && cutMailData.mAttachmentNum2 != 0){

			allMailData.mAttachmentId2 = 0;
			
			allMailData.mAttachmentNum2 = 0;
			
			allMailData.mAttachmentType2 = 0;
		}
		if(cutMailData.mAttachmentType3 != 0 && cutMailData.mAttachmentId3 != 0 && cutMailData.mAttachmentNum3 != 0){
		
			allMailData.mAttachmentId3 = 0;
			
			allMailData.mAttachmentNum3 = 0;
			
			allMailData.mAttachmentType3 = 0;
		}
		if(cutMailData.mAttachmentType4 != 0 && cutMailData.mAttachmentId4 != 0 && cutMailData.mAttachmentNum4 != 0){

			allMailData.mAttachmentId4 = 0;
			
			allMailData.mAttachmentNum4 = 0;
			
			allMailData.mAttachmentType4 = 0;
		}

		return allMailData;

	}


	public void SetUserInfo(JSONObject result)
	{
		// The cache key is the sender account after Util.TrimBegin with the shown prefix; the same
		// key is used both to read and to fill MailPanel.TexDict.
		string momoID = Util.TrimBegin (mailData.mSenderAccount, "momo_");
		
		momoResult = result;

		// The sender name is followed by the profile name in full-width parentheses, and newlines
		// become spaces so the label stays on one line.
		mMailName.text = (mailData.mSenderName + "（" + momoResult["name"].Value + "）").Replace("\n"," ");

		string richSexIcon = string.Empty;

		iconGender.gameObject.SetActive(true);

		// Sex "0" and "1" pick the two sprites; any other value leaves an empty sprite name while
		// the icon object is active.
		if (momoResult["sex"].Value == "0") {
			richSexIcon = "UI_Gild_biaozhi_nan";
		} else if (momoResult["sex"].Value == "1") {
			richSexIcon = "UI_Gild_biaozhi_nv";
		}

		iconGender.spriteName = richSexIcon;

		// A cached texture is reused. Otherwise the first small photo URL is fetched in a
		// coroutine, and only when it arrives are the avatar replaced and the cache filled, so
		// later rows for the same sender skip the download.
		if(MailPanel.TexDict.ContainsKey(momoID))
		{
			iconAvatar.mainTexture = MailPanel.TexDict[momoID];
		}
		else if(momoResult.keys.Contains("smallPhotoURLs") && momoResult.Count > 0)
		{
			StartCoroutine(MyTools.GetTexture(momoResult["smallPhotoURLs"][0].Value, (WWW www, UITexture param2) => { 
				iconAvatar.mainTexture = www.texture;

				MailPanel.TexDict[momoID] = iconAvatar.mainTexture;
			}, iconAvatar)); 
		}

	}

	// 获取抽象的头像图标设置
	void getHeardIcon(){

		// The same fixed texture under Texture/ serves as the placeholder avatar for every mail.
		string iconPath = "IC_P_monster_Verdandi";

		iconAvatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + iconPath) as Texture;

	}

	// 显示具体图标和道具数量的操作
	void displayItems(){

	}



}

/// <summary>
/// Builds an item icon from ItemFactory data under its own transform, resets its local position and
/// scale, hides count and level text and disables its collider so the icon takes no clicks.
/// </summary>
public class itemdata : MonoBehaviour {
	
	GameObject itemobj;
	
	public void displayItem(int type,int id,int num)
	{

		// Only type 1 builds an icon; an unknown id returns before anything is created, and an
		// icon from an earlier call is not destroyed here, unlike in displaydata.
		if(type == 1){

			
			ItemBase data = ItemFactory.Instance.GetItemData(id);

			if(data == null)
			{
				return;
			}

			itemobj = BagPanel.GetItemAssets(eUIItemType.Item);

			itemobj.name = "item";
			itemobj.transform.parent        = transform;
			itemobj.transform.localPosition = Vector3.zero;
			itemobj.transform.localScale    = Vector3.one;

			UIItem itemScript = itemobj.GetComponent<UIItem>();

			itemScript.Init(data, 0);

			itemScript.textCount.gameObject.SetActive(false);

			itemScript.textLevel.gameObject.SetActive(false);

			itemobj.GetComponent<BoxCollider>().enabled = false;
		}

		else if(type == 2){

		}

		
	}
	

	/// <summary>
	/// Destroys the current icon first, so id -1 or an id without item data leaves the slot empty.
	/// </summary>
	public void displaydata(int id, int itemnum = 0)
	{
		Destroy(itemobj);

		if(id != -1)
		{

			ItemBase data = ItemFactory.Instance.GetItemData(id);

			if(data == null)
			{
				return;
			}
		
			itemobj = BagPanel.GetItemAssets(eUIItemType.Item);
			
			itemobj.name = "item";
			itemobj.transform.parent        = transform;
			itemobj.transform.localPosition = Vector3.zero;
			itemobj.transform.localScale    = Vector3.one;

			UIItem itemScript = itemobj.GetComponent<UIItem>();
			
			itemScript.Init(data, 0);

			itemScript.textCount.gameObject.SetActive(false);
			
			itemScript.textLevel.gameObject.SetActive(false);
			
			itemobj.GetComponent<BoxCollider>().enabled = false;

		}
	}

	public void deletedata(){

		// Hides the icon without destroying it; itemobj must already be set by an earlier display
		// call.
		itemobj.SetActive(false);

	}

}
