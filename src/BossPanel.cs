/*
 * Builds and runs a team of up to four players for a world boss chapter: inviting friends, kicking
 * members, auto-matching and entering the dungeon. OpenPanel is the static entry point; it checks
 * level, free attempts, tickets and bag space before showing the panel and calling init, which
 * puts the main role in slot 0 and loads the chapter map. Slot state lives in the static CardInfos
 * array, index-aligned with the Roles card views, and the public do*, updateRoles and beKicked
 * methods rewrite both from server replies. Team actions by anyone who is not a plain member pass
 * through checkTicket and an asynchronous bag request before their callback runs. onClickBack
 * leaves the team and either goes home or restores the previous panel and map.
 */
using UnityEngine;
using System.Collections.Generic;
using Game2D;

/// <summary>
/// Class:BossPanel客户端请求世界boss
/// </summary>
public class BossPanel : ViewPanel {
    /// <summary>
    /// Data behind one card slot. playName is the key updateRoles uses to match server members,
    /// accountGUID is the key invite replies use, and roleIndex is what kickFriend sends and
    /// getCardInfoByIndex searches.
    /// </summary>
    public class RoleCardInfo {
        public BossPanel.RoleCardType type;
        public int roleIndex;
        public string playName;
        public int level;
        public int bossIndex;
        public long accountGUID;
        /// <summary>
        /// Builds a slot from a server team member with type Empty; AddCard sets it to Existing
        /// after the view is filled. The member's roleNo is stored as bossIndex.
        /// </summary>
        public RoleCardInfo(rpc.team_member member) {
            this.type = BossPanel.RoleCardType.Empty;
            this.playName = member.roleName;
            this.level = member.level;
            this.roleIndex = member.roleIdx;
            this.bossIndex = member.roleNo;
        }

        /// <summary>
        /// Used by Awake to reset every slot to Empty.
        /// </summary>
        public RoleCardInfo() {
            this.type = RoleCardType.Empty;
        }

        /// <summary>
        /// Copies only name and level; init sets the type to Existing right after calling this.
        /// </summary>
        public RoleCardInfo(Role rloe) {
            this.playName = rloe.mName;
            this.level = rloe.mLevel;
        }
    }

    public UILabel Title;
    public UILabel Difficulty;
    public UILabel Consume;
    public UILabel Count;
    public GameObject MatchRate;
    public UISprite Shielding;
    public UISprite Btn_Match;
    public UISprite Btn_Begin;
    public UISprite Btn_CancelMatch;
    public GameObject ItemCell;

    /// <summary>
    /// Empty slots are clicked to invite, Inviting slots wait for a reply, and Existing slots hold
    /// a team member.
    /// </summary>
    public enum RoleCardType { Empty = 0, Inviting = 1, Existing = 2 }
    /// <summary>
    /// Horizontal gap between cloned cards: slot i sits i * 220 to the right of slot 0, so slot 3
    /// is at +660.
    /// </summary>
    private const float ROLE_POSITION_SHIFT = 220f;
    private const int ROLE_NUMBER = 4;
    /// <summary>
    /// Only slot 0 comes from the scene; Awake clones the other three from it.
    /// </summary>
    public CommonRoleCardInfoShowCell[] Roles = new CommonRoleCardInfoShowCell[ROLE_NUMBER];
    private Actor[] RoleBones = new Actor[ROLE_NUMBER];
    private int needTicket;
    private int dungeonId;
    private const int INVALID_INDEX = -1;
    /// <summary>
    /// Slot last clicked by a leader. It is kept so the later callbacks InviteFriend,
    /// cancelInviteFriend and kickFriend know which slot to act on.
    /// </summary>
    private int selectCardIndex = INVALID_INDEX;
    private Role mainRole;

    private enum TeamDuty { NoTeam, Header, Member }
    /// <summary>
    /// Starts at NoTeam until updateRoles runs. Every permission check tests != Member, so NoTeam
    /// acts like Header.
    /// </summary>
    private TeamDuty teamDuty;

    /// <summary>
    /// Sprite names that updateRoles applies to the match or begin button, depending on whether the
    /// player leads.
    /// </summary>
    private const string RED_NORMAL_BUTTON = "UI_common_button_02O_0";
    private const string RED_PRESSED_BUTTON = "UI_common_button_02O_0";
    private const string GRAY_NORMAL_BUTTON = "UI_common_button_02O_0";
    private const string GRAY_PRESSED_BUTTON = "UI_common_button_02O_0";

    #region public functions
    /// <summary>
    /// Static so OpenPanel can be called with a null chapter to reopen the last one; InviteFriend,
    /// confirmMatch and beginFight read its id.
    /// </summary>
    static Chapter chapterConfig = null;
    /// <summary>
    /// Panel that OpenPanel closed, shown again by onClickBack.
    /// </summary>
    static ePanelType backPanelType = ePanelType.UnknownPanel;
    /// <summary>
    /// Active state of the scene map before createMap hid it; destroyMap puts it back.
    /// </summary>
    static bool backMapFlag = false;

    /// <summary>
    /// Message-box callback; its result string is ignored and the currency page of the shop opens.
    /// </summary>
    static void openShopPanel(string result) {
        ShopPanel dlg = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        dlg.ShowSub(Goods.SubShopType.Currency, 1);
    }

    /// <summary>
    /// Message-box callback for the full-bag prompt; opens the roles info panel for the main role.
    /// </summary>
    static void OpenRolesInfoPanel(string param) {
        RolesInfoPanel.OpenPanelFromOther(eRolesInfoPanelType.MultipleRole, Account.instance.mPlayer.getMainRole());
    }


    //被邀请进入副本的时候为true
    private bool isInvited = false;

    /// <summary>
    /// Each check shows its own message and returns without opening the panel. The first failure
    /// stops the chain, in this order: level, free attempts, tickets, bag. Example: limitLevel 30
    /// with a level 25 main role shows the level message, and no later check runs.
    /// </summary>
    public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, Chapter chapter = null, bool isInvited = false) {
        chapterConfig = (chapter == null) ? chapterConfig : chapter;
        int dungeonId = 0;
        // The dungeon used is simply the first key the dictionary enumerates; init picks it the
        // same way.
        foreach(int id in chapterConfig.dungeons.Keys) {
            dungeonId = id;
            break;
        }
        int limitLevel = LevelManager.Instance.GetDungeonById(dungeonId).limitLevel;
        if(Account.instance.mPlayer.getMainRole().mLevel < limitLevel) {
            MsgBox.Show(Language.Lang(1570465, limitLevel), null);
            return;
        }

        // Zero or negative free boss attempts block entry.
        if (Account.instance.mBossFreeTimes <= 0) {
            MsgPopPanel.PopMsg(Language.Lang(1571042), 1);
            return;
        }

        int needTicket = LevelManager.Instance.GetDungeonById(dungeonId).needCurrency;
        if (Account.instance.mChallengeTicket < needTicket) {
            string str = Language.Lang(1570245, needTicket);
            MsgBox.Show(str, MsgBox.Null, Language.Lang(1570249), openShopPanel, Language.Lang(1570203));
            return;
        }
        // When checkBagLimit(2) reports true the panel does not open. checkBag later uses the same
        // figure of two free cells.
        if (BagManager.Instance.checkBagLimit(2)) {
            MsgBox.Show(1570246, (result) => { }, Language.Lang(1570249), OpenRolesInfoPanel, Language.Lang(1570262));
            return;
        }

        // The calling panel is closed only after every check has passed, so a refusal leaves it on
        // screen.
        backPanelType = panelType;
        UIManager.Instance.ClosePanel(backPanelType);
        BossPanel bp = UIManager.Instance.ShowPanel(ePanelType.BossPanel) as BossPanel;
        bp.init(chapterConfig, isInvited);
    }

    /// <summary>
    /// Shared by every panel instance; Awake refills it with Empty slots. getCardInfoByIndex
    /// returns the first Existing slot whose roleIndex matches, or null when none does.
    /// </summary>
    public static BossPanel.RoleCardInfo[] CardInfos = new BossPanel.RoleCardInfo[ROLE_NUMBER];
    public static BossPanel.RoleCardInfo getCardInfoByIndex(int index) {
        BossPanel.RoleCardInfo card = null;
        for(int i = 0 ; i < CardInfos.Length ; i++) {
            if(CardInfos[i].type == RoleCardType.Existing && CardInfos[i].roleIndex == index) {
                card = CardInfos[i];
                break;
            }
        }
        return card;
    }
    string mapId = string.Empty;
    /// <summary>
    /// Hides the current scene map, remembering whether it was active, then adds the chapter map.
    /// The id is kept as a string for RemoveMap; for example 1203 becomes "1203".
    /// </summary>
    void createMap(int id) {
        Game2D.Map map = SceneManager.instance.scene.map;
        if(map != null) {
            backMapFlag = map.gameObject.activeSelf;
            map.gameObject.SetActive(false);
        }
        mapId = string.Empty + id;
        SceneManager.instance.AddMap(id);
    }
    /// <summary>
    /// Removes the map added by createMap, then applies the saved active flag to whatever map the
    /// scene reports afterwards.
    /// </summary>
    void destroyMap() {
        SceneManager.instance.RemoveMap(mapId);
        mapId = string.Empty;
        Game2D.Map map = SceneManager.instance.scene.map;
        if(map != null) {
            map.gameObject.SetActive(backMapFlag);
        }
    }

    /// <summary>
    /// Editor-only helper, run from the component's context menu, that links accountRoot to its
    /// child.
    /// </summary>
    [ContextMenu("MyReset")]
    void MyReset() {
        accountRoot = transform.Find("AccountRoot");
    }

    public Transform accountRoot;
    /// <summary>
    /// Clones card 0 into slots 1 to 3. Each clone gets the same parent, an x offset, a click
    /// handler, a visible Invite label, hidden Prompt and Refuse labels and an empty-card look. A
    /// second loop hooks up slot 0 too and resets every CardInfos entry to Empty.
    /// </summary>
    void Awake() {
        DungeonManager.instance.ClearStateSet();
        GameObject role = this.Roles[0].gameObject;
        for(int i = 1 ; i < ROLE_NUMBER ; ++i) {
            GameObject go = GameObject.Instantiate(role) as GameObject;
            // Sharing the parent keeps the clones in the same layout space as card 0, so the
            // localPosition offset lines them up.
            go.transform.parent = role.transform.parent;
            go.transform.localPosition = role.transform.localPosition + new Vector3(i * ROLE_POSITION_SHIFT, 0, 0);
            this.Roles[i] = go.GetComponent<CommonRoleCardInfoShowCell>();
            this.Roles[i].listener.onClick = clickRole;

            GameObject invite = Util.getChildren(this.Roles[i].gameObject, "Invite");
            invite.GetComponent<UILabel>().text = Language.Lang(1570191);
            invite.SetActive(true);

            GameObject prompt = Util.getChildren(this.Roles[i].gameObject, "Prompt");
            prompt.GetComponent<UILabel>().text = Language.Lang(1570399);
            prompt.SetActive(false);

            GameObject refuse = Util.getChildren(this.Roles[i].gameObject, "Refuse");
            refuse.GetComponent<UILabel>().text = Language.Lang(1570400);
            refuse.SetActive(false);

            this.Roles[i].SetNullCard(true);
        }

        for(int i = 0 ; i < ROLE_NUMBER ; ++i) {
            if(this.Roles[i].listener != null) {
                this.Roles[i].listener.onClick = clickRole;
            }
            // CardInfos is static, so without this reset the slots from an earlier opening of the
            // panel would carry over.
            CardInfos[i] = new BossPanel.RoleCardInfo();
        }

        // Dims the overlay that showMatchRate shows while matching.
        Shielding.alpha = 0.6f;
    }

    void Start() {
        // Shows the ticket and action counters under accountRoot.
        UICount.Show(accountRoot, UICountType.Ticket, UICountType.Action);
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Boss);
    }

    /// <summary>
    /// Fills labels from the chapter and its first dungeon, then places the main role in slot 0.
    /// The count label reads free attempts over the limit, for example "3/5". The map is loaded
    /// last, after the UI.
    /// </summary>
    void init(Chapter chapter, bool isInvited) {
        foreach(int id in chapter.dungeons.Keys) {
            dungeonId = id;
            break;
        }
        this.isInvited = isInvited;
        needTicket = LevelManager.Instance.GetDungeonById(dungeonId).needCurrency;
        Title.text = Language.Lang(chapter.name_id);
        Difficulty.text = Chapter.DifficultyColorFormat(Chapter.GetDifficultyText(chapter.difficulty), chapter.difficulty);
        Consume.text = needTicket + "";
        Count.text = Language.Lang(1571041) + " " + Account.instance.mBossFreeTimes + "/" + Account.instance.mBossTimesLimit;

        this.mainRole = Account.instance.mPlayer.getMainRole();

        CardInfos[0] = new RoleCardInfo(this.mainRole);
        CardInfos[0].type = BossPanel.RoleCardType.Existing;
        this.Roles[0].SetInfo(this.mainRole);
        // A role of type ERT_MainRole is shown by its job as model id; any other role uses its
        // role id.
        int modelID = this.mainRole.mRoleID;
        if(this.mainRole.mRoleTye == rpc.ERoleType.ERT_MainRole) {
            modelID = (int)this.mainRole.mJob;
        }
        this.Roles[0].SetModeinfo(modelID, this.mainRole.actorVo, false);
        Util.getChildren(this.Roles[0].gameObject, "Invite", 1).gameObject.SetActive(false);
        Util.getChildren(this.Roles[0].gameObject, "Prompt", 1).gameObject.SetActive(false);
        Util.getChildren(this.Roles[0].gameObject, "Refuse", 1).gameObject.SetActive(false);
        // The crown is shown when the player opened the panel alone rather than through an invite.
        Util.getChildren(this.Roles[0].gameObject, "Crown", 1).gameObject.SetActive(!isInvited);
        createMap(chapter.map_id);
        initShowItems(chapter);
    }

    /// <summary>
    /// Resolves the chapter's show item ids, dropping any that ItemFactory does not know. Contract
    /// items come first, then items by descending quality. Example: qualities 2 and 4 give -(2-4) =
    /// 2, so the quality 4 item sorts first.
    /// </summary>
    void initShowItems(Chapter chapter) {
        List<ItemBase> itemList = new List<ItemBase>();
        for(int i = 0 ; i < chapter.showItems.Count ; i++) {
            ItemBase item = ItemFactory.Instance.GetItemData(chapter.showItems[i]);
            if(item != null) {
                itemList.Add(item);
            }
        }
        itemList.Sort(delegate(ItemBase x, ItemBase y) {
            if(x.m_ItemType == eItemType.Contract && y.m_ItemType != eItemType.Contract) return -1;
            if(x.m_ItemType != eItemType.Contract && y.m_ItemType == eItemType.Contract) return 1;

            return -((int)x.m_Quality - (int)y.m_Quality);
        });
        // ItemCell is only a template; the clones below are what is shown.
        ItemCell.SetActive(false);
        for(int i = 0 ; i < itemList.Count ; i++) {
            GameObject go = GameObject.Instantiate(ItemCell) as GameObject;
            go.SetActive(true);
            go.transform.parent = ItemCell.transform.parent;
            go.transform.localScale = 0.90163934f * Vector3.one;
            // Cells are spaced 105 apart at about 0.9 scale. Dragging is enabled only when there
            // are more than six cells.
            go.transform.localPosition = new Vector3(105 * i, 0, 0);
            go.GetComponent<UIDragScrollView>().enabled = itemList.Count > 6;
            RewardData rData = go.GetComponent<RewardData>();
            rData.SetData(1, itemList[i].m_Id, 1);
            // Show items appear without a count.
            rData.Num.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Fills slot index from a server member and marks it Existing last, because the RoleCardInfo
    /// constructor sets Empty. An index of 4 or more is ignored. The crown follows isHeader.
    /// </summary>
    void AddCard(int index, rpc.team_member member, bool isHeader) {
        if(index < ROLE_NUMBER) {
            BossPanel.CardInfos[index] = new RoleCardInfo(member);
            this.Roles[index].SetInfo(member);
            this.Roles[index].IsMainRole.text = ConstantManager.Instance.mColorDict[7] + Language.Lang(1570720);
            this.Roles[index].SetModeinfo((int)member.roleJob, member.c_info, false);
            Util.getChildren(this.Roles[index].gameObject, "Invite", 1).gameObject.SetActive(false);
            Util.getChildren(this.Roles[index].gameObject, "Prompt", 1).gameObject.SetActive(false);
            Util.getChildren(this.Roles[index].gameObject, "Refuse", 1).gameObject.SetActive(false);
            Util.getChildren(this.Roles[index].gameObject, "Crown", 1).gameObject.SetActive(isHeader);
            BossPanel.CardInfos[index].type = BossPanel.RoleCardType.Existing;
        }
    }
    /// <summary>
    /// Resets the slot object in place rather than replacing it. roleIndex and bossIndex become -1
    /// and the GUID 0, so later lookups by GUID or kick index no longer match. The view returns to
    /// the Invite state.
    /// </summary>
    void ClearCard(int index) {
        BossPanel.CardInfos[index].type = BossPanel.RoleCardType.Empty;
        BossPanel.CardInfos[index].roleIndex = INVALID_INDEX;
        BossPanel.CardInfos[index].playName = string.Empty;
        BossPanel.CardInfos[index].level = 0;
        BossPanel.CardInfos[index].bossIndex = INVALID_INDEX;
        BossPanel.CardInfos[index].accountGUID = 0L;
        this.Roles[index].SetNullCard(true);
        Util.getChildren(this.Roles[index].gameObject, "Invite", 1).gameObject.SetActive(true);
        Util.getChildren(this.Roles[index].gameObject, "Prompt", 1).gameObject.SetActive(false);
        Util.getChildren(this.Roles[index].gameObject, "Refuse", 1).gameObject.SetActive(false);
        Util.getChildren(this.Roles[index].gameObject, "Crown", 1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Reconciles the slots with the server member list in three passes. It removes entries from
    /// info.members as they are placed, so the caller's list is consumed. Example: slots [A, B, C
    /// (Inviting), empty] with members [A, D]. Pass 1 keeps A, marks B Empty and leaves C Inviting,
    /// leaving [D]. Pass 2 puts D in slot 1 and clears slot 3. Pass 3 has nothing left, so C keeps
    /// waiting.
    /// </summary>
    public void updateRoles(rpc.s2c_team_member info) {
        // The player leads when the main role's index equals the header role index in the message.
        teamDuty = (mainRole.mIndex != info.headerRoleIdx) ? TeamDuty.Member : TeamDuty.Header;

        List<rpc.team_member> members = info.members;
        // Counted before the passes remove entries; a count of four or more shows the begin button
        // instead of match.
        bool teamFull = (members.Count >= ROLE_NUMBER);

        int index, tempIndex;
        //1. 现有成员还在队伍中的更新
        for(index = 0 ; index < ROLE_NUMBER ; ++index) {
            tempIndex = getIndexInMemberList(BossPanel.CardInfos[index].playName, members);
            if(tempIndex != INVALID_INDEX) {
                AddCard(index, members[tempIndex], (info.headerRoleIdx == members[tempIndex].roleIdx));
                // Removing the placed member stops passes 2 and 3 from placing the same member
                // again.
                members.RemoveAt(tempIndex);
            }
            else if(BossPanel.CardInfos[index].type != RoleCardType.Inviting) {
                // Inviting slots are left alone, so a pending invite survives an update that does
                // not yet contain the invitee.
                BossPanel.CardInfos[index].type = RoleCardType.Empty;
            }
        }
        //2. 补充上现有队伍中新加入的成员，判断时跳过正在邀请的。
        for(index = 0 ; index < ROLE_NUMBER ; ++index) {
            if(BossPanel.CardInfos[index].type == RoleCardType.Empty) {
                //该卡牌槽位空缺
                if(members.Count > 0) {
                    //出现新成员
                    AddCard(index, members[0], (info.headerRoleIdx == members[0].roleIdx));
                    members.RemoveAt(0);
                }
                else {
                    //清空
                    ClearCard(index);
                }
            }
        }
        //3. 把没有被邀请的人补充上正在邀请的槽位上
        for(index = 0 ; index < ROLE_NUMBER ; ++index) {
            // A member still left over fills an Inviting slot, so nobody is dropped when all
            // non-invite slots are taken.
            if(BossPanel.CardInfos[index].type == RoleCardType.Inviting
               && members.Count > 0) {
                AddCard(index, members[0], (info.headerRoleIdx == members[0].roleIdx));
                members.RemoveAt(0);
            }
        }


        //按钮显示控制：组队匹配按钮、开始战斗按钮
        bool isHeader = (teamDuty == TeamDuty.Header);
        //开始/组队匹配按钮
        Btn_Begin.gameObject.SetActive(teamFull);
        Btn_Match.gameObject.SetActive(!teamFull);
        // Only the visible button gets its sprites set: the match button while the team has room,
        // the begin button when it is full.
        UISprite btnToCtrl = (!teamFull ? Btn_Match : Btn_Begin);
        btnToCtrl.spriteName = isHeader ? RED_NORMAL_BUTTON : GRAY_NORMAL_BUTTON;
        var button = btnToCtrl.GetComponent<UIButton>();
        button.normalSprite = isHeader ? RED_PRESSED_BUTTON : GRAY_NORMAL_BUTTON;
        button.pressedSprite = isHeader ? RED_PRESSED_BUTTON : GRAY_PRESSED_BUTTON;
        //取消按钮
        Btn_CancelMatch.gameObject.SetActive(isHeader);//只有队长才可见
    }


    /// <summary>
    /// Maps a clicked card object to its slot, or -1 when it is not one of the four cards.
    /// </summary>
    int getIndexByGo(GameObject go) {
        int index = INVALID_INDEX;
        for(int i = 0 ; i < ROLE_NUMBER ; ++i) {
            if(this.Roles[i].gameObject == go.gameObject) {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// First slot whose playName equals name, or -1; InviteFriend uses it to block inviting someone
    /// twice.
    /// </summary>
    int getIndexByName(string name) {
        int index = INVALID_INDEX;
        for(int i = 0 ; i < ROLE_NUMBER ; ++i) {
            if(BossPanel.CardInfos[i].playName == name) {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// First slot holding this GUID, or -1; this is how invite replies find their slot.
    /// </summary>
    int getIndexByAccountGUID(long accountGUID) {
        int index = INVALID_INDEX;
        for(int i = 0 ; i < ROLE_NUMBER ; ++i) {
            if(BossPanel.CardInfos[i].accountGUID == accountGUID) {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Position of name in the server list, or -1; members are matched by role name, not by id.
    /// </summary>
    int getIndexInMemberList(string name, List<rpc.team_member> memberList) {
        int index = INVALID_INDEX;
        for(int i = 0 ; i < memberList.Count ; ++i) {
            if(memberList[i].roleName == name) {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Only non-members act. An Empty slot goes through the ticket and bag checks and then the
    /// invite panel. An Inviting slot cancels its invite. An Existing slot asks to kick, except the
    /// player's own card, where nothing happens.
    /// </summary>
    void clickRole(GameObject go) {
        if(teamDuty != TeamDuty.Member) {
            //队长才能点击，操作队伍情况。
            selectCardIndex = getIndexByGo(go);
            if(selectCardIndex != INVALID_INDEX) {
                switch(BossPanel.CardInfos[selectCardIndex].type) {
                    case RoleCardType.Empty:
                        checkTicket(openInvitePanel);
                        break;
                    case RoleCardType.Inviting:
                        cancelInviteFriend();
                        break;
                    case RoleCardType.Existing:
                        if(BossPanel.CardInfos[selectCardIndex].playName != mainRole.mName) {
                            confirmKickFriend();
                        }
                        break;
                }
            }
        }
    }

    void openInvitePanel() {
        // InviteFriend runs on a choice, noFriendFunc when there is none to pick, and selectFunc
        // filters which friends can be chosen.
        AidBattlePanel.Show(eFriendItemType.AidBoss, InviteFriend, noFriendFunc, selectFunc);
    }

    /// <summary>
    /// A friend is selectable only when online and at or above the dungeon's level limit; with a
    /// limit of 40, a friend at 38 is filtered out.
    /// </summary>
    bool selectFunc(rpc.PlayerFriendInfo friend) {
        Dungeon sd = LevelManager.Instance.GetDungeonById(dungeonId);
        return (friend.mIsOnline > 0) && (friend.mFriendLevel >= sd.limitLevel);
    }

    void noFriendFunc(rpc.PlayerFriendInfo friend) {
        MsgPopPanel.PopMsg(Language.Lang(1570228), 1);
    }

    /// <summary>
    /// Records the friend's name, level and GUID on the selected slot and sends the invite. The
    /// slot type is not changed here; doInviteFriend sets Inviting once the server answers Pending.
    /// The loading layer shown here is hidden by that reply.
    /// </summary>
    void InviteFriend(rpc.PlayerFriendInfo friend) {
        if(friend == null) {
            MsgPopPanel.PopMsg(Language.Lang(1570229), 1);
            return;
        }
        if(selectCardIndex < ROLE_NUMBER) {
            string name = friend.mFriendName;
            int oldCardIndex = getIndexByName(name);
            // Hides a Refuse label left from an earlier refusal, even when the duplicate check
            // below then returns.
            Util.getChildren(this.Roles[selectCardIndex].gameObject, "Refuse", 1).gameObject.SetActive(false);//防止之前的显示
            if(oldCardIndex != INVALID_INDEX) {
                MsgBox.Show(1570230);
                return;
            }
            BossPanel.CardInfos[selectCardIndex].playName = name;
            BossPanel.CardInfos[selectCardIndex].level = friend.mFriendLevel;
            BossPanel.CardInfos[selectCardIndex].accountGUID = friend.mFriendGuid;
            TeamManager.Instance.InvitePlayer(friend.mFriendGuid,chapterConfig.id, dungeonId);
            ShieldingPanel.ShowLoadingLayer(true);
        }
    }

    /// <summary>
    /// Finds the slot by the GUID InviteFriend stored; a reply with no matching slot only hides the
    /// loading layer. Pending shows "level.name" with the Prompt label and marks the slot Inviting,
    /// and Accept marks it Existing.
    /// </summary>
    public void doInviteFriend(object param) {
        ShieldingPanel.ShowLoadingLayer(false);
        rpc.s2c_invite_player_team msg = (rpc.s2c_invite_player_team)param;
        int cardIndex = getIndexByAccountGUID(msg.accountguid);
        if(cardIndex != INVALID_INDEX) {//缓存在客户端的老数据
            if(msg.result == rpc.EInviteTeamResult.EITR_Pending) {
                this.Roles[cardIndex].levelAndNameAndStrength.text = BossPanel.CardInfos[cardIndex].level + "." + BossPanel.CardInfos[cardIndex].playName;
                Util.getChildren(this.Roles[cardIndex].gameObject, "Invite", 1).gameObject.SetActive(false);
                Util.getChildren(this.Roles[cardIndex].gameObject, "Prompt", 1).gameObject.SetActive(true);
                BossPanel.CardInfos[cardIndex].type = RoleCardType.Inviting;
            }
            else if(msg.result == rpc.EInviteTeamResult.EITR_Accept) {
                BossPanel.CardInfos[cardIndex].type = RoleCardType.Existing;
                Util.getChildren(this.Roles[cardIndex].gameObject, "Prompt", 1).gameObject.SetActive(false);
            }
            else {
                // Any result other than Pending or Accept frees the slot first. The specific
                // message is shown afterwards.
                ClearCard(cardIndex);
                if(msg.result == rpc.EInviteTeamResult.EITR_Refuse) {
                    Util.getChildren(this.Roles[cardIndex].gameObject, "Refuse", 1).gameObject.SetActive(true);
                    // The Refuse label is hidden again after 3 seconds, with the timer tied to
                    // this panel's object.
                    MyTimer.SetTimeout(this.gameObject, 3f, Util.HideGameObject, Util.getChildren(this.Roles[cardIndex].gameObject, "Refuse", 1).gameObject);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_LevelLimit) {
                    MsgBox.Show(1570231);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_CurrencyNotEnough) {
                    MsgBox.Show(1570232);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_InviteePlayerIsOffline) {
                    MsgBox.Show(1570233);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_Repeat_Invite) {
                    MsgBox.Show(1570234);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_Timeout) {
                    MsgBox.Show(1570235);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_InviteePlayerIsInTeam) {
                    MsgBox.Show(1570236);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_InviteePlayerLevelLimit) {
                    MsgBox.Show(1570237);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_InviteeDungeonNotUnlock) {
                    MsgBox.Show(1570238);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_InviteeCurrencyNotEnough) {
                    MsgBox.Show(1570239);
                }
                else if(msg.result == rpc.EInviteTeamResult.EITR_InviteeTimesLimit) {
                    MsgPopPanel.PopMsg(Language.Lang(1571043), 1);
                }
                else {
                    MsgBox.Show(1570240);
                }
            }
        }
    }

    /// <summary>
    /// Clears the slot locally right after sending the cancel, without waiting for the server.
    /// </summary>
    void cancelInviteFriend() {
        TeamManager.Instance.CancelInvitePlayer(BossPanel.CardInfos[selectCardIndex].accountGUID);
        ClearCard(selectCardIndex);
    }

    public void doCancelInviteFriend(rpc.s2c_cancel_invite_player msg) {
    }

    /// <summary>
    /// Asks for confirmation; kickFriend runs on the confirming choice.
    /// </summary>
    void confirmKickFriend() {
        MsgBox.Show(1570241, (param) => { }, kickFriend);
    }

    /// <summary>
    /// Kicks by the roleIndex taken from the server member and clears the slot at once.
    /// </summary>
    void kickFriend(string param) {
        TeamManager.Instance.KickTeamMember(BossPanel.CardInfos[selectCardIndex].roleIndex);
        ClearCard(selectCardIndex);
    }

    public void doKickFriend(rpc.s2c_kick_team_member msg) {
    }

    /// <summary>
    /// Returns to the home scene, then shows a message naming the leader who kicked the player.
    /// </summary>
    public void beKicked(rpc.s2c_role_by_kick msg) {
        SceneManager.instance.LoadHomeScene();
        string str = Language.Lang(1570242, msg.headerName);
        MsgBox.Show(str, (param) => { });
    }

    /// <summary>
    /// For a leader the chain is: ticket check, then bag request, then checkInviting, then
    /// confirmMatch. Plain members get a message instead.
    /// </summary>
    public void onClickMatch() {
        if(teamDuty != TeamDuty.Member) {
            checkTicket(checkInviting);
        }
        else {
            MsgPopPanel.PopMsg(Language.Lang(1570244), 1);
        }
    }

    /// <summary>
    /// Action held across the asynchronous bag request, run by checkBag when the bag has room.
    /// </summary>
    NoParamCallback checkCallback;
    /// <summary>
    /// Too few tickets offers the shop. Otherwise the callback is stored and fresh bag data is
    /// requested, with the loading layer covering the wait.
    /// </summary>
    void checkTicket(NoParamCallback callback) {
        if(Account.instance.mChallengeTicket < needTicket) {
            string str = Language.Lang(1570245, needTicket);
            MsgBox.Show(str, MsgBox.Null, Language.Lang(1570249), openShopPanel, Language.Lang(1570203));
            return;
        }
        checkCallback = callback;
        ShieldingPanel.ShowLoadingLayer(true);
        BagPanel.RequestBagData(checkBag);
    }
    /// <summary>
    /// Free cells are CellCount minus stored items; 50 cells holding 49 items leave 1, which is too
    /// few, so the roles panel is offered instead.
    /// </summary>
    void checkBag(object param) {
        ShieldingPanel.ShowLoadingLayer(false);
        if(BagManager.Instance.CellCount - BagManager.Instance.SortItemList.Count >= 2) {
            checkCallback();
        }
        else {
            MsgBox.Show(1570246, (result) => { }, Language.Lang(1570249), OpenRolesInfoPanel, Language.Lang(1570262));
        }
    }

    /// <summary>
    /// Matching is refused while any slot still waits on an invite.
    /// </summary>
    void checkInviting() {
        bool inviting = false;
        for(int i = 0 ; i < ROLE_NUMBER ; ++i) {
            if(BossPanel.CardInfos[i].type == RoleCardType.Inviting) {
                inviting = true;
            }
        }
        if(inviting) {
            MsgBox.Show(1570247);
        }
        else {
            confirmMatch();
        }
    }

    /// <summary>
    /// Sends the auto-match request; doConfirmMatch hides the loading layer when the reply comes.
    /// </summary>
    void confirmMatch(string param = "") {
        ShieldingPanel.ShowLoadingLayer(true);
        TeamManager.Instance.TeamAutoMatch(chapterConfig.id,dungeonId);
    }

    /// <summary>
    /// Any result not listed in the switch leaves the panel as it was, apart from the hidden
    /// loading layer.
    /// </summary>
    public void doConfirmMatch(rpc.s2c_team_automatch msg) {
        ShieldingPanel.ShowLoadingLayer(false);

        switch(msg.result) {
            // For Ok nothing is done here because the fight starts without matching. For Pending
            // the match progress is shown while waiting.
            case rpc.EAutoMatchTeamResult.EAMTR_Ok://无需匹配，直接开始战斗
                break;
            case rpc.EAutoMatchTeamResult.EAMTR_Pending://等待匹配
                showMatchRate(true);
                break;
            case rpc.EAutoMatchTeamResult.EAMTR_Failure://匹配失败
                ShieldingPanel.ShowLoadingLayer(false);
                showMatchRate(false);
                MsgBox.Show(1570251);
                break;
        }
    }

    /// <summary>
    /// Shows or hides the overlay and the progress bar together. Showing resets the strip width to
    /// 0 before Strip.Move runs its two stages, the first using sec = 10. Showing also makes the
    /// cancel button visible to non-members.
    /// </summary>
    void showMatchRate(bool flag) {
        Shielding.gameObject.SetActive(flag);
        MatchRate.SetActive(flag);
        if(flag) {
            GameObject strip = Util.getChildren(MatchRate, "Strip", 0);
            strip.GetComponent<UISprite>().width = 0;
            List<Strip.Config> arr = new List<Strip.Config>();
            int sec = 10;
            arr.Add(new Strip.Config(0f, 900f, sec));
            arr.Add(new Strip.Config(900f, 900f, 0.5f));
            Strip.Move(strip, arr);
            Btn_CancelMatch.gameObject.SetActive(teamDuty != TeamDuty.Member);
        }
    }

    /// <summary>
    /// The overlay stays up until doCancelMatch gets an Ok result.
    /// </summary>
    public void onClickCancelMatch() {
        TeamManager.Instance.TeamCancelAutoMatch(dungeonId);
    }

    public void doCancelMatch(rpc.S2C_TeamCancelAutomatch msg) {
        if(msg.result == rpc.ECancelAutoMatchTeamResult.ECAMTR_Ok) {
            showMatchRate(false);
        }
    }

    /// <summary>
    /// Leaders pass the ticket and bag checks before entering; plain members get a message.
    /// </summary>
    public void onClickFight() {
        if(teamDuty != TeamDuty.Member) {
            checkTicket(beginFight);
        }
        else {
            MsgBox.Show(1570252);
        }
    }

    /// <summary>
    /// Enters the first dungeon of the stored chapter.
    /// </summary>
    void beginFight() {
        DungeonManager.instance.Enter(chapterConfig.id, dungeonId);
    }
 

    /// <summary>
    /// Leaves the team first in both cases. An invited player goes straight home; otherwise the
    /// previous panel is shown again and the chapter map removed.
    /// </summary>
    public void onClickBack() {
		TeamManager.Instance.LeaveTeam();

		if (isInvited)
		{
			SceneManager.instance.LoadHomeScene();
		}
		else
		{
			UIManager.Instance.ClosePanel(ePanelType.BossPanel);
			UIManager.Instance.ShowPanel(backPanelType);
			destroyMap();
		}
    }

    /// <summary>
    /// Leader-only recruit broadcast that needs at least one Empty slot. It is rate-limited by
    /// MsgTimeManager: while sending is blocked, the wait shown is the interval plus one and the
    /// timer starts. A successful send blocks sending again and restarts the timer.
    /// </summary>
    public void onCallTeamMate() {
        //该按钮只有非队员可以点击
        
        if(teamDuty != TeamDuty.Member) {
            if(checkEmpty()) {
                if (MsgTimeManager.Instance.CanSendMessage==false)
                {
                    MsgManager.Instance.ShowPopMsg(1570023, MsgTimeManager.Instance.SendTimeInterval + 1);
                    MsgTimeManager.Instance.OpenTimer();
                }
                else
                {
                    TeamManager.Instance.TeamBossRecruit(dungeonId);
                    MsgTimeManager.Instance.CanSendMessage = false;
                    MsgTimeManager.Instance.ResetTimer();
                    MsgManager.Instance.ShowPopMsg(1570943);
                }
            }
            else {
                MsgManager.Instance.ShowPopMsg(1570973);
            }
        }
        else {
            MsgBox.Show(1570945);
        }
    }

    /// <summary>
    /// True as soon as any slot is Empty; false when all four are Inviting or Existing.
    /// </summary>
    bool checkEmpty() {
        bool flag = false;
        for(int i = 0 ; i < BossPanel.CardInfos.Length ; i++) {
            if(BossPanel.CardInfos[i].type == BossPanel.RoleCardType.Empty) {
                flag = true;
                return flag;
            }
        }
        return flag;
    }

    /// <summary>
    /// Hides the loading layer so a pending request cannot leave it on screen after the panel
    /// closes.
    /// </summary>
    public override void OnClose() {
        ShieldingPanel.ShowLoadingLayer(false);
    }
    #endregion
}
