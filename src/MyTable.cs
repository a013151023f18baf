using UnityEngine;

/// <summary>
/// 邮件列表的表格：像 UIGrid 一样排列子物体，但 setPositionNow 为真时（翻页动画、拖动中）暂不重排，等它放开后再执行 repositionNow。
/// </summary>
public class MyTable : UIGrid
{
	public bool setPositionNow;

	new void Update()
	{
		if (setPositionNow)
			return;
		base.Update();
	}
}
