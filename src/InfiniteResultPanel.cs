/*
 * Shows the rewards of an endless-dungeon run. OpenPanel shows the panel, passes the server reward
 * message to init and switches the music to the result track. init sums item rewards per id and
 * money rewards with id 1, then lays out one cloned cell per item id in a three-column grid.
 * Through MyTimer and updateValues, the coin label counts up from 0 to the money total over one
 * second. OK closes the entry panel and leaves the dungeon.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfiniteResultPanel : ViewPanel
{
    private const float ITEM_DISTANCE_H = 170;
    private const float ITEM_DISTANCE_V = -110;

    public GameObject BG;
    public UILabel CustomsNumber;
    public UILabel CoinNumber;
    public UILabel PropNumber;
    public GameObject PropArea;
    public GameObject PropCell;

    public InfiniteResultPanel()
    {
    }

    public static void OpenPanel(rpc.s2c_player_dungeon_rewards_info info)
    {
        var panel = UIManager.Instance.ShowPanel(ePanelType.InfiniteResultPanel) as InfiniteResultPanel;
        panel.init(info);

        MusicManager.Instance.StopBGM("win");
        MusicManager.Instance.StopBGM("loss");
        MusicManager.Instance.PlayBGM("chapter_result", false);
    }

    /// <summary>
    /// Returns null when the item id has no data; otherwise returns an icon with count, level, name
    /// and collider turned off.
    /// </summary>
    public static GameObject createPropIcon(int id, Role mainRole)
    {
        GameObject asset = null;
        var item = ItemFactory.Instance.GetItemData(id);
        if (item != null)
        {
            asset = BagPanel.GetItemAssets(eUIItemType.Item);
            asset.name = "item";
            UIItem ui = asset.GetComponent<UIItem>();
            ui.Init(item, mainRole, false);
            ui.textCount.gameObject.SetActive(false);
            ui.textLevel.gameObject.SetActive(false);
            ui.textName.gameObject.SetActive(false);
            asset.GetComponent<BoxCollider>().enabled = false;
        }
        return asset;
    }

    private void init(rpc.s2c_player_dungeon_rewards_info info)
    {
        int cost = 0;
        // Merges duplicate ids: two entries for id 10 with 3 and 2 become 5.
        var dic = new Dictionary<int, int>();

        for (int i = 0; i < info.player_rewards.Count; i++)
        {
            var item = info.player_rewards[i];
            if (item.RewardType == rpc.ERewardType.ERewardType_Item)
            {
                if (!dic.ContainsKey(item.Id))
                {
                    dic[item.Id] = 0;
                }
                dic[item.Id] += item.Num;
            }
            else if (item.RewardType == rpc.ERewardType.ERewardType_Money && item.Id == 1)
            {
                cost += item.Num;
            }
        }

        var mainRole        = Account.instance.mPlayer.getMainRole();
        int number          = 0;
        int index           = 0;

        foreach (var id in dic.Keys)
        {
            GameObject cell                 = GameObject.Instantiate(PropCell) as GameObject;
            cell.SetActive(true);
            cell.transform.parent           = PropArea.transform;
            cell.transform.localScale       = Vector3.one;
            cell.transform.localPosition    = getPosByIndex(index);
            Util.getChildren(cell, "Value").GetComponent<UILabel>().text = "x " + dic[id];
            GameObject icon = createPropIcon(id, mainRole);
            // Raises the icon textures above the cell's own layers and removes the cell's original
            // sprite before placing the icon under "Icon".
            Util.getChildren(icon, "Bg").GetComponent<UITexture>().depth = 4;
            Util.getChildren(icon, "Icon").GetComponent<UITexture>().depth = 5;
            MonoBehaviour.DestroyImmediate(Util.getChildren(cell, "Icon").GetComponent<UISprite>());
            icon.transform.parent           = Util.getChildren(cell, "Icon").transform;
            icon.transform.localScale       = Vector3.one * 0.72131145f;
            icon.transform.localPosition    = Vector3.zero;
            number                          += dic[id];
            ++index;
        }
        // The template cell is hidden after it has been cloned.
        PropCell.SetActive(false);

        var win = info.isWin ? ("  " + Language.Lang(1570211)) : string.Empty;
        CustomsNumber.text = Language.Lang(1570277, info.playerWinTimes, string.Empty) + win;
        CoinNumber.text = "X " + 0;
        PropNumber.text = Language.Lang(1570278, number);
        MyTimer.Run(gameObject, 1.0f, updateValues, null, cost, 0.0f, false);
    }

    /// <summary>
    /// Three cells per row: index 4 gives x 1 and y 1, at (170, -110).
    /// </summary>
    private Vector3 getPosByIndex(int index)
    {
        int x = index % 3;
        int y = index / 3;
        return new Vector3(ITEM_DISTANCE_H * x, ITEM_DISTANCE_V * y, 0.0f);
    }

    private void updateValues(float delta, float duration, object param)
    {
        int cost = (int)param;
        // Scales the total by delta over duration: a total of 300 with delta 0.5 of a 1.0 duration
        // shows X 150.
        CoinNumber.text = "X " + (int)(cost * delta / duration);
    }

    /// <summary>
    /// Closes the entry panel (InfinitePanel), not this one, and then leaves the dungeon.
    /// </summary>
    public void onClickOk()
    {
        UIManager.Instance.ClosePanel(ePanelType.InfinitePanel);
        DungeonManager.instance.Leave();
    }
}
