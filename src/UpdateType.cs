/// <summary>
/// Update steps: APK download (1), resource copy (2), resource download (3).
/// </summary>
public enum UpdateType 
{
	Download_Apk = 1,
	Copy_Resource = 2,
	Download_Resource = 3,
}
