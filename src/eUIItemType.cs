/*
 * UI item display kinds: Item (0), Lock (1), Itemshow (2).
 */
using UnityEngine;

public enum eUIItemType
{
	Item = 0,
	Lock = 1,
	Itemshow = 2,
}
