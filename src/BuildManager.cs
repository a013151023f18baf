/*
 * Singleton holding the minimum role level for each home building, keyed by the BuildState name.
 * ParseTaskValue rebuilds it from config text.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class BuildManager{
	public enum BuildState { Society, CashCow, Activitylist,WorldBoss,Fight,Arena, Shop,Other};
	
    private static BuildManager instance;
    public Dictionary<string, int> homeLimitLevel = new Dictionary<string, int>();

    public static BuildManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BuildManager();
            }
            return instance;
        }
    }

    
    public void ParseTaskValue(string tData)
    {
        string[] msg = tData.Split('\n');
        if (msg.Length <= 0) { return; }
        homeLimitLevel.Clear();
        // The first line is a header. Each other line reads as Name=Level after tabs are removed,
        // so "Shop=15" stores 15 under "Shop". Lines without exactly one '=' are skipped, and a
        // repeated name throws on Add.
        for (int i = 1; i != msg.Length; i++)
        {
            msg[i] = msg[i].Replace("\t", string.Empty);
            string[] tmp = msg[i].Split('=');
            if (tmp.Length != 2) { continue; }
            homeLimitLevel.Add(tmp[0], int.Parse(tmp[1]));
        }
    }
}
