/*
 * One row of the friends UI, used either for a society partner (rpc.Society_Partner) or a player
 * friend (rpc.PlayerFriendInfo). New() loads the prefab and Awake blanks the labels and hides
 * every type section. One Init overload then stores the record, type and callbacks and runs
 * SetItemType, the matching info setter and the matching button setter. Button choice compares
 * server times against cooldowns, and each countdown label is computed once per call from
 * GlobalManager's clock; nothing in this class repeats it. Click handlers send FriendCall requests
 * and record this row in FriendshipPanel.curFriend, or pass a guid to the invite handler.
 */
using UnityEngine;
using System;

public class UIItemFriendship : MonoBehaviour
{
    public UISprite bg;
    public UISprite bgTitle;
    public UISprite iconRoleQuality;
    public UITexture iconAvatar;
    public UISprite iconMoMo;
    public UISprite iconGender;
    public UISprite iconStatus;
    public UISprite iconNew;
    public UILabel txtLevel;
    public UILabel txtName;
    public UILabel txtProfession;
    public UILabel txtStatus;
    public UILabel txtCountdownAid;
    public UILabel txtCountdownInvite;
    public GameObject btnAid;
    public GameObject btnReceive;
    public GameObject btnForbiden;
    public GameObject btnDelete;
    public GameObject btnApply;
    public GameObject btnAgree;
    public GameObject btnDisagree;
    public GameObject btnCancelInvite;
    public GameObject btnCountdown;
    public GameObject btnInvite;
    public UILabel InviteText;
    public UILabel CancelInviteText;
    public Sprite_VipIcon vipIcon;

    /// <summary>
    /// One section per row type; SetItemType shows exactly one by an index derived from itemType,
    /// and Awake hides all of them, so no element may be null.
    /// </summary>
    public GameObject[] itemsType = new GameObject[4];

    [HideInInspector]
    public bool isCountDown;

    /// <summary>
    /// Only one of these two is filled, by the matching Init overload; friend-based handlers read
    /// friend and partner-based ones read societyPartner.
    /// </summary>
    public rpc.Society_Partner societyPartner;
    public rpc.PlayerFriendInfo friend;

    private eFriendItemType itemType;
    private HandlerFriendInvite handler;
    private HandlerFriendSendMail handlerSendMail;
    private NtModule ntModule;
    /// <summary>
    /// Filled only by SetUserInfo and passed on by OnClick_Info, so it stays null for rows that
    /// never received user info.
    /// </summary>
    private JSONObject momoResult;
    /// <summary>
    /// Holds the most recent popup from PlayReceiveMsg; the tween-finished callback destroys
    /// whatever this field references at that moment.
    /// </summary>
    private GameObject go;

    /// <summary>
    /// The aid start time and cooldown, both in seconds; the countdown end is start plus cooldown.
    /// </summary>
    private int timeAid = -1;
    private int timeAidCD;
    private int timeInvite = -1;
    /// <summary>
    /// SetFocus refuses to toggle invite buttons while this is above zero, and once a countdown
    /// branch sets it nothing here resets it.
    /// </summary>
    private int timeInviteCD;

    public static GameObject New()
    {
        // Loads the row prefab synchronously; the caller must still call one of the Init
        // overloads.
        return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "ItemFriend");
    }

    private void Awake()
    {
        iconNew.gameObject.SetActive(false);
        iconStatus.spriteName = string.Empty;
        txtLevel.text = string.Empty;
        txtName.text = string.Empty;
        txtProfession.text = string.Empty;
        txtStatus.text = string.Empty;

        for (int i = 0; i < itemsType.Length; ++i)
        {
            itemsType[i].gameObject.SetActive(false);
        }

        txtCountdownAid.text = string.Empty;
        txtCountdownInvite.text = string.Empty;
    }

    /// <summary>
    /// itemType must be stored before SetItemType, which uses it for both layout and the section
    /// index.
    /// </summary>
    public void Init(rpc.Society_Partner societyPartner, eFriendItemType type, HandlerFriendInvite handler, HandlerFriendSendMail handlerSendMail)
    {
        itemType = type;
        this.societyPartner = societyPartner;
        this.handler = handler;
        this.handlerSendMail = handlerSendMail;

        SetItemType();
        SetItemPartnerInfo();
        SetBtnStatus(this.societyPartner);
    }

    private void SetItemPartnerInfo()
    {
        iconAvatar.gameObject.SetActive(true);
        // The avatar is chosen by RoleID; if the texture fails to load, the previous mainTexture
        // stays.
        string iconPath = RoleCache.instance.GetRoleData(societyPartner.RoleID).avatorName;
        UnityEngine.Object obj = ResourceManager.Instance.LoadSync("Texture/" + iconPath);

        if (obj != null) {
            Texture tex = obj as Texture;
            iconAvatar.mainTexture = tex;
        }

        iconNew.gameObject.SetActive(false);
        // With no friend record the status text stays empty, so partner rows show only the offline
        // icon.
        SetFriendStatus(false);
        txtLevel.text = societyPartner.Level + Language.Lang(1570077);
        // Profession text IDs are offset from 1100000, e.g. PartnerJob 3 reads ID 1100003.
        txtProfession.text = Language.Lang(1100000 + societyPartner.PartnerJob);
        // Newlines become spaces so the name stays on one line.
        txtName.text = societyPartner.PartnerName.Replace("\n", " ");
        iconMoMo.gameObject.SetActive(false);
    }

    private void SetBtnStatus(rpc.Society_Partner partner)
    {
        SetBtnInfo(partner);
    }

    public void SetBtnInfo(rpc.Society_Partner partner)
    {
        btnInvite.SetActive(false);
        btnCancelInvite.SetActive(false);
        btnCountdown.SetActive(false);
        // Remaining receive count, e.g. max 3 and used 3 gives 0, so the countdown button shows,
        // with nTime as start and SocietyWarlordCollDown as cooldown.
        if (partner.ReceiveTimesMax - partner.ReceiveTimes > 0)
        {
            Debug.Log("partner.ReceiveTimesMax: " + partner.ReceiveTimesMax
            + "partner.ReceiveTimes: " + partner.ReceiveTimes);
            btnInvite.SetActive(true);
        }
        else
        {
            btnCountdown.SetActive(true);
            timeInvite = partner.nTime;
            timeInviteCD = GlobalConfig.Instance.SocietyWarlordCollDown;
            RunCountdownInvite();
            isCountDown = true;
        }
    }

    public void Init(rpc.PlayerFriendInfo friend, eFriendItemType type, HandlerFriendInvite handler, HandlerFriendSendMail handlerSendMail)
    {
        itemType = type;
        this.friend = friend;
        this.handler = handler;
        this.handlerSendMail = handlerSendMail;

        SetItemType();
        SetItemInfo();
        SetBtnStatus(this.friend);

        // The VIP badge only gets a level in the friend overload, not for partners.
        vipIcon.FlashVip(friend.mFriendVipLevel);
    }

    public void SetUserInfo(JSONObject result)
    {
        // The account without its "momo_" prefix keys the shared texture cache
        // FriendshipPanel.TexDict.
        string momoID = Util.TrimBegin(friend.friendaccount, "momo_");
        momoResult = result;
        // Shown as the friend name followed by the JSON "name" in full-width parentheses.
        txtName.text = (friend.mFriendName + "（" + momoResult["name"].Value + "）").Replace("\n", " ");

        string strSex = string.Empty;
        // "0" and "1" pick the two gender sprites; any other value leaves the sprite name empty.
        if (momoResult["sex"].Value == "0")
        {
            strSex = "UI_Gild_biaozhi_nan";
        }
        else if (momoResult["sex"].Value == "1")
        {
            strSex = "UI_Gild_biaozhi_nv";
        }

        iconGender.gameObject.SetActive(true);
        iconGender.spriteName = strSex;

        iconMoMo.gameObject.SetActive(true);
        float dis = 0.0f;
        // The value is divided by 1000 and suffixed "km", e.g. "2500" gives 2.5 before two-place
        // formatting; if parsing fails the distance text stays empty.
        bool ret = float.TryParse(momoResult["distance"].Value, out dis);
        string distance = string.Empty;
        if (ret)
        {
            distance = (MyTools.Format(dis / 1000, 2)).ToString() + "km";
        }

        // Offline friends show time since login through GetRecentTime, and online friends show the
        // distance.
        txtStatus.text = friend.mIsOnline <= 0 ? Language.Lang(1570076, GetRecentTime(friend.mCurTime - friend.mLoginTime)) : Language.Lang(1570075, distance);

        // A cached texture is reused; otherwise the first small photo is downloaded. The callback
        // stores it in the cache and finds the row tagged with momoID through the panel rather
        // than using this instance.
        if (FriendshipPanel.TexDict.ContainsKey(momoID))
        {
            iconAvatar.mainTexture = FriendshipPanel.TexDict[momoID];
        }
        else if (momoResult.keys.Contains("smallPhotoURLs") && momoResult.Count > 0)
        {
            StartCoroutine(MyTools.GetTexture(momoResult["smallPhotoURLs"][0].Value, delegate(WWW www, UITexture param2)
            {
                FriendshipPanel panel = UIManager.Instance.GetPanel(ePanelType.FriendshipPanel) as FriendshipPanel;
                if (panel != null)
                {
                    FriendshipPanel.TexDict[momoID] = www.texture;
                    UIItemFriendship item = panel.getUIFWithTag(momoID);
                    if (item != null)
                    {
                        item.iconAvatar.mainTexture = FriendshipPanel.TexDict[momoID];
                    }
                }
            }, null));
        }
    }

    private void SetItemType()
    {
        // The three aid types use the narrow layout with a 596-wide collider, and every other type
        // uses the wide 1208 layout.
        if (itemType == eFriendItemType.AidCommon || itemType == eFriendItemType.AidBoss
            || itemType == eFriendItemType.AidPartner)
        {
            GetComponent<BoxCollider>().size = new Vector3(596, 128, 1);
            bg.width = 586;
            bgTitle.width = 470;

            bgTitle.transform.localPosition = new Vector3(-182, 35, 0);
            iconRoleQuality.transform.localPosition = new Vector3(-238, 4, 0);
            iconAvatar.transform.localPosition = new Vector3(-238, 4, 0);
            iconMoMo.transform.localPosition = new Vector3(-212, -26, 0);
            iconGender.transform.localPosition = new Vector3(-160, -16, 0);
            iconStatus.transform.localPosition = new Vector3(75, -16, 0);
            txtProfession.transform.localPosition = new Vector3(215, 33, 0);
            // In the narrow layout the level label sits exactly on the profession label.
            txtLevel.transform.localPosition = txtProfession.transform.localPosition;
            txtName.transform.localPosition = new Vector3(-174, 33, 0);
            // Centered here but left-pivoted in the wide layout, so the same positions align
            // differently.
            txtStatus.pivot = UIWidget.Pivot.Center;
            txtStatus.transform.localPosition = new Vector3(-80, -18, 0);
        }
        else
        {
            GetComponent<BoxCollider>().size = new Vector3(1208, 128, 1);
            bgTitle.width = 1090;

            iconRoleQuality.transform.localPosition = new Vector3(-551, 4, 0);
            iconAvatar.transform.localPosition = new Vector3(-551, 4, 0);
            iconMoMo.transform.localPosition = new Vector3(-525, -26, 0);
            iconGender.transform.localPosition = new Vector3(-475, -16, 0);
            iconStatus.transform.localPosition = new Vector3(-108, -16, 0);
            iconNew.transform.localPosition = new Vector3(-575, 30, 0);
            txtLevel.transform.localPosition = new Vector3(-23, 33, 0);
            txtName.transform.localPosition = new Vector3(-490, 33, 0);
            txtStatus.pivot = UIWidget.Pivot.Left;
            txtStatus.transform.localPosition = new Vector3(-440, -18, 0);
        }

        // AidBoss uses the section one below its enum value and AidPartner the one two below; the
        // result must stay within itemsType's bounds.
        int index = (int)itemType;
        if (itemType == eFriendItemType.AidBoss)
        {
            --index;
        }
        if (itemType == eFriendItemType.AidPartner)
        {
            index -= 2;
        }
        itemsType[index].gameObject.SetActive(true);
    }

    private void SetItemInfo()
    {
        bool isOldPlayer = true;
        iconAvatar.gameObject.SetActive(isOldPlayer);
        if (isOldPlayer)
        {
            // The avatar path is the job's role avatar plus a clothing suffix derived from c_info.
            string iconPath = RoleCache.instance.GetRoleData((int)friend.mFriendJob).avatorName + ArenaGameRankPanel.getClothingSuffix(friend.c_info);
            iconAvatar.mainTexture = (UnityEngine.Object)ResourceManager.Instance.LoadSync("Texture/" + iconPath) as Texture;
        }

        // Only ever switched on here; Awake is what hides it.
        if (friend.mIsNew)
        {
            iconNew.gameObject.SetActive(true);
        }
        // A friend counts as online when mIsOnline is above zero.
        SetFriendStatus(friend.mIsOnline > 0);
        txtLevel.text = isOldPlayer ? friend.mFriendLevel + Language.Lang(1570077) : string.Empty;
        txtProfession.text = Language.Lang(1100000 + (int)friend.mFriendJob);
        txtName.text = isOldPlayer ? friend.mFriendName.Replace("\n", " ") : "？？？？？";
        iconMoMo.gameObject.SetActive(false);
        iconGender.gameObject.SetActive(false);
    }

    private void SetBtnStatus(rpc.PlayerFriendInfo friend)
    {
        SetBtnInfo(friend);
    }

    public void SetFriendStatus(bool flag)
    {
        iconStatus.spriteName = flag ? "UI_common_access_alarm_1" : "UI_common_access_alarm_0";
        // The branch uses this GameObject's name, not the account, to choose the text; both
        // branches read friend, so rows without a friend record leave the text empty.
        if (friend == null)
        {
            txtStatus.text = string.Empty;
        }
        else if (Util.IsMoMoAccount(name))
        {
            txtStatus.text = flag ? Language.Lang(1570075, 0) : Language.Lang(1570076, GetRecentTime(friend.mCurTime - friend.mLoginTime));
        }
        else
        {
            txtStatus.text = flag ? Language.Lang(1570575) : Language.Lang(1570076, GetRecentTime(friend.mCurTime - friend.mLoginTime));
        }
    }

    /// <summary>
    /// return （1天前，2小时前，5分钟前）
    /// </summary>
    private string GetRecentTime(int time)
    {
        string str = string.Empty;
        // The time is in seconds and each unit is truncated; e.g. 9000 gives mm 150, hh 2 and dd
        // 0, so the text is "2" with the hour suffix.
        int mm = time / 60;
        int hh = time / 60 / 60;
        int dd = time / 60 / 60 / 24;
        if (dd > 0)
        {
            // Days are capped, so 10 days still reads 7.
            if (dd >= 7)
            {
                str = 7 + Language.Lang(1570188);
            }
            else
            {
                str = dd + Language.Lang(1570188);
            }
        }
        else if (hh > 0)
        {
            str = hh + Language.Lang(1570187);
        }
        else
        {
            // Under a minute reads 0 minutes, and a negative difference gives a zero or negative
            // count.
            str = mm + Language.Lang(1570186);
        }
        return str;
    }

    public void SetBtnInfo(rpc.PlayerFriendInfo friend)
    {
        // Friend rows pick exactly one of receive, aid or forbidden. Receive wins while help is
        // pending; aid needs the cooldown strictly exceeded, e.g. now 1000, last aid 900, cd 60
        // gives 100 > 60, so aid shows.
        if ((int)itemType == (int)eFriendItemType.All)
        {
            btnAid.SetActive(false);
            btnReceive.SetActive(false);
            btnForbiden.SetActive(false);
            if (friend.mHelpNum > 0)
            {
                btnReceive.SetActive(true);
            }
            else if (friend.mCurTime - friend.mHelpAidTime > friend.mHelpCd)
            {
                btnAid.SetActive(true);
            }
            else
            {
                btnForbiden.SetActive(true);
                timeAid = friend.mHelpAidTime;
                timeAidCD = friend.mHelpCd;
                RunCountdownAid();
                isCountDown = true;
            }
        }
        else if (itemType == eFriendItemType.AidCommon)
        {
            btnInvite.SetActive(false);
            btnCancelInvite.SetActive(false);
            btnCountdown.SetActive(false);
            if (friend.mCurTime - friend.mAssistTime > friend.mAssistCd)
            {
                btnInvite.SetActive(true);
            }
            else
            {
                // The countdown button gets the grey sprite and loses its collider, so it cannot
                // be clicked.
                btnCountdown.SetActive(true);
                btnCountdown.GetComponentInChildren<UISprite>().spriteName = "UI_common_button_02O_0";
                btnCountdown.GetComponent<BoxCollider>().enabled = false;
                timeInvite = friend.mAssistTime;
                timeInviteCD = friend.mAssistCd;
                RunCountdownInvite();
                isCountDown = true;
            }
        }
        else if (itemType == eFriendItemType.AidBoss)
        {
            btnInvite.SetActive(true);
            btnCancelInvite.SetActive(false);
            btnCountdown.SetActive(false);
        }
    }
    /// <summary>
    /// 援助CD转换时间 小时分
    /// </summary>
    private string GetAidCDTime(int time)
    {
        string str = string.Empty;
        // hours is the whole hours and min the minutes within the hour; only the larger unit is
        // shown, so 5400 reads 1 hour. From a full minute past expiry min is negative, and the
        // result is empty.
        int hours = time / 60 / 60;
        int min = time % 3600 / 60;

        if (hours > 0)
        {
            str = hours + Language.Lang(1570187);
        }
        else if (min >= 0)
        {
            str = min + Language.Lang(1570186);
        }
        return str;
    }
    private void RunCountdownAid()
    {
        // Remaining seconds are start plus cooldown minus the current time.
        int timeFuture = timeAid + timeAidCD;
        int currTime = GlobalManager.Instance.GetTimeSecond();
        int timeCountDown = timeFuture - currTime;

        txtCountdownAid.text = GetAidCDTime(timeCountDown);
    }
    /// <summary>
    /// 求将邀请CD转换时间
    /// </summary>
    private string GetInviteCDTime(int time)
    {
        string str = string.Empty;
        int hours = time / 60 / 60;
        int min = time % 3600 / 60;

        // Formats as zero-padded hh:mm, e.g. 3900 gives "01:05"; negative values skip the padding
        // because "-1" is already two characters.
        return (hours.ToString().Length <= 1 ? "0" : "") + hours + ":" + (min.ToString().Length <= 1 ? "0" : "") + min;
    }
    private void RunCountdownInvite()
    {
        int timeFuture = timeInvite + timeInviteCD;
        int currTime = GlobalManager.Instance.GetTimeSecond();
        int timeCountDown = timeFuture - currTime;

        txtCountdownInvite.text = GetInviteCDTime(timeCountDown);
    }

    public void OnClick_Receive()
    {
        // The action is refused if two more friendship points would pass the cap, e.g. cap 100
        // with 99 held gives 101 > 100, and the dialog offers the shop instead.
        if (Account.instance.mFriendShip + 2 > GlobalConfig.Instance.maxFriendShip)
        {
            MsgBox.Show(1570460, Delegate_ToShop, Language.Lang(1570775), MsgBox.Null, Language.Lang(1560005));
            return;
        }
        Delegate_ContinueRecieve(string.Empty);
    }

    private void Delegate_ToShop(string result)
    {
        ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0) as ShopPanel;
        // Opens the shop on its Medicine sub-shop.
        shopPanel.ShowSub(Goods.SubShopType.Medicine, 1);
    }

    private void Delegate_ContinueRecieve(string result)
    {
        FriendCall.Instance.GetFriendShip(friend.mFriendGuid);
    }

    public void PlayReceiveMsg(int count)
    {
        // The popup is parented to this row at a fixed offset and destroyed when its alpha tween
        // ends.
        go = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "PopMsgReceivePoint");
        if (go == null)
        {
            return;
        }
        go.transform.parent = transform;

        go.transform.localPosition = new Vector3(494, -24, 0);
        go.transform.localScale = Vector3.one;
        UILabel pointTxt = go.GetComponent<UILabel>();
        pointTxt.text = "+" + count;
        TweenAlpha ta = go.GetComponent<TweenAlpha>();
        ta.SetOnFinished(TweenReveiveMstgEnd);
    }

    private void TweenReveiveMstgEnd()
    {
        Destroy(go);
    }

    public void OnClick_SendMail()
    {
        // Mail is only sent when a handler was supplied at Init.
        if (handlerSendMail != null)
        {
            handlerSendMail(friend.mFriendGuid, friend.mFriendName);
        }
    }

    public void OnClick_Give()
    {
        // This uses the same friendship-point cap check as OnClick_Receive before sending the help
        // request.
        if (Account.instance.mFriendShip + 2 > GlobalConfig.Instance.maxFriendShip)
        {
            MsgBox.Show(1570460, Delegate_ToShop, Language.Lang(1570775), MsgBox.Null, Language.Lang(1560005));
            return;
        }
        Delegate_ContinueGive(string.Empty);
    }

    private void Delegate_ContinueGive(string result)
    {
        FriendCall.Instance.FriendHelp(friend.mFriendGuid);
    }

    /// <summary>
    /// Copies the server's help state into friend, then reapplies the All-type button rules. Unlike
    /// SetBtnInfo it does not check itemType or set isCountDown.
    /// </summary>
    public void UpdateFriendshipPointBtn(rpc.S2C_FriendHelpInfo fh)
    {
        friend.mHelpNum = fh.mHelpNum;
        friend.mCurTime = fh.mCurTime;
        friend.mHelpAidTime = fh.mHelpAidTime;
        friend.mHelpCd = fh.mHelpCd;
        btnAid.SetActive(false);
        btnReceive.SetActive(false);
        btnForbiden.SetActive(false);
        if (fh.mHelpNum > 0)
        {
            btnReceive.SetActive(true);
        }
        else if (fh.mCurTime - fh.mHelpAidTime > fh.mHelpCd)
        {
            btnAid.SetActive(true);
        }
        else
        {
            btnForbiden.SetActive(true);
            timeAid = fh.mHelpAidTime;
            timeAidCD = fh.mHelpCd;
            RunCountdownAid();
        }
    }

    public void OnClick_Delete()
    {
        // The delete request is sent from the dialog's callback, not directly.
        MsgBox.Show(Language.Lang(1570074), MsgBox.Null, Delegate_DeleteFriend);
    }

    private void Delegate_DeleteFriend(string s)
    {
        FriendCall.Instance.RemoveFriend(friend.mFriendGuid);
        // Each request handler records this row in FriendshipPanel.curFriend after sending its
        // call.
        FriendshipPanel.curFriend = this;
    }

    public void OnClick_Apply()
    {
        FriendCall.Instance.ApplyFriendByFriendGuid(friend.mFriendGuid);
        FriendshipPanel.curFriend = this;
    }

    public void OnClick_Agree()
    {
        FriendCall.Instance.AddFriend(friend.mFriendGuid);
        FriendshipPanel.curFriend = this;

    }

    public void OnClick_Disagree()
    {
        FriendCall.Instance.DeleteApply(friend.mFriendGuid);
        FriendshipPanel.curFriend = this;
        
    }

    public void OnClick_Cancel()
    {
        // Partner rows also need goBattlePanel.bfriendable. For any row the handler runs only if
        // SetFocus succeeded, so buttons and the request stay in step.
        if (itemType == eFriendItemType.AidPartner) {
            if(!goBattlePanel.bfriendable) return;
            if (handler == null || !SetFocus(false)) return;
            handler(societyPartner.PartnerGuid, false);

        } else {
            if (handler == null || !SetFocus(false)) return;
            handler(friend.mFriendGuid, false);
        }
    }

    public void OnClick_Invite()
    {
        // This mirrors OnClick_Cancel but passes true and shows the cancel button.
        if (itemType == eFriendItemType.AidPartner) {
            if(!goBattlePanel.bfriendable) return;
            if (handler == null || !SetFocus(true)) return;
            handler(societyPartner.PartnerGuid, true);
        } else {
            if (handler == null || !SetFocus(true)) return;
            handler(friend.mFriendGuid, true);
        }
    }

    public void OnClick_Countdown()
    {
    }

    public bool SetFocus(bool flag)
    {
        // Only aid rows with no recorded invite cooldown may swap the invite and cancel buttons;
        // otherwise the caller's click is dropped.
        if ((itemType != eFriendItemType.AidCommon && itemType != eFriendItemType.AidBoss && itemType != eFriendItemType.AidPartner) || timeInviteCD > 0)
        {
            return false;
        }
        if (flag)
        {
            btnInvite.SetActive(false);
            btnCancelInvite.SetActive(true);
        }
        else
        {
            btnInvite.SetActive(true);
            btnCancelInvite.SetActive(false);
        }
        return true;
    }

    public void OnClick_Info()
    {
        // Aid rows have no details view. Other rows open it with momoResult, which may be null.
        if ((itemType == eFriendItemType.AidCommon || itemType == eFriendItemType.AidBoss || itemType == eFriendItemType.AidPartner))
        {
            return;
        }
        FriendDetailsPanel panel = (FriendDetailsPanel)UIManager.Instance.ShowPanel(ePanelType.FriendDetailsPanel, 0);
        bool online = friend.mIsOnline > 0 ? true : false;
        panel.Init(momoResult, 
            friend.mFriendLevel,//level
            friend.mFriendName,//name
            (int)friend.mFriendJob,//job
            friend.quality,//role_quality
            friend.c_info,//c_info
            online,
            FriendDtlType.Friendship,//type
            friend.mFriendVipLevel,//vip
            null);
    }
}
