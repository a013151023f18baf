/*
 * Delegate signature taking a long id and a bool status flag.
 */
using UnityEngine;

public delegate void HandlerFriendInvite(long id, bool status);
