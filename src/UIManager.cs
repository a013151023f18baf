/*
 * Keeps a registry of every UI panel type with its asset path, asset name, Z offset and NGUI draw
 * depth, and creates, places, tracks and destroys panel instances on demand. The singleton fills
 * the registry in Initial on first access. ShowPanel and Panel_Open look up a registration and
 * build the instance through CreatePanel, which loads from GameUIBundle or from ResourceManager
 * depending on the load mode. They then parent the instance under uiRoot and store it in
 * m_PanelDic, which the query and close methods read. ShowPanel and ClosePanel handle panels one
 * at a time, while Panel_Open and Panel_Close also keep a stack so that opening a panel hides the
 * previous top and closing the top re-shows the one beneath. CloseAll tears down everything except
 * a few persistent overlays, and GetPanelCallback returns a toggle that hides and later restores
 * the map and the other UI children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManager
{
    /// <summary>
    /// Registration record, stored by value in m_PanelInfoDic. sPath is used for ResourceManager
    /// loads and sName for bundle loads. nValueZ becomes the instance's local z under uiRoot, and
    /// nDepth becomes its UIPanel.depth.
    /// </summary>
    public struct PanelInfo
    {
        public ePanelAttribution panelAttribution;
        public String sPath;
        public String sName;
        public int nValueZ;
        public int nDepth;

        public PanelInfo(ePanelAttribution panelAttribution, String sPath, String sName, int nValueZ, int nDepth)
        {
            this.panelAttribution = panelAttribution;
            this.sPath = sPath;
            this.sName = sName;
            this.nValueZ = nValueZ;
            this.nDepth = nDepth;
        }
    }

    /// <summary>
    /// Z offsets applied to a panel's local position under uiRoot, in three bands. Some
    /// registrations use values in between, such as -1899, -1890 or -1889.
    /// </summary>
    public const int UI_Bottom_Z = -1100;

    public const int UI_Middle_Z = -1500;

    public const int UI_Top_Z = -1900;

    /// <summary>
    /// Depth bands written to the NGUI UIPanel.depth, where a higher depth draws over a lower one.
    /// For example, MsgPopPanel at 310 draws above PartnerShow at UI_MaxTop_D (300), which draws
    /// above MsgBox at UI_Top_D (200).
    /// </summary>
    public const int UI_Bottom_D = 1;

    public const int UI_Middle_D = 100;

    public const int UI_Top_D = 200;

    public const int UI_MaxTop_D = 300;

    public AssetBundle LoginUIBundle;

    /// <summary>
    /// GetLocalUIResource reads this bundle for every attribution except PermanentUI, so in bundle
    /// mode it must hold all of those panel prefabs under their sName.
    /// </summary>
    public AssetBundle GameUIBundle;

    public AssetBundle CommonUIBundle;

    public AssetBundle BattleUIBundle;

    public AssetBundle WorldMapBundle;

    public AssetBundle bundle;

    /// <summary>
    /// Created lazily by the Instance getter, which also runs Initial on it.
    /// </summary>
    private static UIManager m_Instance;

    /// <summary>
    /// Static registration table keyed by panel type, filled only by RegisterPanel from Initial.
    /// ShowPanel and Panel_Open index it directly, so an unregistered type cannot be opened.
    /// </summary>
    private Dictionary<ePanelType, PanelInfo> m_PanelInfoDic = new Dictionary<ePanelType, PanelInfo>();

    /// <summary>
    /// Live panel instances, at most one per type. A type is added when it is created and removed
    /// as soon as it is closed, even if the GameObject's destruction is delayed.
    /// </summary>
    private Dictionary<ePanelType, ViewPanel> m_PanelDic = new Dictionary<ePanelType, ViewPanel>();

    public GameObject uiRoot;

    public Camera uiCamera;

    /// <summary>
    /// Set only by ShowPanel when it creates a new instance, and cleared by ClosePanel when that
    /// same panel closes. Panel_Open does not change it.
    /// </summary>
    public ViewPanel m_CurPanel = null;

    /// <summary>
    /// Navigation order for Panel_Open and Panel_Close only, with the most recently opened on top.
    /// It can hold types whose instance has already left m_PanelDic. CloseAll prunes those entries.
    /// </summary>
    private Stack<ePanelType> m_PanelStack = new Stack<ePanelType>();

    /// <summary>
    /// Plain flag behind NewMail. Nothing else in this class reads or writes it.
    /// </summary>
    private bool _newMail = false;

    /// <summary>
    /// Registers every panel type once. Every call passes an explicit Z and depth, so
    /// RegisterPanel's defaults never apply. If a type were registered twice, the later call would
    /// overwrite the earlier one because RegisterPanel assigns through the indexer.
    /// </summary>
    public void Initial()
    {
        RegisterPanel(ePanelType.AnnouncementPanel, ePanelAttribution.LoginUI,
                      "NewUI/LoginUI/AnnouncementPanel", "AnnouncementPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.LoginInternalPanel, ePanelAttribution.LoginUI,
                      "NewUI/LoginUI/LoginInternalPanel", "LoginInternalPanel", UI_Middle_Z,
                      1);

        RegisterPanel(ePanelType.SelectServerPanel, ePanelAttribution.LoginUI,
                      "NewUI/LoginUI/SelectServerPanel", "SelectServerPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.AchievementPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/AchievementPanel", "AchievementPanel", UI_Top_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.AidBattlePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/AidBattlePanel", "AidBattlePanel", UI_Top_Z,
                      UI_Middle_D);

        // Uses an in-between Z of -1899 and depth UI_Top_D + 1 = 201, one depth step above the
        // panels registered at UI_Top_D.
        RegisterPanel(ePanelType.ArenaGameRankPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ArenaGameRankPanel", "ArenaGameRankPanel", -1899,
                      (UI_Top_D + 1));

        RegisterPanel(ePanelType.ArenaGameRecordPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ArenaGameRecordPanel", "ArenaGameRecordPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.ArenaPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ArenaPanel", "ArenaPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.ArenaResultPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ArenaResultPanel", "ArenaResultPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.SocietyBattleResultPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyBattleResultPanel", "SocietyBattleResultPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.ArenaRulePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ArenaRulePanel", "ArenaRulePanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.RolesInfoPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/RolesInfoPanel", "RolesInfoPanel", UI_Top_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.BossPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/BossPanel", "BossPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.BossResultPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/BossResultPanel", "BossResultPanel", -1889,
                      211);

        RegisterPanel(ePanelType.CGTestPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/CGTestPanel", "CGTestPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.ChapterPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ChapterPanel", "ChapterPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.NewresultPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/NewresultPanel", "NewresultPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.SignupPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SignupPanel", "SignupPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.ColleaguePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ColleaguePanel", "ColleaguePanel", UI_Top_Z, UI_Middle_D);

        RegisterPanel(ePanelType.CreateRolePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/CreateRolePanel", "CreateRolePanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.DetailsPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/DetailsPanel", "DetailsPanel", UI_Top_Z,
                      202);

        RegisterPanel(ePanelType.DetailsStrengthenPet, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/DetailsStrengthenPet", "DetailsStrengthenPet", UI_Top_Z,
                      202);

        RegisterPanel(ePanelType.FormationPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/FormationPanel", "FormationPanel", -1889,
                      211);

        RegisterPanel(ePanelType.FriendshipPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/FriendshipPanel", "FriendshipPanel", UI_Top_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.InfinitePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/InfinitePanel", "InfinitePanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.InfiniteSelectPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/InfiniteSelectPanel", "InfiniteSelectPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.InfiniteResultPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/InfiniteResultPanel", "InfiniteResultPanel", -1889,
                      211);

        RegisterPanel(ePanelType.IntegrationRankPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/IntegrationRankPanel", "IntegrationRankPanel", -1899,
                      (UI_Top_D + 1));

        RegisterPanel(ePanelType.ResultPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ResultPanel", "ResultPanel", -1889,
                      211);

        RegisterPanel(ePanelType.MailPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/MailPanel", "MailPanel", UI_Top_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.MainPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/MainPanel", "MainPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.MsgBox, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/MsgBoxPanel", "MsgBoxPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.Panel_GM, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/Panel_GM", "Panel_GM", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.Panel_PartnerComb, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/Panel_PartnerComb", "Panel_PartnerComb", UI_Bottom_Z,
                      1);

        // Depth 0 places this panel below the bottom-band panels, which use depth 1.
        RegisterPanel(ePanelType.PartnerPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/PartnerPanel", "PartnerPanel", UI_Bottom_Z,
                      0);

        RegisterPanel(ePanelType.PartnerShow, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/PartnerShow", "PartnerShow", UI_Top_Z,
                      UI_MaxTop_D);

        RegisterPanel(ePanelType.SelectDungeonPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SelectDungeonPanel", "SelectDungeonPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.ShopBuyResultPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ShopBuyResultPanel", "ShopBuyResultPanel", UI_Middle_Z,
                      104);

        RegisterPanel(ePanelType.ShopPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ShopPanel", "ShopPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.SkillPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SkillPanel", "SkillPanel", UI_Top_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.StoragePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/StoragePanel", "StoragePanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.StrengthenPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/StrengthenPanel", "StrengthenPanel", UI_Top_Z,
                      201);

        RegisterPanel(ePanelType.WorldMapPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/WorldMapPanel", "WorldMapPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.BattleFormationPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/BattleFormationPanel", "BattleFormationPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.PartnerStrengthPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/PartnerStrengthPanel", "PartnerStrengthPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.LotteryPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/LotteryPanel", "LotteryPanel", UI_Middle_Z,
                      103);

        RegisterPanel(ePanelType.FriendDetailsPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/FriendDetailsPanel", "FriendDetailsPanel", UI_Top_Z,
                      UI_MaxTop_D);

        RegisterPanel(ePanelType.PartnerLevelingPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/PartnerLevelingPanel", "PartnerLevelingPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.PetCombinePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/PetCombinePanel", "PetCombinePanel", UI_Top_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.VipPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/VipPanel", "VipPanel", UI_Middle_Z,
                      103);

        RegisterPanel(ePanelType.VipResultPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/VipResultPanel", "VipResultPanel", UI_Middle_Z,
                      104);

        RegisterPanel(ePanelType.FirstRechargePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/FirstRechargePanel", "FirstRechargePanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.BattlePanel, ePanelAttribution.BattleUI,
                      "NewUI/BattleUI/BattlePanel", "BattlePanel", UI_Middle_Z,
                      101);

        RegisterPanel(ePanelType.BattleResultPanel, ePanelAttribution.BattleUI,
                      "NewUI/BattleUI/BattleResultPanel", "BattleResultPanel", -1889,
                      211);

        RegisterPanel(ePanelType.ChangeFormationAnimPanel, ePanelAttribution.BattleUI,
                      "NewUI/BattleUI/ChangeFormationAnimPanel", "ChangeFormationAnimPanel", UI_Middle_Z,
                      102);

        RegisterPanel(ePanelType.ChatPanel, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/ChatPanel", "ChatPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.BattleEndPanel, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/BattleEndPanel", "BattleEndPanel", -1890,
                      UI_Top_D + 10);

        RegisterPanel(ePanelType.BattleFailHelpPanel, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/BattleFailHelpPanel", "BattleFailHelpPanel", -1889,
                      211);

        RegisterPanel(ePanelType.MarqueePanel, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/MarqueePanel", "MarqueePanel", UI_Top_Z,
                      UI_MaxTop_D);

        RegisterPanel(ePanelType.MsgInput, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/MsgInputPanel", "MsgInputPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.MsgPopPanel, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/MsgPopPanel", "MsgPopPanel", -1890,
                      310);

        RegisterPanel(ePanelType.PreloadingPanel, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/PreloadingPanel", "PreloadingPanel", -1890,
                      UI_Top_D + 10);

        RegisterPanel(ePanelType.RewardNotice, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/RewardNoticePanel", "RewardNoticePanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.RewardPopPanel, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/RewardpopPanel", "RewardpopPanel", -1890,
                      UI_MaxTop_D);

        RegisterPanel(ePanelType.BarragePanel, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/BarragePanel", "BarragePanel", UI_Top_Z,
                      400);

        // Depth 1200 is the highest in this table. CloseAll keeps this panel alive, and
        // SetOtherPanelsActive leaves it visible.
        RegisterPanel(ePanelType.LacePanel, ePanelAttribution.PermanentUI,
                      "NewUI/PermanentUI/LacePanel", "LacePanel", UI_Top_Z,
                      1200);

        RegisterPanel(ePanelType.ShieldingPanel, ePanelAttribution.PermanentUI,
                      "NewUI/PermanentUI/ShieldingPanel", "ShieldingPanel", -1890,
                      UI_Top_D + 10);

        // PermanentUI registrations are always loaded through ResourceManager with sPath, even in
        // bundle mode, because CreatePanel excludes them from the bundle branch.
        RegisterPanel(ePanelType.UpdatePanel, ePanelAttribution.PermanentUI,
                      "NewUI/PermanentUI/UpdatePanel", "UpdatePanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.SocietyPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyPanel", "SocietyPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.SocietySelectPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietySelectPanel", "SocietySelectPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.SocietyMemberPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyMemberPanel", "SocietyMemberPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.SocietyAdventurePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyAdventurePanel", "SocietyAdventurePanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.SocietyRoomPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyRoomPanel", "SocietyRoomPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.SocietyRewardPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyRewardPanel", "SocietyRewardPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.SocietyRankPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyRankPanel", "SocietyRankPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.SocietyAdventureResultPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyAdventureResultPanel", "SocietyAdventureResultPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.PartnerUpgradePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/PartnerUpgradePanel", "PartnerUpgradePanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.SocietyBattlePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyBattlePanel", "SocietyBattlePanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.BattleShopPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/BattleShopPanel", "BattleShopPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.RankPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/RankPanel", "RankPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.FightingCapacityPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/FightingCapacityPanel", "FightingCapacityPanel", UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.RulePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/RulePanel", "RulePanel", UI_Middle_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.AchievementRewardPop, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/AchievementRewardpopPanel", "AchievementRewardpopPanel", UI_Middle_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.PrizePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/PrizePanel", "PrizePanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.SettingPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SettingPanel", "SettingPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.FeedbackPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/FeedbackPanel", "FeedbackPanel", UI_Middle_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.GameSettingPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/GameSettingPanel", "GameSettingPanel", UI_Middle_Z,
                      101);

        RegisterPanel(ePanelType.AccountInfoPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/AccountInfoPanel", "AccountInfoPanel", UI_Middle_Z,
                      101);

        RegisterPanel(ePanelType.SocietyPartnerPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SocietyPartnerPanel", "SocietyPartnerPanel", UI_Middle_Z,
                      101);

        RegisterPanel(ePanelType.goBattlePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/goBattlePanel", "goBattlePanel", UI_Top_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.SmeltPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SmeltPanel", "SmeltPanel", UI_Top_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.ActivityListPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ActivityListPanel", "ActivityListPanel", UI_Top_Z,
                      UI_Middle_D);

        RegisterPanel(ePanelType.SendMailPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SendMailPanel", "SendMailPanel", UI_Top_Z,
                      UI_MaxTop_D);

        RegisterPanel(ePanelType.IconTipsPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/IconTipsPanel", "IconTipsPanel", UI_Top_Z,
                      UI_MaxTop_D);

        RegisterPanel(ePanelType.DebugPanel, ePanelAttribution.CommonUI,
                      "NewUI/CommonUI/DebugPanel", "DebugPanel", UI_Top_Z,
                      UI_MaxTop_D);

        RegisterPanel(ePanelType.StarStoneAdventurePanel, ePanelAttribution.CommonUI,
                      "NewUI/GameUI/BaseUI/StarStoneAdventurePanel", "StarStoneAdventurePanel",
                      UI_Top_Z,
                      UI_MaxTop_D);

        RegisterPanel(ePanelType.CombineStarStonePanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/CombineStarStonePanel", "CombineStarStonePanel",
                      UI_Top_Z,
                      201);

        RegisterPanel(ePanelType.ItemShow, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/ItemShow", "ItemShow",
                      UI_Top_Z,
                      202);
        RegisterPanel(ePanelType.FAQPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/FAQPanel", "FAQPanel",
                      UI_Top_Z,
                      UI_Top_D);

        RegisterPanel(ePanelType.StarZhenPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/StarZhenPanel", "StarZhenPanel",
                      UI_Top_Z,
                      UI_Middle_D);
        
        RegisterPanel(ePanelType.WorldBossPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/WorldBossPanel", "WorldBossPanel", UI_Bottom_Z,
                      1);
        
        RegisterPanel(ePanelType.CashCowPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/CashCowPanel", "CashCowPanel", UI_Bottom_Z,
                      1);

        RegisterPanel(ePanelType.SnowmanPanel, ePanelAttribution.GameUI,
                      "NewUI/GameUI/BaseUI/SnowmanPanel", "SnowmanPanel", UI_Bottom_Z,
                      1);
    }

    /// <summary>
    /// Lazy singleton: the first access constructs the manager and fills the registry, and later
    /// accesses return the same object.
    /// </summary>
    public static UIManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIManager();

                m_Instance.Initial();
            }

            return m_Instance;
        }
    }

    private void RegisterPanel(ePanelType panelType, ePanelAttribution panelAttribution, String sPath,
                               String sName, int nValueZ = UI_Bottom_Z, int nDepth = 1)
    {
        // Indexer assignment, so registering an existing type replaces its record instead of
        // throwing.
        m_PanelInfoDic[panelType] = new PanelInfo(panelAttribution, sPath, sName, nValueZ, nDepth);
    }

    public ViewPanel GetPanel(ePanelType panelType)
    {
        // Returns only a live instance. A type that is registered but not yet shown, or already
        // closed, gives null.
        if (m_PanelDic.ContainsKey(panelType))
        {
            return m_PanelDic[panelType];
        }

        return null;
    }

    public bool hasPanel(ePanelType panelType)
    {
        // Reports whether an instance currently exists, not whether it is registered or active.
        // Use GetPanelActive for the active state.
        if (m_PanelDic.ContainsKey(panelType))
        {
            return true;
        }

        return false;
    }

    public ViewPanel ShowPanel(ePanelType panelType, float animDuration = 0f)
    {
        // An existing instance is only reactivated. Position, depth, the fade, Open, the TaskCall
        // notification and m_CurPanel are all left untouched, and the panel is returned as is.
        if (m_PanelDic.ContainsKey(panelType))
        {
            m_PanelDic[panelType].gameObject.SetActive(true);
            return m_PanelDic[panelType];
        }

        if (!m_PanelInfoDic.ContainsKey(panelType))
        {
            Debug.LogError("Panel " + panelType + " not found!!");
        }

        PanelInfo info = m_PanelInfoDic[panelType];

        // CreatePanel returns null when the prefab cannot be loaded. The null check below then
        // stops before any placement.
        ViewPanel panel = CreatePanel(info, panelType);

        // Starts a fade-in from alpha 0 to 1 over animDuration seconds. With the default of 0, no
        // tween is created and the panel appears at once.
        if (animDuration > 0 && panel != null)
        {
            TweenAlpha ta = TweenAlpha.Begin(panel.gameObject, animDuration, 1f);
            ta.from = 0;
        }

        if (panel == null)
        {
            return null;
        }

        // Places the panel under uiRoot using its registration. For example, ArenaGameRankPanel
        // gets local position (0, 0, -1899), scale 1 and UIPanel depth 201. uiRoot must be
        // assigned before the first call. The prefab root must also carry a UIPanel, or the depth
        // assignment throws.
        panel.transform.parent = uiRoot.transform;

        panel.transform.localPosition = new Vector3(0f, 0f, info.nValueZ);
        panel.transform.localScale = Vector3.one;

        panel.gameObject.GetComponent<UIPanel>().depth = info.nDepth;

        // Add cannot hit a duplicate key here, because an existing instance returned early above.
        m_PanelDic.Add(panelType, panel);
        m_CurPanel = panel;

        //监听战报是否显示  结束玩家引导任务
        TaskCall.Instance.OpenPanel(panelType);


        panel.Open();
        // Reads a text file named after the panel type, for example Global.mPath_Asset +
        // "Panel/MainPanel.cs" for MainPanel. It hands the text to MyBehaviour.AddComponent on the
        // panel object, after Open has already run.
        string sContent = Util.ReadText(Global.mPath_Asset + "Panel/" + panelType + ".cs");
        MyBehaviour.AddComponent(panel.gameObject, sContent, null);

        return panel;
    }

    //获取Panel
    public UnityEngine.Object GetLocalUIResource(ePanelAttribution panelAttribution, string name)
    {
        // Loads a panel prefab by asset name from GameUIBundle. Any failure gives null, which
        // CreatePanel and LoadSync both treat as "not loaded".
        switch (panelAttribution)
        {
            // PermanentUI assets never come from the bundle. This case falls through to return
            // null.
            case ePanelAttribution.PermanentUI:
                break;
            case ePanelAttribution.LoginUI:
            case ePanelAttribution.GameUI:
            case ePanelAttribution.CommonUI:
            case ePanelAttribution.BattleUI:
            case ePanelAttribution.WorldMapUI:
                // Every non-permanent attribution reads the same GameUIBundle, regardless of which
                // UI group it names.
                if (GameUIBundle != null)
                {
                    try
                    {
                        // A failed load is caught, logged with the asset name and turned into null
                        // instead of an exception.
                        return GameUIBundle.Load(name, typeof(GameObject));
                    }
                    catch (Exception e)
                    {
                        Debug.Log("Get GameUIBundle  resource :" + name + " Failed.\r\n" + e.Message);
                        return null;
                    }
                }
                else
                    Debug.Log("GameUIBundle == null name ---> " + name);
                break;
        }

        return null;
    }

    public GameObject LoadSync(ePanelAttribution panelAttribution, string path, string name)
  {
	  // Bundle mode applies only when the skill editor is closed and the UI load type is
	  // RLT_AssetBundle. Unlike CreatePanel, this check does not exclude PermanentUI, so a
	  // PermanentUI request in bundle mode gets null from GetLocalUIResource and logs a warning.
	  if (SkillEditor.isOpen == false && InitGame.instance.mUIRLT == ResourceLoadType.RLT_AssetBundle)
	  {
	      UnityEngine.Object obj = GetLocalUIResource(panelAttribution, name);
	      if (obj == null)
	      {
	          Debug.LogWarning("obj null ------->" + name);
	          return null;
	      }
	      // The returned object is a new instance that this manager does not track. It is not
	      // added to m_PanelDic or placed under uiRoot.
	      GameObject go = GameObject.Instantiate(obj) as GameObject;
	      return go;
	  }

	// The key is path and name concatenated with nothing in between. For example,
	// "NewUI/CommonUI/" + "ChatPanel" gives "NewUI/CommonUI/ChatPanel", so the path needs its own
	// trailing slash.
	UnityEngine.Object res = ResourceManager.Instance.LoadSync(path + name);
	if (res == null)
		return null;
	GameObject goNew = GameObject.Instantiate(res) as GameObject;
	return goNew;
}

    private ViewPanel CreatePanel(PanelInfo info, ePanelType panelType)
    {
        // Picks the source and instantiates the prefab. Bundle mode looks up info.sName in
        // GameUIBundle, and every other case, including all PermanentUI panels, loads info.sPath
        // through ResourceManager. The instance is not parented, placed or registered here; the
        // caller does that.
        if (SkillEditor.isOpen == false &&
            InitGame.instance.mUIRLT == ResourceLoadType.RLT_AssetBundle &&
            info.panelAttribution != ePanelAttribution.PermanentUI)
        {
            UnityEngine.Object res = GetLocalUIResource(info.panelAttribution, info.sName);
            if (res == null)
                return null;
            GameObject go = GameObject.Instantiate(res) as GameObject;
            // The prefab's root object must carry a ViewPanel. The panel's type field is set so
            // the instance knows which registration created it.
            ViewPanel vp = go.GetComponent<ViewPanel>();
            vp.type = panelType;
            return vp;
        }

        UnityEngine.Object res_obj = ResourceManager.Instance.LoadSync(info.sPath);
        if (res_obj == null)
        {
            return null;
        }
        GameObject go_panel = GameObject.Instantiate(res_obj) as GameObject;
        ViewPanel panel = go_panel.GetComponent<ViewPanel>();
        panel.type = panelType;
        return panel;
    }

    public void ClosePanel(ePanelType panelType, float delayTime = 0f)
    {
        // Closing a type that has no live instance does nothing. ClosePanel does not touch
        // m_PanelStack. If the type is still stacked, Panel_Close later finds the entry with no
        // instance and handles it as the comment there describes.
        if (!m_PanelDic.ContainsKey(panelType))
        {
            return;
        }

        if (m_PanelDic[panelType] == m_CurPanel)
        {
            m_CurPanel = null;
        }

        // Close runs before destruction is scheduled, while the GameObject is still alive.
        m_PanelDic[panelType].Close();

        // A negative delay destroys the object in the same frame. Zero or a positive delay
        // schedules destruction, and zero means the end of the current frame.
        if (delayTime < 0)
            Component.DestroyImmediate(m_PanelDic[panelType].gameObject);
        else
            Component.DestroyObject(m_PanelDic[panelType].gameObject, delayTime);

        // The entry is removed at once, even while a delayed destroy is pending. A ShowPanel for
        // the same type in that window creates a second, fresh instance.
        m_PanelDic.Remove(panelType);
    }

    //after a delay close a panel
    //call from "Invoke"
    public void DelayClosePanel(System.Object param)
    {
        // The parameter must be a boxed ePanelType. Null is ignored, and the panel closes with no
        // delay.
        if (param != null)
        {
            ePanelType pt = (ePanelType) param;

            ClosePanel(pt);
        }
    }

    public bool GetPanelActive(ePanelType panelType)
    {
        bool bActive = false;

        // Uses activeSelf, so a panel whose own flag is on reports true even if a parent is
        // inactive. Types without an instance report false.
        if (m_PanelDic.ContainsKey(panelType))
        {
            bActive = m_PanelDic[panelType].gameObject.activeSelf;
        }

        return bActive;
    }

    public void SetPanelActive(ePanelType panelType, bool flag)
    {
        // Activates or deactivates the GameObject first, then notifies the panel through OnActive
        // with the same flag. Types without an instance are ignored.
        if (m_PanelDic.ContainsKey(panelType))
        {
            m_PanelDic[panelType].gameObject.SetActive(flag);
            m_PanelDic[panelType].OnActive(flag);
        }
    }

    public void ClosePanelByAnim(ePanelType panelType, float duration = 0.6f)
    {
        // Fades the panel to alpha 0 over the duration and schedules destruction after the same
        // duration, so the object disappears when the fade ends. The panel's Close is not called
        // here, and the m_PanelDic entry is removed immediately.
        if (!m_PanelDic.ContainsKey(panelType))
        {
            return;
        }

        TweenAlpha ta = TweenAlpha.Begin(m_PanelDic[panelType].gameObject, duration, 0f);
        UnityEngine.Component.DestroyObject(m_PanelDic[panelType].gameObject, duration);

        m_PanelDic.Remove(panelType);
    }

    //关闭全部面板
    public void CloseAll(bool bClosePreLoad = false)
    {
        // Each of the five panel types kept alive is parked in a local variable while everything
        // else is closed. PreloadingPanel is kept only when bClosePreLoad is false.
        ViewPanel pl = null;
        ViewPanel lacepanel = null;
        ViewPanel marqueePanel = null;
        ViewPanel barragePanel = null;
        ViewPanel debugPanel = null;
        // Copies the live panels and clears m_PanelDic first, so the loop walks a snapshot while
        // the shared table is rebuilt from the kept panels afterwards.
        Dictionary<ePanelType, ViewPanel> one = new Dictionary<ePanelType, ViewPanel>(m_PanelDic);
        m_PanelDic.Clear();
        foreach (ePanelType pt in one.Keys)
        {
            if (pt == ePanelType.PreloadingPanel && !bClosePreLoad)
            {
                pl = one[pt];
            }
            else if (pt == ePanelType.LacePanel)
            {
                lacepanel = one[pt];
            }
            else if (pt == ePanelType.MarqueePanel)
            {
                marqueePanel = one[pt];
            }
            else if (pt == ePanelType.BarragePanel)
            {
                barragePanel = one[pt];
            }
            else if (pt == ePanelType.DebugPanel)
            {
                debugPanel = one[pt];
            }
            else
            {
                // Each discarded panel gets Close and is then destroyed in the same frame. The
                // true argument lets DestroyImmediate run even on asset objects.
                one[pt].Close();
                if (one[pt] != null)
                    UnityEngine.Component.DestroyImmediate(one[pt].gameObject, true);

                if (one[pt] != null)
                    UnityEngine.Component.DestroyImmediate(one[pt].gameObject, true);
            }
        }
        // Re-registers the kept panels under their types. After this, m_PanelDic holds at most
        // these five entries.
        if (pl != null)
        {
            m_PanelDic.Add(ePanelType.PreloadingPanel, pl);
        }
        if (lacepanel != null)
        {
            m_PanelDic.Add(ePanelType.LacePanel, lacepanel);
        }
        if (marqueePanel != null)
        {
            m_PanelDic.Add(ePanelType.MarqueePanel, marqueePanel);
        }
        if (barragePanel != null)
        {
            m_PanelDic.Add(ePanelType.BarragePanel, barragePanel);
        }
        if (debugPanel != null)
        {
            m_PanelDic.Add(ePanelType.DebugPanel, debugPanel);
        }
        // Drops stack entries whose panel is gone while keeping the order of the rest. ToArray
        // lists the top first, so iterating from the end pushes the bottom first. For example, a
        // stack of MailPanel (top), ShopPanel and MarqueePanel becomes just MarqueePanel, because
        // only that type survives in m_PanelDic.
        ePanelType[] stacked = m_PanelStack.ToArray();
        m_PanelStack.Clear();
        for (int i = stacked.Length - 1; i >= 0; i--)
        {
            if (m_PanelDic.ContainsKey(stacked[i]))
                m_PanelStack.Push(stacked[i]);
        }
    }

    //正在使用的面板，调此函数，更新UICount
    public void FlashUICount()
    {
        // Finds every UICount under uiRoot, including those on inactive objects, and calls
        // FlashData on each. uiRoot must be assigned first.
        System.Array arRoot = uiRoot.GetComponentsInChildren<UICount>(true);
        foreach (Component one in arRoot)
        {
            UICount back = (Component) one as UICount;
            back.FlashData();
        }
    }

    /// <summary>
    /// Lazily yields every registration from m_PanelInfoDic in the dictionary's enumeration order.
    /// The enumerator is disposed by the using block even if the caller stops early.
    /// </summary>
    public IEnumerable<KeyValuePair<ePanelType, PanelInfo>> panelInfos
    {
        get
        {
            using (var kvp = m_PanelInfoDic.GetEnumerator())
            {
                while (kvp.MoveNext())
                {
                    yield return kvp.Current;
                }
            }
        }
    }

    public bool NewMail
    {
        get { return _newMail; }
        set { _newMail = value; }
    }

    public ViewPanel Panel_Open(ePanelType panelType, float animDuration = 0f)
    {
        // Unlike ShowPanel, an existing instance is reused but still goes through placement,
        // OnOpen, the stack update and Open on every call.
        if (!m_PanelInfoDic.ContainsKey(panelType))
        {
            Debug.LogError("Panel " + panelType + " not found!!");
        }
        PanelInfo info = m_PanelInfoDic[panelType];
        ViewPanel panel = null;
        if (m_PanelDic.ContainsKey(panelType))
        {
            panel = m_PanelDic[panelType];
        }
        else
        {
            // A load failure is logged with the registered path and returns null before the stack
            // or placement are touched.
            panel = CreatePanel(info, panelType);
            if (panel == null)
            {
                Global.LogError(">> UIManager not found the ViewPanel,  path = " + info.sPath);
                return null;
            }
            m_PanelDic.Add(panelType, panel);
        }

        // Same optional fade-in as ShowPanel, from alpha 0 to 1 over animDuration seconds.
        if (animDuration > 0)
        {
            TweenAlpha ta = TweenAlpha.Begin(panel.gameObject, animDuration, 1f);
            ta.from = 0;
        }

        // Reapplies the registered parent, Z, scale and depth each time, so a reused instance is
        // always put back at its registered place.
        panel.transform.parent = uiRoot.transform;
        panel.transform.localPosition = new Vector3(0f, 0f, info.nValueZ);
        panel.transform.localScale = Vector3.one;

        panel.gameObject.GetComponent<UIPanel>().depth = info.nDepth;

        panel.OnOpen();

        //监听战报是否显示  结束玩家引导任务
        TaskCall.Instance.OpenPanel(panelType);

        // The previous top only receives OnHide; its GameObject stays active. If the same type is
        // already on top, OnHide runs on that panel and a second entry for it is pushed.
        if (m_PanelStack.Count > 0)
        {
            _HidePanel(m_PanelStack.Peek());
        }

        // The new type becomes the top, which Panel_Close requires before it will close this
        // panel.
        m_PanelStack.Push(panelType);

        panel.Open();
        return panel;
    }

    public void Panel_Close(ePanelType panelType, float delayTime = 0f)
    {
        // Only the current top can be closed, and any other type is ignored. For example, with
        // MainPanel, ShopPanel and MailPanel (top) on the stack, Panel_Close(ShopPanel) does
        // nothing. The stack must not be empty, because Peek on an empty Stack throws.
        if (m_PanelStack.Peek() != panelType)
        {
            return;
        }

        // A type on the stack can already be missing from m_PanelDic if ClosePanel or CloseAll
        // removed it; then only the stack entry is popped and the panel beneath gets OnShow.
        if (!m_PanelDic.ContainsKey(panelType))
        {
            m_PanelStack.Pop();
            if (m_PanelStack.Count > 0)
            {
                _ShowPanel(m_PanelStack.Peek());
            }
            return;
        }

        ViewPanel panel = m_PanelDic[panelType];

        // OnClose runs while the object is still alive. The destruction after delayTime follows,
        // and zero means the end of this frame.
        panel.OnClose();

        Component.DestroyObject(panel.gameObject, delayTime);

        m_PanelDic.Remove(panelType);
        // The entry is removed and popped before the new top gets OnShow. In the example, closing
        // MailPanel leaves ShopPanel on top and calls its OnShow.
        m_PanelStack.Pop();
        if (m_PanelStack.Count > 0)
        {
            _ShowPanel(m_PanelStack.Peek());
        }
    }

    private void _HidePanel(ePanelType panelType)
    {
        // Stacked types with no live instance are skipped, so OnHide only reaches panels that
        // still exist.
        if (!m_PanelDic.ContainsKey(panelType))
        {
            return;
        }

        m_PanelDic[panelType].OnHide();
    }

    private void _ShowPanel(ePanelType panelType)
    {
        // Same guard as _HidePanel, for OnShow.
        if (!m_PanelDic.ContainsKey(panelType))
        {
            return;
        }

        m_PanelDic[panelType].OnShow();
    }

    class PanelStatus
    {
        /// <summary>
        /// Saved state for one hide/restore cycle: whether the map was active, and which UI
        /// children were active before being hidden.
        /// </summary>
        public bool mapActive = false;
        public List<GameObject> activeGo = new List<GameObject>();
    }

    public OneParamCallback<bool> GetPanelCallback()
    {
        // Each call creates its own PanelStatus captured by the returned delegate. Separate
        // callbacks therefore never share saved state, while repeated calls on one callback reuse
        // it.
        PanelStatus status = new PanelStatus();
        return delegate(bool flag)
        {
            SetOtherPanelsActive(flag, status);
        };
    }

    private void SetOtherPanelsActive(bool flag, PanelStatus status)
    {
        // False hides and records, and true restores. Calls must alternate false then true,
        // because a second false clears the record and then saves the already-hidden state.
        if (!flag)
        {
            status.mapActive = false;
            status.activeGo.Clear();
            // Saves the map's own active flag before hiding it, so the restore puts it back
            // exactly as it was.
            status.mapActive = SceneManager.instance.scene.map.gameObject.activeSelf;
            SceneManager.instance.scene.map.gameObject.SetActive(false);
            // Looks up the anchor by name each time, and that object must exist in the scene. Only
            // its direct children are visited.
            GameObject go = GameObject.Find("UIRootAnchor");
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Transform child = go.transform.GetChild(i);
                // These four instance names, the overlay panels, are never hidden or recorded, so
                // they stay visible throughout.
                if (child.name != "LacePanel(Clone)")
                {
                    if (child.name != "MarqueePanel(Clone)")
                    {
                        if (child.name != "ShieldingPanel(Clone)")
                        {
                            if (child.name != "BarragePanel(Clone)")
                            {
                                // Only children that were active are recorded. Ones already hidden
                                // stay hidden after the restore.
                                if (child.gameObject.activeSelf)
                                {
                                    //允许被恢复的状态
                                    status.activeGo.Add(child.gameObject);
                                }
                                // Every other child is deactivated, whether or not it was
                                // recorded.
                                child.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Restores the map to its saved flag, which may be false if it was already hidden
            // before the false call.
            SceneManager.instance.scene.map.gameObject.SetActive(status.mapActive);
            for (int i = 0; i != status.activeGo.Count; ++i)
            {
                // Skips recorded objects that were destroyed in the meantime, which Unity reports
                // as null, and reactivates the rest.
                if (status.activeGo[i] != null)
                {
                    status.activeGo[i].SetActive(true);
                }
            }
            // Clears the record so a later restore without a new hide does not reactivate
            // anything.
            status.activeGo.Clear();
        }
    }
}
