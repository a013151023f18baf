/*
 * Parses a tab-separated UI music row into an id, a clip name and a play delay.
 */
using UnityEngine;
using System;
using System.Globalization;

//************************** 数据结构 **************************
public class UIMusicData
{
    //************************** 成员变量 **************************
	/**
	 * ID
	 */
	public int id;
    /**
	 * 备注
	 */
	public string name;
    /**
	 * 背景音效
	 */
	public string musicName;
    /**
	 * 延时播放
	 */
	public float delay;
    /**
	 * 构造函数
	 */
    public UIMusicData()
	{

	}

    /**
     * 分析数据，并生成对象
     */
	public static UIMusicData NewData(string data)
	{
		UIMusicData ba = new UIMusicData();
		string[] str_array = data.Split(new char[] { '\t' });
		int index = 0;
        // A row without a tab yields null.
        if (str_array.Length <= 1)
        {
            return null;
        }
		ba.id = int.Parse(str_array[index++]);
		// The second column is skipped, so name stays unset.
		index++;
		ba.musicName = str_array[index++];
		ba.delay = float.Parse(str_array[index++], CultureInfo.InvariantCulture);

		return ba;
	}
}
