/*
 * Loads combine rules from three config texts and answers lookups on them. The lazily created
 * single instance reads everything in its constructor: money and material counts per quality from
 * key=value sections, a pet table keyed by pet id, and a role list searched by job and quality.
 * Lookups return 0 or null when nothing matches, except GetMainRoleCombinedInfo, which reads the
 * per-job player stat caches.
 */
using System;
using System.Collections.Generic;
using rpc;

public class RoleCombineManager
{ 
    /// <summary>
    /// All three loads run on the first access to Instance; if one throws, mInstance stays null and
    /// the next access tries again.
    /// </summary>
    private RoleCombineManager()
    {
        ReadPetCombineConfig();
        ReadPetCombine();
        ReadRoleCombine();
    }

    private static RoleCombineManager mInstance = null;

    public static RoleCombineManager Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new RoleCombineManager();
            return mInstance;
        }
    }

    public static int DirectionalMeteralId = 10100001;

    Dictionary<string, int> dictMoney = new Dictionary<string, int>();
    Dictionary<string, int> dictStuffNum = new Dictionary<string, int>();
    Dictionary<int, PetCombInfo> dictPetCombInfo = new Dictionary<int, PetCombInfo>();
    List<RoleCombInfo> listRoleCombInfo = new List<RoleCombInfo>();



    /// <summary>
    /// Reads one section: it starts at the first line containing key, parses each name=value line
    /// from there on, and stops once the counter reaches 3, that is after two blank lines, or one
    /// blank line and another line containing key. For example QualityMoney, SS=500, blank, blank
    /// yields SS mapped to 500. Names are not trimmed, only the text between the first and second =
    /// is parsed as the value, and a repeated name throws ArgumentException.
    /// </summary>
    private void LoadData(string strContent, string key, Dictionary<string, int> dictResult)
    {
        // Only CRLF separates lines; a file with bare LF endings becomes one long line.
        string[] lines = strContent.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        int nTemp = 0;  // 记录匹配标志出现次数
        for (int i = 0; i < lines.Length; i++)
        {
            if (nTemp == 3)
            { break; }

            string str = lines[i];
            if (str.Contains(key))
            {
                ++nTemp;
            }
            if (nTemp > 0)
            {
                if (str == string.Empty)
                {
                    ++nTemp;
                }
                else
                {
                    if (str.Contains("="))
                    {
                        string[] content = str.Split('=');
                        dictResult.Add(content[0], int.Parse(content[1]));
                    }
                }
            }

        }

    }

    private void ReadPetCombineConfig()
    {
        string config = GlobalConfigTable.Instance.loadConfig("Config/pet/pet_combine_conf");
        LoadData(config, "QualityMoney", dictMoney);
        LoadData(config, "QualityStuffNum", dictStuffNum);

    }

    /// <summary>
    /// Keys are eQuality member names from ToString, so a config line SS=500 answers eQuality.SS; a
    /// missing name gives 0.
    /// </summary>
    public int GetMoneyByQuality(eQuality quality)
    {
        if (dictMoney.ContainsKey(quality.ToString()))
        {
            return dictMoney[quality.ToString()];
        }
        else
        {
            return 0;
        }
    }

    public int GetPetStuffNumByQuality(eQuality quality)
    {
        if (dictStuffNum.ContainsKey(quality.ToString()))
        {
            return dictStuffNum[quality.ToString()];
        }
        else
        {
            return 0;
        }
    }

    private void ReadPetCombine()
    {
        string strConfig = GlobalConfigTable.Instance.loadConfig("Config/pet/pet_combine");
        string[] lines = strConfig.Split(new string[] { "\r\n" }, StringSplitOptions.None);

        if (lines.Length <= 0) return;
        for (int i = 0; i < lines.Length - 1; i++)
        {
            if (i == 0) // 表头
            {
                continue;
            }

            string[] oneConfig = lines[i].Split('\t');

            PetCombInfo info = new PetCombInfo();

            info.Id = int.Parse(oneConfig[0]);
            info.DirectionalId = int.Parse(oneConfig[2]);

            // Column 3 is either a bare count or id,count;id,count. For 7,5;9,1 the directional
            // material is 7 with count 5 and the pet material is 9 with count 1. A pair that does
            // not split into exactly two parts stays at 0, and the bare form sets only the count.
            if (oneConfig[3].Contains(";"))
            {
                string[] deal1 = oneConfig[3].Split(';');
                string[] deal2 = deal1[0].Split(',');
                if (deal2.Length == 2)
                {
                    info.DirectionalMeteralId = int.Parse(deal2[0]);
                    info.DirectionalMeteralCount = int.Parse(deal2[1]);
                }
                string[] deal3 = deal1[1].Split(',');
                if (deal3.Length == 2)
                {
                    info.PetMeteralId = int.Parse(deal3[0]);
                    info.PetMeteralNum = int.Parse(deal3[1]);
                }
            }
            else
            {
                info.DirectionalMeteralCount = int.Parse(oneConfig[3]);
            }

            // A repeated pet id throws ArgumentException and aborts the whole load.
            dictPetCombInfo.Add(info.Id, info);

        }

    }

    private void ReadRoleCombine()
    {
        string strConfig = GlobalConfigTable.Instance.loadConfig("Config/role/role_combine");
        string[] lines = strConfig.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        if (lines.Length <= 0) return;
        for (int i = 0; i < lines.Length - 1; i++)
        {
            // Empty lines are skipped here as well as the header.
            if (i == 0 || lines[i].Length == 0) // 表头
            {
                continue;
            }

            string[] oneConfig = lines[i].Split('\t');

            RoleCombInfo info = new RoleCombInfo();

            info.jobId = int.Parse(oneConfig[0]);
            info.quality = (eQuality)int.Parse(oneConfig[1]);

            // With a comma, only the part after the first comma is the count, so 7,3 gives 3.
            if (oneConfig[2].Contains(","))
            {
                string[] deal1 = oneConfig[2].Split(',');
                info.DirectionalMeteralCount = int.Parse(deal1[1]);
            }
            else
            {
                info.DirectionalMeteralCount = int.Parse(oneConfig[2]);
            }

            // Rows are kept in file order, and GetRoleCombInfo returns the first row that matches
            // both job and quality.
            listRoleCombInfo.Add(info);

        }



    }

    public PetCombInfo GetPetCombInfoByPetId(int id)
    {
        if (dictPetCombInfo.ContainsKey(id))
        {
            return dictPetCombInfo[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Scans for the entry whose Id matches, which is the entry stored under that key, and resolves
    /// its DirectionalId through ColleagueManager; no match gives null.
    /// </summary>
    public Colleague GetDirectionalColleagueByPetId(int id)
    {
        foreach (var item in dictPetCombInfo)
        {
            if (item.Value.Id == id)
            {
                return ColleagueManager.Instance.GetColleagueById(item.Value.DirectionalId);
            }
        }
        return null;
    }

    public RoleCombInfo GetRoleCombInfo(int jobId, eQuality quality)
    {
        foreach (var item in listRoleCombInfo)
        {
            if (item.jobId == jobId && item.quality == quality)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the stats one quality step up at the same level, so quality 2 reads row 3, from the
    /// cache for the given job; any other job gives null.
    /// </summary>
    public PlayerData GetMainRoleCombinedInfo(int quality, int level, ERoleJob roleJob)
    {
        switch (roleJob)
        {
            case ERoleJob.ERJ_Assault:
                return CikeCache.instance.GetPlayerData(quality + 1, level);

            case ERoleJob.ERJ_Frigate:
                return ZhanshiCache.instance.GetPlayerData(quality + 1, level);

            case ERoleJob.ERJ_Ghost:
                return GongShouCache.instance.GetPlayerData(quality + 1, level);

            case ERoleJob.ERJ_Oracle:
                return MushiCache.instance.GetPlayerData(quality + 1, level);

            case ERoleJob.ERJ_Sniper:
                return FashiCache.instance.GetPlayerData(quality + 1, level);

            default:
                return null;
        }

    }
}
