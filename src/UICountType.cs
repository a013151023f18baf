using System;

public enum UICountType
{
    Gem				= 0,
    Gold			= 1,
    Honor			= 2,
	Ticket			= 3,
	Action			= 4,
	Friendship		= 5,
	Sweep			= 6,
	Medal			= 7,
	StarChen		= 8,
	StarDebris		= 9,
}
