/*
 * Drives one slot of an NGUI partner list, switching its widgets between six display states and
 * tracking the current one in partnerState. The setPartnerItem overloads pick a state from a
 * server record and call the matching show method. They also keep the guids that clicks use later.
 * Countdowns for the cooldown, publish and receive states tick once a second from FixedUpdate;
 * when one reaches zero it asks PartnerLevelingControl for a type 7 refresh, and setting a counter
 * to zero keeps it silent. Clicks branch on partnerState to request a reset price or a recall, or
 * to record a selection in PartnerLevelingData.
 */
using UnityEngine;

public class PartnerItem : MonoBehaviour
{
    public UISprite mSelect;
    public UISprite mBG;
    public UISprite mDiban1;
    public UISprite mSuo;
    public UISprite mDiban2;
    public UISlider mSlider;
    public UISprite mForceRecall;
    public UISprite mVip;
    public UILabel mTitle1;
    public UILabel mTitle2;
    public UILabel mTitle3;
    public UILabel mBtnCD;
    public UILabel mTitle4;
    public UILabel mTitle5;
    public UILabel mLabel_Center;
    public RoleItem roleItem;
    public long partnerguid;
    public int partnerindex;
    public long ownerguid;
    public long ItemGuid;
    public UIToggle mToggle;
    /// <summary>
    /// Seconds accumulated since the last countdown tick; FixedUpdate carries the fraction above
    /// one second into the next tick.
    /// </summary>
    float deltatm = 0.0f;
    /// <summary>
    /// Remaining whole seconds of a countdown. A counter that reaches 0 on a tick sends one refresh
    /// request. A counter already at 0 or below only keeps decreasing, so setting it to 0 turns it
    /// off.
    /// </summary>
    private int mPublishTime;
    private int mCloodTime;
    private int mReceiveTime;
    void Awake()
    {
        // Puts the item in the empty publish-side view at creation, so its widgets are set before
        // any setPartnerItem call.
        showPartnerItem1(true);
    }
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Ticks at most once per call. For example, deltatm 0.98 plus 0.04 gives 1.02, which ticks and
    /// leaves 0.02. Inside FixedUpdate, Unity's Time.deltaTime returns the fixed timestep, so ticks
    /// follow physics steps rather than rendered frames.
    /// </summary>
    public void FixedUpdate()
    {
        deltatm += Time.deltaTime;
        if(deltatm>1)
        {
            deltatm--;
            setPublishTimeCd();
            setCloodTimeCd();
            setReceiveTimeCd();
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// The view currently shown; OnClick_Partner and OnClick_PowerBackPartner act only on specific
    /// values.
    /// </summary>
    private enum PartnerState
    {
        PTS_NoData,
        PTS_Lock,
        PTS_CoolDown,//冷却状态
        PTS_Publish,
        PTS_Receive,
        PTS_Society,
    };
    private PartnerState partnerState = PartnerState.PTS_Publish;
    /// <summary>
    /// 状态类型1,未开阿
    /// </summary>
    public void showPartnerItem1(bool Publish)
    {
        // Empty slot: hides the progress, lock and VIP widgets and clears every label. It then
        // shows a centered message chosen by Publish, which is true for the publish list and
        // Awake, and false for the receive list.
        mDiban1.gameObject.SetActive(false);//刷子
        mSuo.gameObject.SetActive(false);//锁
        mSlider.gameObject.SetActive(false);
        mForceRecall.gameObject.SetActive(false);
        mVip.gameObject.SetActive(false);
        mTitle1.text = string.Empty;
        mTitle2.text = string.Empty;
        mTitle3.text = string.Empty;
        mTitle4.text = string.Empty;
        mTitle5.text = string.Empty;
        mBtnCD.text = string.Empty;
        mBG.gameObject.SetActive(true); //底图
        mBG.spriteName = "UI_common_free_9_liaotiankuangbg1";
        mDiban2.gameObject.SetActive(true);
        if (Publish)
            mLabel_Center.text = Language.Lang(1570606);
        else
            mLabel_Center.text = Language.Lang(1570608);
        mLabel_Center.transform.localPosition = new Vector3(50, 0, 0);
        mLabel_Center.fontSize = 30;
        mPublishTime = 0;
        mReceiveTime = 0;
        partnerState = PartnerState.PTS_NoData;
        mToggle.enabled = false;
        mSelect.gameObject.SetActive(false);
    }
    /// <summary>
    /// 状态类型2
    /// </summary>
    /// <param name="vipLevel">开放级别</param>
    public void showPartnerItem2(int vipLevel)
    {
        // Locked slot: shows the lock and VIP icons with vipLevel formatted into mTitle5.
        // setPartnerItem passes the record's Level here.
        mDiban1.gameObject.SetActive(false);//刷子
        mDiban2.gameObject.SetActive(false);
        mSlider.gameObject.SetActive(false);
        mForceRecall.gameObject.SetActive(false);
        mTitle1.text = string.Empty;
        mTitle2.text = string.Empty;
        mTitle3.text = string.Empty;
        mTitle4.text = string.Empty;
        mBtnCD.text = string.Empty;
        mLabel_Center.text = string.Empty;
        mBG.gameObject.SetActive(true); //底图
        mBG.spriteName = "UI_common_free_9_liaotiankuangbg1";
        mSuo.gameObject.SetActive(true);//锁
        mDiban2.gameObject.SetActive(true);
        mVip.gameObject.SetActive(true);
        mTitle5.text = Language.Lang(1570691, vipLevel);
        mLabel_Center.transform.localPosition = new Vector3(53, 0, 0);
        mPublishTime = 0;
        mReceiveTime = 0;
        partnerState = PartnerState.PTS_Lock;
        mToggle.enabled = false;
        mSelect.gameObject.SetActive(false);
    }
    /// <summary>
    /// 状态类型3
    /// CD
    /// </summary>
    public void showPartnerItem3(int time)
    {
        // Cooldown slot: mCloodTime takes time, is shown in mTitle1, and is then counted down by
        // setCloodTimeCd. A time of 0 or less shows no clock text because GetBuildCDTimeString
        // returns empty. The slider value and the "0/100" text are fixed here.
        mSuo.gameObject.SetActive(false);//锁
        mDiban2.gameObject.SetActive(false);
        mForceRecall.gameObject.SetActive(false);
        mVip.gameObject.SetActive(false);
        mTitle1.text = string.Empty;
        mTitle3.text = string.Empty;
        mTitle4.text = string.Empty;
        mTitle5.text = string.Empty;
        mBtnCD.text = string.Empty;
        mLabel_Center.text = string.Empty;
        mBG.gameObject.SetActive(true); //底图
        mBG.spriteName = "UI_Gild_dailian_bg_zi";
        mDiban1.gameObject.SetActive(true);//刷子
        mDiban1.spriteName = "UI_Gild_dailian_diban_chengjie_zise";
        mDiban1.SetDimensions(450, 58);
        mDiban1.transform.localPosition = new Vector3(65, 29, 0);
        mSlider.gameObject.SetActive(true);
        mSlider.value = 0;
        mTitle2.text = string.Format("{0}/{1}", 0, 100);
        mTitle2.transform.localPosition = new Vector3(235, 0, 0);
        mCloodTime = time;
        mTitle1.text = Language.Lang(1570853, GetBuildCDTimeString(mCloodTime));
        mPublishTime = 0;
        mReceiveTime = 0;
        partnerState = PartnerState.PTS_CoolDown;
        mToggle.enabled = false;
        mSelect.gameObject.SetActive(false);
    }
    /// <summary>
    /// The decrement comes before the checks, so a counter at 1 fires the refresh on its next tick,
    /// and one at 0 goes to -1 and stays silent. Example: 3 shows 00:00:02, then 00:00:01, then
    /// sends the request.
    /// </summary>
    public void setPublishTimeCd()
    {
        mPublishTime--;
        if (mPublishTime < 0)
            return;
        if (mPublishTime == 0)
        {
            PartnerLevelingControl.Instance.SocietyGetPartnerSysinfo(7);
        }
        else if (mPublishTime > 0)
        {
            mTitle4.text = Language.Lang(1570693, GetCountDownTimeString(mPublishTime));
        }
    }
    /// <summary>
    /// Returns an empty string for zero or negative seconds, so the cooldown label shows no clock
    /// instead of 00:00:00.
    /// </summary>
    private string GetBuildCDTimeString(int num)
    {
        if (num <= 0)
            return string.Empty;
        return GetCountDownTime(num);
    }
    /// <summary>
    /// Picks the color tag from bRed and delegates to the string overload; in this class only the
    /// receive countdown passes true.
    /// </summary>
    public string GetCountDownTime(int nTime, bool bRed = false)
    {
        string szColor = !bRed ? "[ffff00]" : "[ff0000]";
        return GetCountDownTime(nTime, szColor);
    }
    /// <summary>
    /// Formats seconds as HH:MM:SS with two-digit padding. Hours are not wrapped at 24, so 3725
    /// gives 01:02:05 and 100000 gives 27:46:40. Minutes stay "00" below 60 seconds, and hours stay
    /// "00" below 3600 seconds.
    /// </summary>
    public string GetCountDownTimeString(int nTime)
    {
        string szCountDownTime = string.Empty;
        string szSecond = "00";
        string szMinute = "00";
        string szHour = "00";
        int nSecond = nTime % 60;
        if (nSecond >= 10)
        {
            szSecond = nSecond.ToString();
        }
        else
        {
            szSecond = "0" + nSecond.ToString();
        }
        if (nTime >= 60)
        {
            int nMinute = (nTime / 60) % 60;
            if (nMinute >= 10)
            {
                szMinute = nMinute.ToString();
            }
            else
            {
                szMinute = "0" + nMinute.ToString();
            }
        }
        if (nTime >= 3600)
        {
            int nHour = nTime / 3600;
            if (nHour >= 10)
            {
                szHour = nHour.ToString();
            }
            else
            {
                szHour = "0" + nHour.ToString();
            }
        }
        szCountDownTime += szHour + ":" + szMinute + ":" + szSecond;
        return szCountDownTime;
    }
    /// <summary>
    /// Uses the same HH:MM:SS layout as GetCountDownTimeString, with szColor (an NGUI color tag)
    /// placed in front of the time.
    /// </summary>
    public string GetCountDownTime(int nTime, string szColor)
    {
        string szCountDownTime = string.Empty;
        string szSecond = "00";
        string szMinute = "00";
        string szHour = "00";
        int nSecond = nTime % 60;
        if (nSecond >= 10)
        {
            szSecond = nSecond.ToString();
        }
        else
        {
            szSecond = "0" + nSecond.ToString();
        }
        if (nTime >= 60)
        {
            int nMinute = (nTime / 60) % 60;
            if (nMinute >= 10)
            {
                szMinute = nMinute.ToString();
            }
            else
            {
                szMinute = "0" + nMinute.ToString();
            }
        }
        if (nTime >= 3600)
        {
            int nHour = nTime / 3600;
            if (nHour >= 10)
            {
                szHour = nHour.ToString();
            }
            else
            {
                szHour = "0" + nHour.ToString();
            }
        }
        szCountDownTime += szColor;
        szCountDownTime += szHour + ":" + szMinute + ":" + szSecond;
        return szCountDownTime;
    }
    /// <summary>
    /// Cooldown counterpart of setPublishTimeCd, with the same order of decrement then check; it
    /// refreshes mTitle1 in the same format as showPartnerItem3.
    /// </summary>
    public void setCloodTimeCd()
    {
        mCloodTime--;
        if (mCloodTime < 0)
            return;
        if (mCloodTime == 0)
        {
            PartnerLevelingControl.Instance.SocietyGetPartnerSysinfo(7);
        }
        else if (mCloodTime > 0)
        {
            mTitle1.text = Language.Lang(1570853, GetBuildCDTimeString(mCloodTime));
        }
    }
    /// <summary>
    /// Receive counterpart; the remaining time goes into mBtnCD with the red-flag color tag.
    /// </summary>
    public void setReceiveTimeCd()
    {
        mReceiveTime--;
        if (mReceiveTime < 0)
            return;
        if (mReceiveTime == 0)
        {
            PartnerLevelingControl.Instance.SocietyGetPartnerSysinfo(7);
        }
        else if (mReceiveTime > 0)
        {
            mBtnCD.text = GetCountDownTime(mReceiveTime, true);
        }
    }
    /// <summary>
    /// 状态类型用于查看自己的发布和待领取的
    /// 状态类型4发布
    /// </summary>
    /// <param name="o"></param>
    public void showPartnerItem4(rpc.Society_PartnerPublish o)
    {
        // The player's own published partner. Widgets are enabled and laid out first, then the
        // unused ones are hidden and cleared, so a reused item does not keep views from another
        // state.
        mBG.gameObject.SetActive(true);
        mForceRecall.gameObject.SetActive(true);
        mDiban1.gameObject.SetActive(true);//刷子
        mSlider.gameObject.SetActive(true);
        mBG.spriteName = "UI_common_free_9_liaotiankuangbg1";
        mDiban1.spriteName = "UI_Gild_dailian_diban_chengjie";
        mDiban1.SetDimensions(280, 58);
        mDiban1.transform.localPosition = new Vector3(-30, 29, 0);
        mForceRecall.spriteName = "UI_common_button_02L_0";

        mSuo.gameObject.SetActive(false);//锁
        mDiban2.gameObject.SetActive(false);
        mVip.gameObject.SetActive(false);
        mTitle2.text = string.Empty;
        mTitle5.text = string.Empty;
        mBtnCD.text = string.Empty;
        mLabel_Center.text = string.Empty;
        // Clears any countdowns left over from reuse of this item, so their ticks do not fire a
        // refresh.
        mCloodTime = 0;
        mPublishTime = 0;
        mReceiveTime = 0;
        // ReceiveGuid 0 means no one has taken the partner, so no countdown or battle progress is
        // shown.
        if (o.ReceiveGuid == 0)
        {
            mTitle1.text = Language.Lang(1570694);
            mTitle3.text = Language.Lang(1570602);
            mSlider.value = 0f;
        }
        else
        {
            mTitle1.text = Language.Lang(1570695, o.ReceiveName);
            mTitle3.text = Language.Lang(1570602);
            mTitle4.transform.localPosition = new Vector3(-165, -15, 0);
            // Seconds left until BackTime on GlobalManager's clock. For example, BackTime 10000 at
            // time 9400 gives 600, shown as 00:10:00 and then ticked by setPublishTimeCd.
            mPublishTime = o.BackTime - GlobalManager.Instance.GetTimeSecond();
            mTitle4.text = Language.Lang(1570693, GetCountDownTimeString(mPublishTime));
            mTitle4.fontSize = 24;
            // The float casts keep the fraction: BattleCur 30 of BattleMax 120 gives 0.25 rather
            // than the integer result 0.
            float value = (float)o.BattleCur / (float)o.BattleMax;
            mSlider.value = value;
            mTitle2.text = string.Format("{0}/{1}", o.BattleCur, o.BattleMax);
            mTitle2.transform.localPosition = new Vector3(235, 0, 0);
        }
        mToggle.enabled = false;
        partnerState = PartnerState.PTS_Publish;
        mSelect.gameObject.SetActive(false);
    }
    /// <summary>
    /// 状态类型4领取
    /// </summary>
    /// <param name="o"></param>
    public void showPartnerItem4(rpc.Society_PartnerReceive o)
    {
        // A partner the player has taken. The countdown is held in mReceiveTime and shown in
        // mBtnCD. Progress appears both on the slider and as BattleCur and BattleMax text in
        // mTitle4.
        mSuo.gameObject.SetActive(false);
        mDiban2.gameObject.SetActive(false);
        mVip.gameObject.SetActive(false);
        mTitle5.text = string.Empty;
        mLabel_Center.text = string.Empty;
        mBG.gameObject.SetActive(true); //底图
        mBG.spriteName = "UI_common_free_9_liaotiankuangbg1";
        mForceRecall.gameObject.SetActive(true);
        mSlider.gameObject.SetActive(true);
        mDiban1.gameObject.SetActive(true);//刷子
        mDiban1.spriteName = "UI_Gild_dailian_diban_chengjie";
        mDiban1.SetDimensions(280, 58);
        mDiban1.transform.localPosition = new Vector3(-30, 29, 0);
        mCloodTime = 0;
        mPublishTime = 0;
        mTitle1.text = Language.Lang(1570696, o.PublishName);
        mTitle3.text = Language.Lang(1570721);
        mReceiveTime = o.BackTime - GlobalManager.Instance.GetTimeSecond();
        mBtnCD.text = GetCountDownTime(mReceiveTime, true);
        mBtnCD.transform.localPosition = new Vector3(0, -15, 0);
        mTitle3.transform.localPosition = new Vector3(0, 15, 0);
        mTitle4.transform.localPosition = new Vector3(-165, -15, 0);
        float value = (float)o.BattleCur / (float)o.BattleMax;
        mSlider.value = value;
        mTitle4.text = Language.Lang(1570697, o.BattleCur, o.BattleMax);
        mTitle4.fontSize = 24;
        partnerState = PartnerState.PTS_Receive;
        mToggle.enabled = false;
        mSelect.gameObject.SetActive(false);
    }
    /// <summary>
    /// 状态类型5，用于查看别人发布的来帮忙的
    /// 状态类型5军团同志伙伴
    /// </summary>
    /// <param name="o"></param>
    public void showPartnerItem5(rpc.Society_Partner o)
    {
        // A guild member's partner that can be taken. This is the only state that enables mToggle
        // and mSelect, resizes and moves mBG, and moves roleItem. The other show methods do not
        // set those back.
        mSuo.gameObject.SetActive(false);
        mDiban2.gameObject.SetActive(false);
        mForceRecall.gameObject.SetActive(false);
        mVip.gameObject.SetActive(false);
        mTitle3.text = string.Empty;
        mTitle4.text = string.Empty;
        mTitle5.text = string.Empty;
        mBtnCD.text = string.Empty;
        mLabel_Center.text = string.Empty;
        mBG.gameObject.SetActive(true); //底图
        mBG.spriteName = "UI_achievement_kuang_lv";
        mBG.transform.localPosition = new Vector3(0, 0, 0);
        mBG.SetDimensions(540, 132);
        mDiban1.gameObject.SetActive(true);//刷子
        mDiban1.spriteName = "UI_Gild_dailian_diban_chengjie2";
        mDiban1.SetDimensions(393, 33);
        mDiban1.transform.localPosition = new Vector3(62, 38, 0);
        mPublishTime = 0;
        mReceiveTime = 0;
        mTitle1.text = Language.Lang(1570698, o.Intimacy, o.IntimacyMax);
        mLabel_Center.text = Language.Lang(1570696, o.PublishName);
        mLabel_Center.transform.localPosition = new Vector3(50, -18, 0);
        roleItem.transform.localPosition = new Vector3(-200, 0, 0);
        partnerState = PartnerState.PTS_Society;
        mToggle.enabled = true;
        mSelect.gameObject.SetActive(true);
        mSelect.SetDimensions(580, 165);
    }
    /// <summary>
    /// Only the own-publish state offers a forced recall. The confirmation dialog receives
    /// OnPowerBackPartner as a callback, and that method sends the recall for partnerguid.
    /// </summary>
    public void OnClick_PowerBackPartner()
    {
        if (partnerState == PartnerState.PTS_Publish)
        {
            //强制召回提示
            MsgBox.Show(Language.Lang(1570699), new OneParamCallback<string>(MsgBox.Null),
                    Language.Lang(1510091), new OneParamCallback<string>(OnPowerBackPartner), Language.Lang(1510099));
        }
    }
    public void OnPowerBackPartner(string ok)
    {
        PartnerLevelingControl.Instance.SocietyPowerBackPartner(partnerguid);
    }
    public void OnActivate(bool isselect)
    {
    }
    /// <summary>
    /// A cooldown click only requests the reset price for ItemGuid; PartnerLevelingControl's reply
    /// handler shows the price dialog and performs the actual reset. A society click selects this
    /// partner if a receive slot is free.
    /// </summary>
    public void OnClick_Partner()
    {
        switch (partnerState)
        {
            case PartnerState.PTS_CoolDown:
                PartnerLevelingControl.Instance.SocietyResetRoomNeedGem(ItemGuid);
                break;
            case PartnerState.PTS_Lock:
                break;
            case PartnerState.PTS_NoData:
                break;
            case PartnerState.PTS_Publish:
                break;
            case PartnerState.PTS_Receive:
                break;
            case PartnerState.PTS_Society:
                // ReceiveEmptyPos 0 means no free slot, so the highlight is removed and a message
                // pops up instead of a selection.
                if (PartnerLevelingData.Instance.ReceiveEmptyPos == 0)
                {
                    mSelect.gameObject.SetActive(false);
                    MsgPopPanel.PopMsg(Language.Lang(1570700));
                    break;
                }
                else
                {
                    mSelect.gameObject.SetActive(true);
                    // The choice is stored on the shared PartnerLevelingData instance, so the last
                    // clicked item wins; this method does not clear other items' highlights.
                    PartnerLevelingData.Instance.selectSocietyPartner.PartnerGuid = partnerguid;
                    PartnerLevelingData.Instance.selectSocietyPartner.PartnerIndex = partnerindex;
                    break;
                }
        }
    }
    /// <summary>
    /// Sends the reset for this slot's ItemGuid directly, without the price query that
    /// OnClick_Partner starts.
    /// </summary>
    public void OnResetPartner(string ok)
    {
        PartnerLevelingControl.Instance.SocietyResetRoom(ItemGuid);
    }
    /// <summary>
    /// Each wrapper pairs a show method for a slot without a partner with clearing roleItem.
    /// </summary>
    public void setPartnerItemCD(int time)
    {
        showPartnerItem3(time);
        roleItem.setInit();
    }

    public void setPartnerItemInit(bool Publish)
    {
        showPartnerItem1(Publish);
        roleItem.setInit();
    }
    /// <summary>
    /// A zero PartnerGuid leaves the item as it was. Otherwise the guid and RoleID are kept for the
    /// click handlers, and roleItem shows the partner.
    /// </summary>
    public void setPartnerItem(rpc.Society_Partner o)
    {
        if (o.PartnerGuid != 0)
        {
            partnerguid = o.PartnerGuid;
            partnerindex = o.RoleID;
            showPartnerItem5(o);
            roleItem.Init(o);
        }
    }
    /// <summary>
    /// A partner guid means the slot is occupied. Otherwise: CoolTime 0 with Level 0 gives the
    /// empty slot, CoolTime 0 with a nonzero Level gives the locked slot showing that Level, and a
    /// nonzero CoolTime gives the cooldown. ItemGuid is kept in the occupied and cooldown cases, so
    /// clicks and resets target this slot.
    /// </summary>
    public void setPartnerItem(rpc.Society_PartnerPublish o, int index)
    {
        if (o.PartnerGuid != 0)
        {
            partnerguid = o.PartnerGuid;
            partnerindex = o.RoleID;
            ItemGuid = o.mGuid;
            showPartnerItem4(o);
            roleItem.Init(o);
        }
        else
        {
            if (o.CoolTime == 0)
            {
                if (o.Level == 0)  //只有本人拥有时加时间判定，不满足时不需要开启弹出
                {
                    showPartnerItem1(true);
                    roleItem.setInit();
                }
                else
                {
                    showPartnerItem2(o.Level);
                    roleItem.setInit();
                }
            }
            else
            {
                ItemGuid = o.mGuid;
                // Remaining cooldown seconds. For example, CoolTime 5000 at time 4700 gives 300,
                // shown as 00:05:00.
                int ti = (int)(o.CoolTime - GlobalManager.Instance.GetTimeSecond());
                setPartnerItemCD(ti);
                roleItem.setInit();
            }
        }
    }
    /// <summary>
    /// Makes the same choice as the publish overload, except that an empty slot shows the
    /// receive-side message.
    /// </summary>
    public void setPartnerItem(rpc.Society_PartnerReceive o)
    {
        if (o.PartnerGuid != 0)
        {
            partnerguid = o.PartnerGuid;
            partnerindex = o.RoleID;
            ItemGuid = o.mGuid;
            showPartnerItem4(o);
            roleItem.Init(o);
        }
        else
        {
            if (o.CoolTime == 0)
            {
                if (o.Level == 0)  //只有本人拥有时加时间判定，不满足时不需要开启弹出
                {
                    showPartnerItem1(false);
                    roleItem.setInit();
                }
                else
                {
                    showPartnerItem2(o.Level);
                    roleItem.setInit();
                }
            }
            else
            {
                ItemGuid = o.mGuid;
                int ti = (int)(o.CoolTime - GlobalManager.Instance.GetTimeSecond());
                setPartnerItemCD(ti);
                roleItem.setInit();
            }
        }
    }
}
