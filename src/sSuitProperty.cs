/*
 * Holds lists of attribute types, property types and int values, plus an open count.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public struct sSuitProperty
{
    public List<AttrType>      PropertyTypeList;
    public List<PropertyType>   pTypeList;
    public List<int>        PropertyValueList;
    public int              PropertyOpenNum;
}
