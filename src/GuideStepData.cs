/*
 * Describes one step of a guide: the event or screen that starts it, the method id run when it
 * ends, and the GuideMethod actions performed during it. SetTrigger maps the table's trigger label
 * onto eTrigger by exact string match.
 */
using System.Collections.Generic;

public class GuideStepData
{
    /// <summary>
    /// Only None has an explicit value and every later member counts up from it, so
    /// Battle_BeforeFirstFight is 0 and inserting a member anywhere shifts the numeric value of
    /// everything after it.
    /// </summary>
    public enum eTrigger
    {
        /// <summary>
        /// SetTrigger never assigns None; it can only be set by assigning the field directly.
        /// </summary>
        None = -1,
        Battle_BeforeFirstFight,
        PreStepEnd,
        UI_Home,    //主界面
        UI_Partner, //伙伴界面
        UI_Skill,   //技能界面
        UI_Shop,    //商店界面
        UI_Hero,     //主角界面
        UI_Partner_Equip,   //伙伴装备界面
        UI_Achievement_Challenge,  //挑战成就界面
        UI_Equip_Tips,   //装备tips界面
        UI_Equip_Strength,  //装备强化界面
        UI_Friends,   //好友界面
        UI_Friends_MyFriends,   //我的好友界面
        UI_Friends_AddFriends,   //添加好友界面
        UI_Boss,    //圣域守卫界面   
        UI_NeverEnd,    //无尽迷宫界面
        UI_Achievement_Day, //每日成就界面
        UI_WorldMap,    //世界地图界面

        UI_Arena,   //竞技场界面

        UI_Shop_PartnerAndEquip,    //抽装备界面
        UI_Shop_ItemResult, //抽装备结果界面

        UI_PartnerResult, //抽伙伴结果界面
        UI_MsgBox,  // 消息框

        UI_Chapter_Dungeon, //关卡选择界面

        UI_AidBattle,

        UI_Partner_Strength,  //伙伴强化界面

        UI_Shop_3rd,    //商店三级菜单

        UI_BattleFormation, //布阵界面；

        //荣誉商店触发引导
        UI_Shop_Honor,      //荣誉商店

        //无尽迷宫菜单
        UI_Infinite_Select,
        //无限宝藏菜单
        UI_Infinite_BaoZang,
        //无限试炼
        UI_Infinite_ShiLian,
        
        UI_Comb,                //合成伙伴界面(快到Max栏位的人看到001引导之后跳)；
        UI_Comb_PetMaterial,    //合成界面-伙伴材料
        UI_Comb_ItemMaterial,    //合成界面-道具材料
        
        UI_RoleUpgrade,    //角色升级界面
    }
    //步骤ID
    public int stepId;
    //触发方式:主界面触发(后加界面打开触发)，战斗触发
    public eTrigger trigger;
    //结束时触发方法id
    public int stepEndMethodId;
    /// <summary>
    /// Starts empty for every step, so a step with no actions has a list with zero entries rather
    /// than null.
    /// </summary>
    public List<GuideMethod> methodList = new List<GuideMethod>();


    /// <summary>
    /// Converts a trigger label to eTrigger. Only the exact labels in the cases below are
    /// recognized, with no trimming or case folding.
    /// </summary>
    public void SetTrigger(string trigger)
    {
        // Several labels name a screen differently from the member they set. For example, the
        // character screen label sets UI_Partner and the summon screen label sets
        // UI_Shop_PartnerAndEquip, so look up the label here rather than guessing it from the enum
        // name.
        switch(trigger)
        {
            case "第一波战斗前":
                this.trigger = eTrigger.Battle_BeforeFirstFight;
                break;
            case "上一步结束":
                this.trigger = eTrigger.PreStepEnd;
                break;
            case "主界面":
                this.trigger = eTrigger.UI_Home;
                break;

            case "角色界面":
                this.trigger = eTrigger.UI_Partner;
                break;
            case "主角技能界面":
                this.trigger = eTrigger.UI_Skill;
                break;
            case "商店界面":
                this.trigger = eTrigger.UI_Shop;
                break;
            case "队伍界面-主角":
                this.trigger = eTrigger.UI_Hero;
                break;
            case "伙伴装备界面触发":
                this.trigger = eTrigger.UI_Partner_Equip;
                break;
            case "挑战成就界面触发":
                this.trigger = eTrigger.UI_Achievement_Challenge;
                break;
            case "装备tips界面":
                this.trigger = eTrigger.UI_Equip_Tips;
                break;
            case "装备强化界面":
                this.trigger = eTrigger.UI_Equip_Strength;
                break;
            case "好友界面触发":
                this.trigger = eTrigger.UI_Friends;
                break;
            case "我的好友界面触发":
                this.trigger = eTrigger.UI_Friends_MyFriends;
                break;
            case "添加好友界面触发":
                this.trigger = eTrigger.UI_Friends_AddFriends;
                break;

            case "组队Boss界面":
                this.trigger = eTrigger.UI_Boss;
                break;
            case "无尽迷宫界面触发":
                this.trigger = eTrigger.UI_NeverEnd;
                break;
            case "每日成就界面触发":
                this.trigger = eTrigger.UI_Achievement_Day;
                break;
            case "世界地图":
                this.trigger = eTrigger.UI_WorldMap;
                break;
            case "竞技场界面":
                this.trigger = eTrigger.UI_Arena;
                break;

            case "召唤界面":
                this.trigger = eTrigger.UI_Shop_PartnerAndEquip;
                break;
            case "抽取装备结果界面触发":
                this.trigger = eTrigger.UI_Shop_ItemResult;
                break;

            case "召唤结果界面":
                this.trigger = eTrigger.UI_PartnerResult;
                break;
            case "消息框触发":
                this.trigger = eTrigger.UI_MsgBox;
                break;
                
            case "关卡选择界面":
                this.trigger = eTrigger.UI_Chapter_Dungeon;
                break;
            case "好友助战界面触发":
                this.trigger = eTrigger.UI_AidBattle;
                break;
            case "角色强化界面":
                this.trigger = eTrigger.UI_Partner_Strength;
                break;
            case "商店三级菜单界面":
                this.trigger = eTrigger.UI_Shop_3rd;
                break;
            case "布阵界面":
                this.trigger  = eTrigger.UI_BattleFormation;
                break;
            case "荣誉商店界面":
                this.trigger = eTrigger.UI_Shop_Honor;
                break;
            case "无尽迷宫副本菜单":
                this.trigger = eTrigger.UI_Infinite_Select;
                break;
            case "无尽宝藏准备界面":
                this.trigger = eTrigger.UI_Infinite_BaoZang;
                break;
            case "无尽试炼准备界面":
                this.trigger = eTrigger.UI_Infinite_ShiLian;
                break;
            // The three synthesis labels map to UI_Comb and its two material panels, each a
            // distinct member.
            case "角色合成界面":
                this.trigger = eTrigger.UI_Comb;
                break;
            case "伙伴材料框":
                this.trigger = eTrigger.UI_Comb_PetMaterial;
                break;
            case "道具材料框":
                this.trigger = eTrigger.UI_Comb_ItemMaterial;
                break;
                
            case "角色升级界面":
                this.trigger = eTrigger.UI_RoleUpgrade;
                break;

            // An unmatched label leaves trigger unchanged. On a fresh object that is the field's
            // default of 0, which is Battle_BeforeFirstFight rather than None, so a wrong label in
            // the table makes the step look battle-triggered.
            default:
                break;
        }

    }

}
