/*
 * Delegate signature receiving a GameObject and an int globalId.
 */
using UnityEngine;

public delegate void ItemDropHandler(GameObject item, int globalId);
