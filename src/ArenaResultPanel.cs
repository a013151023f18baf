/*
 * Shows the result of an arena fight by comparing the player's pre-fight record with the record in
 * the server's fight reply. It shows the rank change, whether a new best rank was reached, and
 * honor and gem rewards that count up from zero. OpenPanel shows and initializes the panel and
 * switches to the result music; onClick_OK closes it and leaves the battle.
 */
using rpc;
using UnityEngine;

public class ArenaResultPanel : ViewPanel
{
    public UILabel CurRank;
    public UISprite CurIcon;
    public UILabel CurGrow;
    public UILabel Honor;
    public UILabel HonorGrow;
    public UILabel HistoryRank;
    public UILabel Upgrade;
    public UILabel CurHistoryRank;
    public UISprite CurHistoryIcon;
    public UILabel CurHistoryGrow;
    public UILabel Reward;
    public UILabel RewardGrow;

    public static void OpenPanel(ArenaInfo srcInfo, S2C_ArenaFight battleResult)
    {
        ArenaResultPanel panel = UIManager.Instance.ShowPanel(ePanelType.ArenaResultPanel) as ArenaResultPanel;
        panel.init(srcInfo, battleResult);

        MusicManager.Instance.StopBGM("win");
        MusicManager.Instance.StopBGM("loss");
        MusicManager.Instance.PlayBGM("chapter_result", false);
    }

    public void init(ArenaInfo srcInfo, S2C_ArenaFight battleResult)
    {
        ArenaInfo tarInfo = battleResult.info;
        CurRank.text = Language.Lang(1570207, tarInfo.rank);
        // A lower rank number is better, e.g. 120 before and 95 after shows a green "25".
        if (srcInfo.rank - tarInfo.rank > 0)
        {
            CurGrow.text = srcInfo.rank - tarInfo.rank + string.Empty;
            CurGrow.color = Color.green;
        }
        else
        {   // 排名下降，没有"名次"和"上升数"
            CurGrow.text = Language.Lang(1570208);
            CurGrow.transform.localPosition += new Vector3(-50, 0, 0);
            CurIcon.gameObject.SetActive(false);
        }

        HonorGrow.text = "X " + 0;

        HistoryRank.text = Language.Lang(1570209, srcInfo.rankmax);
        // A new best only when the new rank beats rankmax, e.g. 100 against 95 shows 5; otherwise
        // the best-record rows are hidden.
        if (srcInfo.rankmax - tarInfo.rank > 0)
        {
            CurHistoryRank.text = Language.Lang(1570210, (tarInfo.rank));
            CurHistoryGrow.text = (srcInfo.rankmax - tarInfo.rank) + string.Empty;
            CurHistoryGrow.color = Color.green;
            RewardGrow.text = "X " + 0;
        }
        else
        {
            Upgrade.gameObject.SetActive(false);
            CurHistoryRank.gameObject.SetActive(false);
            Reward.gameObject.SetActive(false);
        }

        // updateValues receives the fight reply as its parameter and scales rewards by delta /
        // duration, e.g. 40 honor shows 20 halfway through.
        MyTimer.Run(gameObject, 0.5f, updateValues, null, battleResult, 0);
    }

    void updateValues(float delta, float duration, object param)
    {
        S2C_ArenaFight result = (S2C_ArenaFight)param;
        HonorGrow.text = "X " + (int)(result.honor * delta / duration);
        RewardGrow.text = "X " + (int)(result.gems * delta / duration);
    }

    public void onClick_OK()
    {
        UIManager.Instance.ClosePanel(ePanelType.ArenaResultPanel);
        BattalManager.instance.leaveBattle();
    }
}
