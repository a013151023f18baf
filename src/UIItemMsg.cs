/*
 * Builds one chat line out of NGUI widgets. SetChatMsg stores the layout limits, ParseData breaks
 * the message into an ordered list of segment messages, and ShowMsg walks that list, creating a
 * text label, a clickable button or a VIP icon for each segment. All segments share one layout
 * cursor (positionX, positionY) that moves left to right. When a widget would pass maxWidth, the
 * cursor drops to a new row and lines grows. Once lines exceeds a positive maxLine, later segments
 * are skipped or destroyed. SetChatMsg has to run first, because the layout reads the limits it
 * sets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 显示上下滚动item信息的基础脚本
/// </summary>
public class UIItemMsg : MonoBehaviour
{
    /// <summary>
    /// Maps the ChatMsgType to a prefab name and loads it synchronously from the GameUI elements
    /// folder. A type not listed leaves the name empty, and CreateShow returns early if the result
    /// is null.
    /// </summary>
    public static GameObject New(ChatMsgType type)
    {
        string uiName = string.Empty;
        if (type == ChatMsgType.Txt)
            uiName = "ItemMsgTxt";
        else if (type == ChatMsgType.Btn)
            uiName = "ItemMsgBtn";
        else if (type == ChatMsgType.Icon)
            uiName = "ItemMsgIcon";
        else if (type == ChatMsgType.Root)
            uiName = "ItemMsg";

        return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", uiName);
    }
    /// <summary>
    /// Stays -1, since nothing here assigns it.
    /// </summary>
    [HideInInspector]
    public int width = -1;
    /// <summary>
    /// Stays -1 until ShowMsg computes it from the final row count.
    /// </summary>
    [HideInInspector]
    public int height = -1;
    private int maxWidth;
    /// <summary>
    /// Any value of 0 or less means no row limit, because every check tests maxLine &gt; 0.
    /// </summary>
    private int maxLine = -1;
    /// <summary>
    /// Counts rows starting from 1. Each wrap in CreateShow or CreateVipIcon adds one.
    /// </summary>
    public int lines = 1;
    private int offsetLeft;
    private int lineHeight;

    /// <summary>
    /// The layout cursor. Y starts at -8 and goes down by one row step on each wrap.
    /// </summary>
    private int positionX;
    private int positionY = -8;
    /// <summary>
    /// Padding added around a label to size its background sprite. btnHeightAdd is also part of the
    /// row step.
    /// </summary>
    private int btnWidthAdd = 24;
    private int btnHeightAdd = 6;
    /// <summary>
    /// Segments produced by ParseData and consumed in order by ShowMsg.
    /// </summary>
    List<rpc.S2C_SendChat> listChatMsg = new List<rpc.S2C_SendChat>();
    private IconChat VipiconId;
    /// <summary>
    /// The society icon that CreateShow appends after any segment flagged masterSociety. In the
    /// Icon branch, its offsetX sets both sides of the sprite.
    /// </summary>
    private IconChat coietyfistId = new IconChat("UI_Gild_war_icon_coin", 35, 40, string.Empty);
    /// <summary>
    /// Resets the cursor X to offsetLeft before parsing. It passes the result of Util.CloneProtoBuf
    /// rather than cmsg itself, because later steps write msg and masterSociety on the segments
    /// they receive.
    /// </summary>
    public void SetChatMsg(rpc.S2C_SendChat cmsg, int maxWidth, int maxLine,int offsetLeft, int lineHeight) {
        this.maxWidth = maxWidth;
        this.offsetLeft = offsetLeft;
        this.positionX = this.offsetLeft;
        this.lineHeight = lineHeight;
        this.maxLine = maxLine;
        ParseData(Util.CloneProtoBuf<rpc.S2C_SendChat>(cmsg));
        ShowMsg();
    }

    private void ShowMsg()
    {
        // Dispatch rule: ex_type 20000 is a VIP marker from addVipPrefix, 10000 is a player-name
        // button, and a system segment with a non-zero ex_type is a clickable item. Everything
        // else is plain text. For example, a world message from a VIP player yields a VIP icon, a
        // name button and a text label.
        foreach (rpc.S2C_SendChat m in listChatMsg) {
            if (m.ex_type == 20000)
            {
                CreateVipIcon(m);
                continue;
            }
            if (m.ex_type == 10000) {
                CreateShow(m, ChatMsgType.Btn);
                continue;
            }
            if (m.sys && m.ex_type != 0)
            {
                CreateShow(m, ChatMsgType.Btn);

            }
            else {
                CreateShow(m, ChatMsgType.Txt);
            }
        }
        // NGUIText.fontSize is the static value SetLabelStyle last copied from a text label.
        // Example: 2 rows, font 20, btnHeightAdd 6, lineHeight 0 gives 2*26 + 0 = 52.
        height = lines * (NGUIText.fontSize + btnHeightAdd) + (lines-1) * lineHeight;
        // Overflow checks increment lines before giving up, so lines can end at maxLine+1. This
        // step brings it back to maxLine. Height has already been computed at that point.
        if (maxLine > 0 && lines > maxLine)
        {
            lines--;
        }

    }

    /// <summary>
    /// Appends a marker segment with ex_type 20000 only when vipLevel &gt; 0. Its place in the list
    /// depends on when this is called, so callers call it just before adding the segment the icon
    /// should precede.
    /// </summary>
    void addVipPrefix(rpc.S2C_SendChat cmsg)
    {
        if (cmsg.vipLevel > 0)
        {
            rpc.S2C_SendChat _vipmsg = new rpc.S2C_SendChat();
            _vipmsg.ex_type = 20000;
            _vipmsg.vipLevel = cmsg.vipLevel;
            listChatMsg.Add(_vipmsg);
        }

    }
    /// <summary>
    /// 根据不同的数据类型构建文本
    /// 系统提示处理
    /// 物品描述处理
    /// </summary>
    private void ParseData(rpc.S2C_SendChat cmsg)
    {
        // For system messages, GetMsgInfo returns the template split at its click points and
        // GetMsgItemText returns the clickable pieces. The loop interleaves them: info at even i,
        // item text at odd i. Example: template pieces ["A ", " B"] and item ["Sword"] give three
        // segments: "A ", the "Sword" button, " B".
        if (cmsg.sys)
        {//提示信息
            string[] infoTextArray = GetMsgInfo(cmsg);
            string[] txtArray = GetMsgItemText(cmsg);
            int infoTextIndex = 0, txtIndex = 0;
            for (int i = 0; i < infoTextArray.Length + txtArray.Length; i++)
            {
                rpc.S2C_SendChat sendml = new rpc.S2C_SendChat();
                sendml.sys = cmsg.sys;
                sendml.name = cmsg.name;
                sendml.guid = cmsg.guid;
                // Info pieces default to ex_type 0 so ShowMsg renders them as text. Odd pieces
                // take cmsg.ex_type so they become buttons.
                sendml.ex_type = 0;
                sendml.ex_id = cmsg.ex_id;
                sendml.ex_level = cmsg.ex_level;
                sendml.ex_quality = cmsg.ex_quality;
                if (i % 2 == 0)
                {
                    sendml.ex_type = 0;
                    // "$vip" is put before the name by GetMsgInfo. Removing it and calling
                    // addVipPrefix here places the VIP icon ahead of this piece's segments.
                    if (infoTextArray[infoTextIndex].Contains("$vip"))
                    {
                        infoTextArray[infoTextIndex] = infoTextArray[infoTextIndex].Replace("$vip", "");
                        addVipPrefix(cmsg);
                    }

                    // "$masterSociety" follows the player name. Text before each marker becomes
                    // its own segment flagged masterSociety, so CreateShow adds the society icon
                    // right after it. Text after the last marker stays in sendml. Example:
                    // "Bob$masterSociety won" gives "Bob" (flagged) then " won".
                    if (infoTextArray[infoTextIndex].Contains("$masterSociety"))
                    {
                        string[] temp = Util.Split(infoTextArray[infoTextIndex], "$masterSociety");
                        for (int j = 0; j < temp.Length - 1;j++ )
                        {
                            rpc.S2C_SendChat _sendml= new rpc.S2C_SendChat();   
                            _sendml.sys = cmsg.sys;
                            _sendml.name = cmsg.name;
                            _sendml.guid = cmsg.guid;
                            _sendml.ex_type = 0;
                            _sendml.ex_id = cmsg.ex_id;
                            _sendml.ex_level = cmsg.ex_level;
                            _sendml.masterSociety = cmsg.masterSociety;
                            _sendml.ex_quality = cmsg.ex_quality;
                            _sendml.msg = temp[j];
                            listChatMsg.Add(_sendml);
                        }
                        infoTextArray[infoTextIndex] = temp[temp.Length - 1];
                    }
                    sendml.msg = infoTextArray[infoTextIndex];
                    infoTextIndex++;
                }
                else
                {
                    sendml.ex_type = cmsg.ex_type;
                    if (txtArray[txtIndex].Contains("$vip"))
                    {
                        txtArray[txtIndex] = txtArray[txtIndex].Replace("$vip", "");
                        addVipPrefix(cmsg);
                    }
                    if (txtArray[txtIndex].Contains("$masterSociety"))
                    {
                        string[] temp = Util.Split(txtArray[txtIndex], "$masterSociety");
                        for (int j = 0; j < temp.Length - 1; j++)
                        {
                            rpc.S2C_SendChat _sendml = cmsg;
                            _sendml.sys = cmsg.sys;
                            _sendml.name = cmsg.name;
                            _sendml.guid = cmsg.guid;
                            _sendml.ex_type = cmsg.ex_type;
                            _sendml.ex_id = cmsg.ex_id;
                            _sendml.ex_level = cmsg.ex_level;
                            _sendml.ex_quality = cmsg.ex_quality;
                            _sendml.masterSociety = cmsg.masterSociety;
                            _sendml.msg = temp[txtIndex];
                            listChatMsg.Add(_sendml);
                        }
                        txtArray[txtIndex] = temp[temp.Length - 1];
                    }
                    sendml.msg = txtArray[txtIndex];
                    txtIndex++;
                }
                listChatMsg.Add(sendml);
            }
        }
        else
        {
            
            // Non-private channels give a name button (ex_type 10000) carrying the guid, followed
            // by the body. The body's masterSociety is false, so the society icon follows only the
            // name.
            if (cmsg.ct != rpc.ChannelType.CH_PM)
            {
                //世界，公会和队伍频道文字处理
                addVipPrefix(cmsg);
                rpc.S2C_SendChat playermsg = new rpc.S2C_SendChat();
                rpc.S2C_SendChat txtmsg = new rpc.S2C_SendChat();
                playermsg.ex_type = 10000;
                playermsg.msg = cmsg.name;
                playermsg.masterSociety = cmsg.masterSociety;
                playermsg.guid = cmsg.guid;
                txtmsg.ex_type = cmsg.ex_type;
                txtmsg.msg = cmsg.msg;
                txtmsg.masterSociety = false;
                txtmsg.guid = cmsg.guid;
                listChatMsg.Add(playermsg);
                listChatMsg.Add(txtmsg);
            }
            else
            {
                //私聊频道文字处理
                rpc.S2C_SendChat playermsg = new rpc.S2C_SendChat();
                playermsg.ex_type = 3;
                playermsg.ct = rpc.ChannelType.CH_PM;
                playermsg.msg = cmsg.name;
                playermsg.guid = cmsg.guid;
                playermsg.masterSociety = cmsg.masterSociety;
                if (cmsg.idx == 0)
                {
                    rpc.S2C_SendChat txtmsg6 = new rpc.S2C_SendChat();
                    txtmsg6.ex_type = 0;
                    txtmsg6.ct = rpc.ChannelType.CH_PM;
                    txtmsg6.msg = Language.Lang(1570585);
                    txtmsg6.masterSociety = false;

                    rpc.S2C_SendChat txtmsg7 = new rpc.S2C_SendChat();
                    txtmsg7.ex_type = 0;
                    txtmsg7.ct = rpc.ChannelType.CH_PM;
                    txtmsg7.msg = Language.Lang(1570586);
                    txtmsg7.masterSociety = false;
                    playermsg.ex_type = 10000;
                    listChatMsg.Add(txtmsg6);
                    addVipPrefix(cmsg);
                    listChatMsg.Add(playermsg);
                    listChatMsg.Add(txtmsg7);
                }
                else if (cmsg.idx == 1)
                {
                    addVipPrefix(cmsg);
                    rpc.S2C_SendChat txtmsg= new rpc.S2C_SendChat();
                    txtmsg.ex_type = 0;
                    txtmsg.ct = rpc.ChannelType.CH_PM;
                    txtmsg.msg = Language.Lang(1570587);
                    playermsg.ex_type = 10000;
                    txtmsg.masterSociety = false;
                    listChatMsg.Add(playermsg);
                    listChatMsg.Add(txtmsg);
                }
                else
                {
                    addVipPrefix(cmsg);
                    rpc.S2C_SendChat txtmsg = new rpc.S2C_SendChat();
                    txtmsg.ex_type = 0;
                    txtmsg.ct = rpc.ChannelType.CH_PM;
                    txtmsg.msg = "：";
                    txtmsg.masterSociety = false;
                    listChatMsg.Add(playermsg);
                    listChatMsg.Add(txtmsg);
                }
                // The body is the cloned message itself. Its ct stays CH_PM, so GetColorfulText
                // colors it as private chat.
                listChatMsg.Add(cmsg);
            }
        }

    }

    /// <summary>
    /// Picks a localized template id from ex_type, the message source and ex_quality. Items (1) and
    /// pets (2) share the boss and mall ids and differ only for strengthen. Placeholders are then
    /// replaced: $NAME becomes "$vip" plus the name (plus "$masterSociety" when flagged), $LEVEL
    /// becomes "+MAX", $Text becomes the context text, and $Click becomes "click".
    /// </summary>
    private string[] GetMsgInfo(rpc.S2C_SendChat cmsg)
    {//System Info
        string[] txtArray = null;
        int infoType = -1;
        if (cmsg.ex_type == 1)
        {
            if (cmsg.from == rpc.MsgFromType.MSG_BOSS)
            {
                if (cmsg.ex_quality == 4 || cmsg.ex_quality==5)
                    infoType = 1520018;
                else if (cmsg.ex_quality==6)
                    infoType = 1520019;
            }
            else if (cmsg.from == rpc.MsgFromType.MSG_Mall)
            {
                if (cmsg.ex_quality == 4 || cmsg.ex_quality==5)
                    infoType = 1520020;
                else if (cmsg.ex_quality == 6)
                    infoType = 1520021;
            }
            else if (cmsg.from == rpc.MsgFromType.MSG_Strengthen)
            {
                infoType = 1520023;

            }
        }
        else if (cmsg.ex_type == 2)
        {
            if (cmsg.from == rpc.MsgFromType.MSG_BOSS)
            {

                if (cmsg.ex_quality == 4 || cmsg.ex_quality == 5)
                    infoType = 1520018;
                else if (cmsg.ex_quality == 6)
                    infoType = 1520019;

            }
            else if (cmsg.from == rpc.MsgFromType.MSG_Mall)
            {
                if (cmsg.ex_quality == 4 || cmsg.ex_quality == 5)
                    infoType = 1520020;
                else if (cmsg.ex_quality == 6)
                    infoType = 1520021;
            }
            else if (cmsg.from == rpc.MsgFromType.MSG_Strengthen)
            {
                infoType = 1520022;

            }
            else if (cmsg.from == rpc.MsgFromType.MSG_Compound)
            {//合成成功
                infoType = 1570984;
            }
        }
        else if (cmsg.ex_type == 3)
        {//通关卡牌挑战
            infoType = 1570927;
        }
        else if (cmsg.ex_type == 4)//社团探险
        {
            infoType = 1570929;
        }
        else if (cmsg.ex_type == 5)//社团战
        {
            infoType = 1000000363;
        }


        string str = Language.Lang(infoType);
        if (cmsg.masterSociety)
            str = str.Replace("$NAME", "$vip" + cmsg.name + "$masterSociety");
        else
            str = str.Replace("$NAME", "$vip" + cmsg.name);
        str = str.Replace("$LEVEL", "+MAX");

        string dotxt = "";
        // The context text depends on ex_type. For 3, ex_quality holds the difficulty and ex_level
        // leads to the chapter, shown as "difficulty·chapter" in a difficulty format. For 4,
        // ex_level is the society dungeon id. For 5, it is the society name.
        if (cmsg.ex_type == 3)
        {
            dotxt = Language.Lang(GetDifficultyColor((eDifficulty)cmsg.ex_quality),
                string.Format("{0}·{1}", Chapter.GetDifficultyText((eDifficulty)cmsg.ex_quality),
                    Language.Lang(LevelManager.Instance.GetChapterById(LevelManager.Instance.GetChapterId(cmsg.ex_level)).name_id)));
        }
        else if (cmsg.ex_type == 4)
        {
            dotxt = Language.Lang(1570974, string.Format("{0}·{1}", Language.Lang(1570487),
                Language.Lang(LevelManager.Instance.getSocietyDungeonById(cmsg.ex_level, 1).nameId)));
        }
        else if (cmsg.ex_type == 5)
        {
            dotxt = cmsg.societyName.ToString();
        }

        str = str.Replace("$Text", dotxt);
        str = str.Replace("$Click", "click");

        // A case-insensitive split on "click", so each former $Click becomes the gap where
        // ParseData inserts an item segment.
        txtArray = System.Text.RegularExpressions.Regex.Split(str, "click", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        
       
        return txtArray;
    }

    /// <summary>
    /// Maps a difficulty to a localized format id. Unknown values fall back to the Normal id.
    /// </summary>
    int GetDifficultyColor(eDifficulty difficulty)
    {
        switch (difficulty)
        {
            case eDifficulty.Normal:
                return 1570978;
            case eDifficulty.Elite:
                return 1570979;
            case eDifficulty.Hero:
                return 1570980;
            case eDifficulty.Legend:
                return 1570981;
            case eDifficulty.Myth:
                return 1570982;
            default:
                return 1570978;
        }
    }

    /// <summary>
    /// Returns a one-element array with the clickable text. For items, quality 4–5 always uses
    /// source text 1520024, quality 6 uses it only for strengthening (otherwise 1520025), and any
    /// other quality gives an empty piece. Any ex_type outside 1–5 leaves the result null.
    /// </summary>
    private string[] GetMsgItemText(rpc.S2C_SendChat cmsg)
    {//e.g. Item Name
        string[] txtArray = null;
        string txt = string.Empty;
        if (cmsg.ex_type == 1)
        {
            ItemBase itemData = ItemFactory.Instance.GetItemData( cmsg.ex_id);
            if (cmsg.ex_quality == 4 || cmsg.ex_quality == 5)
            {
                txtArray = new string[] { ((eQuality)cmsg.ex_quality).ToString() + " " + Language.Lang(1520024) + " " + Language.Lang(itemData.m_NameId)};
            }
            else if (cmsg.ex_quality == 6)
            {
                int obtainSourceTxt = cmsg.from == rpc.MsgFromType.MSG_Strengthen ? 1520024 : 1520025;

                txtArray = new string[] { ((eQuality)cmsg.ex_quality).ToString() + " " + Language.Lang(obtainSourceTxt) + " " + Language.Lang(itemData.m_NameId)};
            }
            else
            {
                txtArray = new string[] { string.Empty };
            }
        }
        else if (cmsg.ex_type == 2)
        {
            // If the pet lookup fails, the main role's name is used instead.
            Colleague colleague = ColleagueManager.Instance.GetColleagueById(cmsg.ex_id);

            if (colleague != null)
            {
                int name = colleague.Name;
                txtArray = new string[] { ((eQuality)cmsg.ex_quality).ToString() + " " + Language.Lang(1520026) + " " + Language.Lang(name)};
            }
            else
                txtArray = new string[] { ((eQuality)cmsg.ex_quality).ToString() + " " + Language.Lang(1520026) + " " + Account.instance.mPlayer.getMainRole().mName };
        }
        else if (cmsg.ex_type == 3)
        {//通关卡牌挑战
            txt = Language.Lang(1570949, Language.Lang(1570948));
            txtArray = new string[] { txt };
        }
        else if (cmsg.ex_type == 4)//社团探险
        {
            txt = Language.Lang(1570949, Language.Lang(1570948));
            txtArray = new string[] { txt };
        }
        else if (cmsg.ex_type == 5)
        {
            txt = Language.Lang(1570949, Language.Lang(1000000453));
            txtArray = new string[] { txt };
        }
        return txtArray;
    }

    /// <summary>
    /// Uses the shared scroll sprite as the default background for text and button segments.
    /// </summary>
    private void CreateShow(rpc.S2C_SendChat cmsg, ChatMsgType type)
    {
        IconChat iconTemp = new IconChat("UI_common_scroll", 40, 40, string.Empty);
        CreateShow(cmsg, type, iconTemp);
    }

    /// <summary>
    /// Loads the prefab for the type, parents it under this object and colors the label. Roots
    /// carrying a UISprite are placed as one unbreakable widget. Otherwise the label is
    /// word-wrapped across rows, and this method calls itself for the remainder.
    /// </summary>
    private void CreateShow(rpc.S2C_SendChat cmsg, ChatMsgType type, IconChat icon)
    {
        // Nothing is built once the row limit has already been passed.
        if (maxLine > 0 && lines > maxLine)
            return;

        string content = cmsg.msg;

        UISprite spriteIcon = null;
        UILabel label;
        BoxCollider box;

        GameObject bj = UIItemMsg.New(type);
        if (bj == null)
            return;
        bj.transform.parent = this.gameObject.transform;
        bj.transform.localScale = Vector3.one;
        MyTools.ChangeLayer(bj, this.gameObject.layer, false);
        label = bj.GetComponent<UILabel>();
        if (label == null)
            label = bj.GetComponentInChildren<UILabel>();

        label.CalculateBounds();
        label.text = GetColorfulText(cmsg);
        // "#fist" is stripped from the shown text only.
        if (label.text.Contains("#fist"))
            label.text = label.text.Replace("#fist", string.Empty);

        label.transform.localPosition = new Vector3(12, 0, 0);
        if ((spriteIcon = bj.GetComponent<UISprite>()))
        {
            spriteIcon.spriteName = icon.iconId;
            // Icon segments are a square of offsetX, and their label shows the icon's own text.
            if (type == ChatMsgType.Icon)
            {
                spriteIcon.width = icon.offsetX;
                spriteIcon.height = icon.offsetX;
                label.text = icon.text;
            }
            else
            {
                spriteIcon.width = label.width + btnWidthAdd;
                spriteIcon.height = label.height + btnHeightAdd;
            }
            // Reserves 35 extra units for the society icon. The cursor step below subtracts them
            // again, so the icon created at the end sits inside that space.
            if (cmsg.masterSociety)
            {
                spriteIcon.width += 35;
            }
        }
        UIItemMsgBtn imsgBtn = bj.GetComponent<UIItemMsgBtn>();
        if (imsgBtn)
        {
            // The collider matches the sprite size and is centered at half its width, so it spans
            // x from 0 to width in local space.
            box = imsgBtn.box;
            box.size = new Vector3(spriteIcon.width, spriteIcon.height, 0f);
            box.center = new Vector3(spriteIcon.width / 2, 0, 0);
            imsgBtn.itemId = cmsg.ex_id;
            imsgBtn.level = cmsg.ex_level;
            imsgBtn.ex_type = cmsg.ex_type;
            imsgBtn.PlayerGuid = cmsg.guid;
            // For name buttons msg holds the player name, which UIItemMsgBtn shows in the
            // private-chat popup.
            imsgBtn.palyername = cmsg.msg;
        }
        //计算位置
        if (spriteIcon != null)
        {
            // Widgets never split. Example: maxWidth 424, positionX 400, width 50 sends the widget
            // to offsetLeft on the next row, one step of fontSize + btnHeightAdd + lineHeight
            // lower.
            if (positionX + spriteIcon.width > maxWidth)
            {
                positionX = offsetLeft;
                positionY = positionY - label.fontSize - btnHeightAdd - lineHeight;
                lines++;
                if (maxLine > 0 && lines > maxLine)
                {
                    // The widget that would open a row past the limit is removed rather than
                    // shown.
                    Destroy(bj);
                    return;
                }
            }
            bj.transform.localPosition = new Vector3(positionX, positionY, 0);
            positionX = positionX + spriteIcon.width;
            if (cmsg.masterSociety)
            {
                positionX = positionX - 35;
            }
            if (cmsg.ex_type == 1)
            {
                // Item segments keep only their label and collider visible.
                spriteIcon.enabled = false;
            }
        }
        else
        {
            // Wraps to the width left on this row and keeps only the first wrapped line here.
            SetLabelStyle(label);
            string content2 = cmsg.msg;
            string content1 = string.Empty;
            NGUIText.WrapText(cmsg.msg, out content1);
            int t_index = content1.IndexOf("\n");
            cmsg.msg = t_index <= -1 ? content1 : content1.Substring(0, t_index);
            label.text = GetColorfulText(cmsg);
            label.CalculateBounds();
            bj.transform.localPosition = new Vector3(positionX, positionY, 0);
            positionX = positionX + label.width;
            // The remainder is either the text after the first line break or the tail WrapText
            // dropped. Example: "hello world" with room for "hello" leaves "world" for the next
            // row, laid out by the recursive call at the full width from offsetLeft.
            if (t_index > -1 || content2.Length > content1.Length)
            {
                content1 = t_index <= -1 ? content2.Remove(0, content1.Length) : content1.Remove(0, t_index).Replace("\n", string.Empty);
                if (content1.Length > 0)
                {
                    positionX = offsetLeft;
                    positionY = positionY - label.fontSize - btnHeightAdd - lineHeight;
                    lines++;
                    if (maxLine > 0 && lines > maxLine)
                        return;
                    cmsg.msg = content1;
                    // Reuses the same cmsg, now holding only the remainder.
                    CreateShow(cmsg, ChatMsgType.Txt);
                }
            }
        }

        //公会图标
        if (cmsg.masterSociety)
        {
            // Clearing the flag first stops the icon call, and the outer frames of a wrapped text,
            // from adding a second icon. As a result, the icon follows only the last piece.
            cmsg.masterSociety = false;
            CreateShow(cmsg, ChatMsgType.Icon, coietyfistId);
        }
    }

    /// <summary>
    /// Places a VIP badge scaled to 0.55 and raises its depth by 30 so it draws above the text
    /// widgets. A wrap steps down by the scaled icon height. The badge is positioned by its center,
    /// 5 units up, and the cursor advances by the scaled width. Example: width 60 advances 33.
    /// </summary>
    private void CreateVipIcon(rpc.S2C_SendChat cmsg)
    {
        if (maxLine > 0 && lines > maxLine)
            return;
        Sprite_VipIcon vip = Sprite_VipIcon.New(cmsg.vipLevel);
        UISprite icon = vip.Sprite_Icon;
        icon.depth += 30;
        vip.Label_VipLevel.depth += 30;
        icon.transform.parent = this.gameObject.transform;
        float scale = 0.55f;
        icon.transform.localScale = Vector3.one * scale;
        MyTools.ChangeLayer(icon.gameObject, this.gameObject.layer, false);
        if (positionX + icon.width*scale > maxWidth)
        {
            positionX = offsetLeft;
            positionY = positionY - (int)(icon.height * scale);
            lines++;
            if (maxLine > 0 && lines > maxLine)
            {
                Destroy(icon.gameObject);
                return;
            }
        }
        icon.transform.localPosition = new Vector3(positionX + (int)(icon.width * scale / 2), positionY + 5, 0);
        positionX = positionX + (int)(icon.width * scale);
    }
    
    /// <summary>
    /// Copies the label's font settings into NGUIText's static state so WrapText measures text as
    /// this label would. The width is the space left on the row. Example: 424 - 150 = 274.
    /// </summary>
    private void SetLabelStyle(UILabel label)
    {
        NGUIText.fontSize = label.fontSize;
        NGUIText.finalSize = label.fontSize;
        NGUIText.dynamicFont = label.trueTypeFont;
        NGUIText.fontStyle = label.fontStyle;
        NGUIText.alignment = label.alignment;
        NGUIText.spacingX = label.spacingX;
        NGUIText.finalSpacingX = label.spacingX;
        NGUIText.rectWidth = maxWidth - positionX;
        NGUIText.useSymbols = true;
    }

    //渲染相应字段的颜色
    private string GetColorfulText(rpc.S2C_SendChat cmsg)
    {
        string content = cmsg.msg;
        if (cmsg.sys)
        {
            if (cmsg.ex_type != 1 && cmsg.ex_type != 2)
                content = "[12fc54]" + content + "[-]";
            else
            {
                content = ItemBase.ColorFormat(content, (eQuality)cmsg.ex_quality);
            }
        }
        else
        {
            if (cmsg.ct != rpc.ChannelType.CH_PM)
            {
                switch (cmsg.ct)
                {
                    case rpc.ChannelType.CH_World:
                        content = "[ffd727]" + content + "[-]";
                        break;
                    case rpc.ChannelType.CH_Tong:
                        content = "[00FFFF]" + content + "[-]";
                        break;
                    case rpc.ChannelType.CH_Team:
                        content = "[ffd727]" + content + "[-]";
                        break;
                }
            }
            else
            {
                content = "[FF81FF]" + content + "[-]";
            }

        }
        return content;
    }
}
