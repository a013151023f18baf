/*
 * Shows a world-map button for the society in SocietyBattleManager's chairman info, with the
 * society name and the time elapsed since occupyTime. The button stays hidden when that info is
 * null, and otherwise the time label refreshes every half second. A click opens the society battle
 * panel only when the player belongs to a society.
 */
using UnityEngine;
using rpc;

public class UIItemSocietyBattle : MonoBehaviour
{
    public UILabel lbName;
    public UILabel topLable;
    SocietyChairmanInfo info;

    void Awake()
    {
        gameObject.SetActive(false);
        InitButton();
    }

    public void InitButton()
    {        
        info = SocietyBattleManager.Instance.societyChairmanInfo;
        if (info != null)
        {
            gameObject.SetActive(true);
            RefreshTime();
            MyTimer.SetInterval(gameObject, 0.5f, delegate(object param) 
            {
                RefreshTime();
            });
        }
    }

    void RefreshTime()
    {
        // Elapsed time is the current server seconds minus occupyTime, formatted by
        // Util.FormatTime.
        topLable.text = Language.Lang(1000000383) + Util.FormatTime(GlobalManager.Instance.GetTimeSecond() - info.occupyTime);
        lbName.text = Language.Lang(1570473) + ":" + info.societyName;
    }

    public void Onclick()
    {
        if (Account.instance.mSocietyGuid != 0)
        {
            SocietyBattlePanel.OpenPanel(ePanelType.WorldMapPanel);
        }
        else
        {
            MsgManager.Instance.ShowPopMsg(1000000509);
        }
    }
}
