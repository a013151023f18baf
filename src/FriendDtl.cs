/// <summary>
/// Two friend detail enums: a display style and a Society/Friendship type.
/// </summary>
public enum FriendDtlStyle
{
    Simple4,
    Simple8,
    Full4,
    Full8
}

public enum FriendDtlType
{
    Society,
    Friendship
}
