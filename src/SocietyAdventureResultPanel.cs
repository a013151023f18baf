/*
 * Builds the result screen for a society adventure dungeon run from a server reward message.
 * OpenPanel shows the panel, hands the message to init and plays the result sound. init fills the
 * member row, then the win count and progress rewards, then the player's drops. Member cells are
 * cloned from RoleCell and reward cells from RewardCell or DropCell, and each template is hidden
 * once cloning ends. The member list is read from SocietyAdventurePanel.RoomInfo, not from the
 * message, so that room data must still be set when this panel opens.
 */
using System;
using System.Collections.Generic;
using rpc;
using UnityEngine;

public class SocietyAdventureResultPanel : ViewPanel
{
    public GameObject RoleCell;
    public UILabel Passes;
    public GameObject RewardCell;
    public GameObject DropCell;

    public static void OpenPanel(s2c_player_dungeon_rewards_info msg)
    {
        SocietyAdventureResultPanel panel = UIManager.Instance.ShowPanel(ePanelType.SocietyAdventureResultPanel) as SocietyAdventureResultPanel;
        panel.init(msg);

        UIMusic.Instance.PlayUISound(eMusicType.GongHuiMaoXianResult);
    }

    private void init(s2c_player_dungeon_rewards_info msg)
    {
        initRoles();
        initRewards(msg.playerWinTimes, msg.progressRewards);
        initDrop(msg.player_rewards);
    }

    private void initRoles()
    {
        S2C_SocAdRoomMembers roomInfo = SocietyAdventurePanel.RoomInfo;

        List<AdRoomMember> sortedMembers = new List<AdRoomMember>();
        for (int i = 0, max = roomInfo.members.Count; i < max; i++)
        {
            // Members with no roleInfo are skipped, so they get no cell and take no slot in the
            // spacing.
            AdMemberInfo roleInfo = roomInfo.members[i].roleInfo;
            if (roleInfo == null) continue;
            // Members whose roleIdx resolves to one of the local player's roles go to the front
            // via Insert(0), which reverses their order. Example: A(own), B(other), C(own) ends as
            // C, A, B.
            if (Account.instance.mPlayer.getRoleByIdx(roleInfo.roleIdx) != null)
            {
                sortedMembers.Insert(0, roomInfo.members[i]);
            }
            else
            {
                sortedMembers.Add(roomInfo.members[i]);
            }
        }

        for (int i = 0, max = sortedMembers.Count; i < max; i++)
        {
            GameObject roleObj = UnityEngine.Object.Instantiate(RoleCell) as GameObject;
            roleObj.transform.parent = RoleCell.transform.parent;
            roleObj.transform.localScale = Vector3.one;
            // Cells are laid out left to right 140 units apart, from the template's parent origin:
            // the third member sits at x = 280.
            roleObj.transform.localPosition = new Vector3(i * 140, 0, 0);
            RoleData data = RoleCache.instance.GetRoleData(sortedMembers[i].roleInfo.roleID);
            if (data != null)
            {
                Util.getChildren(roleObj, "Avatar", 0).GetComponent<UITexture>().mainTexture =
                    ResourceManager.Instance.LoadSync("Texture/" + data.avatorName) as Texture;
            }

            // The quality tint for background and border only applies when an asset exists for
            // that quality; otherwise the template's colours stay.
            UIColleagueItem.ItemAsset asset = UIColleagueItem.GetItemAsset((eQuality) sortedMembers[i].roleInfo.quality);
            if (asset != null)
            {
                Util.getChildren(roleObj, "BG", 0).GetComponent<UISprite>().color = asset.Bg;
                Util.getChildren(roleObj, "Border", 0).GetComponent<UISprite>().color = asset.Border;
            }

            // name
            Util.getChildren(roleObj, "Name", 0).GetComponent<UILabel>().text = sortedMembers[i].playerName;
        }
        // The template is hidden only after all clones exist; the clones were made from an active
        // object, so they stay visible.
        RoleCell.SetActive(false);
    }

    private void initRewards(int winTimers, List<RewardObject> rewardList)
    {
        // The label reads the localized prefix, a space, then wins over BattlePanel.TotalWave,
        // e.g. 3 wins of 5 waves gives "… 3/5".
        Passes.text = Language.Lang(1570656) + ' ' + winTimers + '/' + BattlePanel.TotalWave;
        initScroll(rewardList, RewardCell);
    }

    private void initDrop(List<RewardObject> dropList)
    {
        initScroll(dropList, DropCell);
    }

    private void initScroll(List<RewardObject> rewardList, GameObject cell)
    {
        // Entries are merged by reward type and id, so two item rewards with id 10 and counts 2
        // and 3 become one cell showing X5.
        var uniqueCurList = new Dictionary<string, RewardObject>();
        for (int i = 0; i < rewardList.Count; i++)
        {
            RewardObject item = rewardList[i];
            var key = item.RewardType + "_" + item.Id;

            if (uniqueCurList.ContainsKey(key))
            {
                // The count is added into the first RewardObject seen for that key, so that object
                // in the incoming list is changed in place.
                uniqueCurList[key].Num += item.Num;
            }
            else
            {
                uniqueCurList[key] = item;
            }
        }

        var index = 0;
        // The template is switched on while cloning so each clone starts active, then switched off
        // again once the loop ends.
        cell.SetActive(true);
        foreach (var reward in uniqueCurList.Values)
        {
            // Entries whose merged count is zero or negative get no cell. Reward types other than
            // money and item are also dropped, and neither case advances index.
            if (reward.Num <= 0) continue;

            switch (reward.RewardType)
            {
                case ERewardType.ERewardType_Money:
                    createCurrencyIcon(reward, cell, index++);
                    break;
                case ERewardType.ERewardType_Item:
                    createPropIcon(reward, cell, index++);
                    break;
            }
        }
        cell.SetActive(false);
        cell.transform.parent.parent.GetComponent<UIScrollView>().ResetPosition();
        // The collider two levels above the scroll view is enabled only with more than five cells;
        // five or fewer leave it off.
        cell.transform.parent.parent.parent.GetComponent<BoxCollider>().enabled = index > 5;
    }

    private void createPropIcon(RewardObject reward,
                                GameObject cell,
                                int index)
    {
        // Each reward cell is placed 100 units after the previous one, using the counter from
        // initScroll.
        GameObject obj = Util.CloneGameObject(cell, new Vector3(index * 100, 0, 0));
        Util.getChildren(obj, "Count", 0).GetComponent<UILabel>().text = "X" + reward.Num;
        // The cell's own icon sprite is hidden. When item data or the player is missing, the cell
        // shows only its count.
        Util.getChildren(obj, "Icon", 0).SetActive(false);

        Player player = Account.instance.mPlayer;
        ItemBase data = ItemFactory.Instance.GetItemData(reward.Id);
        if (data != null && player != null)
        {
            GameObject itemAssets = BagPanel.GetItemAssets(eUIItemType.Item);
            itemAssets.name = "item";
            UIItem ui = itemAssets.GetComponent<UIItem>();
            // The item widget is initialized against the main role. Its own count, level and name
            // labels and its collider are then turned off, so the cell's Count label and the
            // scroll view handle those instead.
            ui.Init(data, player.getMainRole(), false);
            ui.textCount.gameObject.SetActive(false);
            ui.textLevel.gameObject.SetActive(false);
            ui.textName.gameObject.SetActive(false);
            itemAssets.GetComponent<BoxCollider>().enabled = false;
            itemAssets.transform.parent = obj.transform;
            itemAssets.transform.localPosition = Vector3.zero;
            itemAssets.transform.localScale = new Vector3(0.6967213f, 0.6967213f, 1f);
        }
    }

    private void createCurrencyIcon(RewardObject reward,
                                    GameObject cell,
                                    int index)
    {
        GameObject obj = Util.CloneGameObject(cell, new Vector3(index * 100, 0, 0));
        Util.getChildren(obj, "Count", 0).GetComponent<UILabel>().text = "X" + reward.Num;

        // For money rewards the reward id is read as a CurrencyType, and the sprite name is looked
        // up in ConstantManager's currency icon table.
        var currencyType = (CurrencyType) reward.Id;

        Util.getChildren(obj, "Icon", 0).GetComponent<UISprite>().spriteName =
            ConstantManager.Instance.mCurrencyIcon[currencyType];
    }

    public void onClick_Button()
    {
        // The dungeon is left and the follow-up dungeon action is run before the panel closes.
        DungeonManager.instance.Leave();
        DungeonManager.instance.DoDungeonAction();
        UIManager.Instance.ClosePanel(ePanelType.SocietyAdventureResultPanel);
    }
}
