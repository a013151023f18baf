/// <summary>
/// Client platform kinds, with CDT_Unknown as the zero default value.
/// </summary>
public enum ClientDeviceType
{
    CDT_Unknown,
	
    CDT_IOS,
    CDT_Android,

    CDT_WebPlayer,

    CDT_Windows,
	CDT_MacOS,
	CDT_Linux,

	CDT_Chrome,
	CDT_Flash,
	
	CDT_PS3,
	CDT_XBOX360,
}
