/*
 * Ranking panel that registers itself with IntegrationRankManager and opens the Arena ranking
 * first. The left and right buttons switch the ranking and update both buttons' state. Back
 * restores the stored previous panel, then closes this panel and the manager's current sub-panel.
 */
using UnityEngine;

public class IntegrationRankPanel : ViewPanel 
{
    public GameObject btn_Left, btn_Right;
	
	private static ePanelType backPanelType = ePanelType.UnknownPanel;

    public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel)
    {
        // Same back-panel pattern as other panels: UnknownPanel keeps the previously stored value.
        backPanelType = panelType == ePanelType.UnknownPanel ? backPanelType : panelType;
        UIManager.Instance.SetPanelActive(backPanelType, false);
        IntegrationRankPanel panelpic = UIManager.Instance.ShowPanel(ePanelType.IntegrationRankPanel) as IntegrationRankPanel;
        // Assigned before OpenRank is called, so the manager holds this panel when the first
        // ranking opens.
        IntegrationRankManager.inteRankPanel = panelpic;
        IntegrationRankManager.OpenRank(IntegrationRankManager.RankType.Arena);
    }

    public void OnClick_Left()
    {
        // false switches left and true switches right; BottonPole receives the pressed button
        // first.
        IntegrationRankManager.SwitchRank(false);
        IntegrationRankManager.Instance.BottonPole(btn_Left, btn_Right);
    }
    public void OnClick_Right()
    {
        IntegrationRankManager.SwitchRank(true);
        IntegrationRankManager.Instance.BottonPole(btn_Right, btn_Left);
    }
    public void onClick_Back()
	{
		UIManager.Instance.ShowPanel(backPanelType);
		UIManager.Instance.ClosePanel(ePanelType.IntegrationRankPanel);
        // The manager's current sub-panel is closed together with this one.
        UIManager.Instance.ClosePanel(IntegrationRankManager.curpanel.type);
		// There is no fallback here; if nothing was stored, ShowPanel receives UnknownPanel.
		backPanelType = ePanelType.UnknownPanel;
	}
}
