/*
 * Sale currencies Gold (1) and Gem (2), same values as SellType.
 */
using UnityEngine;

public enum eSellType
{
	Gold = 1,
	Gem = 2,
}
