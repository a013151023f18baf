/*
 * Shows the rank panel through UIManager; OpenPanel simply forwards to DoOpenPanel.
 */
using UnityEngine;
using rpc;

public class SocietyRankPanel : ViewPanel {
	public static void OpenPanel(){
		DoOpenPanel();
	}
	
	public static void DoOpenPanel(){
		SocietyRankPanel open = UIManager.Instance.ShowPanel(ePanelType.SocietyRankPanel) as SocietyRankPanel;
	}
}
