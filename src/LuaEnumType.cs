/*
 * Enum with four members valued 1 to 4, so zero matches none.
 */
using UnityEngine;

public enum LuaEnumType{
	AAA = 1,
	BBB = 2,
	CCC = 3,
	DDD = 4
}
