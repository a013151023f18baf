/*
 * Left button modes Strengthen (0) and Place (1).
 */
using UnityEngine;

public enum eBtnLeftType
{
	Strengthen = 0,
	Place = 1,
}
