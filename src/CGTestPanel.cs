/*
 * Returns from a test panel to the town. It re-shows the main panel or creates it if it is
 * missing, re-enables the scene map, closes this panel and restarts the town music.
 */
using UnityEngine;

public class CGTestPanel : ViewPanel
{
    // Use this for initialization
    void Start()
    {

    }

    public void BtnBack_Click()
    {
        if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
        {
            ((MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel)).gameObject.SetActive(true);
        }
        else
        {
            UIManager.Instance.ShowPanel(ePanelType.MainPanel);
        }

        Game2D.SceneController.instance.scene.map.gameObject.SetActive(true);
        UIManager.Instance.ClosePanel(ePanelType.CGTestPanel);
        MusicManager.Instance.PlayBGM("BGM_Town", true);
    }
}
