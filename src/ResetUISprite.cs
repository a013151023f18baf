/*
 * Restyles this object's UISprite from a preset chosen by my. The enum value indexes four parallel
 * tables that give the atlas path, sprite name, sprite type and colour. Do applies the preset from
 * the context menu, and DoAndDestroyMySelf applies it and then removes this component.
 */
using UnityEngine;

public class ResetUISprite : MonoBehaviour {

	public enum STemplate{
		Green_H = 0,
		Blue_H = 1,
		Orange_H = 2,
		Purper_H = 3,
		Red_H = 4,
		Bgreen_G = 5,
		Blue_G = 6,
		Orange_G = 7,
		Purper_G = 8,
		Red_G = 9,
	}

	/// <summary>
	/// Cast to int and used as the table index, so each enum value must stay within 0 to 9 and each
	/// table must keep ten entries in enum order.
	/// </summary>
	public STemplate my = STemplate.Green_H;

	private string[] paths = {
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
		"Assets/Texture/UIAtlas/CommonAtlas.prefab",
	};

	private string[] spriteNames = {
		"UI_common_button_02O_0",
		"UI_common_button_02O_0",
		"UI_common_button_02O_0",
		"UI_common_button_02O_0",
		"UI_common_button_02O_0",
		"UI_common_button_02O_0",
		"UI_common_button_02O_0",
		"UI_common_button_02O_0",
		"UI_common_button_02O_0",
		"UI_common_button_02O_0",
	};

	private UISprite.Type[] spriteTypes  = {
		UISprite.Type.Sliced,
		UISprite.Type.Sliced,
		UISprite.Type.Sliced,
		UISprite.Type.Sliced,
		UISprite.Type.Sliced,
		UISprite.Type.Sliced,
		UISprite.Type.Sliced,
		UISprite.Type.Sliced,
		UISprite.Type.Sliced,
		UISprite.Type.Sliced,
	};

	/// <summary>
	/// Indexed like the enum, so Blue_H (1) picks (78, 194, 251, 255).
	/// </summary>
	private Color32[] colors = {
		new Color32(0 , 206 , 87 , 255),
		new Color32(78 , 194 , 251 , 255),
		new Color32(253 , 143 , 24 , 255),
		new Color32(190 , 13 , 201,255),
		new Color32(255 , 0 , 0 , 255),
		new Color32(0 , 92 , 34,255),
		new Color32(34 , 84 , 109 , 255),
		new Color32(129 , 74 , 14 , 255),
		new Color32(108 , 7 , 114 , 255),
		new Color32(126 , 0 ,0 ,255),
	};
	

	void ResetT(){
	}

	[ContextMenu("DoAndDestroyMySelf")]
	void DoAndDestroyMySelf(){
		ResetT();
		Do();
		DestroyImmediate(this);
	}

	[ContextMenu("Do")]
	void Do(){



		ResetT();

		int index = (int)my;

		// Needs a UISprite on this same object; sprites on child objects are not touched.
		UISprite sprite = this.GetComponent<UISprite>();
		sprite.atlas = Resources.LoadAssetAtPath<UIAtlas>(paths[index]);
		sprite.spriteName = spriteNames[index];
		sprite.type = spriteTypes[index];
		sprite.color = colors[index];
	}
}
