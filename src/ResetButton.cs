/*
 * Run from the context menu, this changes every UIButton under this object to tint instead of
 * swapping sprites and sets the press colour of each UIBtnPressed. It then removes this component.
 */
using UnityEngine;

public class ResetButton : MonoBehaviour {

	[ContextMenu("Do")]
	void Do(){
		UIButton[] btns = GetComponentsInChildren<UIButton>(true);
		foreach (var item in btns) {
			item.pressedSprite = null;
			item.hoverSprite = null;
			item.disabledSprite = null;
			UISprite spriteColor = item.GetComponent<UISprite>();
			if(spriteColor){
				item.hover = new Color(spriteColor.color.r , spriteColor.color.g , spriteColor.color.b , spriteColor.color.a);
				// Pressed and disabled colours halve red, green and blue but keep alpha, so (0.8,
				// 0.4, 0.2, 1) becomes (0.4, 0.2, 0.1, 1); hover keeps the sprite's own colour.
				item.pressed = new Color(spriteColor.color.r / 2f , spriteColor.color.g / 2f , spriteColor.color.b / 2f , spriteColor.color.a);
				item.disabledColor  = new Color(spriteColor.color.r /2f , spriteColor.color.g / 2f, spriteColor.color.b / 2f , spriteColor.color.a);
				item.duration = 0;
			}
		}


		UIBtnPressed[] pressColors = GetComponentsInChildren<UIBtnPressed>(true);

		foreach (var item in pressColors) {

			UISprite[] sprites = item.GetComponentsInChildren<UISprite>(true);
			if(sprites == null){
				continue;
			}

			if(sprites.Length == 0){
				continue;
			}

			item.pressColor = new Color( sprites[0].color.r / 2f , sprites[0].color.g / 2f , sprites[0].color.b / 2f , sprites[0].color.a);

		}

		DestroyImmediate(this);
	}


}
