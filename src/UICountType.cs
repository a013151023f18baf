/*
 * Counted UI currencies and resources valued 1 to 10; zero matches none.
 */
using System;

public enum UICountType
{
    Gem				= 1,
    Gold			= 2,
    Honor			= 3,
	Ticket			= 4,
	Action			= 5,
	Friendship		= 6,
	Sweep			= 7,
	Medal			= 8,
	StarChen		= 9,
	StarDebris		= 10,
}
