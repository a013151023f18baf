/*
 * Keeps a running battle-damage total on the battle panel and shows it as a rolling number. TryGen
 * loads the prefab and adds it as a child of the battle panel. It returns false and adds nothing
 * when the panel is missing or already has a child with the same name, so only one copy is
 * created. Awake records the new instance and starts the label and tween at the stored total.
 * AddDamage adds to that static total, which outlives any instance, and starts a new roll only
 * once the previous roll has finished.
 */
using UnityEngine;

public class AttackPointBattleUI : MonoBehaviour
{        
    public TweenRollNum rollNum;
    public UILabel damageLabel;

    /// <summary>
    /// Static, so the total survives the UI being destroyed and created again, and Awake shows it
    /// again; nothing here resets it.
    /// </summary>
    public static long battleDamage;

    static AttackPointBattleUI m_Instance;
    public static AttackPointBattleUI instance
    {
        get
        {
            return m_Instance;
        }
    }

    public static bool TryGen()
    {
        BattlePanel battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        if (battlePanel == null)
        {
            return false;
        }

        Transform awardTransform = battlePanel.transform.Find("AttackPointBattleUI");
        if (awardTransform != null)
        {
            return false;
        }

        GameObject awardObject = (GameObject)Resources.Load("NewUI/GameUI/ComponentsForUI/BattleUI/AttackPointBattleUI");
        GameObject instanceAwardObject = NGUITools.AddChild(battlePanel.gameObject, awardObject);
        instanceAwardObject.name = "AttackPointBattleUI";

        return true;
    }

    public void AddDamage(float damage)
    {
        BattlePanel battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        if (battlePanel == null)
        {
            return;
        }
        // The cast truncates, so a hit of 12.9 adds 12.
        battleDamage += (long)damage;        
        // While a roll is still playing, the total grows but no new roll starts. Example: rolling
        // toward 100, a hit of 50 makes the total 150 with no visible change. After the roll ends,
        // a hit of 20 rolls from 100 to 170.
        if (rollNum.enabled == false)
        {
            rollNum.from = rollNum.to;
            rollNum.to = battleDamage;
            rollNum.ResetToBeginning();
            rollNum.PlayForward();

            MusicManager.Instance.PlayVoice("SDE_UI_battlepoint_up", 0f);
        }
    }

    protected virtual void Reset()
    {
        // Both fields come from the same child object, which is expected to hold a TweenRollNum
        // and a UILabel.
        rollNum = transform.FindComponent<TweenRollNum>("AttackerDamage/FightingCapacity");
        damageLabel = transform.FindComponent<UILabel>("AttackerDamage/FightingCapacity");        
    }

    protected virtual void Awake()
    {        
        m_Instance = this;
        damageLabel.text = battleDamage.ToString();
        rollNum.to = rollNum.from = battleDamage;
    }	     	
}
