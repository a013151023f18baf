/*
 * Shows localized messages by text id through the pop-up message panel. ShowMsg asks Language for
 * the message type and shows text only for MsgPop; ShowPopMsg shows any id as a pop-up.
 */
using UnityEngine;

/// <summary>
/// 所属项目: 新api的对战风暴项目
/// 文件描述: 信息管理类
/// 创建时间: 2014-10-26
/// </summary>
public class MsgManager : MonoBehaviour
{
    #region 公有方法区
    /// <summary>
    /// args are formatted into the text by Language.Lang. MsgBox and any other type return without
    /// showing anything.
    /// </summary>
    public void ShowMsg(int nId, params object[] args)
    {
        switch (Language.Instance.GetMsgType(nId))
        {
            case eMsgType.MsgPop:
                MsgPopPanel panelMsgPop = UIManager.Instance.ShowPanel(ePanelType.MsgPopPanel) as MsgPopPanel;
                panelMsgPop.AddMsg(Language.Lang(nId, args), 3);
                break;
            case eMsgType.MsgBox:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Skips the type lookup, so the id is shown as a pop-up whatever its type.
    /// </summary>
    public void ShowPopMsg(int nId, params object[] args)
    {
        MsgPopPanel panelMsgPop = UIManager.Instance.ShowPanel(ePanelType.MsgPopPanel) as MsgPopPanel;
        panelMsgPop.AddMsg(Language.Lang(nId, args), 3);
    }
    #endregion

    #region 属性定义区
    private static MsgManager m_Instance = null;
    public static MsgManager Instance
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = new MsgManager();
            }
            return MsgManager.m_Instance;
        }
    }
    #endregion
}
