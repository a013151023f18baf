/*
 * Delegate signature taking an item, two position types and a GameObject.
 */
using UnityEngine;

public delegate void ItemClickedHandler(ItemBase ib, ePositionType posType, ePositionType sidePosType, GameObject uiItem);
