/*
 * Callback signature taking a single rpc PlayerFriendInfo argument.
 */
using rpc;

public delegate void NoAssistFightCallback(PlayerFriendInfo friend);
