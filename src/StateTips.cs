/*
 * Button handler that shows pop-up message 1570821.
 */
using UnityEngine;

public class StateTips : MonoBehaviour
{
    public void PopMsg()
    {
        MsgManager.Instance.ShowPopMsg(1570821);
    }
}
