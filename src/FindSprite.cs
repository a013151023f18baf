/*
 * Logs, as errors, the hierarchy path of each UISprite under this object, inactive ones included,
 * whose sprite name equals spriteName, then of each whose atlas name equals spriteAtlas. An empty
 * filter skips its pass, and a sprite matching both filters is logged twice.
 */
using UnityEngine;

public class FindSprite : MonoBehaviour {

	public string spriteAtlas = string.Empty;
	public string spriteName = string.Empty;

	[ContextMenu("Execute")]
	void Do(){
		UISprite[] sprites = this.GetComponentsInChildren<UISprite>(true);
		
		foreach (var item in sprites) {
			if(string.IsNullOrEmpty(spriteName)){
				continue;
			}

			if(item.spriteName != spriteName){
				continue;
			}

			string path = GetParentPath( this.transform , item.transform );
			Debug.LogError(path);
		}

		foreach (var item in sprites) {
			if(string.IsNullOrEmpty(spriteAtlas)){
				continue;
			}

			if(!item.atlas){
				continue;
			}

			if(item.atlas.name != spriteAtlas){
				continue;
			}

			string path = GetParentPath( this.transform , item.transform );
			Debug.LogError(path);
		}

	}

	
	/// <summary>
	/// 获取父物体的路径
	/// </summary>
	/// <param name="root">Root.</param>
	/// <param name="child">Child.</param>
	string GetParentPath(Transform root , Transform child)
	{
		// Walks up from child one parent at a time, so root>A>B yields "/A/B/"; if root is never
		// reached, the leading slash is missing.
		string path = "";

		while (true) {
			if(child == null){
				break;
			}

			if(child == root){
				path = "/"+path;
				break;
			}

			path = child.name + "/"+path;

			child = child.parent;
		}

		return path;
	}


}
