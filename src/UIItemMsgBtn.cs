/*
 * Acts on a click of a chat button built by UIItemMsg.CreateShow, which fills itemId, level,
 * ex_type, PlayerGuid and palyername. ex_type picks the action: open the society battle, join a
 * society adventure room, join a card-challenge team, show pet details, or open the private-chat
 * popup for a player name. Joining is refused for one's own message or while a battle panel is
 * open.
 */
using UnityEngine;
using rpc;
/// <summary>
/// 系统消息中Item按钮的脚本
/// </summary>
public class UIItemMsgBtn : MonoBehaviour
{

    public GameObject siliao;
    public UISprite sprite;
    public UILabel label;
    public BoxCollider box;
    [HideInInspector]
    public int itemId = -1;
    public int ex_type;
    public long PlayerGuid;
    public string palyername = string.Empty;
    public int level = -1;

    /// <summary>
    /// 基于不同类型，执行相应的操作
    /// </summary>
    public void OnClick_ShowDetails()
    {
        // -1 is the default, meaning no data was set.
        if (itemId== -1) return;

        if (ex_type == 5)
        {
            if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
            {
                MsgManager.Instance.ShowPopMsg(1570956);
            }
            else
            {
                SceneManager.instance.LoadHomeScene();
                SocietyBattlePanel.OpenPanel(ePanelType.MainPanel);
            }
        }
        else if (ex_type == 4)
        {
            // Sets the dungeon info from level before entering the room with itemId.
            if (Account.instance.mAccountGUID == PlayerGuid)
            {
                MsgManager.Instance.ShowPopMsg(1570947);
            }
            else if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
            {
                MsgManager.Instance.ShowPopMsg(1570956);
            }
            else
            {
                SocietyAdventurePanel.DungeonInfo = LevelManager.Instance.GetDungeonById(level);
                GameClient.instance.SocietyEnterAdRoom(itemId);
            }
        }
        else if (ex_type == 3)
        {
            if (Account.instance.mAccountGUID == PlayerGuid)
            {
                MsgManager.Instance.ShowPopMsg(1570947);
            }
            else if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
            {
                MsgManager.Instance.ShowPopMsg(1570956);
            }
            else if (BagManager.Instance.checkBagLimit(BagType.PetBag))
            {
                MsgBox.Show(1570932, new OneParamCallback<string>(openBagPanel),
                   Language.Lang(1570262), new OneParamCallback<string>(MsgBox.Null), Language.Lang(1570250));
            }
            else
            {
                TeamManager.Instance.EnterTeam(itemId);
            }
        }
        else if (ex_type == 2)
        {
            DetailsStrengthenPet.Show(itemId);
        }
        else if (ex_type == 10000)
        {
            
            // Clicking one's own name shows a short notice and stops.
            if (Account.instance.mAccountGUID == PlayerGuid)
            {
                MsgPopPanel.PopMsg(Language.Lang(1570584), 1f);
                return;
            }

            if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
            {
                ChatPanel panel = ((ChatPanel)UIManager.Instance.GetPanel(ePanelType.ChatPanel));
                panel.Siliao.SetActive(true);
                // Assumes the button sits under the UIItemMsg root, with the scroll view's UIPanel
                // three parents up.
                UIPanel scrollView = gameObject.transform.parent.parent.parent.GetComponent<UIPanel>();
                // Clamps the popup so it never goes below the clip area. Example: clip height 600
                // gives clipY -375, and y = -400 raises y2 by 25.
                float clipY = -(scrollView.finalClipRegion.w - 225);
                float y = gameObject.transform.parent.localPosition.y + panel.Siliao.transform.parent.parent.localPosition.y;
                float y2 = gameObject.transform.parent.localPosition.y;
                if (y < clipY) y2 += clipY - y;
                panel.Siliao.transform.localPosition = new Vector3(gameObject.transform.parent.localPosition.x + sprite.width,
                    y2, gameObject.transform.parent.localPosition.z);
                var friendInfo = panel.Siliao.GetComponent<FriendInfo>();
                friendInfo.FriendName = palyername;
                friendInfo.FriendGuid = PlayerGuid;
            }
        }
    }

    /// <summary>
    /// Matches the MsgBox callback signature. It closes the chat and opens the main role's info.
    /// </summary>
    private void openBagPanel(string result)
    {
        UIManager.Instance.ClosePanel(ePanelType.ChatPanel);
        if (Account.instance.mPlayer != null)
        {
            RolesInfoPanel.OpenPanelFromOther(eRolesInfoPanelType.MultipleRole, Account.instance.mPlayer.getMainRole());
        }
    }

    /// <summary>
    /// Enters the team with itemId; the optional string lets it be used as a callback.
    /// </summary>
    private void checkAction(string result = "")
    {
        TeamManager.Instance.EnterTeam(itemId);
    }
}
