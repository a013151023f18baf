/*
 * Loads a tab-separated table of reset costs into one lazily created shared instance, keyed by
 * reset count. Parse skips the first line and any blank lines, and builds one PartnerCDData from
 * each remaining line. A later row with the same reset count replaces the earlier one.
 * getPartnerCDData returns null for a count that is not in the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PartnerCD
{
    private static PartnerCD mInstance;

    public Dictionary<int, PartnerCDData> Datas = new Dictionary<int, PartnerCDData>();
    public PartnerCD()
    {
    }

    public static PartnerCD instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new PartnerCD();
            }
            return mInstance;
        }
    }
    public void Parse(string text)
    {
        string[] strArr = text.Split('\n');
        bool isFirstLine = true;
        foreach (string data in strArr)
        {
            if (isFirstLine)
            {
                isFirstLine = false;
                continue;
            }
            if (string.IsNullOrEmpty(data))
                continue;
            PartnerCDData pData = PartnerCDData.NewData(data);
            if (Datas.ContainsKey(pData.m_ResetTimes))
                Datas[pData.m_ResetTimes] = pData;
            else
                Datas.Add(pData.m_ResetTimes, pData);
        }
    }
    public PartnerCDData getPartnerCDData(int m_ResetTimes)
    {
        if (Datas.ContainsKey(m_ResetTimes))
            return Datas[m_ResetTimes];
        return null;
    }
}
public class PartnerCDData
{
    /// <summary>
    /// 重置次数
    /// </summary>
    public int m_ResetTimes;

    /// <summary>
    /// 发布需要寻求帮助数
    /// </summary>
    public int m_PublishPrice;

    /// <summary>
    /// 领取加速花费元宝数
    /// </summary>
    public int m_ReceivePrice;

    public PartnerCDData()
    {

    }

    /// <summary>
    /// Reads the first three tab-separated columns as integers, in field order. Extra columns are
    /// ignored. Fewer than three columns throw IndexOutOfRangeException, and non-numeric text
    /// throws FormatException.
    /// </summary>
    public static PartnerCDData NewData(string data)
    {
        PartnerCDData pData = new PartnerCDData();
        string[] strArr = data.Split('\t');
        int i = 0;
        pData.m_ResetTimes = int.Parse(strArr[i++]);
        pData.m_PublishPrice = int.Parse(strArr[i++]);
        pData.m_ReceivePrice = int.Parse(strArr[i++]);
        return pData;
    }
}
