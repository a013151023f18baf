/*
 * Item marks valued 0 to 3, None being the default.
 */
using UnityEngine;

public enum eMark
{
	None = 0,
	Master = 1,
	New = 2,
	Debris = 3,
}
