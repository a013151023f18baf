/*
 * Delegate signature taking a long id plus a name string.
 */
using UnityEngine;

public delegate void HandlerFriendSendMail(long id, string name);
