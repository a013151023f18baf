/*
 * Shows the latest chat message as a one-row preview and toggles the full chat panel. Update
 * rebuilds the preview every frame from ChatMsgManager and shows the new-message marker. Active
 * records whether the panel is open and swaps the button sprite to match.
 */
using UnityEngine;
using rpc;
/// <summary>
/// 聊天信息容器相关操作类
/// </summary>
public class UIMessage : MonoBehaviour {

    public GameObject goParent;
    public UIBtnPressed btnChat;
    public GameObject bg;
    public UISprite newChat;

    private string iconNormal, iconPress;
    private UIItemMsg uim;


    /// <summary>
    /// Caches both sprite names before the Active setter starts overwriting OldName.
    /// </summary>
    void Start()
    {
        iconNormal = btnChat.OldName;
        iconPress = btnChat.pressName;
    }

    void Update()
    {
        // Runs every frame, so the preview is destroyed and rebuilt each time.
        PushMsgInfo(ChatMsgManager.Instance.chatmessage);
        if (ChatMsgManager.Instance.newIcon && !newChat.gameObject.activeSelf)
        {
            newChat.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 信息构建
    /// </summary>
    /// <param name="cmsg">Cmsg.</param>
    public void PushMsgInfo(S2C_SendChat cmsg)
    {
        // Removes the previous preview so only one exists. A null message also hides the
        // background.
        if (uim != null)
            DestroyObject(uim.gameObject);

        if (cmsg == null)
        {
            bg.SetActive(false);
            return;
        }
        GameObject item = UIItemMsg.New(ChatMsgType.Root);
        item.transform.parent = this.transform;
        UIItemMsg ui = item.GetComponent<UIItemMsg>();
        // 424 wide, at most 1 row, left offset 10, no extra row gap; overflowing segments are
        // dropped.
        ui.SetChatMsg(cmsg, 424, 1, 10, 0);
        // Single-row previews sit lower than multi-row ones.
        item.transform.localPosition = new Vector3(0, ui.lines <= 1 ? -42 : -26, 0);
        item.transform.localScale = Vector3.one;
        MyTools.ChangeLayer(item, this.gameObject.layer, false);
        uim = ui;
        bg.SetActive(true);
    }

    private bool _active;
    bool Active
    {
        get
        {
            return _active;
        }
        // Writing OldName too keeps the button's press handling consistent with the open state.
        set
        {
            _active = value;
            if (_active)
            {
                btnChat.background.spriteName = iconPress;
                btnChat.OldName = iconPress;
            }
            else
            {
                btnChat.background.spriteName = iconNormal;
                btnChat.OldName = iconNormal;
            }
        }
    }

    /// <summary>
    /// Also closes the pet details panel that a chat button may have opened.
    /// </summary>
    public void CloseChat()
    {
        if (UIManager.Instance.hasPanel(ePanelType.DetailsStrengthenPet))
        {
            UIManager.Instance.ClosePanel(ePanelType.DetailsStrengthenPet);
        }
        if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
        {
            ((ChatPanel)UIManager.Instance.GetPanel(ePanelType.ChatPanel)).Close();
        }
        Active = false;
    }

    public void CallBack()
    {
        CloseChat();
    }

    /// <summary>
    /// Toggles the panel. Opening clears the new-message marker and passes CallBack so closing the
    /// panel resets Active.
    /// </summary>
    public void OnClick_Chat()
    {
        if (Active)
        {
            CloseChat();
        }
        else
        {
            ChatMsgManager.Instance.newIcon = false;
            newChat.gameObject.SetActive(false);
            ChatPanel panel = UIManager.Instance.ShowPanel(ePanelType.ChatPanel) as ChatPanel;
            if (goParent != null)
            {
                MyTools.ChangeLayer(panel.gameObject, goParent.layer);
            }
            panel.Show(CallBack);
            Active = true;
        }
    }
}
