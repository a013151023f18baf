/*
 * Lazily creates one shared instance whose Init takes the UI camera from UIManager and the scene
 * camera from the object tagged MainCamera. SetBlockEnable then sets the event masks of both
 * cameras from one flag.
 */
using UnityEngine;

/// <summary>
/// 游戏阻塞处理
/// </summary>
public class BlockManager  {

    public Camera m_UiCamera;
    public Camera m_SceneCamera;

    static BlockManager m_Instance;
    public static BlockManager Instance
    {
        get
        {
            // Init runs once, right after creation, so UIManager must already hold its uiCamera
            // when Instance is first read.
            if (m_Instance == null)
            {
                m_Instance = new BlockManager();
                m_Instance.Init();
            }

            return m_Instance;
        }
    }

    public void Init()
    {
        if (m_UiCamera == null)
        {
            m_UiCamera = UIManager.Instance.uiCamera;
        }

        if (m_SceneCamera == null)
        {
            m_SceneCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        }
    }

    /// <summary>
    /// 刷新阻塞
    /// </summary>
    /// <param name="enable">是否处理输入</param>
    public void SetBlockEnable(bool enable)
    {
        m_SceneCamera.eventMask = LayerMask.NameToLayer(enable ? "Default" : "Nothing");
        m_UiCamera.eventMask = LayerMask.NameToLayer(enable ? "Nothing" : "UI");
    }
}
