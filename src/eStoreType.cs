/*
 * Store locations valued 0 (Bag) to 3; ePositionType instead gives Bag 1.
 */
using UnityEngine;

public enum eStoreType
{
	Bag = 0,
	Storage = 1,
	Equip = 2,
	Strengthen = 3,
}
