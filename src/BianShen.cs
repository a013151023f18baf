/*
 * Plain data record for one parsed BianShen row: id, bone name and scale.
 */
using UnityEngine;
using Game2D;
using QtUtilities;

public class BianShen
{
	public int id;
	public string boneName;
	public float scale;
}
