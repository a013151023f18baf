/*
 * Gives lazy, shared access to one ResourceManager and builds bundle file paths by appending the
 * .unity3D suffix.
 */
using UnityEngine;

public class Assets {
	public const string ASSET_SUFFIX = ".unity3D";

	private static ResourceManager mInstance;
	
	public static ResourceManager instance
	{
		get
		{
			if ( mInstance == null )
				mInstance = new ResourceManager();
			return mInstance;
		}
	}
	
	public static string GetAssetsPath(string path) {
		return path + ASSET_SUFFIX;
	}
}
