/*
 * Item positions valued 0 (None) to 7 (Details).
 */
using UnityEngine;

public enum ePositionType
{
	None = 0,
	Bag = 1,
	Storage = 2,
	Equip = 3,
	Strengthen = 4,
    CharacterEquip  = 5,
    CharacterInfo   = 6,
	Details         = 7
}
