/*
 * Right button actions valued 0 to 4, Equip first and Use last.
 */
using UnityEngine;

public enum eBtnRightType
{
	Equip = 0,
	Release = 1,
	TakeOut = 2,
	Store = 3,
	Use	= 4,
}
