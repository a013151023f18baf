//描述:用于协议编辑

using UnityEngine;

/// <summary>
/// Holds one protocol value as an untyped object alongside its TextProtocolDataType tag.
/// </summary>
public class TextProtocolData
{
    public TextProtocolDataType mType;
    public object mValue;
}
