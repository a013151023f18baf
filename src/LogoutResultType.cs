/// <summary>
/// Logout reason, the first byte of the logout message.
/// </summary>
public enum LogoutResultType
{
	LRT_ReLogin = 1,
}
