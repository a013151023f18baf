using UnityEngine;

public class showtooltips : MonoBehaviour {

	public showtooltips()
	{
	}
	void OnTooltip()
	{
		// The markup is interpreted by NGUI; the colour of the first word depends on how NGUI
		// parses this opening text.
		UITooltip.ShowText ("0088FF]This[FF0000]is[00FF00]Tooltip");//这句话只有这样写才可以显示不同颜色的字体这样":[OO8855]"写是不识别的
	}

	void OnHover()
	{
		// An empty string hides the tooltip.
		UITooltip.ShowText (string.Empty);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
