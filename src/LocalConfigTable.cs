/// <summary>
/// Text ids of the client's own messages, kept in Language.txt beside the table texts.
/// </summary>
public class LocalConfigTable
{
	public static class LocalConfigID
	{
		public const int formationpanel_guidnotfind = 1580001;
		public const int FormationPanel_win = 1580002;
		public const int FirstRechargePanel_GetGift_new = 1580003;
		public const int FirstRechargePanel_GetGift_again = 1580004;
	}
}
