/// <summary>
/// Text protocol field types: integer (0), float (1), string (2).
/// </summary>
public enum TextProtocolDataType
{
    TPDT_Integer = 0,
    TPDT_Float = 1,
    TPDT_String = 2
}
