/// <summary>
/// Reward kinds RewardData.SetData takes, the numbers of rpc.MailItemType.
/// </summary>
public static class LBStype
{
	public const int Item = (int)rpc.MailItemType.MIT_Item;
}
