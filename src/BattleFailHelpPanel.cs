/*
 * Decides, after a dungeon result arrives, whether to show advice for a lost battle or go straight
 * to the result screen. OpenPanel stores the result and picks a help type and text in static
 * fields before asking UIManager for the panel, and the instance reads those fields in Awake and
 * goToCallback. The go-to button leaves the dungeon and then opens the screen that matches the
 * help type. The confirm button opens BattleResultPanel with the stored result instead.
 */
using UnityEngine;

public class BattleFailHelpPanel : ViewPanel
{
    public const string NAME = "BattleFailHelpPanel";

    public UILabel Title;
    public UILabel Content;
    public UILabel ConfirmText;
    public UILabel GotoText;

    /// <summary>
    /// These fields are static so the static OpenPanel can hand data to the instance that UIManager
    /// creates; each call overwrites the previous values.
    /// </summary>
    private static FailHelpType failHelpType;
    private static string cntText;
    private static rpc.s2c_player_dungeon_rewards_info battleInfos;

    private enum FailHelpType
    {
        PartnerFightHelp,
        DressEquipHelp,
        PartnerStrengthHelp,
        EquipStrengthHelp,
        EquipQualityHelp,
        PartnerQualityHelp,
        OtherHelp
    }

    public static void OpenPanel(object info)
    {
        battleInfos = (rpc.s2c_player_dungeon_rewards_info)info;
        BattlePanel panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
        // A missing battle panel counts as the player quitting, so advice appears only for a loss
        // the player did not quit; every other case goes straight to the result panel.
        bool isPlayerQuit = panel == null || panel.isQuit;
        if (!battleInfos.isWin && !isPlayerQuit)
        {
            // The first check that fails picks the advice, and the thresholds rise down the
            // ladder. For example, a team with equipment at level 5 but a pet below quality S
            // fails the S pet check and never reaches the level 6 equipment check.
            if (!checkPetNumber(3))  //检查上阵伙伴个数
            {
                failHelpType = FailHelpType.PartnerFightHelp;
                cntText = Language.Lang(1570337);
            }
            else if (GetFreeEquipWearPosList().Count > 0)   //检查身上没装备
            {
                failHelpType = FailHelpType.DressEquipHelp;
                cntText = Language.Lang(1570338);
            }
            else if (!checkEquipStrength(4))    //检查装备强化等级是否过低
            {
                failHelpType = FailHelpType.EquipStrengthHelp;
                cntText = Language.Lang(1570340);
            }
            else if (!checkPetQuality(eQuality.S))  //检查上阵伙伴品质是否过低
            {
                failHelpType = FailHelpType.PartnerStrengthHelp;
                cntText = Language.Lang(1570342);
            }
            else if (!checkEquipQuality(eQuality.S))    //检查装备品质是否过低
            {
                failHelpType = FailHelpType.EquipQualityHelp;
                cntText = Language.Lang(1570341);
            }
            else if (!checkPetStrength(3))  //检查伙伴强化等级是否过低
            {
                failHelpType = FailHelpType.PartnerStrengthHelp;
                cntText = Language.Lang(1570339);
            }
            else if (!checkEquipQuality(eQuality.SS))  //检查装备品质是否过低
            {
                failHelpType = FailHelpType.EquipQualityHelp;
                cntText = Language.Lang(1570341);
            }
            else if (!checkPetQuality(eQuality.SS))  //检查上阵伙伴品质是否过低
            {
                failHelpType = FailHelpType.PartnerQualityHelp;
                cntText = Language.Lang(1570342);
            }
            else if (!checkPetStrength(6))  //检查伙伴强化等级是否过低
            {
                failHelpType = FailHelpType.PartnerStrengthHelp;
                cntText = Language.Lang(1570339);
            }
            else if (!checkEquipStrength(6))  //检查装备强化等级是否过低
            {
                failHelpType = FailHelpType.EquipStrengthHelp;
                cntText = Language.Lang(1570340);
            }
            else
            {
                failHelpType = FailHelpType.OtherHelp;
                cntText = Language.Lang(1570343);
            }

            UIManager.Instance.ShowPanel(ePanelType.BattleFailHelpPanel);
        }
        else
        {
            openBattleResultPanel();
        }
    }

    private static bool checkPetNumber(int number)
    {
        // The required count is capped by mPetNum. Example: with 2 pets owned, min(3, 2) is 2, so
        // 2 fighting pets pass; with none owned, the check always passes.
        return Account.instance.mPlayer.getFightPetList().Count >= Mathf.Min(number, Account.instance.mPlayer.mPetNum);
    }

    private static System.Collections.Generic.List<eEquipWearPos> GetFreeEquipWearPosList()
    {
        // Slots 1 to 6 are checked as eEquipWearPos values. A slot counts as free only when the
        // main role wears nothing there and the bag holds an item for that slot, job and level;
        // callers use only the count.
        System.Collections.Generic.List<eEquipWearPos> eEquipWearPoss = new System.Collections.Generic.List<eEquipWearPos>();
        for (int i = 1; i <= 6; i++)
        {
            Role mainRole = Account.instance.mPlayer.getMainRole();
            if (mainRole.GetEquip((eEquipWearPos)i) == null
                && BagManager.Instance.GetEquipItemList((eEquipWearPos)i, (int)mainRole.mJob, mainRole.mLevel).Count > 0)
            {
                eEquipWearPoss.Add((eEquipWearPos)i);
            }
        }
        return eEquipWearPoss;
    }

    private static bool checkPetStrength(int strength)
    {
        // Reads each fighting pet's base AT_StrengthenTime and stops at the first one below
        // strength; an empty fight list passes.
        bool ok = true;
        System.Collections.Generic.List<int> fightPetList = Account.instance.mPlayer.getFightPetList();
        for (int j = 0; j < fightPetList.Count; j++)
        {
            Role role = Account.instance.mPlayer.getRoleByIdx(fightPetList[j]);
            if (role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) < strength)
            {
                ok = false;
                break;
            }
        }
        return ok;
    }

    private static bool checkPetQuality(eQuality quality)
    {
        // Compares quality by the enum's integer values, so a higher value counts as better; an
        // empty fight list passes.
        bool ok = true;
        System.Collections.Generic.List<int> fightPetList = Account.instance.mPlayer.getFightPetList();
        for (int j = 0; j < fightPetList.Count; j++)
        {
            Role role = Account.instance.mPlayer.getRoleByIdx(fightPetList[j]);
            if ((int)role.getRoleBaseValue(rpc.AttrType.AT_Quality) < (int)quality)
            {
                ok = false;
                break;
            }
        }
        return ok;
    }

    private static bool checkEquipStrength(int strength)
    {
        // Empty slots are skipped, so a role with no equipment passes; any worn item below the
        // level fails.
        bool ok = true;
        for (int i = 1; i <= 6; i++)
        {
            Equip equip = Account.instance.mPlayer.getMainRole().GetEquip((eEquipWearPos)i);
            if (equip != null
                && equip.m_CurLevel < strength)
            {
                ok = false;
                break;
            }
        }

        return ok;
    }

    private static bool checkEquipQuality(eQuality quality)
    {
        // Applies the same slot rule as checkEquipStrength to m_Quality, compared by integer
        // value.
        bool ok = true;
        for (int i = 1; i <= 6; i++)
        {
            Equip equip = Account.instance.mPlayer.getMainRole().GetEquip((eEquipWearPos)i);
            if (equip != null
                && (int)equip.m_Quality < (int)quality)
            {
                ok = false;
                break;
            }
        }

        return ok;
    }

    /// <summary>
    /// Used by the no-advice path and by the confirm button; it closes this panel and shows the
    /// result that OpenPanel stored.
    /// </summary>
    private static void openBattleResultPanel()
    {
        UIManager.Instance.ClosePanel(ePanelType.BattleFailHelpPanel);
        BattleResultPanel panel = UIManager.Instance.ShowPanel(ePanelType.BattleResultPanel) as BattleResultPanel;
        panel.init(battleInfos, BattleResultPanel.Type.Battle);
    }

    private void Awake()
    {
        Title.text = Language.Lang(1570354);
        GotoText.text = Language.Lang(1570355);
        ConfirmText.text = Language.Lang(1570356);

        // cntText must already have been set by OpenPanel; the leading spaces indent the first
        // line.
        Content.text = "         " + cntText;
    }

    /// <summary>
    /// The panel closes at once, while goToCallback is handed to DungeonManager.Leave as its
    /// callback; the result panel is not shown on this path.
    /// </summary>
    public void onClickGoTo()
    {
        DungeonManager.instance.Leave(null, goToCallback);
        UIManager.Instance.ClosePanel(ePanelType.BattleFailHelpPanel);
    }

    private void goToCallback()
    {
        // Both DressEquipHelp and EquipStrengthHelp open the main role's info. EquipQualityHelp
        // opens the world map. PartnerQualityHelp opens the partner-and-equip sub-shop over the
        // main panel.
        switch (failHelpType)
        {
            case FailHelpType.PartnerFightHelp:
                UIManager.Instance.ShowPanel(ePanelType.PartnerPanel);
                BattleFormationPanel.OpenPanel(ePanelType.PartnerPanel);
                break;
            case FailHelpType.DressEquipHelp:
                if (Account.instance.mPlayer != null)
                {
                    RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, Account.instance.mPlayer.getMainRole(), ePanelType.MainPanel);
                }
                break;
            case FailHelpType.PartnerStrengthHelp:
                PartnerPanel.OpenPanel(ePanelType.MainPanel);
                break;
            case FailHelpType.EquipStrengthHelp:
                if (Account.instance.mPlayer != null)
                {
                    RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, Account.instance.mPlayer.getMainRole(), ePanelType.MainPanel);
                }
                break;
            case FailHelpType.EquipQualityHelp:
                UIManager.Instance.ShowPanel(ePanelType.WorldMapPanel);
                break;
            case FailHelpType.PartnerQualityHelp:
                UIManager.Instance.ShowPanel(ePanelType.MainPanel);
                ShopPanel _shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
                _shopPanel.ShowSub(Goods.SubShopType.PartnerAndEquip, 1);
                break;
            case FailHelpType.OtherHelp:
                UIManager.Instance.ShowPanel(ePanelType.MainPanel);
                break;
            default:
                break;
        }
    }

    public void onClickConfirm()
    {
        openBattleResultPanel();
    }
}
