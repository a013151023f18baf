/*
 * Routes player stat lookups to the cache for the player's job. Each of the five handled jobs has
 * its own cache singleton keyed by quality and level. Any other job gets a new empty PlayerData or
 * a max level of 0. The manager holds no state and is created lazily by Instance.
 */
using UnityEngine;
using rpc;

/// <summary>
/// 所属项目: 新api的对战风暴项目
/// 创建时间: 2014-06-06
/// </summary>
public class PlayerDataManager
{
    #region 成员变量区
    private static PlayerDataManager _instance;
    #endregion

    #region 公有方法区
    public PlayerData GetPlayerData(int quality, int level, ERoleJob roleJob)
    {
        // This object is replaced in all five handled cases and returned only for a job not
        // listed, so that case still yields a new PlayerData.
        PlayerData playerData = new PlayerData();
        switch (roleJob)
        {
            case ERoleJob.ERJ_Assault:  //刺客 品质 太地 等级  
                playerData = CikeCache.instance.GetPlayerData(quality, level);
                break;
            case ERoleJob.ERJ_Frigate:  //战士
                playerData = ZhanshiCache.instance.GetPlayerData(quality, level);
                break;
            case ERoleJob.ERJ_Ghost:    //弓手
                playerData = GongShouCache.instance.GetPlayerData(quality, level);
                break;
            case ERoleJob.ERJ_Oracle:   //术士
                playerData = MushiCache.instance.GetPlayerData(quality, level);
                break;
            case ERoleJob.ERJ_Sniper:   //法师
                playerData = FashiCache.instance.GetPlayerData(quality, level);
                break;
            default:
                break;
        }
        return playerData;
    }

    /// <summary>
    /// 给竞技场提供的方法
    /// </summary>
    /// <param name="quality">竞技场的品质 都为太地1</param>
    /// <param name="roleJob">职业</param>
    /// <returns>最大等级</returns>
    public int GetPlayerMaxLevel(int quality, ERoleJob roleJob)
    {
        // 0 is returned for a job that is not one of the five handled.
        int maxLevel = 0;
        switch (roleJob)
        {
            case ERoleJob.ERJ_Assault:  //刺客 品质 太地 等级  
                maxLevel = CikeCache.instance.GetMaxLevel(quality);
                break;
            case ERoleJob.ERJ_Frigate:  //战士
                maxLevel = ZhanshiCache.instance.GetMaxLevel(quality);
                break;
            case ERoleJob.ERJ_Ghost:    //弓手
                maxLevel = GongShouCache.instance.GetMaxLevel(quality);
                break;
            case ERoleJob.ERJ_Oracle:   //术士
                maxLevel = MushiCache.instance.GetMaxLevel(quality);
                break;
            case ERoleJob.ERJ_Sniper:   //法师
                maxLevel = FashiCache.instance.GetMaxLevel(quality);
                break;
            default:
                break;
        }
        return maxLevel;
    }

    #endregion

    #region 属性定义区
    public static PlayerDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PlayerDataManager();
            }
            return _instance;
        }
    }
    #endregion
}
