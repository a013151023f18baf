/*
 * Shows the reward panel through UIManager; OpenPanel simply forwards to DoOpenPanel.
 */
using UnityEngine;

public class SocietyRewardPanel : ViewPanel {
	public static void OpenPanel(){
		DoOpenPanel();
	}
	
	public static void DoOpenPanel(){
		SocietyRewardPanel open = UIManager.Instance.ShowPanel(ePanelType.SocietyRewardPanel) as SocietyRewardPanel;
	}
}
