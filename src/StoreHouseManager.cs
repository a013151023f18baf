/*
 * A BagManager subclass used as the depot store. It has its own lazy instance whose Init takes the
 * maximum and starting cell counts from the store-house settings.
 */
using UnityEngine;

public class StoreHouseManager : BagManager
{
    private static StoreHouseManager m_Instance;
    public static new StoreHouseManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new StoreHouseManager();
                m_Instance.Init();
            }
            return m_Instance;
        }
    }

    public new void Init()
    {
        m_CellCount_Max = GlobalSetting.Instance.StoreHouseCellMaxCount;
        CellCount = GlobalSetting.Instance.StoreHouseCellInitCount;
    }
}
