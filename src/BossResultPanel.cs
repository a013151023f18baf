/*
 * Shows the boss reward screen of a team dungeon. Awake clones one template into four reward
 * slots, the static OpenPanel shows the panel, and init fills the experience, gold and gem lines
 * from the server's reward message. Clicking a slot sends a request through TeamManager. Server
 * replies arrive in doSelectSite, updateSites, updateRewards, doBuyExtraItem and doExtraItem,
 * which fill in heads, props and the paid extra item. roleIndexs maps each slot to the role
 * holding it and myIndex holds the local player's slot; clicks, swaps and friend requests all read
 * them. updateRewards ends the choice phase and schedules closePanel, which also leaves the
 * dungeon.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossResultPanel : ViewPanel
{
    public GameObject Exp;
    public GameObject Gold;
    public GameObject Gem;
    /// <summary>
    /// Only element 0 is wired in the scene; Awake fills elements 1 to 3 with clones of it.
    /// </summary>
    public GameObject[] Items = new GameObject[4];
    public GameObject ExtraItem;
    public GameObject ExtraWaitIcon;
    public GameObject Effect;

    private GameObject[] Head = new GameObject[4];
    private UISprite[] AddFriends = new UISprite[4];
    private GameObject[] Props = new GameObject[4];
    /// <summary>
    /// Holds the four slot countdown labels at indices 0 to 3 and the extra item's label last, at
    /// index 4. countDown updates all of them at once.
    /// </summary>
    private List<UILabel> CountDownList = new List<UILabel>();

    /// <summary>
    /// Role index that holds each slot, or INVALID_INDEX while the slot is free.
    /// </summary>
    private int[] roleIndexs = new int[4];
    private const int INVALID_INDEX = -1;
    /// <summary>
    /// Slot the local player currently holds; doSelectSite updates it.
    /// </summary>
    private int myIndex = INVALID_INDEX;
    /// <summary>
    /// Item the extra box gives the local player, set by doExtraItem or doBuyExtraItem and shown by
    /// extraItemComplete.
    /// </summary>
    private int ExtraItemId = INVALID_INDEX;
    private Role mainRole;

    private rpc.s2c_player_dungeon_rewards_info info;
    private bool isExtraItemCompleted;

    public UIButton ExtraButton;

    private const int ITEM_NUMBER = 4;
    private const float ITEM_DISTANCE = 132;
        
    private const string NORMAL_BOX = "UI_raid_result_bg_0";
    private const string SELECT_BOX = "UI_raid_result_select";

    /// <summary>
    /// Entry point for a rewards message. init must run after ShowPanel, because Awake has to have
    /// built the slots first.
    /// </summary>
    public static void OpenPanel(rpc.s2c_player_dungeon_rewards_info info)
    {
        BossResultPanel panel = UIManager.Instance.ShowPanel(ePanelType.BossResultPanel) as BossResultPanel;
        panel.init(info);
    }

    void Awake()
    {
        // Runs backwards so every clone is made from Items[0] before slot 0 itself is wired and
        // has its AddFriend hidden.
        for (int i = ITEM_NUMBER - 1; i >= 0; --i)
        {
            if (i > 0)
            {
                Items[i] = GameObject.Instantiate(Items[0]) as GameObject;
                Items[i].transform.parent = Items[0].transform.parent;
                Items[i].transform.localScale = Vector3.one;
                // Clones sit in a row to the right of the template, for example slot 3 at 3 * 132
                // = 396 units along x.
                Items[i].transform.localPosition = Items[0].transform.localPosition + new Vector3(i * ITEM_DISTANCE, 0, 0);
            }

            //head
            Head[i] = Util.getChildren(Items[i], "Head");
            UIEventListener headItemListener = Head[i].GetComponent<UIEventListener>();
            headItemListener.onClick = onClickRole;

            //AddFriend
            AddFriends[i] = Util.getChildren(Items[i], "AddFriend").GetComponent<UISprite>();
            Util.getChildren(AddFriends[i].gameObject, "AddFriendText").GetComponent<UILabel>().text = Language.Lang(1570331);
            UIEventListener addFriendListener = AddFriends[i].gameObject.GetComponent<UIEventListener>();
            addFriendListener.onClick = onClickAddFriend;
            AddFriends[i].gameObject.SetActive(false);

            //prop
            Props[i] = Util.getChildren(Items[i], "Prop");
            UIEventListener propItemListener = Props[i].GetComponent<UIEventListener>();
            propItemListener.onClick = onClickRole;

            CountDownList.Add(Util.getChildren(Items[i], "CountDown").GetComponent<UILabel>());

            roleIndexs[i] = INVALID_INDEX;
        }

        //extra item
        CountDownList.Add(Util.getChildren(ExtraItem, "CountDown").GetComponent<UILabel>());

        // Paired with OnDestroy, which sets the flag back to true when the panel goes away.
        Game2D.SceneController.instance.IsActorc = false;
    }

    /// <summary>
    /// Lays reward lines out in two columns, using Exp's current position as the origin. Index 0
    /// gives (0,0), 1 gives (270,0), 2 gives (0,-40) and 3 gives (270,-40).
    /// </summary>
    Vector3 getSiteOffset(int index)
    {
        int x = index % 2;
        int y = index / 2;
        return Exp.transform.localPosition + new Vector3(x * 270, y * (-40), 0);
    }

    void init(rpc.s2c_player_dungeon_rewards_info info)
    {
        this.info = info;
        Util.getChildren(ExtraItem, "GemValue").GetComponent<UILabel>().text = " *" + info.getBoxConsume;

        mainRole = Account.instance.mPlayer.getMainRole();
        // Drives countDown for the configured duration.
        MyTimer.Run(this.gameObject, GlobalConfig.Instance.BossRewardCountdown, countDown);

        // Lines are packed in order: experience first, if the main role appears in role_rewards,
        // then gold and gem in the order the message lists them. Without experience, gold takes
        // position 0.
        int siteIndex = 0;
        for (int i = 0; i < info.role_rewards.Count; ++i)
        {
            if (info.role_rewards[i].roleIdx == mainRole.mIndex)
            {
                Exp.SetActive(true);
                Util.getChildren(Exp, "Value").GetComponent<UILabel>().text = Language.Lang(1570303, info.role_rewards[i].experience);
                Exp.transform.localPosition = getSiteOffset(siteIndex++);

                break;
            }
        }

        for (int i = 0; i < info.player_rewards.Count; i++)
        {
            rpc.RewardObject reward = info.player_rewards[i];
            // Only money rewards are shown here. Currency ids other than gold and gem are ignored.
            if (reward.RewardType == rpc.ERewardType.ERewardType_Money)
            {
                switch ((rpc.CurrencyType)reward.Id)
                {
                    case rpc.CurrencyType.CT_Gold:
                        Gold.SetActive(true);
                        Util.getChildren(Gold, "Value").GetComponent<UILabel>().text = Language.Lang(1570304, reward.Num);
                        Gold.transform.localPosition = getSiteOffset(siteIndex++);
                        break;
                    case rpc.CurrencyType.CT_Gem:
                        Gem.SetActive(true);
                        Util.getChildren(Gem, "Value").GetComponent<UILabel>().text = Language.Lang(1570305, reward.Num);
                        Gem.transform.localPosition = getSiteOffset(siteIndex++);
                        break;
                }
            }
        }
    }

    void countDown(float delta, float duration, object param)
    {
        // Adding 0.9 before truncating rounds most fractions up. For example, 6.5 seconds left
        // gives 7 and 0.05 gives 0. The result is clamped so it never shows a negative number.
        int time = (int)Mathf.Max(duration - delta + 0.9f, 0);
        for (int i = 0; i < CountDownList.Count; ++i)
        {
            CountDownList[i].text = time + "";
        }
    }

    /// <summary>
    /// Ends the selection phase. It removes the head button and listener components so slots can no
    /// longer be picked, and hides each slot's countdown.
    /// </summary>
    void countDownComplete(object param = null)
    {
        for (int i = 0; i < ITEM_NUMBER; ++i)
        {
            DestroyImmediate(Head[i].GetComponent<UIButton>());
            DestroyImmediate(Head[i].GetComponent<UIEventListener>());

            //count down
            CountDownList[i].gameObject.SetActive(false);

            //prop
            Role role = TeamManager.Instance.getRoleByIndex(roleIndexs[i]);
            if (role != null)
            {
                MonsterManager.MonsterConfig config = MonsterManager.Instance.getMonsterConfigById(role.mRoleTye == rpc.ERoleType.ERT_MainRole ? (int)role.mJob : role.mRoleID);
            }
        }

        extraItemComplete();
    }

    void extraItemComplete()
    {
        // Only the first call has any effect; every later call returns here.
        if (isExtraItemCompleted) return;
        isExtraItemCompleted = true;

        //extra gift
        CountDownList[CountDownList.Count - 1].gameObject.SetActive(false);
        // The extra item's icon, name and quality colour replace the box only when an item id has
        // already arrived.
        if (ExtraItemId != INVALID_INDEX)
        {
            Util.HideGameObject(Util.getChildren(ExtraItem, "PropBox"));
            ExtraWaitIcon.SetActive(false);
            GameObject item = createPropIcon(ExtraItemId);
            item.transform.parent = Util.getChildren(ExtraItem, "Prop").transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;

            GameObject gemIcon = Util.getChildren(ExtraItem, "Gem");
            gemIcon.SetActive(false);
            UILabel name = Util.getChildren(ExtraItem, "PropName").GetComponent<UILabel>();
            ItemBase itemData = ItemFactory.Instance.GetItemData(ExtraItemId);
            name.text = Language.Lang(itemData.m_NameId);
            name.color = getColorByQuality(itemData.m_Quality);
        }
    }

    void closePanel()
    {
        UIManager.Instance.ClosePanel(ePanelType.BossResultPanel);
        DungeonManager.instance.Leave();
    }

    void OnDestroy()
    {
        Game2D.SceneController.instance.IsActorc = true;
    }

    /// <summary>
    /// Returns the slot whose root is the direct parent of go, or INVALID_INDEX if there is none.
    /// </summary>
    int getIndex(GameObject go)
    {
        int index = INVALID_INDEX;

        for (int i = 0; i < ITEM_NUMBER; ++i)
        {
            if (go.transform.parent == Items[i].transform)
            {
                index = i;
                break;
            }
        }

        return index;
    }

    public void onClickRole(GameObject go)
    {
        int index = getIndex(go);
        // Only free slots can be requested; the server's answer comes back in doSelectSite.
        if (index != INVALID_INDEX && roleIndexs[index] == INVALID_INDEX)
        {
            TeamManager.Instance.SelectBossRewardIdx(index);
        }
    }

    /// <summary>
    /// Gives the HeadBox of slot index the selected sprite and resets the other three.
    /// </summary>
    void updateBoxs(int index)
    {
        for (int i = 0; i < ITEM_NUMBER; ++i)
        {
            UISprite box = Util.getChildren(Head[i], "HeadBox").GetComponent<UISprite>();
            box.spriteName = (i == index) ? SELECT_BOX : NORMAL_BOX;
        }
    }

    public static string getClothingId(Equip equip, string name)
    {
        if (equip != null)
        {
            // Looks at the last character of the bone texture name and adds it as a suffix when it
            // is a digit. For example, "head" with a name ending in '2' becomes "head_2".
            string str = equip.m_BoneTextureName.Substring(equip.m_BoneTextureName.Length - 1, 1);
            int tempInt = 0;
            if (int.TryParse(str, out tempInt))
            {
                name = name + '_' + tempInt;
            }
        }
        return name;
    }

    void setSite(int roleInd, int rewardIdx)
    {
        Role role = TeamManager.Instance.getRoleByIndex(roleInd);
        // The main role is looked up by job and other roles by role id.
        string head1 =  RoleCache.instance.GetRoleData(role.mRoleTye == rpc.ERoleType.ERT_MainRole ? (int)role.mJob : role.mRoleID).avatorName;
        
        //heed
        Equip clothing = role.GetEquip(eEquipWearPos.Clothing_Cloth);
        head1 = getClothingId(clothing, head1);

        UITexture head2 = Head[rewardIdx].GetComponent<UITexture>();
        head2.width = 106;
        head2.height = 106;
        head2.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + head1) as UnityEngine.Texture;

        //bg
        if (clothing != null)
        {
            UITexture bg = Util.getChildren(Head[rewardIdx], "Bg").GetComponent<UITexture>();

            // A background texture is loaded only when the role wears clothing, and the clothing's
            // quality picks it.
            string bgName = UIItem.GetBgAsset(clothing.m_Quality);

            bg.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + bgName) as UnityEngine.Texture;
        }

        //name
        Util.getChildren(Head[rewardIdx], "HeadName").GetComponent<UILabel>().text = role.mLevel + "." + role.mName;

        roleIndexs[rewardIdx] = roleInd;

        // Only the local player's slot gets the selected frame.
        if (roleInd == mainRole.mIndex)
        {
            updateBoxs(rewardIdx);
        }
    }

    public void doSelectSite(rpc.s2c_select_reward_idx msg)
    {
        if (msg.result == rpc.ESelectRewardIdxResult.ESRI_Ok)
        {
            // When moving from an earlier slot, the old head is replaced by a copy of an untouched
            // head so it returns to its empty look. swapIndex is any other slot that nobody holds
            // yet; the new slot qualifies, since it is still empty at this point.
            if (myIndex != INVALID_INDEX)
            {
                //swap
                int swapIndex = 0;
                // If the loop finds no free slot, swapIndex stays 0.
                int i = 0;
                for (; i < ITEM_NUMBER; ++i)
                {
                    if (i != myIndex && roleIndexs[i] == INVALID_INDEX)
                    {
                        swapIndex = i;
                        break;
                    }
                }

                GameObject temp = GameObject.Instantiate(Head[swapIndex]) as GameObject;
                temp.transform.parent = Head[myIndex].transform.parent;
                temp.transform.localScale = Head[myIndex].transform.localScale;
                temp.transform.localPosition = Head[myIndex].transform.localPosition;
                // The copy gets onClickRole here so the freed slot can be picked again.
                temp.GetComponent<UIEventListener>().onClick = onClickRole;


                Head[myIndex].transform.localScale = Vector3.zero;
                DestroyImmediate(Head[myIndex]);
                Head[myIndex] = temp;

                roleIndexs[myIndex] = INVALID_INDEX;
            }

            // The new slot is filled only after the old one is reset, and myIndex is updated last
            // so setSite still sees the earlier state.
            setSite(mainRole.mIndex, msg.rewardIdx);
            myIndex = msg.rewardIdx;
        }
        else
        {
            MsgPopPanel.PopMsg(Language.Lang(1570253));
        }
    }

    public void updateSites(rpc.s2c_team_reward_idx msg)
    {
        for (int i = 0; i < msg.members.Count; ++i)
        {
            rpc.role_reward_idx site = msg.members[i];
            setSite(site.roleIdx, site.rewardIdx);

            // Disables the head's and prop's button and listener on every reported slot, so taken
            // slots stop responding to clicks.
            Head[site.rewardIdx].GetComponent<UIButton>().enabled = false;
            Head[site.rewardIdx].GetComponent<UIEventListener>().enabled = false;
            Props[site.rewardIdx].GetComponent<UIButton>().enabled = false;
            Props[site.rewardIdx].GetComponent<UIEventListener>().enabled = false;
        }
    }

    /// <summary>
    /// Builds a bag-style item icon with its count, level and name hidden and its collider off, so
    /// the icon takes no clicks. It returns null when the id has no item data.
    /// </summary>
    GameObject createPropIcon(int id)
    {
        //item
        GameObject item = null;
        ItemBase itemData = ItemFactory.Instance.GetItemData(id);
        if (itemData != null)
        {
            item = BagPanel.GetItemAssets(eUIItemType.Item);
            item.name = "item";
            UIItem script = item.GetComponent<UIItem>();
            script.Init(itemData, mainRole, false);
            script.textCount.gameObject.SetActive(false);
            script.textLevel.gameObject.SetActive(false);
            script.textName.gameObject.SetActive(false);
            item.GetComponent<BoxCollider>().enabled = false;
        }

        return item;
    }

    public void updateRewards(rpc.s2c_team_boss_reward msg)
    {
        // Schedules closePanel with a delay of 5, counted from when the rewards arrive.
        MyTimer.SetTimeout(this.gameObject, 5, Util.ConstructOneObjectCallback(closePanel));
        for (int i = 0; i < msg.items.Count; i++)
        {
            rpc.reward_idx_item reward = msg.items[i];

            GameObject item = createPropIcon(reward.itemID);
            item.transform.parent = Props[reward.rewardIdx].transform;

            // Lowers the slot sprite's depth to -1 so that it draws behind the new icon.
            Props[reward.rewardIdx].GetComponent<UISprite>().depth = -1;

            Util.getChildren(Props[reward.rewardIdx], "PropBox").gameObject.SetActive(false);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;

            openEffect(Props[reward.rewardIdx]);
        }

        // Locks and tidies the slots once every reward is placed, and also triggers
        // extraItemComplete.
        countDownComplete();

        UIMusic.Instance.PlayUISound(eMusicType.ChestGet);
    }

    public void onClickAddFriend(GameObject go)
    {
        int index = getIndex(go);
        // Friend requests go only to another player's slot that is occupied.
        if (index != INVALID_INDEX && myIndex != index && roleIndexs[index] != INVALID_INDEX)
        {
            Role role = TeamManager.Instance.getRoleByIndex(roleIndexs[index]);
            FriendCall.Instance.ApplyFriendByName(role.mName);
        }
    }

    public void onClickExtraItem()
    {
        // Gold is checked against the box price locally before the bag data is fetched. The server
        // still answers with its own result in doBuyExtraItem.
        if (Account.instance.mGoldMoney >= info.getBoxConsume)
        {
            BagPanel.RequestBagData(checkBagCallback);
        }else
        {
            MsgPopPanel.PopMsg(Language.Lang(1570255));
        }
    }

    void checkBagCallback(object param)
    {
        // At least two free bag cells are required. For example, 30 cells holding 28 items passes,
        // and 29 items does not.
        if (BagManager.Instance.CellCount - BagManager.Instance.SortItemList.Count >= 2)
        {
            TeamManager.Instance.GetBossExtraReward();
            // The button stays disabled until doBuyExtraItem re-enables it, whatever the result.
            ExtraButton.enabled = false;
        }
        else
        {
            MsgBox.Show(Language.Lang(1570256), MsgBox.Null);
        }
    }

    public void doBuyExtraItem(rpc.s2c_get_team_boss_extra_reward msg)
    {
        ExtraButton.enabled = true;
        switch (msg.result)
        { 
            case rpc.EBossExtraRewardResult.EBERR_Ok:
                ExtraItemId = msg.itemID;
                extraItemComplete();
                openEffect(Util.getChildren(ExtraItem, "Prop"));
                break;
            case rpc.EBossExtraRewardResult.EBERR_Currency_Not_Enough:
                MsgPopPanel.PopMsg(Language.Lang(1570255));
                break;
            case rpc.EBossExtraRewardResult.EBERR_Bag_Not_Free:
                MsgPopPanel.PopMsg(Language.Lang(1570256));
                break;
            case rpc.EBossExtraRewardResult.EBERR_Not_In_Team:
                MsgPopPanel.PopMsg(Language.Lang(1570257));
                break;
            // Already claimed shares the fallback message with any result that is not listed.
            case rpc.EBossExtraRewardResult.EBERR_Already_Geted:
            default:
                MsgPopPanel.PopMsg(Language.Lang(1570258));
                break;
        }
    }

    public void doExtraItem(rpc.s2c_team_boss_extra_reward msg)
    {
        // Records which item the box holds for the local player. If several entries match, the
        // last one wins.
        for (int i = 0; i < msg.rewards.Count; ++i)
        {
            if (msg.rewards[i].roleIdx == mainRole.mIndex)
            {
                ExtraItemId = msg.rewards[i].itemID;
            }
        }
    }

    public static Color getColorByQuality(eQuality quality)
    {
        // Colours are written in 0 to 255 and divided to get Unity's 0 to 1 range; for example, A
        // is (51, 102, 205) / 255. Qualities not listed stay black.
        float div = 255.0f;
        Color clr = Color.black;

        switch (quality)
        {
            case eQuality.C:
                clr = Color.white;
                break;
            case eQuality.B:
                clr = Color.green;
                break;
            case eQuality.A:
                clr = new Color(51 / div, 102 / div, 205 / div);
                break;
            case eQuality.S:
                clr = new Color(200 / div, 0, 1);
                break;
            case eQuality.SS:
                clr = new Color(1, 97/div, 0);
                break;
            case eQuality.SSS:
            case eQuality.SSS1:
            case eQuality.SSS2:
            case eQuality.SSS3:
            case eQuality.SSS4:
            case eQuality.SSS5:
            case eQuality.SSS6:
            case eQuality.SSS7:
                clr = Color.red;
                break;
        }

        return clr;
    }

    void openEffect(GameObject parent)
    {
        // The clone is switched on explicitly and then centred on the target's transform.
        GameObject effect = GameObject.Instantiate(Effect) as GameObject;
        effect.SetActive(true);
        effect.transform.parent = parent.transform;
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = Vector3.zero;
    }
}
