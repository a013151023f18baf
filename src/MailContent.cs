/*
 * Renders one mail: sender, elapsed time, body text and up to four attachment slots, each held in
 * MailData as a type, id and count. displayMailContent stores the mail, writes the time text and
 * places the claim button, then displayItems fills the reward slots. SetMailFrom reads the
 * button's active state set there and binds it either to claim-all or, when slot 4 carries a
 * packed sender id, to opening a reply panel. Claims and deletion go through MaillCall, and
 * changeOneAttachmentState zeroes a slot in the shared mailData so later checks treat it as empty.
 * SetUserInfo adds a profile name, a gender mark and a cached avatar.
 */
using System.Collections.Generic;
using UnityEngine;
using rpc;

public class MailContent : MonoBehaviour {
    /// <summary>
    /// Gender mark; cleared in Awake and only given a sprite by SetUserInfo.
    /// </summary>
    public UISprite iconGender;
    public UITexture iconAvatar;
    public GameObject mMailPage1;
    public UILabel mMailName;
    public UILabel mMailTime;
    public UILabel mMailContent;
    /// <summary>
    /// The mail on screen. changeOneAttachmentState edits its attachment fields in place, so the
    /// same object later reads as claimed.
    /// </summary>
    public MailData mailData;
    public UIGrid mItems;
    public UIEventListener mFirstAttachmentBtn;
    public UIEventListener mSecondAttachmentBtn;
    public UIEventListener mThirdAttachmentBtn;
    public UIEventListener mFourthAttachmentBtn;
    /// <summary>
    /// Reward slot views; index 0 to 3 matches attachment slots 1 to 4, so four entries are needed
    /// once every slot is used.
    /// </summary>
    public List<RewardData> mItemdata;
    public GameObject GetPage1Btn;
    public GameObject GiftPage1;
    public GameObject itemBg;

    /// <summary>
    /// Profile result from the last SetUserInfo call; read only inside that method.
    /// </summary>
    private JSONObject momoResult;

    void Awake()
    {
        // Starts blank so no gender mark shows before SetUserInfo runs.
        iconGender.spriteName = string.Empty;
    }
    void Start()
    {
        // All four buttons share one handler; getOneAttachment tells them apart by GameObject
        // name.
        mFirstAttachmentBtn.onClick = getOneAttachment;
        mSecondAttachmentBtn.onClick = getOneAttachment;
        mThirdAttachmentBtn.onClick = getOneAttachment;
        mFourthAttachmentBtn.onClick = getOneAttachment;
    }

    //玩家回复邮件
    public void SetMailFrom(MailData mailData)
    {
        var btn = GetPage1Btn.GetComponentInChildren<UIButton>();
        var label = GetPage1Btn.GetComponentInChildren<UILabel>();
        //当值为false时，代表当前物品不存在，再调用onclick时候报错
        if (!GetPage1Btn.activeSelf)
            return;

        // getAttachment disables this button; turning it back on here lets it work for the mail
        // now shown.
        btn.isEnabled = true;
        long sendGuid = 0;

        // Slot 4 with type 0 but a nonzero id and count is treated as a packed sender id, not as a
        // reward.
        if (mailData.mAttachmentId4 != 0 && mailData.mAttachmentNum4 != 0 & mailData.mAttachmentType4 == 0)
        {
            sendGuid = mailData.mAttachmentId4;
            // Example: id 5 and count 7 give 5 << 32 = 21474836480, then OR 7 = 21474836487. The
            // uint cast limits the count to the low 32 bits.
            sendGuid <<= 32;
            sendGuid |= (uint)mailData.mAttachmentNum4;
        }
        //发件旅行记录只有玩家头像 最下方一个附件是玩家ID 类型为两个零
        if(sendGuid == 0)
        {
            // EventDelegate.Set replaces earlier handlers, so repeated calls for different mails
            // do not stack.
            EventDelegate.Set(btn.onClick, getAttachment);
            label.text = Language.Lang(1570334);
        }
        else
        {
            //sendGuid != 0表示这是旅行记录 右侧按钮为回复
            EventDelegate.Set(btn.onClick, () =>
            {
                // The lambda captures sendGuid and the mailData argument, so the reply targets
                // this mail's sender even if the field changes later.
                SendMailPanel sendMailPanel = UIManager.Instance.ShowPanel(ePanelType.SendMailPanel, 0f) as SendMailPanel;
                sendMailPanel.targetGuid = sendGuid;
                sendMailPanel.receiver.text = mailData.mSenderName;
            });
            label.text = Language.Lang(1571219);
        }
    }

    //领取每个附件
    public void changeOneAttachmentState(int index)
    {
        // Index 1 to 4 maps to mItemdata[index - 1]; any other index only shows the pop-ups
        // already queued.
        if (index == 1)
        {
            // A reward pop-up is queued only when the slot holds a nonzero type, id and count.
            if (mailData.mAttachmentType1 != 0 && mailData.mAttachmentId1 != 0 && mailData.mAttachmentNum1 != 0)
            {
                RewardPopManager.Instance.AddPopReward(mailData.mAttachmentType1, mailData.mAttachmentId1, mailData.mAttachmentNum1);
            }
            // Zeroing the slot makes deleteMail, displayItems and the button checks treat it as
            // claimed.
            mailData.mAttachmentType1 = 0;
            mailData.mAttachmentId1 = 0;
            mailData.mAttachmentNum1 = 0;
            mItemdata[0].deletedata();
        }
        else if (index == 2)
        {
            if (mailData.mAttachmentType2 != 0 && mailData.mAttachmentId2 != 0 && mailData.mAttachmentNum2 != 0)
            {
                RewardPopManager.Instance.AddPopReward(mailData.mAttachmentType2, mailData.mAttachmentId2, mailData.mAttachmentNum2);
            }
            mailData.mAttachmentType2 = 0;
            mailData.mAttachmentId2 = 0;
            mailData.mAttachmentNum2 = 0;
            mItemdata[1].deletedata();
        }
        else if (index == 3)
        {
            if (mailData.mAttachmentType3 != 0 && mailData.mAttachmentId3 != 0 && mailData.mAttachmentNum3 != 0)
            {
                RewardPopManager.Instance.AddPopReward(mailData.mAttachmentType3, mailData.mAttachmentId3, mailData.mAttachmentNum3);
            }
            mailData.mAttachmentType3 = 0;
            mailData.mAttachmentId3 = 0;
            mailData.mAttachmentNum3 = 0;
            mItemdata[2].deletedata();
        }
        else if (index == 4)
        {
            if (mailData.mAttachmentType4 != 0 && mailData.mAttachmentId4 != 0 && mailData.mAttachmentNum4 != 0)
            {
                RewardPopManager.Instance.AddPopReward(mailData.mAttachmentType4, mailData.mAttachmentId4, mailData.mAttachmentNum4);
            }
            mailData.mAttachmentType4 = 0;
            mailData.mAttachmentId4 = 0;
            mailData.mAttachmentNum4 = 0;
            mItemdata[3].deletedata();
        }
        // Shows whatever was queued, once, after the branch.
        RewardPopManager.Instance.ShowPopReward();
    }

    //删除邮件
    public void deleteMail()
    {
        // && binds tighter than ||, so each line is one slot test; any slot with a nonzero type,
        // id and count asks for confirmation first.
        if (mailData.mAttachmentType1 != 0 && mailData.mAttachmentId1 != 0 && mailData.mAttachmentNum1 != 0 ||
                mailData.mAttachmentType2 != 0 && mailData.mAttachmentId2 != 0 && mailData.mAttachmentNum2 != 0 ||
                mailData.mAttachmentType3 != 0 && mailData.mAttachmentId3 != 0 && mailData.mAttachmentNum3 != 0 ||
                mailData.mAttachmentType4 != 0 && mailData.mAttachmentId4 != 0 && mailData.mAttachmentNum4 != 0)
        {
            //messagebox
            MsgBox.Show(Language.Lang(1570435), MsgBox.Null, confirmDeleteMail);
        }
        else
        {
            // Nothing left to claim, so the mail is deleted without asking.
            MaillCall.Instance.deleteMail(mailData.mGuid);
        }
    }

    /// <summary>
    /// Confirm callback for the message box; its string argument is not used.
    /// </summary>
    public void confirmDeleteMail(string ok)
    {
        MaillCall.Instance.deleteMail(mailData.mGuid);
    }

    public void checkMail()
    {
    }

    //领取邮件物品
    public void getAttachment()
    {
        // Disabled before the request; SetMailFrom turns it back on.
        var btn = GetPage1Btn.GetComponentInChildren<UIButton>();
        btn.isEnabled = false;

        MaillCall.Instance.getAttachment(mailData, null);
    }

    public void getOneAttachment(GameObject obj)
    {
        // Button objects must be named with a slot number such as "3"; int.Parse throws on any
        // other name.
        int index = int.Parse(obj.name);
        MaillCall.Instance.getMailOneReward(mailData.mGuid, index);
        Debug.Log("GET attachment  " + mailData.mGuid);
    }

    public void displayMailContent(MailData mailData)
    {
        // Must be set first, because the parameterless overload reads only the field.
        this.mailData = mailData;

        displayMailContent();
    }
    //显示邮件详细内容
    public void displayMailContent()
    {
        // Default avatar first; SetUserInfo may replace it later.
        getHeardIcon();
        mMailName.text = mailData.mSenderName;

        // Seconds between the panel opening and the send time; for example 5400 reads as 1 hour 30
        // minutes.
        int time = MailPanel.mOpenTime - mailData.mSendTime;
        if (time < 60)
        {
            mMailTime.text = Language.Lang(1570185);
        }
        else if (time < 3600)
        {
            mMailTime.text = (time / 60).ToString() + Language.Lang(1570438);
        }
        else if (time < 24 * 3600)
        {
            // Hours, then the remaining minutes: 5400 / 3600 = 1 and 5400 % 3600 / 60 = 30.
            mMailTime.text = (time / 3600).ToString() + Language.Lang(1570187) + (time % 3600 / 60).ToString() + Language.Lang(1570438);
        }
        else
        {
            // Days, then the remaining hours: 90000 / 86400 = 1 and 90000 % 86400 / 3600 = 1.
            mMailTime.text = (time / (3600 * 24)).ToString() + Language.Lang(1570188) + (time % (3600 * 24) / 3600).ToString() + Language.Lang(1570187);
        }
        mMailContent.text = mailData.mContent;
        // The item background depends only on the types, so a slot with a type but a zero id or
        // count still shows it.
        if (mailData.mAttachmentType1 == 0 && mailData.mAttachmentType2 == 0 &&
                mailData.mAttachmentType3 == 0 && mailData.mAttachmentType4 == 0)
        {
            itemBg.SetActive(false);
        }
        else
        {
            itemBg.SetActive(true);
        }

        if ((mailData.mAttachmentType1 != 0 && mailData.mAttachmentId1 != 0 && mailData.mAttachmentNum1 != 0) ||
                (mailData.mAttachmentType2 != 0 && mailData.mAttachmentId2 != 0 && mailData.mAttachmentNum2 != 0) ||
                (mailData.mAttachmentType3 != 0 && mailData.mAttachmentId3 != 0 && mailData.mAttachmentNum3 != 0) ||
                (mailData.mAttachmentType4 != 0 || mailData.mAttachmentId4 != 0 || mailData.mAttachmentNum4 != 0))
        {
            // Shown when the test above matches; SetMailFrom does nothing while this button stays
            // hidden.
            GetPage1Btn.SetActive(true);
        }
        else
        {
            GetPage1Btn.SetActive(false);
            // No claim button, so the gift box moves to x 500.
            GiftPage1.transform.localPosition = new Vector3(500, -240, 0);
        }

        // The negated test is the packed-sender case from SetMailFrom; every other mail with an
        // active button gets it at x 480, 140 wide, beside the gift box at x 364.
        if (!(mailData.mAttachmentType4 == 0 && mailData.mAttachmentId4 != 0 && mailData.mAttachmentNum4 != 0))
        {
            if (GetPage1Btn.activeSelf)
            {
                GiftPage1.transform.localPosition = new Vector3(364, -240, 0);
                GetPage1Btn.transform.localPosition = new Vector3(480, -240, 0);
                GetPage1Btn.GetComponentInChildren<UISprite>().width = 140;
            }
        }
        else
        {
            // Packed-sender mail: a wider reply button at x -30 and the gift box moved to x 500.
            GetPage1Btn.GetComponentInChildren<UISprite>().width = 174;
            GetPage1Btn.transform.localPosition = new Vector3(-30, -240, 0);
            GiftPage1.transform.localPosition = new Vector3(500, -240, 0);
        }
        // Slots are filled last, after the layout is set.
        displayItems();
    }

    public void SetUserInfo(JSONObject result)
    {
        // Cache key: the sender account with its fixed leading prefix trimmed.
        string momoID = Util.TrimBegin(mailData.mSenderAccount, "momo_");
        momoResult = result;
        // Needs mailData already set. Newlines become spaces so the name stays on one label line.
        mMailName.text = (mailData.mSenderName + "（" + momoResult["name"].Value + "）").Replace("\n", " ");
        string genderSpriteName = string.Empty;
        iconGender.gameObject.SetActive(true);
        // "0" and "1" pick the two sprites; any other value leaves the sprite name empty.
        if (momoResult["sex"].Value == "0")
        {
            genderSpriteName = "UI_Gild_biaozhi_nan";
        } else if (momoResult["sex"].Value == "1") {
            genderSpriteName = "UI_Gild_biaozhi_nv";
        }

        iconGender.spriteName = genderSpriteName;
        // TexDict is static on MailPanel, so a texture fetched for one mail is reused by later
        // ones without downloading again.
        if (MailPanel.TexDict.ContainsKey(momoID))
        {
            iconAvatar.mainTexture = MailPanel.TexDict[momoID];
            return;
        }

        // Without photo URLs the avatar is left as it was. Only the first URL is fetched, and the
        // callback stores the texture in the cache.
        if (momoResult.keys.Contains("smallPhotoURLs") && momoResult["smallPhotoURLs"].Count > 0)
            StartCoroutine(MyTools.GetTexture(momoResult["smallPhotoURLs"][0].Value, (www, param2) =>
            {
                iconAvatar.mainTexture = www.texture;
                MailPanel.TexDict[momoID] = iconAvatar.mainTexture;
            }, iconAvatar));
    }

    private void getHeardIcon()
    {
        // Fixed default portrait, loaded synchronously from the Texture folder.
        string path = "IC_P_monster_Verdandi";

        iconAvatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + path) as Texture;
    }

    //显示附件物品
    private void displayItems()
    {
        // Every slot is cleared first so items from the previous mail do not remain.
        for (int i = 0; i < mItemdata.Count; i++)
        {
            mItemdata[i].deletedata();
        }

        // A slot is filled only when its type, id and count are all nonzero; an unrecognized type
        // leaves it cleared.
        if (mailData.mAttachmentType1 != 0 && mailData.mAttachmentId1 != 0 && mailData.mAttachmentNum1 != 0)
        {
            // Currency ids are cast to CurrencyType; items and pets use the raw id.
            if (mailData.mAttachmentType1 == (int)MailAttachmentType.Currency)
            {
                mItemdata[0].initData();
                mItemdata[0].SetCurrencyData((CurrencyType)mailData.mAttachmentId1);
                mItemdata[0].showNum(mailData.mAttachmentNum1);
            }
            else if (mailData.mAttachmentType1 == (int)MailAttachmentType.Item)
            {
                mItemdata[0].initData();
                mItemdata[0].SetItemData(mailData.mAttachmentId1);
                mItemdata[0].showNum(mailData.mAttachmentNum1);
            }
            else if (mailData.mAttachmentType1 == (int)MailAttachmentType.Pet)
            {
                mItemdata[0].initData();
                mItemdata[0].SetPetData(mailData.mAttachmentId1);
                mItemdata[0].showNum(mailData.mAttachmentNum1);
            }
        }

        if (mailData.mAttachmentType2 != 0 && mailData.mAttachmentId2 != 0 && mailData.mAttachmentNum2 != 0)
        {
            if (mailData.mAttachmentType2 == (int)MailAttachmentType.Currency)
            {
                mItemdata[1].initData();
                mItemdata[1].SetCurrencyData((CurrencyType)mailData.mAttachmentId2);
                mItemdata[1].showNum(mailData.mAttachmentNum2);
            }
            else if (mailData.mAttachmentType2 == (int)MailAttachmentType.Item)
            {
                mItemdata[1].initData();
                mItemdata[1].SetItemData(mailData.mAttachmentId2);
                mItemdata[1].showNum(mailData.mAttachmentNum2);
            }
            else if (mailData.mAttachmentType2 == (int)MailAttachmentType.Pet)
            {
                mItemdata[1].initData();
                mItemdata[1].SetPetData(mailData.mAttachmentId2);
                mItemdata[1].showNum(mailData.mAttachmentNum2);
            }
        }
        if (mailData.mAttachmentType3 != 0 && mailData.mAttachmentId3 != 0 && mailData.mAttachmentNum3 != 0)
        {
            if (mailData.mAttachmentType3 == (int)MailAttachmentType.Currency)
            {
                mItemdata[2].initData();
                mItemdata[2].SetCurrencyData((CurrencyType)mailData.mAttachmentId3);
                mItemdata[2].showNum(mailData.mAttachmentNum3);
            }
            else if(mailData.mAttachmentType3 == (int)MailAttachmentType.Item)
            {
                mItemdata[2].initData();
                mItemdata[2].SetItemData(mailData.mAttachmentId3);
                mItemdata[2].showNum(mailData.mAttachmentNum3);
            }
            else if(mailData.mAttachmentType3 == (int)MailAttachmentType.Pet)
            {
                mItemdata[2].initData();
                mItemdata[2].SetPetData(mailData.mAttachmentId3);
                mItemdata[2].showNum(mailData.mAttachmentNum3);
            }
        }
        if (mailData.mAttachmentType4 != 0 && mailData.mAttachmentId4 != 0 && mailData.mAttachmentNum4 != 0)
        {
            if (mailData.mAttachmentType4 == (int)MailAttachmentType.Currency)
            {
                mItemdata[3].initData();
                mItemdata[3].SetCurrencyData((CurrencyType)mailData.mAttachmentId4);
                mItemdata[3].showNum(mailData.mAttachmentNum4);
            }
            else if (mailData.mAttachmentType4 == (int)MailAttachmentType.Item)
            {
                mItemdata[3].initData();
                mItemdata[3].SetItemData(mailData.mAttachmentId4);
                mItemdata[3].showNum(mailData.mAttachmentNum4);
            }
            else if (mailData.mAttachmentType4 == (int)MailAttachmentType.Pet)
            {
                mItemdata[3].initData();
                mItemdata[3].SetPetData(mailData.mAttachmentId4);
                mItemdata[3].showNum(mailData.mAttachmentNum4);
            }
        }
        // Asks the grid to lay out again because slot contents changed.
        mItems.repositionNow = true;
    }
}
