using UnityEngine;

public class SetAtlasPath : MonoBehaviour {


	public UIAtlas atlas;
	
	[ContextMenu("Do")]
	void Do(){
		// Inactive children are included. A null atlas clears every sprite's atlas.
		UISprite[] sprites = this.GetComponentsInChildren<UISprite>(true);
		
		foreach (var item in sprites) {
			item.atlas = atlas;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
