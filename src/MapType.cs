/*
 * Map kinds City, Dungeon and Arena, implicitly numbered 0 to 2.
 */
using UnityEngine;

public enum MapType
{
	City,
	Dungeon,
	Arena
}
