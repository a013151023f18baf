/*
 * When Unity resets this component, it copies the effect, gradient and colour settings of the
 * first UILabel found under it onto every later label; with zero or one label, nothing changes.
 */
using UnityEngine;

public class ResetUILabel : MonoBehaviour {

	void Reset(){
		UILabel[] labels = this.transform.GetComponentsInChildren<UILabel>(true);
		UILabel setLabel = null;
		int changeCount = 0;
		foreach (var item in labels) {
			if(changeCount == 0){
				setLabel = item;
			}
			else{
				item.effectStyle = setLabel.effectStyle;
				item.effectColor = setLabel.effectColor;
				item.effectDistance = setLabel.effectDistance;
				item.applyGradient = setLabel.applyGradient;
				item.gradientTop = setLabel.gradientTop;
				item.gradientBottom = setLabel.gradientBottom;
				item.color = setLabel.color;
			}

			++changeCount;
		}
	}
}
