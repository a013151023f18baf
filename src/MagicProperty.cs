/*
 * Holds an equipment's extra attributes as value ranges by attribute type, along with its
 * equipment type, level and quality. Copy overwrites these fields and rebuilds the dictionary from
 * the other instance's entries.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 魔法属性-词条
/// </summary>
public class MagicProperty
{
    public eEquipType m_EquipType;
    public int m_Level;
    public eQuality m_Quality;
    public Dictionary<rpc.AttrType, sRange> m_PropertyDic = new Dictionary<rpc.AttrType, sRange>();

    public void Copy(MagicProperty that)
    {
        this.m_EquipType = that.m_EquipType;
        this.m_Level = that.m_Level;
        this.m_Quality = that.m_Quality;
        this.m_PropertyDic.Clear();

        foreach (rpc.AttrType type in that.m_PropertyDic.Keys)
        {
            this.m_PropertyDic.Add(type, that.m_PropertyDic[type]);
        }
    }
}
