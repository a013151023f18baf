/// <summary>
/// In-app purchase system ids with explicit values 0 to 14, where IAPST_Unknown is zero and each
/// other member has its own distinct value.
/// </summary>
public enum IAPSystemType
{
    IAPST_Unknown				= 0,
    IAPST_91TTIOS				= 1,
    IAPST_91TTAndroid			= 2,
    IAPST_91XHBIOS				= 3,
    IAPST_91XHBAndroid			= 4,
    IAPST_AppStore				= 5,
	IAPST_DAndroid				= 6,
	IAPST_DIOS					= 7,
	IAPST_UCAndroid				= 8,
		IAPST_UCIOS				= 9,
		IAPST_LeYou				= 10,
	IAPST_Souqu					= 11,
	IAPST_MyCard520InGame		= 12,
	IAPST_MyCard520Billing		= 13,
	IAPST_GooglePlay			= 14,
}
