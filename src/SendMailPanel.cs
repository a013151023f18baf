/*
 * Lets the player type a mail to the account in targetGuid and send it through FriendCall. Send
 * rejects filtered, empty and over-long text with a popup message for each case. On success it
 * clears the input, shows a confirmation and hides the panel.
 */
using UnityEngine;

public class SendMailPanel : ViewPanel
{
    public UIButton back;
    public UIButton send;
    public UILabel receiver;
    public UIInput inputContent;
    [HideInInspector]
    public long targetGuid;

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor; it finds the children
    /// by path and wires both buttons.
    /// </summary>
    private void Reset()
    {
        back = transform.FindComponent<UIButton>("Box/BtnBack");
        send = transform.FindComponent<UIButton>("Box/BtnSend");
        receiver = transform.FindComponent<UILabel>("Box/Receiver");
        inputContent = transform.FindComponent<UIInput>("Box/InputContent");
        EventDelegate.Set(back.onClick, Back);
        EventDelegate.Set(send.onClick, Send);
    }

    void Back()
    {
        gameObject.SetActive(false);
    }

    void Send()
    {
        if (TextFilterManager.Instance.HasFilteredText(inputContent.value))
        {
            MsgManager.Instance.ShowPopMsg(1570550);
            return;
        }
        if (inputContent.value == string.Empty)
        {
            MsgManager.Instance.ShowPopMsg(1570551);
            return;
        }
        if (inputContent.value.Length > GlobalConfig.Instance.MaxMailContentLength)
        {
            MsgManager.Instance.ShowPopMsg(1570552);
            return;
        }
        FriendCall.Instance.SendMailToAccount(targetGuid, string.Empty, inputContent.value);
        inputContent.label.text = string.Empty;
        inputContent.value = string.Empty;
        MsgManager.Instance.ShowPopMsg(1570553);
        Back();
    }
}
