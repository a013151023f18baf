/*
 * Shows the player's mail list in a recycled table view, requests more mail, opens one mail's
 * content and hands out attachment rewards. requestMail asks MaillCall for a page. The resulting
 * list lives in mMyMailList, and initListMail binds it to tableView, whose UpdateCell fills each
 * visible cell. Sender profile data is fetched asynchronously and cached in the static JsonDict,
 * so cells and the content view can reuse it until Awake clears it. Selection state (smd,
 * mailData) is set through the row callback OnDelegate_Invite and decides whether dragging scrolls
 * the table, while the static bclickable flag tells MyPlayTween whether a click ended a drag.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public class MailPanel : ViewPanel
{

    /// <summary>
    /// Mails bound to the table in table order; cell.Index indexes it directly, and its Count is
    /// passed to requestMail as the amount already loaded.
    /// </summary>
    public List<MailData> mMyMailList;
    /// <summary>
    /// One row per sender account, filled by DisplayMailList with the first row built for that
    /// sender, so OnUserList updates one row per sender.
    /// </summary>
    public Dictionary<string,StorageMailData> dictMail = new Dictionary<string, StorageMailData>();
    public List<StorageMailData> mMailsList = new List<StorageMailData>();
    /// <summary>
    /// Numerator shown by display; deleteMail decrements it for each removed mail.
    /// </summary>
    public static int mToltalMailNum;
    public static int mOpenTime;

    /// <summary>
    /// Profile JSON keyed by sender ID with its prefix removed; static, so the asynchronous
    /// callbacks can fill it without holding this instance.
    /// </summary>
    public static Dictionary<string, JSONObject> JsonDict = new Dictionary<string, JSONObject>();
    public static Dictionary<string, Texture> TexDict = new Dictionary<string, Texture>();
    /// <summary>
    /// False while the table is being dragged, so MyPlayTween.OnClick skips locking the table for
    /// the click that ends a drag.
    /// </summary>
    public static bool bclickable = true;

    public MyTable mMailTable;
    public GameObject StorageMaillData;
    public GameObject mTable;
    public GameObject mSubPanel;
    public ClipPanelPlugin mClipPanel;
    public UILabel mailnum;

    public UITableView tableView;
    public GameObject mailCell;
    public GameObject mailcontentobj;
    public MailContent mailcontent;
    public GameObject Shield;
    public UILabel Prompt;
    public const string NAME = "MailPanel";
    /// <summary>
    /// Minimum row count: the table always lays out at least three rows, and UpdateCell hides the
    /// blank ones.
    /// </summary>
    private float ShowNumber = 3.0f;

    /// <summary>
    /// Row of the selected mail, or null; UpdateCell repoints it when the selected mail lands in a
    /// recycled cell.
    /// </summary>
    private StorageMailData smd;
    private MailData mailData;

    /// <summary>
    /// Cleared while OnClick_GetAll is collecting, so dragMore requests no page meanwhile.
    /// </summary>
    private bool dragFlag = true;
    /// <summary>
    /// Lets the first initListMail reset the scroll position; later calls reload in place.
    /// </summary>
    private bool isFirstTime = true;

    public static void OpenPanel()
    {
        // Shows the panel and requests the first page at once; mMyMailList must be non-null
        // because requestMail reads its Count.
        MailPanel panel = UIManager.Instance.ShowPanel(ePanelType.MailPanel, 0) as MailPanel;
        panel.requestMail();
    }

    // 是否纯文本邮件
    public static bool IsText(MailData mailData)
    {
        // A slot counts only when type, id and number are all nonzero; e.g. type 2, id 0, number 5
        // is ignored, so a mail whose slots all look like that counts as text.
        return !(mailData.mAttachmentType1 != 0 && mailData.mAttachmentId1 != 0 && mailData.mAttachmentNum1 != 0 ||
            mailData.mAttachmentType2 != 0 && mailData.mAttachmentId2 != 0 && mailData.mAttachmentNum2 != 0 ||
            mailData.mAttachmentType3 != 0 && mailData.mAttachmentId3 != 0 && mailData.mAttachmentNum3 != 0 ||
            mailData.mAttachmentType4 != 0 && mailData.mAttachmentId4 != 0 && mailData.mAttachmentNum4 != 0);
    }

    public void requestMail()
    {
        // The second argument is the number of mails already loaded, so after deleteMail(-1)
        // clears the list the request starts again from zero.
        MaillCall.Instance.getMailListData(30, mMyMailList.Count);        
        ShieldingPanel.ShowLoadingLayerEx(true, 0f, 0f, true);        
        ShieldingPanel.ShowLoadingLayerEx(true, 1f, 0.85f, true);
    }
    void clearJson()
    {
        // Cached profiles and textures are dropped whenever the panel object wakes, so sender data
        // is fetched again.
        JsonDict.Clear();
        TexDict.Clear();
    }
    void Awake()
    {
        mailcontentobj.SetActive(false);     
        clearJson();
        Shield.SetActive(true);
        // Starts the shield fully transparent; OnClick_GetAll fades it in while collecting.
        TweenAlpha.Begin(Shield,0f,0f);
    }

    public override void Open()
    {
        base.Open();
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    public void closeMailContent()
    {
        mailcontentobj.SetActive(false);
    }

    public void dispalyMailContent(MailData mailData)
    {
        mailcontentobj.SetActive(true);
        // Fills the content view first, then overrides avatar and profile for matching senders;
        // SetMailFrom runs last for every mail.
        mailcontent.displayMailContent(mailData);
        //头像
        string iconName;
        if (Util.IsMoMoAccount(mailData.mSenderAccount))
        {
			iconName = "momo";			
            // 设置酷跑头像
            mailcontent.iconAvatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + iconName) as Texture;

            // 设置个人信息
            string momoID = Util.TrimBegin(mailData.mSenderAccount, "momo_"); 			
            if (JsonDict.ContainsKey(momoID))
            {
				mailcontent.SetUserInfo(JsonDict[momoID]);
            }
			else
			{
				// Blocks input while the single profile request is pending; the callback hides the
				// layer before parsing, so it closes even when the reply carries an error.
				ShieldingPanel.ShowLoadingLayer(true);
				GameClient.instance.GetMoMoUserInfo(momoID, delegate(string jsonStr)
				{
					ShieldingPanel.ShowLoadingLayer(false);					
					JSONObject json = new JSONObject(jsonStr);
					// A reply counts only when its error field is empty and it has a non-empty
					// entry under the sender ID.
					if(json.keys.Contains("error") && string.IsNullOrEmpty(json["error"].Value))
					{
						if(json.keys.Contains(momoID) && !string.IsNullOrEmpty(json[momoID].Value))
						{
							mailcontent.SetUserInfo(json[momoID]);
						}     				 
					}											
				});			
			}			
        }
        mailcontent.SetMailFrom(mailData);
    }

    void OnDelegate_Invite(long id, bool flag)
    {
        // true selects the mail with this id; false clears the selection and turns table scrolling
        // back on.
        if (flag)
		{
            if (smd != null)
            {
                // Unfocuses the previous row first so at most one row shows focus.
                smd.SetFocus(false);
                smd = null;
            }
            mailData = null;
			// Null when no in-use cell holds this mail, leaving mailData null too.
			smd = getStorageMailData (id);			
			if(smd!=null)
			{
				mailData = smd.mailData;
			}			
        }
        else
        {
            smd = null;
            mailData = null;
            tableView.enabled = true;
        }        
    }

    /// <summary>
    /// Searches only the cells the table view currently uses, so a mail with no bound cell returns
    /// null.
    /// </summary>
    public StorageMailData getStorageMailData(long id)
    {
        StorageMailData val = null;
        for (int i = 0; i < tableView.CellsUsed.size; i++)
        {
            if (tableView.CellsUsed[i].gameObject.GetComponent<StorageMailData>().mailData.mGuid == id)
            {
                val = tableView.CellsUsed[i].gameObject.GetComponent<StorageMailData>();
                break;
            }
        }
        return val;
    }

   

    public void initListMail()
    {
        display();
        mailCell.SetActive(false);
        UITableView.ReturnIntDelegate rdCell = new UITableView.ReturnIntDelegate(delegate() {
            // At least ShowNumber rows: 1 mail gives 3 rows, 7 mails give 7.
            return Mathf.Max((int)mMyMailList.Count, (int)ShowNumber);
        });
        UITableView.ReturnVector2Delegate rdSize = new UITableView.ReturnVector2Delegate(delegate(int index)
        {
            return new Vector2(1280f, 162f);
        });

        tableView.Init(rdCell, rdSize, UpdateCell);
        mClipPanel.needReposition = true;

        tableView.onDragStart = DragStart;
        tableView.onDragging = Dragging;
        tableView.onDragFinished = DragFinished;       

        // Later calls keep the scroll position: reload data, refresh scrollbars and simulate a
        // press and release on the view.
        if (isFirstTime)
        {
            tableView.ResetPosition();
        }
        else
        {
            tableView.ReloadData();
            tableView.UpdateScrollbars(true);
            tableView.Press(true);
            tableView.Press(false);
        }
        isFirstTime = false;

        // Places the prompt under the last row: 5 mails give -162 * 5 + 40 = -770, 1 mail gives
        // -162 * 3 + 40 = -446.
        Prompt.transform.localPosition = new Vector3(0, -162f*Mathf.Max(mMyMailList.Count, ShowNumber) + 40f, 0);          
    }

    public void DragStart()
    {
        // With a mail selected the table view is disabled for the drag; otherwise dragging scrolls
        // normally.
        if (smd != null)
        {
            tableView.enabled = false;
        }
        else
        {
            tableView.enabled = true;
        }
    }

    public void Dragging()
    {
        MailPanel.bclickable = false;
        mMailTable.enabled = false;
    }

    public void DragFinished()
    {
        MailPanel.bclickable = true;
        mMailTable.enabled = true;

        // Clears MyTable's position lock before checking whether to load more.
        mMailTable.setPositionNow = false;

        dragMore();
    }
    void dragMore()
    {
        // Pulling the content more than 145 units past its bounds in negative y requests another
        // page, unless a get-all run has cleared dragFlag.
        Vector3 constrain = tableView.panel.CalculateConstrainOffset(tableView.bounds.min, tableView.bounds.max);

        if (dragFlag && constrain.y < -145)
        {
            requestMail();
        }
    }

    public void UpdateCell(UITableViewCell cell)
    {
        GameObject obj = cell.gameObject;
        // Cells are recycled, so the tag left by a previous mail is cleared before binding this
        // one.
        cell.Tag = null;
        if(cell.Index>=mMyMailList.Count)
        {
            obj.SetActive(false);
            return;
        }
        obj.SetActive(true);

        StorageMailData data = obj.GetComponent<StorageMailData>();   
        data.initMail(mMyMailList[cell.Index], OnDelegate_Invite);

        // Reapplies focus when the selected mail is bound into this cell and repoints smd at it.
        if (mailData != null && mailData.mGuid == data.mailData.mGuid)
        {
            smd = data;
            data.SetFocus(true);            
        }  
         //头像
        string iconName;
        if (Util.IsMoMoAccount(data.mailData.mSenderAccount))
        {
			iconName = "momo";
            data.iconAvatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + iconName) as Texture;

            string momoID = Util.TrimBegin(data.mailData.mSenderAccount,"momo_");
            // The tag lets the asynchronous reply find whichever cell shows this sender when it
            // arrives, since this cell may have been reused by then.
            cell.Tag = momoID;
            
			if (JsonDict.ContainsKey(momoID))
			{
				data.SetUserInfo (JsonDict [momoID]);
			}
			else
			{
				GameClient.instance.GetMoMoUserInfo(momoID, delegate(string jsonStr)
				{					
					JSONObject json = new JSONObject(jsonStr);
					if(json.keys.Contains("error") && string.IsNullOrEmpty(json["error"].Value))
					{						
						if(json.keys.Contains(momoID) && !string.IsNullOrEmpty(json[momoID].Value))
						{
							// Looks the panel up again through UIManager and skips the update when
							// none is returned.
							MailPanel panel = UIManager.Instance.GetPanel(ePanelType.MailPanel) as MailPanel;
							if(panel!=null)
							{
							    JsonDict[momoID] = json[momoID];			
							    StorageMailData storageMail = panel.getUIFWithTag(momoID);
							    if(storageMail!=null)
							    {
								    storageMail.SetUserInfo(json[momoID]);		
							    }
							}
						}     				 
					}											
				});
			}
        }   
    }
    /// <summary>
    /// Returns the first in-use cell tagged with this sender ID, or null; other rows of the same
    /// sender are not updated here.
    /// </summary>
    public StorageMailData getUIFWithTag(string tag)
    {
        StorageMailData val = null;
        for (int i = 0; i < tableView.CellsUsed.size; i++)
        {
            if (tableView.CellsUsed[i].Tag == tag)
            {
                val = tableView.CellsUsed[i].gameObject.GetComponent<StorageMailData>();
                break;
            }
        }
        return val;
    }

    public void display()
    {
        // Shows total over configured maximum, e.g. 12/50.
        mailnum.text = string.Format("{0}/{1}", mToltalMailNum, GlobalConfig.Instance.MaxMailNum);
    }

    public override void Close()
    {
        base.Close();
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    public void Close_Click()
    {
        Debug.Log("// TODO:关闭");
        UIManager.Instance.ClosePanel(ePanelType.MailPanel, 0);
    }

    public void deleteMail(long lGuid)
    {
        // -1 empties the list and reloads from the start instead of removing one mail.
        if (lGuid == -1)
        {
            mMyMailList.Clear();
            requestMail();
            return;
        }
        if (mMyMailList != null)
        {
            for (int i = 0; i < mMyMailList.Count; ++i)
            {
                if (mMyMailList[i].mGuid == lGuid)
                {
                    mMyMailList.RemoveAt(i);
                    mToltalMailNum--;
                    initListMail();
                    closeMailContent();
                }
            }
        }
    }
    public void ClearAllData()
    {
        // Destroys the rows built by DisplayMailList after detaching their mail; table-view cells
        // are untouched.
        foreach (StorageMailData data in mMailsList)
        {
            data.mailData = null;
            UnityEngine.Object.Destroy(data.gameObject);
        }
        mMailsList.Clear();
		dictMail.Clear();
    }

    public void changeOneAttachmentState(long lGuid, int index)
    {
        // index is 1-based; values outside 1 to 4 still reach mailcontent but change no stored
        // slot.
        mailcontent.changeOneAttachmentState(index);
        // Zeroed slots count as empty in IsText, which drops them from the OnClick_GetAll scan.
        foreach (MailData data in mMyMailList)
        {
            if (data.mGuid == lGuid)
            {
                if (index == 1)
                {
                    data.mAttachmentType1 = 0;
                    data.mAttachmentId1 = 0;
                    data.mAttachmentNum1 = 0;
                }
                if (index == 2)
                {
                    data.mAttachmentType2 = 0;
                    data.mAttachmentId2 = 0;
                    data.mAttachmentNum2 = 0;
                }
                if (index == 3)
                {
                    data.mAttachmentType3 = 0;
                    data.mAttachmentId3 = 0;
                    data.mAttachmentNum3 = 0;
                }
                if (index == 4)
                {
                    data.mAttachmentType4 = 0;
                    data.mAttachmentId4 = 0;
                    data.mAttachmentNum4 = 0;
                }
            }
        }
    }
    public void changeAttachmentState(MailData mailData)
    {
        // Each fully set slot is queued as a reward, zeroed, and its content item (slot n at
        // position n - 1) cleared; all queued rewards show together at the end.
        if (mailData.mAttachmentType1!=0&&mailData.mAttachmentId1!=0&&mailData.mAttachmentNum1!=0)
        {
            RewardPopManager.Instance.AddPopReward(mailData.mAttachmentType1, mailData.mAttachmentId1, mailData.mAttachmentNum1);
            mailData.mAttachmentType1 = 0;
            mailData.mAttachmentId1 = 0;
            mailData.mAttachmentNum1 = 0;
            mailcontent.mItemdata[0].deletedata();
        }
        if (mailData.mAttachmentType2 != 0 && mailData.mAttachmentId2 != 0 && mailData.mAttachmentNum2 != 0)
        {
            RewardPopManager.Instance.AddPopReward(mailData.mAttachmentType2, mailData.mAttachmentId2, mailData.mAttachmentNum2);
            mailData.mAttachmentType2 = 0;
            mailData.mAttachmentId2 = 0;
            mailData.mAttachmentNum2 = 0;
            mailcontent.mItemdata[1].deletedata();
        }
        if (mailData.mAttachmentType3 != 0 && mailData.mAttachmentId3 != 0 && mailData.mAttachmentNum3 != 0)
        {
            RewardPopManager.Instance.AddPopReward(mailData.mAttachmentType3, mailData.mAttachmentId3, mailData.mAttachmentNum3);
            mailData.mAttachmentType3 = 0;
            mailData.mAttachmentId3 = 0;
            mailData.mAttachmentNum3 = 0;
            mailcontent.mItemdata[2].deletedata();
        }
        if (mailData.mAttachmentType4 != 0 && mailData.mAttachmentId4 != 0 && mailData.mAttachmentNum4 != 0)
        {
            RewardPopManager.Instance.AddPopReward(mailData.mAttachmentType4, mailData.mAttachmentId4, mailData.mAttachmentNum4);
            mailData.mAttachmentType4 = 0;
            mailData.mAttachmentId4 = 0;
            mailData.mAttachmentNum4 = 0;
            mailcontent.mItemdata[3].deletedata();
        }
        RewardPopManager.Instance.ShowPopReward();
    }



    public void UpdataMailList(MailData maildata)
    {
        if (mMyMailList != null)
        {
            for (int i = 0; i < mMyMailList.Count; ++i)
            {
                // Replaces each entry with the same guid; the table is not refreshed here.
                if (mMyMailList[i].mGuid == maildata.mGuid)
                {
                    mMyMailList[i] = maildata;
                }
            }
            
        }
    }
    public void DisplayMailList()
    {
        display();
        ClearAllData();        
		dictMail.Clear();
        MailData myMailData;
        List<string> accounts = new List<string>();
        // Rows are built last to first, so for a sender with several mails dictMail keeps the row
        // of the highest-index mail.
        for (int i = mMyMailList.Count - 1; i >=0; --i)
        {
            myMailData = mMyMailList[i];
            GameObject obj = Instantiate(StorageMaillData) as GameObject;
            obj.transform.parent = mTable.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;

            StorageMailData data = obj.GetComponent<StorageMailData>();
            data.mailData = myMailData;
            data.displayMailElement();
            mMailsList.Add(data);
			
			if(!dictMail.ContainsKey(myMailData.mSenderAccount))
			{
				dictMail.Add(myMailData.mSenderAccount,data);
				
				if(Util.IsMoMoAccount(myMailData.mSenderAccount))
				{  
					string momoID = Util.TrimBegin(myMailData.mSenderAccount,"momo_");					
					if(JsonDict.ContainsKey(momoID))
					{										
						data.SetUserInfo (JsonDict [momoID]);						
					}
					else
					{				 
						 // Substring(5) drops the same five-character prefix that TrimBegin
						 // strips; OnUserList reads the reply with the same key.
						 accounts.Add(myMailData.mSenderAccount.Substring(5));
					}		
				}			
				
				// The accounts list grows across iterations, so each request includes all IDs
				// queued so far.
				if(InitGame.instance.accountType==payrpc.EAccountType.EAT_Momo)
				{
					GameClient.instance.GetMoMoUserList(accounts, OnUserList);
				}
			}	
        }
        mClipPanel.needReposition = true;
        mMailTable.repositionNow = true;
    }
	
	// 批量查询回调
	public void OnUserList(string jsonStr)
	{		
		// The reply is ignored unless its error field is empty; then each mail whose sender has a
		// non-empty entry caches it and updates that sender's row.
		JSONObject json = new JSONObject(jsonStr);
		if(json.keys.Contains("error") && string.IsNullOrEmpty(json["error"].Value))
		{
			for(int i=0;i<mMyMailList.Count;++i)
			{
				if(Util.IsMoMoAccount(mMyMailList[i].mSenderAccount))
				{
					JSONObject momoData = json[mMyMailList[i].mSenderAccount.Substring(5)];
					if(momoData!=null && !string.IsNullOrEmpty(momoData.Value))
					{											
						if(dictMail.ContainsKey(mMyMailList[i].mSenderAccount))
						{	
							string momoID = Util.TrimBegin(mMyMailList[i].mSenderAccount,"momo_");
							JsonDict[momoID] = momoData;
							dictMail[mMyMailList[i].mSenderAccount].SetUserInfo(momoData);
						}
					}
				}
			}			
		}		
	}
	
    /// <summary>
    /// Swaps adjacent read/unread pairs so unread mail moves ahead while relative order is kept;
    /// read A, unread B, read C becomes B, A, C.
    /// </summary>
    public void BubbleSort(List<MailData> mMailList)
    {
        MailData myMailData;
        for (int i = mMailList.Count - 1; i >= 1; i--)
        {
            for (int j = 0; j <= i - 1; j++)
            {
                if (mMailList[j].mIsRead == true && mMailList[j + 1].mIsRead == false)
                {
                    myMailData = mMailList[j];
                    mMailList[j] = mMailList[j + 1];
                    mMailList[j + 1] = myMailData;
                }
            }
        }
    }

    public void OnClick_GetAll()
    {
        MailData mail = null;
        // Picks the first mail that still has an attachment; nothing happens when none is left.
        for (int i = 0; i < mMyMailList.Count; i++)
        {
            if (!IsText(mMyMailList[i]))
            {
                mail = mMyMailList[i];
                break;
            }
        }
        if (mail != null)
        {        
			// Stops paging and fades the shield in over two seconds while the request runs.
			dragFlag = false;
            MaillCall.Instance.getAttachment(mail, GetAllCallback);
            TweenAlpha.Begin(Shield, 0f, 0.01f);
            TweenAlpha.Begin(Shield, 2f, 0.8627451f);
        }
    }

    private void GetAllCallback(MailOptResult result)
    {
        // Returns if the panel was destroyed before the reply arrived.
        if (!this)
        {
            return;
        }
		dragFlag = true;
        TweenAlpha.Begin(Shield, 0, 0.0f);
        // On success the scan restarts, claiming one mail per request until none has an attachment
        // or a request fails.
        if (result == MailOptResult.MOR_OK)
        {
            OnClick_GetAll(); // 继续取下一个
        }
    }
}
