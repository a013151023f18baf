/*
 * Shows one society war attempt's outcome: init sets the caption labels and counts score, total
 * score, society score and medals up from zero over one second each. OK closes the panel and then
 * tells SocietyBattleManager to finish.
 */
using rpc;

public class SocietyBattleResultPanel : ViewPanel
{
    public UILabel texScore;
    public UILabel texMadal;
    public UILabel score;
    public UILabel madal;

    public UILabel texmAllScore;
    public UILabel mAllScore;
    public UILabel texCurSocietyScore;
    public UILabel curSocietyScore;

    public static void OpenPanel(S2C_SocietyWarActionResult battleResult)
    {
        SocietyBattleResultPanel panel = UIManager.Instance.ShowPanel(ePanelType.SocietyBattleResultPanel) as SocietyBattleResultPanel;
        panel.init(battleResult);
    }

    public void init(S2C_SocietyWarActionResult battleResult)
    {
        texScore.text = Language.Lang(1000000378) + ":";
        texMadal.text = Language.Lang(1000000379) + ":";
        texmAllScore.text = Language.Lang(1000000378) + ":";
        texMadal.text = Language.Lang(1000000379) + ":";
        texCurSocietyScore.text = Language.Lang(1000000381) + ":";
        // Each value is animated over 1 second by MyTween.BeginNumber rather than set directly.
        MyTween.BeginNumber(score, 1f, battleResult.score);
        MyTween.BeginNumber(mAllScore, 1f, battleResult.myScore);
        MyTween.BeginNumber(curSocietyScore, 1f, battleResult.SocietyScore);
        MyTween.BeginNumber(madal, 1f, battleResult.medal);
    }

    public void onClick_OK()
    {
        UIManager.Instance.ClosePanel(ePanelType.SocietyBattleResultPanel);
        // finish runs after the panel is closed.
        SocietyBattleManager.Instance.finish();
    }
}
