/*
 * Backs one friend row: it holds the friend's guid and name, shows the name on its label, and when
 * clicked passes both to ChatPanel.SelectFriend_click so that this friend becomes the private-chat
 * target.
 */
using UnityEngine;
public class FriendInfo : MonoBehaviour
{
    public ChatPanel chatpanel;
    public UILabel friendNameLabel;
    private string friendName=string.Empty;
    private long friendGuid;
    public void SetFriendName()
    {
        friendNameLabel.text = friendName;
    }
    public long FriendGuid
    {
        get { return friendGuid; }
        set { friendGuid = value; }
    }
    public string FriendName
    {
        get { return friendName; }
        set { friendName = value; }
    }
    public void Click_Self()
    {
        chatpanel.SelectFriend_click(friendGuid,friendName);
    }
}
