/*
 * Holds three lists: attribute types, property types and float property values.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public struct sStarProperty
{
    public List<AttrType>	PropertyTypeList;
    public List<PropertyType>	pTypeList;
    public List<float>		PropertyValueList;
}
