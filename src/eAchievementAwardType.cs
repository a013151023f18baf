/// <summary>
/// Reward kinds, the numbers of rpc.MailItemType.
/// </summary>
public enum eAchievementAwardType
{
	Item = 1,
	Currency = 2,
}
