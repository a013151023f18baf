/*
 * Invite states valued 0 to 3, from None to Countdown.
 */
using UnityEngine;

public enum eInviteStatus
{
	None = 0,
	Invite = 1,
	CancelInvite = 2,
	Countdown = 3,
}
