/// <summary>
/// Static length limits for account, role name and identify code.
/// </summary>
public class GameDefines
{
    public static int MaxAccountLen = 64;
    public static int MaxRoleNameLen = 64;
    public static int IdentifyCodeLen = 128;
}
