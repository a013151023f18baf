/*
 * Slides the grid left by offsetX for each child past the first, so with 3 children count is 2 and
 * x becomes -140; y and z stay as they are.
 */
using UnityEngine;

public class ItemGrid : MonoBehaviour 
{
	public int count = 0;
	public int offsetX = 70;
	public int offsetY = 70;
	public ItemGrid()
	{
		
	}
	
	
	public void setPostion()
	{
		count = (this.gameObject.transform).childCount - 1;
		
		if (count < 0)
			count = 0;
		
		this.transform.localPosition = new Vector3( (-offsetX * (count)), 
		                                           this.transform.localPosition.y, 
		                                           this.transform.localPosition.z);
	}
}
