/*
 * Predicate signature returning bool for a given PlayerFriendInfo.
 */
using rpc;

public delegate bool SelectFriendFunc(PlayerFriendInfo friend);
