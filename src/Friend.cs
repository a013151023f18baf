/// <summary>
/// Holds one friend entry: id, level and guildId start at -1 until assigned, and the other fields
/// start at their type defaults.
/// </summary>
public class Friend
{
	public long id = -1L;

	public string name;

	public int level = -1;

	public string iconAvatar;

	public int guildId = -1;

	public string iconGuild;

	public bool hasRole;

	public int recentTime;

	public bool isOnline;

	public eAidStatus aidStatus;

	public eInviteStatus inviteStatus;

	public int countdownTime;
}
