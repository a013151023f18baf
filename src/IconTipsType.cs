/// <summary>
/// What IconTipsPanel shows: 2 is a currency, an item otherwise.
/// </summary>
public static class IconTipsType
{
	public const int PackageBackPack = (int)rpc.MailItemType.MIT_Item;
}
