/// <summary>
/// Resource load sources: none (0), Resources (1) and AssetBundle (2).
/// </summary>
public enum ResourceLoadType
{
    RLT_Null                = 0,
    RLT_Resources           = 1,
    RLT_AssetBundle         = 2,
}
