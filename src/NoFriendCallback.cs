/*
 * Delegate signature receiving one PlayerFriendInfo from the rpc namespace.
 */
using rpc;

public delegate void NoFriendCallback(PlayerFriendInfo friend);
