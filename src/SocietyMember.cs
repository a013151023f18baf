/*
 * Shows one society member's card: name with title prefix, level, VIP icon, online state, avatar
 * and a speech bubble that cycles through the member's messages. Init fills the card, resets any
 * running bubble and stores the records that OnClick later passes to SocietyMemberPanel. ShowMsg
 * steps msgIndex through m_MyInfo.msg and reschedules itself with Invoke until the list runs out.
 * Accounts passing Util.IsMoMoAccount get a default avatar first; their profile JSON and photo
 * texture are then fetched asynchronously and cached in SocietyPanel.JsonDict and
 * SocietyPanel.TexDict by id.
 */
using rpc;
using System;
using UnityEngine;



public class SocietyMember : MonoBehaviour
{
    public UILabel name;
    public UILabel level;
    public UISprite sex;
    public UISprite badge;
    public Sprite_VipIcon vipIcon;
    public UILabel loginTime;
    public UILabel msg;
    public UIButton msgBt;
    public UISprite msgBg;

    public UITexture avatar;
    public UIEventListener core;

    /// <summary>
    /// Range in seconds, picked at random for each message, that a bubble stays before the next
    /// one.
    /// </summary>
    public const Single msgMinStayTime = 3;
    public const Single msgMaxStayTime = 4.5f;
    Int64 m_ChairManGuid;
    Society_Member m_SelfInfo;
    Society_Member m_MyInfo;

    /// <summary>
    /// Index of the message currently shown; -1 means no bubble is active.
    /// </summary>
    Int32 msgIndex = -1;

    /// <summary>
    /// Bubble positions chosen by the index argument of Init; every entry holds the same offset.
    /// </summary>
    public static Vector3[] msgLp = new Vector3[] { 
        new Vector3(0, 175),
        new Vector3(0, 175),
        new Vector3(0, 175),
        new Vector3(0, 175),
        new Vector3(0, 175),
    };

    /// <summary>
    /// 设置工会成员信息
    /// </summary>
    /// <param name="myInfo"> 此成员的信息 </param>
    /// <param name="selfInfo"> 玩家自己的信息 </param>
    /// <param name="societyInfo"> 工会信息 </param>
    /// <param name="index"> 菜单位置 </param>
    public void Init(Society_Member myInfo, Society_Member selfInfo, Society_BaseInfo societyInfo, Int32 index = -1)
    {
        // 设置信息
        RoleData rd = RoleCache.instance.GetRoleData(myInfo.Job);
        string title = string.Empty;
        // The chairman gets one title prefix; otherwise a Profession of 2 gets another, and
        // everyone else gets none.
        if (myInfo.MemGuid == societyInfo.ChairManGuid)
        {
            title = "(" + Language.Lang(1570623) + ") ";
        } else if (myInfo.Profession == 2)
        {
            title = "(" + Language.Lang(1571250) + ") ";
        }
        name.text = title + myInfo.MemName;
        vipIcon.FlashVip(myInfo.VipLevel);
        level.text = "LV" + myInfo.mLevel;
        sex.alpha = 0f;
        // The badge is visible only on the chairman's card; the sex sprite stays hidden until
        // profile JSON supplies it.
        badge.alpha = myInfo.MemGuid == societyInfo.ChairManGuid ? 1 : 0;
        if (myInfo.IsOnline)
        {
            loginTime.text = Language.Lang(1570575);
        }
        else
        {
            // Offline members show the first string from Util.getTimeString for the seconds since
            // LogOutTime.
            loginTime.text = Language.Lang(1570076,
                Util.getTimeString(GlobalManager.Instance.GetTimeSecond() - myInfo.LogOutTime)[0]);
        }
        // 气泡
        if (index != -1)
        {
            msg.transform.localPosition = msgLp[index];
        }
        // Any bubble left over from a previous Init is hidden: index reset, pending ShowMsg calls
        // cancelled and a fade tween destroyed.
        msg.alpha = 0;
        msgIndex = -1;
        CancelInvoke("ShowMsg");
        TweenAlpha ta = msg.gameObject.GetComponent<TweenAlpha>();
        if (ta)
            Destroy(ta);
        //如果是自己，则可以发送信息
        msgBt.isEnabled = myInfo.MemGuid == Account.instance.mAccountGUID;
        // The bubble button is enabled only on the card of the logged-in account.
        core.onClick = delegate(GameObject go) { OnClick(); };
        // 加载头像
        m_MyInfo = myInfo;

        if (Util.IsMoMoAccount(myInfo.MemAccount))
        {
            SetMoMoInfo();
        }
        else
        {
            // The avatar path is the role's avatar name plus a clothing suffix from the member's
            // clothing info.
            var avatarUrl = rd.avatorName + ArenaGameRankPanel.getClothingSuffix(myInfo.c_Info);
            avatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + avatarUrl) as Texture;
        }

        // 特殊的成员
        m_SelfInfo = selfInfo;
        m_ChairManGuid = societyInfo.ChairManGuid;
    }

    /// <summary>
    /// 得到消息的数量
    /// </summary>
    /// <returns></returns>
    public Int32 GetMsgNum()
    {
        return m_MyInfo.msg.Count;
    }

    /// <summary>
    /// 此成员正在显示消息
    /// </summary>
    /// <returns></returns>
    public bool IsShowMsg()
    {
        return msgIndex != -1;
    }

    /// <summary>
    /// 显示消息
    /// </summary>
    public void ShowMsg()
    {
        // Each call advances one message. Past the end the bubble hides and msgIndex returns to
        // -1, which ends the cycle.
        msgIndex++;
        var players = m_MyInfo.msg;
        //说完了
        if (msgIndex >= players.Count)
        {
            msg.alpha = 0;
            msgIndex = -1;
            return;
        }
        string message = players[msgIndex].msg;
        if (string.IsNullOrEmpty(message))
        {
            // Empty messages are skipped by recursing straight to the next index.
            ShowMsg();
            return;
        }
        // 淡入
        if (msg.alpha == 0)
        {
            // The fade-in runs only when the bubble is hidden, after a random 0.2 to 1.5 s delay;
            // following messages replace the text without fading.
            var alpha = TweenAlpha.Begin(msg.gameObject, 0.2f, 1);
            alpha.delay = UnityEngine.Random.Range(0.2f, 1.5f);
        }

        msg.text = message;
        // The background is padded around the label: a 100 by 30 label gives a 140 by 50
        // background.
        msgBg.SetDimensions(msg.width + 40, msg.height + 20);

        Invoke("ShowMsg", UnityEngine.Random.Range(msgMinStayTime, msgMaxStayTime));
    }

    private void SetMoMoInfo()
    {
        var avatarUrl = "momo";
        avatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + avatarUrl) as Texture;
        // The profile id is the account string with the leading "momo_" removed; cached JSON is
        // used if present.
        var momoID = Util.TrimBegin(m_MyInfo.MemAccount, "momo_");
        if (SocietyPanel.JsonDict.ContainsKey(momoID))
        {
            SetMoMoInfoWithID(momoID);
        }
        else
        {
            GameClient.instance.GetMoMoUserInfo(momoID, jsonStr =>
            {
                var rootJson = new JSONObject(jsonStr);
                // The reply is used only when it has an "error" key with an empty value and a
                // non-empty entry under the id.
                if (!rootJson.keys.Contains("error") || !string.IsNullOrEmpty(rootJson["error"].Value)) return;
                if (!rootJson.keys.Contains(momoID) || string.IsNullOrEmpty(rootJson[momoID].Value)) return;
                var json = rootJson[momoID];
                SocietyPanel.JsonDict[momoID] = json;
                SetMoMoInfoWithID(momoID);
            });
        }
    }

    private void SetMoMoInfoWithID(string id)
    {
        // A reply that arrives while SocietyPanel is inactive, or once this card is inactive,
        // changes nothing.
        if (!UIManager.Instance.GetPanelActive(ePanelType.SocietyPanel))
        {
            return;
        }
        var json = SocietyPanel.JsonDict[id];
        var target = gameObject;
        if (target != null && target.activeSelf)
        {
            if (json["sex"] != null)
            {
                sex.alpha = 1f;
                sex.spriteName = json["sex"].Value == "0"
                    ? "UI_Gild_biaozhi_nan"
                    : "UI_Gild_biaozhi_nv";
            }

            if (SocietyPanel.TexDict.ContainsKey(id))
            {
                avatar.mainTexture = SocietyPanel.TexDict[id];
            }
            else
            {
                if (json.keys.Contains("smallPhotoURLs") && json["smallPhotoURLs"].Count > 0)
                {
                    // The first small photo URL is downloaded and stored in TexDict, so later
                    // cards for the same id reuse it.
                    StartCoroutine(MyTools.GetTexture(json["smallPhotoURLs"][0].Value, (www, texture) =>
                    {
                        SocietyPanel.TexDict[id] = www.texture;
                        avatar.mainTexture = SocietyPanel.TexDict[id];
                    }, null));
                }
            }
        }
    }

    void OnClick()
    {
        // Accounts without cached profile JSON open the member panel with an empty JSONObject.
        JSONObject json = new JSONObject();
        if (Util.IsMoMoAccount(m_MyInfo.MemAccount))
        {
            var id = Util.TrimBegin(m_MyInfo.MemAccount, "momo_");
            if (SocietyPanel.JsonDict.ContainsKey(id))
            {
                json = SocietyPanel.JsonDict[id];
            }
        }
        SocietyMemberPanel.OpenPanel (json, m_ChairManGuid, m_MyInfo, m_SelfInfo, false);
    }

    void Reset()
    {
        // Editor Reset hook that wires every field from fixed child paths under "Box"; the bubble
        // button and its background are on the same object.
        name = transform.FindComponent<UILabel>("Box/Name");
        vipIcon = transform.FindComponent<Sprite_VipIcon>("Box/Name/Sprite_VipIcon");
        level = transform.FindComponent<UILabel>("Box/Level");
        sex = transform.FindComponent<UISprite>("Box/Sex");
        badge = transform.FindComponent<UISprite>("Box/Badge");
        loginTime = transform.FindComponent<UILabel>("Box/LoginTime");
        msg = transform.FindComponent<UILabel>("Box/Msg");
        msgBt = transform.FindComponent<UIButton>("Box/Msg/MsgBG");
        msgBg = transform.FindComponent<UISprite>("Box/Msg/MsgBG");
        avatar = transform.FindComponent<UITexture>("Box/Avatar");
        core = transform.FindComponent<UIEventListener>("Box");
    }

}
