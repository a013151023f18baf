/*
 * Adds the snowman damage summary to the generic battle result panel. The static Init restyles
 * that panel, then attaches one copy of the prefab as a named child and fills its two labels. A
 * second call detects the existing copy by that child name.
 */
using UnityEngine;

public class SnowmanBattleResultPanel : MonoBehaviour
{
    public UILabel currDamage;
    public UILabel highestDamage;

    /// <summary>
    /// 战斗结果面板
    /// </summary>
    /// <param name="currDamge"></param>
    /// <param name="highestDamage"></param>
    /// <returns>true 生成成功</returns>
    public static bool Init(long currDamge, long highestDamage)
    {
        var panel = UIManager.Instance.GetPanel(ePanelType.BattleResultPanel) as BattleResultPanel;
        if (!panel)
        {
            return false;
        }
        // Restyling runs before the duplicate check, so it repeats on every call while the panel
        // exists.
        Decoration(panel);

        var trans = panel.transform.Find("SnowmanBattleResultPanel");
        if (trans)
        {
            return false;
        }

        var prefab = Resources.Load(@"NewUI/GameUI/ComponentsForUI/Snowman/SnowmanBattleResultPanel") as GameObject;
        var go = NGUITools.AddChild(panel.gameObject, prefab);
        go.name = "SnowmanBattleResultPanel";

        var entrance = go.GetComponent<SnowmanBattleResultPanel>();
        entrance.currDamage.text = currDamge.ToString();
        entrance.highestDamage.text = highestDamage.ToString();

        return true;
    }

    private void Reset()
    {
        currDamage = transform.FindComponent<UILabel>("CurrDamage/Value");
        highestDamage = transform.FindComponent<UILabel>("HighestDamage/Value");
    }

    private static void Decoration(BattleResultPanel panel)
    {
        var root = panel.transform;

        var center = root.Find("PopWindow/Center");
        var temp = new Vector3(0, -140);
        // Places the center block at (0, −140) and hides PropTitle and PropScroll.
        center.localPosition = temp;

        center.Find("PropTitle").gameObject.SetActive(false);
        center.Find("PropScroll").gameObject.SetActive(false);
    }
}
