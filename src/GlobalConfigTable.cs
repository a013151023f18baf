/*
 * Reads the game's configuration tables and gives each text to its parser. The text comes from a
 * file under Global.mPath_Asset, or from Resources. Initial first parses a group of tables one
 * after another on the calling thread. It then reads a second group's texts on that thread and
 * queues them. One background thread parses the queue in order. Initialed turns true only after
 * every queued parse has finished without throwing. LoadSkill rereads the skill-related tables on
 * demand.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
 
//游戏总配置表
public class GlobalConfigTable
{
    private static GlobalConfigTable mInstance;

    //是否初始化好了
    private bool _bInitialed;

    public GlobalConfigTable()
        : base()
    {
    }

    public static GlobalConfigTable Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new GlobalConfigTable();
            return mInstance;
        }
    }

    public bool Initialed
    {
        get { return _bInitialed; }
    }

    /// <summary>
    /// When isInner is true it loads a TextAsset from Resources. Otherwise it reads path plus
    /// ".txt" under Global.mPath_Asset. A missing source gives an empty string and a warning.
    /// </summary>
    private string loadConfig(string path, bool isInner)
    {
        string str = string.Empty;

        if (isInner == true)
        {
            TextAsset assets = Resources.Load(path) as TextAsset;
            if (assets != null)
            {
                str = assets.text;
            }
            else
            {
                Debug.LogWarning("config file is not exist : " + path);
            }
        }
        else
        {
            path = Global.mPath_Asset + path + ".txt";
            if (File.Exists(path) == true)
            {
                str = Util.ReadText(path);
                int index = str.LastIndexOf("\n");
                if (index != -1)
                {
                    // Drops anything after the last newline, so "a\nb\nc" becomes "a\nb\n"; text
                    // with no newline is kept whole.
                    str = str.Substring(0, index + 1);
                }
            }
            else
            {
                Debug.LogWarning("config file is not exist : " + path);
            }
        }

        return str;
    }

    public string loadConfig(string path)
    {
        string content = string.Empty;

        // && binds tighter than ||, so Resources alone is used when the skill editor is open, or
        // when an InitGame instance exists with isAllPackage set.
        if (SkillEditor.isOpen == true || InitGame.instance && InitGame.instance.isAllPackage == true)
        {
            content = loadConfig(path, true);
        }
        else
        {
            content = loadConfig(path, false);
            // An empty file is treated like a missing one and falls back to the Resources copy.
            if (content == string.Empty)
            {
                content = loadConfig(path, true);
            }
        }
        return content;
    }

    private void SyncHandle(string path, Action<string> callback)
    {
        string text = loadConfig(path);
        // Parsing happens at once on the caller's thread, so the order of SyncHandle calls is the
        // order of parsing.
        callback(text);
    }

    /// <summary>
    /// Holds parser and text pairs read on the main thread; ParseAsync runs them in the order they
    /// were added.
    /// </summary>
    private List<Pair<Action<string>, string>> parseList = new List<Pair<Action<string>, string>>();
    private void AsyncHandle(string path, Action<string> callback)
    {
        // Only the reading happens here; the parser runs later on the thread started by Initial.
        string text = loadConfig(path);
        Pair<Action<string>, string> pair = new Pair<Action<string>, string>(callback, text);
        parseList.Add(pair);
    }

    //初始化
    public void Initial()
    {
        //竞技场相关的要先解析
        ArenaManager.Instance.Parse();

        // Loads the two level tables through NpcHelp instead of SyncHandle.
        NpcHelp.Instance.LoadData("Config/level/level_activity_pet_assist", "Config/level/level_activity_boss");
        
        SyncHandle("Config/Global", GlobalSetting.Instance.Parse);
        SyncHandle("Config/Role", RoleCache.instance.Parse);
        SyncHandle("Config/Effect", SkillCache.instance.ParseEffect);
        SyncHandle("Config/Skill", SkillCache.instance.Parse);
        SyncHandle("Config/Voice", VoiceCache.instance.Parse);
        SyncHandle("Config/SkillSound", SkillSoundCache.instance.Parse);
        SyncHandle("Config/UIMusic", UIMusicCache.instance.Parse);
        SyncHandle("Config/LoginConfig", LoginConfigCache.instance.Parse);
        SyncHandle("Config/activity/activityInfo/AnnouncementActData", AnnouncementActManager.instance.ParseAnnouncementActData);
        SyncHandle("Config/Guide", GuidManager.Instance.ParseGuideData);
        SyncHandle("Config/task", TaskCache.instance.Parse);
        SyncHandle("Config/accounttaskdef", AccountTaskValue.GetInstance().ParseTaskValue);
        SyncHandle("Config/playertaskdef", PlayerTaskValue.GetInstance().ParseTaskValue);
        SyncHandle("Config/homeLimiteLevel", BuildManager.Instance.ParseTaskValue);
        SyncHandle("Config/mainui/middle", MainPanel.ParseMainUiConf);

        SyncHandle("Config/skill/skills", SkillManager.Instance.ParseSkill);
        SyncHandle("Config/skill/skilladd", SkillManager.Instance.ParseSkillAdd);
        SyncHandle("Config/skill/skillupgrade", SkillManager.Instance.ParseSkillUpgrade);
        SyncHandle("Config/skill/buffeffects", BuffManager.Instance.ParseBuffFactor);
        SyncHandle("Config/BuffEffect", BuffManager.Instance.ParseBuffEffect);
        SyncHandle("Config/skill/buffs", BuffManager.Instance.ParseBuff);
        SyncHandle("Config/BianShen", BuffManager.Instance.ParseBianShen);
        SyncHandle("Config/monster/beaten_effect", Game2D.ActorBeatenEffect.ParseConfig);

        SyncHandle("Config/role/cike", CikeCache.instance.Parse);
        SyncHandle("Config/role/fashi", FashiCache.instance.Parse);
        SyncHandle("Config/role/gongshou", GongShouCache.instance.Parse);
        SyncHandle("Config/role/mushi", MushiCache.instance.Parse);
        SyncHandle("Config/role/zhanshi", ZhanshiCache.instance.Parse);

        SyncHandle("Config/menu/item", MainPanelMenu.ParseItem);
        SyncHandle("Config/menu/folder", MainPanelMenu.ParseFolder);
        SyncHandle("Config/menu/relationship", MainPanelMenu.ParseRelationship);

        SyncHandle("Config/vip/vip_reward", VipConfig.Instance.ParseVipConfig);
        SyncHandle("Config/vip/recharge_gift", FirstRechargeGift.Instance.ParseData);
        SyncHandle("Config/Achievement", AchievementCache.instance.Parse);

        SyncHandle("Config/chengjiuxishu", AchievementCache.instance.RatioParse);
        SyncHandle("Config/familyname", NameCache.instance.ParseName);
        SyncHandle("Config/Dungeons", DungeonsCache.instance.Parse);
        SyncHandle("Config/GridCD_PRiceup", PartnerCD.instance.Parse);

        SyncHandle("Config/snowman/snowmanTalk",SnowmanTalk.Parse); 
        SyncHandle("Config/snowman/snowmanDrop", SnowmanBattleUI.Parse); 

        AsyncHandle("Config/pet/pet_upgrade", PetUpgrade.instance.Parse);
        AsyncHandle("Config/pet/pet", PetCache.instance.Parse);
        
        AsyncHandle("Config/pet/pet_strengthen_conf", PetStrengthenCache.Instance.Parse);

        AsyncHandle("Config/item/Itembase", ItemFactory.Instance.ParseItemData);
        AsyncHandle("Config/item/Suit", ItemFactory.Instance.ParseSuitData);
        AsyncHandle("Config/item/item_funlist", ItemFactory.Instance.ParseFunlistData);
        AsyncHandle("Config/item/MagicProperty", ItemFactory.Instance.ParseMagicPropertyData);
        AsyncHandle("Config/item/item_exppotion", ItemFactory.Instance.ParseExppotionData);
		
        AsyncHandle("Config/item/signup", SignupManager.Instance.ParseSignUpData);

        AsyncHandle("Config/Shop", ShopManager.Instance.ParseGoodsData);
        AsyncHandle("Config/Shop_itempriceup", ShopManager.Instance.ParsePriceUp);
        AsyncHandle("Config/RechargeRate", ShopManager.Instance.ParseRechageRate);
        AsyncHandle("Config/Shop_gem_product", ShopManager.Instance.ParseGemProductData);
        AsyncHandle("Config/Shop_itemcountsel", ShopManager.Instance.ParseCountItemData);

        AsyncHandle("Config/activity/activityConfig", ActivityManager.Instance.ParseData);
        AsyncHandle("Config/activity/activityRotorAward1", ActivityRotor.ParseAwardConfig);
        AsyncHandle("Config/activity/activityRotorEndAward", ActivityRotor.ParseEndAwardConfig);
        AsyncHandle("Config/activity/activityRotorConfig", ActivityRotor.ParseConfig);
        AsyncHandle("Config/activity/activity_Lottery", ActivityLottery.ParseConifg);
        
        AsyncHandle("Config/society/society_war", SocietyBattleManager.Instance.ParseConfig); 
        AsyncHandle("Config/society/society_war_achievement", AchievementCache.instance.ParseSocietyBattle);
		AsyncHandle("Config/item/starstone/combine", StarStoneManager.Instance.ParseComebineConfig);
        AsyncHandle("Config/starzhen/stargraph", StarZhen.Instance.ParseStarGraphConfig);
        AsyncHandle("Config/starzhen/starpoint", StarZhen.Instance.ParseStarPointConfig);
        AsyncHandle("Config/starzhen/starlevel", StarZhen.Instance.ParseStarLevelConfig);

        AsyncHandle("Config/starzhen/starattribsort", StarZhen.Instance.ParseStarAttribSort);
		
        // Starts after every AsyncHandle call, so the thread sees the full list. Nothing waits for
        // it; callers poll Initialed.
        Thread ts = new Thread(ParseAsync);
        ts.Priority = System.Threading.ThreadPriority.Normal;
        ts.Start();
    }

    private void ParseAsync()
    {
        try
        {
            foreach (Pair<Action<string>, string> pair in parseList)
            {
                // The parsers run off the main thread, so they must not touch Unity objects that
                // need the main thread.
                pair.first(pair.second);
                // Frees each text once it is parsed, so large tables need not stay in memory until
                // the loop ends.
                pair.second = null;
            }
            parseList.Clear();
            _bInitialed = true;
        }
        catch(Exception ex)
        {
            // If one parser throws, the rest are skipped, the list stays filled and Initialed
            // remains false.
            Debug.LogException(ex);
        }

    }

    //重新加载技能（为方便ui编辑调试）
    public void LoadSkill()
    {
        // The skill and effect caches are emptied first, so reparsing does not mix old entries
        // with new ones.
        SkillCache.instance.datas.Clear();
        SyncHandle("Config/Skill", SkillCache.instance.Parse);
        SkillCache.instance.effects.Clear();
        SyncHandle("Config/Effect", SkillCache.instance.ParseEffect);
        SyncHandle("Config/BuffEffect", BuffManager.Instance.ParseBuffEffect);
        SyncHandle("Config/skill/buffs", BuffManager.Instance.ParseBuff);
    }
}
