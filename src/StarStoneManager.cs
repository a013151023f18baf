/*
 * Loads a tab-separated table mapping an item id to a star stone value and cost, and answers
 * lookups by item id. Unknown ids return 0 for both value and cost, so a missing entry reads the
 * same as one configured as 0.
 */
using UnityEngine;
using System.Collections.Generic;

struct StarStoneValueCost
{
    public int nValue;
    public int nCost;
}

public class StarStoneManager 
{
    private static StarStoneManager m_Instance = null;
    private Dictionary<int, StarStoneValueCost> m_dicStarStoneValueCost = new Dictionary<int, StarStoneValueCost>();

    public static StarStoneManager Instance
    { 
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new StarStoneManager();
            }
            return m_Instance;
        }
    }

    public void ParseComebineConfig(string tData)
    {
        // Cleared first so that reparsing replaces the table.
        m_dicStarStoneValueCost.Clear();
        string[] one = tData.Split('\n');
        if (one.Length <= 0)
            return;

        int temp = 0;
        for (int i = 0; i != one.Length; ++i)
        {
            // The first line is treated as a header and the last line is always skipped. The text
            // must therefore end with a newline, or its final data row is lost.
            if (i == 0 || i == one.Length -1)
                continue;
            string[] two = one[i].Split('\t');
            // Strips the carriage return that CRLF line endings leave on the last cell.
            two[two.Length - 1] = two[two.Length - 1].Replace("\r", string.Empty);

            temp = 0;
            StarStoneValueCost ssvc = new StarStoneValueCost();
            // Columns are id, value, cost; for example, the row "1001\t5\t20" stores value 5 and
            // cost 20 under id 1001. A duplicate id makes Add throw.
            int nId = int.Parse(two[temp++]);
            ssvc.nValue = int.Parse(two[temp++]);
            ssvc.nCost = int.Parse(two[temp++]);

            m_dicStarStoneValueCost.Add(nId, ssvc);
        }
    }

    public  int   GetStarStoneValue(int ItemId)
    {
        if(m_dicStarStoneValueCost.ContainsKey(ItemId))
        {
            return m_dicStarStoneValueCost[ItemId].nValue;
        }
        return 0;
    }

    public int GetStarStoneCost(int nItemId)
    {
        if (m_dicStarStoneValueCost.ContainsKey(nItemId))
        {
            return m_dicStarStoneValueCost[nItemId].nCost;
        }
        return 0;
    }

}
