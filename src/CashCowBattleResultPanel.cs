/*
 * Adds the cash-cow damage summary onto the open battle result panel. Init finds
 * BattleResultPanel, reshapes its center window, attaches one CashCowBattleResultPanel child
 * showing current and highest damage, and returns whether a new child was added.
 */
using UnityEngine;

public class CashCowBattleResultPanel : MonoBehaviour
{
    public UILabel currDamage;
    public UILabel highestDamage;

    public static bool Init(long currDamge, long highestDamage)
    {
        BattleResultPanel brPanel = UIManager.Instance.GetPanel(ePanelType.BattleResultPanel) as BattleResultPanel;
        if (!brPanel) return false;
        // Decoration runs before the duplicate check, so a repeat call re-applies the layout but
        // leaves the existing damage labels as they are.
        Decoration(brPanel);
        var rsPanel = brPanel.transform.Find("CashCowBattleResultPanel");
        if (rsPanel) return false;

        var prefab = Resources.Load("NewUI/GameUI/ComponentsForUI/CashCow/CashCowBattleResultPanel") as GameObject;
        var obj = NGUITools.AddChild(brPanel.gameObject, prefab);
        // This name is what the duplicate check finds on later calls.
        obj.name = "CashCowBattleResultPanel";

        var ccResultPanel = obj.GetComponent<CashCowBattleResultPanel>();
        ccResultPanel.currDamage.text = currDamge.ToString();
        ccResultPanel.highestDamage.text = highestDamage.ToString();
        return true;
    }

    private void Reset()
    {
        currDamage = this.transform.FindComponent<UILabel>("CurrDamage/Value");
        highestDamage = this.transform.FindComponent<UILabel>("HighestDamage/Value");
    }

    private static void Decoration(BattleResultPanel panel)
    {
        var pTr = panel.transform;
        var propWindow = pTr.Find("PopWindow/Center");
        // Moves the center window to y -140 and hides its prop title and prop list.
        var pos = new Vector3(0, -140);
        propWindow.localPosition = pos;
        propWindow.Find("PropTitle").gameObject.SetActive(false);
        propWindow.Find("PropScroll").gameObject.SetActive(false);
    }
}
