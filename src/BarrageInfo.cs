/*
 * Shows a barrage name on its label and, when clicked, passes its option number and name to the
 * chat panel.
 */
using UnityEngine;

public class BarrageInfo : MonoBehaviour
{
    public int option;
    public ChatPanel chatpanel;
    public UILabel barrageNameLabel;
    public string barrageName = string.Empty;

    public void SetBarrageName()
    {
        barrageNameLabel.text = barrageName;
    }

    public void Click_Self()
    {
        chatpanel.SelectBarrage_click(option, barrageName);
    }
}
