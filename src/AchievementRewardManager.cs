/*
 * Holds reward popup state in a lazily created instance. ShowReward raises showing and opens
 * AchievementRewardPop, which reads m_AchieveID and clears showing when it closes. GetItemAssets
 * loads the slot prefab synchronously.
 */
using UnityEngine;

public class AchievementRewardManager
{
    private static AchievementRewardManager m_Instance;
    public bool showing;
    public int m_AchieveID;

    public AchievementRewardManager()
    {
    }

    public GameObject GetItemAssets()
    {
        return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "ItemAssets");
    }

    public void ShowReward()
    {
        this.showing = true;
        UIManager.Instance.ShowPanel(ePanelType.AchievementRewardPop, 0f);
    }

    public static AchievementRewardManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new AchievementRewardManager();
            }
            return m_Instance;
        }
    }
}
