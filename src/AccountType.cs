/// <summary>
/// Account kinds, with AT_Unknown first and so the zero default value.
/// </summary>
public enum AccountType
{
	AT_Unknown,
	AT_Internal,
	AT_FeiDou,
	AT_D,
	AT_UCAndroid,
		AT_UCIOS,
		AT_LeYou,
		AT_LeYouAppStore,
	AT_Souqu,
	AT_Kaixin,	//开心玩
		AT_FTB,		//飞豆玩
}
