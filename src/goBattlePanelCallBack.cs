/*
 * Delegate signature taking one rpc PlayerFriendInfo argument.
 */
using rpc;

public delegate void goBattlePanelCallBack(PlayerFriendInfo friend);
