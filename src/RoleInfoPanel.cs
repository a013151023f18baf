using UnityEngine;

/// <summary>
/// 角色信息页面.
/// </summary>
public class RoleInfoPanel : ViewPanel
{

    public const string NAME = "RoleInfoPanel";

    /// <summary>
    /// 选择角色按钮事件.
    /// </summary>
    public UIEventListener m_SelectPage = null;

    /// <summary>
    /// 角色系统信息.
    /// </summary>
    public SetRoleInfo m_SetRoleInfo = null;

    /// <summary>
    /// 角色背景框.
    /// </summary>
    public UISprite m_BG = null;
    public GameObject m_page;


    /// <summary>
    /// 初始化.
    /// </summary>
    private void Start()
    {
        m_BG.spriteName = "UI_CH_stat_button2";
        m_BG.MakePixelPerfect();
        m_page.SetActive(false);
    }

    /// <summary>
    /// 重写Open.
    /// </summary>
    public override void Open()
    {
        base.Open();

        // Activates the object only if it is not already active. This avoids repeat OnEnable
        // calls.
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 重写Close.
    /// </summary>
    public override void Close()
    {
        base.Close();

        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

}
