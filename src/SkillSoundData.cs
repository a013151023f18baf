/*
 * Parses one tab-separated sound row into an id and three pairs of string lists for sing, release
 * and hit sounds. Each column after the id is split on commas and stored verbatim, placeholders
 * included, and delays stay as strings for callers to parse.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//************************** 数据结构 **************************
public class SkillSoundData
{
    //************************** 成员变量 **************************
    /**
     * Id
     */
    public int soundId;
    /**
     * 吟唱音效
     */
    public List<string> yinchang = new List<string>();
    /**
     * 吟唱音效延迟
     */
    public List<string> yinchangDelay = new List<string>();
    /**
     * 释放音效
     */
    public List<string> shifang = new List<string>();
    /**
     * 释放音效延迟
     */
    public List<string> shifangDelay = new List<string>();
    /**
     * 命中音效
     */
    public List<string> mingzhong = new List<string>();
    /**
     * 命中音效延迟
     */
    public List<string> mingzhongDelay = new List<string>();
    /**
     * 构造函数
     */
    public SkillSoundData()
    {

    }

    /**
     * 分析数据，并生成对象
     */
    public static SkillSoundData NewData(string data)
    {
        SkillSoundData ba = new SkillSoundData();
        string[] str_array = data.Split(new char[] { '\t' });
        int index = 0;
        // A row with no tab, such as a blank line, yields null instead of an object, so callers
        // must check the result.
        if (str_array.Length <= 1)
        {
            return null;
        }
        // The id must be an integer. The next six columns are read in the order sing, sing delay,
        // release, release delay, hit, hit delay, and a row with fewer columns throws.
        ba.soundId = int.Parse(str_array[index++]);
        // Names and delays are kept as separate lists matched only by position; nothing checks
        // that their lengths agree.
        string[] yinchang_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != yinchang_array.Length; ++l)
        {
            ba.yinchang.Add(yinchang_array[l]);
        }

        string[] yinchangDelay_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != yinchangDelay_array.Length; ++l)
        {
            ba.yinchangDelay.Add(yinchangDelay_array[l]);
        }

        string[] shifang_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != shifang_array.Length; ++l)
        {
            ba.shifang.Add(shifang_array[l]);
        }

        string[] shifangDelay_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != shifangDelay_array.Length; ++l)
        {
            ba.shifangDelay.Add(shifangDelay_array[l]);
        }

        string[] mingzhong_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != mingzhong_array.Length; ++l)
        {
            ba.mingzhong.Add(mingzhong_array[l]);
        }

        string[] mingzhongDelay_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != mingzhongDelay_array.Length; ++l)
        {
            ba.mingzhongDelay.Add(mingzhongDelay_array[l]);
        }

        return ba;
    }
}
