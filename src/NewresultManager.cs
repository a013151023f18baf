/*
 * Handles chapter-clear and dungeon multi-star award requests and their server replies, keeping
 * Account's claimed chapters and dungeon award levels in step. Request methods only send RPCs;
 * reply handlers update Account and notify the UI through two public hooks, callback with no
 * argument and ChoeseBoxStata with the award result. Both hooks are plain fields, so assigning one
 * replaces the earlier listener.
 */
using System;
using System.Linq;
using UnityEngine;
using rpc;

/// <summary>
/// 所属项目: 新api的对战风暴项目
/// 文件描述: 结算制管理器
/// 创建时间: 2014-08-25
/// </summary>
public class NewresultManager
{
    #region 成员变量区
    /// <summary>
    /// Receives the award result after a reply; when null, nobody is told.
    /// </summary>
    public Action<GetAwardResult> ChoeseBoxStata;       //多星奖励的结果
    /// <summary>
    /// Runs before ChoeseBoxStata in DocallBack but after it in ShouldGetAwardLevel.
    /// </summary>
    public Action callback = null;
    private static NewresultManager instance;
    #endregion

    #region 公有方法区
    /// <summary>
    /// 章节通关奖励返回
    /// </summary>
    public void OnChapterPassAward(object o)
    {
        // Listeners run before the chapter id is recorded as claimed, so during the call they
        // still see the old Account list. The Contains check keeps that list free of duplicates.
        S2C_GetChapterPassAward msg = (S2C_GetChapterPassAward)o;
        DocallBack(msg.result);
        if (!Account.instance.m_GetedChapterIds.Contains(msg.chapterID))
        {
            Account.instance.m_GetedChapterIds.Add(msg.chapterID);
        }
    }

    public void RequestChapterPassAward(int chapterId)
    {
        C2S_GetChapterPassAward msg = new C2S_GetChapterPassAward();
        msg.chapterID = chapterId;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_GetChapterPassAward>(msg);
    }

    /// <summary>
    /// 请求副本多星奖励
    /// </summary>
    public void RequestWujingPassAward(int dungeonId, int awardlevel)
    {
        C2S_GetNextCanGetAwardLevel msg = new C2S_GetNextCanGetAwardLevel();
        msg.dungeonID = dungeonId;
        msg.awardLevel = awardlevel;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_GetNextCanGetAwardLevel>(msg);
    }

    /// <summary>
    /// 副本多星奖励
    /// </summary>
    public void GetNextCanGetAwardLevel(object o)
    {
        S2C_GetNextCanGetAwardLevel msg = (S2C_GetNextCanGetAwardLevel)o;
        DocallBack(msg.result);
    }

    private void DocallBack(GetAwardResult result)
    {
        if (callback != null)
        {
            callback();
        }
        if (ChoeseBoxStata != null)
        {
            // Listeners get GAR_Geted in place of GAR_Unknown from this path.
            if (result == GetAwardResult.GAR_Unknown)
            {
                result = GetAwardResult.GAR_Geted;
            }
            ChoeseBoxStata(result);
        }
    }

    
    /// <summary>
    /// 返回已经领取的章节章节通关奖励
    /// </summary>
    public void AwardGetedChapterIds(object o)
    {
        // Clearing comes first, so a null message leaves the list empty rather than stale.
        Account.instance.m_GetedChapterIds.Clear();
        if (o == null) return;
        S2C_AwardGetedChapterIds msg = (S2C_AwardGetedChapterIds)o;
        foreach (int value in msg.awardGetedChapterIds)
        {
            Account.instance.m_GetedChapterIds.Add(value);
        }

    } 

    /// <summary>
    /// 最后可领取的多星奖励
    /// </summary>
    public void ShouldGetAwardLevel(object o)
    {
        // A null message leaves the stored levels untouched.
        if (o == null) return;
        S2C_ShouldGetAwardLevel msg = (S2C_ShouldGetAwardLevel)o;
        foreach (DungeonAwardLevel dungeonAwardLevel in msg.dungeonAwardLevel)
        {
            // For a dungeon already stored, the entry is replaced and both hooks fire once per
            // such entry; a dungeon seen for the first time is only stored, with no notification.
            if (Account.instance.mMysteriousNewresultCustoms.ContainsKey(dungeonAwardLevel.nDungeonId))
            {
                Account.instance.mMysteriousNewresultCustoms[dungeonAwardLevel.nDungeonId] = dungeonAwardLevel;
                if (ChoeseBoxStata != null)
                {
                    ChoeseBoxStata(dungeonAwardLevel.result);
                }
                if (callback != null)
                {
                    callback();
                }
            }
            else
            {
                Account.instance.mMysteriousNewresultCustoms.Add(dungeonAwardLevel.nDungeonId, dungeonAwardLevel);
            }
        }
    }
    #endregion

    #region 属性定义区
    public static NewresultManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NewresultManager();
            }
            return instance;
        }
    }
    #endregion
}
